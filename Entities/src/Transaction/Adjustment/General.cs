/*
 * Holds an adjustment transaction: a header with a Repertory code and name, an Amount total and an
 * IO flag, plus an ordered list of AdjustmentRow lines. The constructor starts with an empty row
 * list and empty strings. Header and rows are marked for both XML and data-contract serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Adjustment
{
    [XmlType(TypeName = "System.Entity.Transaction.Adjustment.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            // Created here so callers can add rows at once without a null check.
            List = new List<AdjustmentRow>();

            this.Namespace = GetType().Namespace;
            this.Repertory = String.Empty;
            this.RepertoryName = String.Empty;
        }

        [DataMember]
        public List<AdjustmentRow> List { get; set; }

        [DataMember]
        public string Repertory { get; set; }

        [DataMember]
        public string RepertoryName { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public Boolean IO { get; set; }

        /// <summary>
        /// Shallow copy: the copy and the original share one List instance, so adding or removing
        /// rows through either one shows up in both.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class AdjustmentRow
        {
            /// <summary>
            /// Quantity, Price and Amount each come as a pair of an underscore field and a plain
            /// field. Both are serialized, and nothing here keeps the two in step.
            /// </summary>
            [DataMember]
            public decimal _Quantity;

            [DataMember]
            public decimal Quantity;

            [DataMember]
            public decimal _Price;

            [DataMember]
            public decimal Price;

            [DataMember]
            public decimal _Amount;

            [DataMember]
            public decimal Amount;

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

            /// <summary>
            /// Rows start numbered 1, and nothing here renumbers them as rows are added.
            /// </summary>
            [DataMember]
            public int RowNo = 1;
        }
    }
}
