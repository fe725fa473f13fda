/*
 * Models a bill transaction: a header naming a company, a type code, currency and payment details,
 * and a list of WriteOffRow lines, each able to carry its own list of WriteOffRowDetail values.
 * The header constructor sets defaults and each row's constructor creates its detail list, so a
 * freshly built object graph has no null lists.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Bill
{
    [XmlType(TypeName = "System.Entity.Transaction.WriteOff.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            List = new List<WriteOffRow>();
            this.Namespace = GetType().Namespace;
            this.Company = String.Empty;
            this.CompanyName = String.Empty;
            // Defaults to the key of Type.销应收, the first entry in Type.List.
            this.Type = "AR";
            this.Note = String.Empty;
            this.PaymentDate = DateTime.Today;
            this.Currency = String.Empty;
            // Starts at 1 rather than 0, so an untouched rate leaves an amount unchanged when the
            // amount is multiplied by it.
            this.ExchangeRate = 1;
            this.Paid = 0;
        }

        #region Datacontact Properties
        [DataMember]
        public List<WriteOffRow> List { get; set; }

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

        [DataMember]
        public bool P { get; set; }

        [DataMember]
        public bool W { get; set; }

        [DataMember]
        public DateTime PaymentDate { get; set; }

        [DataMember]
        public String Currency { get; set; }

        /// <summary>
        /// The constructor does not set this, so unlike Currency it stays null until assigned.
        /// </summary>
        [DataMember]
        public string CurrencyName { get; set; }

        [DataMember]
        public decimal ExchangeRate { get; set; }

        [DataMember]
        public decimal Paid { get; set; }
        #endregion

        /// <summary>
        /// Shallow copy: the row list, and through it each row and its detail list, is shared with
        /// the original.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class WriteOffRow
        {
            #region Public Fields
            [DataMember]
            public decimal AMT;

            [DataMember]
            public decimal WriteOff;

            [DataMember]
            public decimal Net;

            [DataMember]
            public decimal Amount;

            /// <summary>
            /// Created in the row constructor, not by an initializer like the fields below it.
            /// </summary>
            [DataMember]
            public List<WriteOffRowDetail> WriteOfRowDetailCollection { get; set; }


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
            public String Mem = String.Empty;

            [DataMember]
            public int RowNo = 1;

            /// <summary>
            /// Starts at 1, as RowNo does.
            /// </summary>
            [DataMember]
            public int Flag = 1;

            /// <summary>
            /// Runs only for rows built in code; rows read back through DataContractSerializer skip
            /// it.
            /// </summary>
            public WriteOffRow()
            {
                WriteOfRowDetailCollection = new List<WriteOffRowDetail>();
            }

            /// <summary>
            /// This is a struct, so a detail read from the list is a copy. To change a field, write
            /// the whole value back, for example list[i] = changed.
            /// </summary>
            [XmlType(Namespace = "http://erp-entities.example/")]
            [DataContract]
            public struct WriteOffRowDetail
            {
                /// <summary>
                /// Struct fields here have no initializers, so ID, Reference and Explanation are
                /// null in a default detail, unlike the empty strings in WriteOffRow.
                /// </summary>
                [DataMember]
                public string ID;

                [DataMember]
                public string Reference;

                [DataMember]
                public string Explanation;

                [DataMember]
                public decimal Amount;

                [DataMember]
                public decimal Amt;

                [DataMember]
                public decimal WriteOff;

                [DataMember]
                public decimal Net;
            }
            #endregion
        }
    }
}
