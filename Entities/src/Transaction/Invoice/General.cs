/*
 * Models an invoice transaction: a header with a company code and name, a string Type, a Note and
 * an Amount total, and a list of InvoiceRow lines. The constructor creates the list and sets the
 * header strings. Each row starts with empty text fields, Type "AR" and Flag 1.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Invoice
{
    [XmlType(TypeName = "System.Entity.Transaction.Invoice.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            List = new List<InvoiceRow>();
            this.Namespace = GetType().Namespace;
            this.Company = String.Empty;
            this.CompanyName = String.Empty;
            // The header's Type starts as "ART", while each row keeps its own Type, which starts
            // at "AR".
            this.Type = "ART";
            this.Note = String.Empty;
        }

        #region Datacontact Properties
        [DataMember]
        public List<InvoiceRow> List { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public decimal Amount { get; set; }
        #endregion

        /// <summary>
        /// Shallow copy: the row list is shared with the original.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class InvoiceRow
        {
            #region Public Fields
            [DataMember]
            public decimal AMT;

            [DataMember]
            public decimal Invoiced;

            [DataMember]
            public decimal Net;

            [DataMember]
            public decimal Amount;

            /// <summary>
            /// Mem and RowNo have no initializers, so a new row has Mem null and RowNo 0, unlike
            /// Bill rows, which start RowNo at 1.
            /// </summary>
            [DataMember]
            public String Mem;

            [DataMember]
            public int RowNo;

            [DataMember]
            public String ID = String.Empty;

            [DataMember]
            public String Transaction = String.Empty;

            [DataMember]
            public String Reference = String.Empty;

            [DataMember]
            public String Type = "AR";

            [DataMember]
            public String Explanation = String.Empty;

            [DataMember]
            public int Flag = 1;
            #endregion
        }
    }
}
