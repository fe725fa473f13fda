/*
 * Models an expense transaction with two line lists. ExpenseRow lines carry an expense code, name
 * and amount. AssignRow lines carry quantity, amounts and item, repertory and organization codes.
 * The header adds Amount and Assign totals plus an assign account code and name; the constructor
 * creates both lists empty, and Copy returns a shallow duplicate.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Expense
{
    [XmlType(TypeName = "System.Entity.Transaction.Expense.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            // Both lists are created here, so neither is null on a new header.
            List = new List<ExpenseRow>();
            AssignList = new List<AssignRow>();

            this.Namespace = GetType().Namespace;
        }

        /// <summary>
        /// The copy shares both List and AssignList with the original.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        #region Datacontact Properties
        [DataMember]
        public List<ExpenseRow> List { get; set; }

        [DataMember]
        public List<AssignRow> AssignList { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public decimal Assign { get; set; }

        /// <summary>
        /// AssignAccount and AssignAccountName get no starting value, so they stay null until set.
        /// </summary>
        [DataMember]
        public string AssignAccount { get; set; }

        [DataMember]
        public string AssignAccountName { get; set; }
        #endregion

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class ExpenseRow
        {
            #region Public Fields
            [DataMember]
            public decimal Amount;

            /// <summary>
            /// Amount and Assign both start at 0. Nothing here ties a row's values to the header
            /// totals of the same names.
            /// </summary>
            [DataMember]
            public decimal Assign;

            [DataMember]
            public String ID = String.Empty;

            [DataMember]
            public String Transaction = String.Empty;

            [DataMember]
            public String Expense = String.Empty;

            [DataMember]
            public String ExpenseName = String.Empty;

            [DataMember]
            public String Explanation = String.Empty;
            #endregion
        }

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class AssignRow
        {
            #region Public Fields
            [DataMember]
            public decimal Quantity;

            [DataMember]
            public decimal Amount;

            [DataMember]
            public decimal Expense;

            [DataMember]
            public decimal Assign;

            [DataMember]
            public string Transaction = String.Empty;

            [DataMember]
            public string Reference = String.Empty;

            [DataMember]
            public string Explanation = String.Empty;

            [DataMember]
            public string Item = String.Empty;

            [DataMember]
            public string Repertory = String.Empty;

            [DataMember]
            public string Organization = String.Empty;

            [DataMember]
            public string PN = String.Empty;

            /// <summary>
            /// DC starts at 1, while the text fields above start as empty strings.
            /// </summary>
            [DataMember]
            public int DC = 1;
            #endregion
        }
    }
}
