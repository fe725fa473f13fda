/*
 * Models an order transaction: a header with company, end user, contact, status, tax code, totals,
 * currency and flags, and a list of OrderRow lines. Each row carries pricing, tax, discount,
 * currency, color and size details. Static strings build namespace names for PO and SO variants
 * and their Apparel forms from this type's namespace. The constructor creates the list, fills most
 * strings and sets ExchangeRate to 1; Clone and Copy both return shallow duplicates.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Order
{
    [XmlType(TypeName = "System.Entity.Transaction.Order.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        /// <summary>
        /// Evaluated once, when the type is first used. typeof(General).Namespace is
        /// "System.Entity.Transaction.Order", so NS_PO is "System.Entity.Transaction.Order.PO" and
        /// NS_SO ends in ".SO".
        /// </summary>
        public static string NS_PO = typeof(General).Namespace + ".PO";
        public static string NS_SO = typeof(General).Namespace + ".SO";
        /// <summary>
        /// Static initializers run in textual order, so NS_PO must stay above this line. If it were
        /// moved below, NS_PO would still be null here and the result would be ".Apparel" alone.
        /// </summary>
        public static string NS_PO_APPAREL = NS_PO + ".Apparel";
        public static string NS_SO_APPAREL = NS_SO + ".Apparel";

        public General()
            : base()
        {
            List = new List<OrderRow>();
            // Unlike the static fields, this uses the runtime type, so an instance of a subclass
            // gets the subclass's own namespace.
            this.Namespace = GetType().Namespace;
            this.Company = String.Empty;
            this.CompanyName = String.Empty;
            this.Contact = String.Empty;
            this.Status = String.Empty;
            this.Currency = String.Empty;
            // Starts at 1, so an unset rate leaves an amount unchanged when the amount is
            // multiplied by it.
            this.ExchangeRate = 1;
        }

        /// <summary>
        /// The same shallow copy as Copy, typed as object. Both share the row list with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        #region Datacontact Properties
        [DataMember]
        public List<OrderRow> List { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        /// <summary>
        /// The constructor does not set EndUser, EndUserName or CurrencyName, so they stay null
        /// until assigned.
        /// </summary>
        [DataMember]
        public string EndUser { get; set; }

        [DataMember]
        public string EndUserName { get; set; }

        [DataMember]
        public string Contact { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public int TaxCode { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public decimal ARR { get; set; }

        [DataMember]
        public decimal APR { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public decimal Tax { get; set; }

        [DataMember]
        public decimal Discount { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public bool Web { get; set; }

        [DataMember]
        public bool Completed { get; set; }

        [DataMember]
        public String Currency { get; set; }

        [DataMember]
        public string CurrencyName { get; set; }

        [DataMember]
        public decimal ExchangeRate { get; set; }
        #endregion

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class OrderRow
        {
            #region Public Fields
            [DataMember]
            public decimal Quantity;

            [DataMember]
            public decimal Price;

            [DataMember]
            public decimal Total;

            [DataMember]
            public decimal Tax;

            [DataMember]
            public decimal TaxRate;

            [DataMember]
            public decimal Discount;

            [DataMember]
            public decimal Amount;

            [DataMember]
            public decimal ARR;

            [DataMember]
            public decimal APR;

            /// <summary>
            /// Each row carries its own rate and currency. A new row's rate is 0, not the header's
            /// starting value of 1.
            /// </summary>
            [DataMember]
            public decimal ExchangeRate;

            /// <summary>
            /// RowNo starts at 0 here.
            /// </summary>
            [DataMember]
            public int RowNo;

            [DataMember]
            public String ID = String.Empty;

            [DataMember]
            public String Transaction = String.Empty;

            [DataMember]
            public String Item = String.Empty;

            [DataMember]
            public String PN = String.Empty;

            [DataMember]
            public String Explanation = String.Empty;

            [DataMember]
            public String Spec = String.Empty;

            [DataMember]
            public String Currency = String.Empty;

            [DataMember]
            public string CurrencyName = String.Empty;

            [DataMember]
            public string Database = String.Empty;

            [DataMember]
            public string Color = String.Empty;

            [DataMember]
            public string ColorName = String.Empty;

            [DataMember]
            public string Size = String.Empty;

            [DataMember]
            public string SizeName = String.Empty;
            #endregion
        }
    }
}
