/*
 * Models a payment transaction: a header with a company code and name, an Element string, an
 * Amount total and an integer Type, plus a list of PaymentRow lines, each with its own account,
 * currency and exchange rate. The constructor creates the list and empties the header strings, and
 * Copy returns a shallow duplicate.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Payment
{
    [XmlType(TypeName = "System.Entity.Transaction.Payment.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            List = new List<PaymentRow>();
            this.Namespace = GetType().Namespace;
            this.Element = String.Empty;
            this.Company = String.Empty;
            this.CompanyName = String.Empty;
        }

        /// <summary>
        /// The copy shares the row list with the original.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        #region Datacontact Properties
        [DataMember]
        public List<PaymentRow> List { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string Element { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// The constructor leaves this at 0.
        /// </summary>
        [DataMember]
        public int Type { get; set; }
        #endregion

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class PaymentRow
        {
            #region Public Fields
            /// <summary>
            /// DC, RowNo and ExchangeRate have no initializers, so a new row starts with all three
            /// at 0, while its strings start empty.
            /// </summary>
            [DataMember]
            public int DC;

            [DataMember]
            public decimal Amount;

            [DataMember]
            public int RowNo;

            [DataMember]
            public decimal ExchangeRate;

            [DataMember]
            public String ID = String.Empty;

            [DataMember]
            public String Transaction = String.Empty;

            [DataMember]
            public String Reference = String.Empty;

            [DataMember]
            public String Account = String.Empty;

            [DataMember]
            public String AccountName = String.Empty;

            [DataMember]
            public String Explanation = String.Empty;

            [DataMember]
            public String Currency = String.Empty;

            [DataMember]
            public String CurrencyName = String.Empty;
            #endregion
        }
    }
}
