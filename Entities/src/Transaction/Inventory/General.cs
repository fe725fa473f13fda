/*
 * Models an inventory transaction: a header with a Repertory code and name, an Amount total and an
 * integer Type, and a list of InventoryRow lines with quantity, price, amount, item and
 * description fields. The constructor starts with an empty row list and empty repertory strings,
 * and leaves Type and Amount at 0.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Inventory
{
    [XmlType(TypeName = "System.Entity.Transaction.Inventory.General", Namespace = "http://erp-entities.example/")]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            List = new List<InventoryRow>();
            this.Namespace = GetType().Namespace;
            this.Repertory = String.Empty;
            this.RepertoryName = String.Empty;
        }

        #region Datacontact Properties
        [DataMember]
        public List<InventoryRow> List { get; set; }

        [DataMember]
        public string Repertory { get; set; }

        [DataMember]
        public string RepertoryName { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// The constructor does not set this, so it starts at 0.
        /// </summary>
        [DataMember]
        public int Type { get; set; }
        #endregion

        public General Copy()
        {
            // Shallow copy: the row list is shared with the original.
            return (General)this.MemberwiseClone();
        }

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class InventoryRow
        {
            #region Public Fields
            [DataMember]
            public decimal Quantity;

            [DataMember]
            public decimal Price;

            [DataMember]
            public decimal Amount;

            [DataMember]
            public String ID = String.Empty;

            [DataMember]
            public String Transaction = String.Empty;

            [DataMember]
            public String Reference = String.Empty;

            [DataMember]
            public String Item = String.Empty;

            [DataMember]
            public String PN = String.Empty;

            [DataMember]
            public String Explanation = String.Empty;

            [DataMember]
            public String Spec = String.Empty;

            /// <summary>
            /// New rows start with DC and RowNo both at 1.
            /// </summary>
            [DataMember]
            public int DC = 1;
            
            [DataMember]
            public int RowNo = 1;
            #endregion
        }
    }
}
