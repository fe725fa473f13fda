/*
 * Models a stock transaction: a header with repertory and company codes and names and an integer
 * Type, and a list of StockRow lines, each holding a DC value, a quantity, a row number and item
 * text. The constructor creates the list, empties the strings and sets Type to 1, and Copy returns
 * a shallow duplicate.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace System.Entity.Transaction.Stock
{
    [XmlType(TypeName = "System.Entity.Transaction.Stock.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.Transaction.General
    {
        public General()
            : base()
        {
            List = new List<StockRow>();
            this.Namespace = GetType().Namespace;
            this.Repertory = String.Empty;
            this.RepertoryName = String.Empty;
            this.Company = String.Empty;
            this.CompanyName = String.Empty;
            // Starts at 1, while the Inventory and Payment headers leave their integer Type at 0.
            this.Type = 1;
        }

        #region Datacontact Properties
        [DataMember]
        public List<StockRow> List { get; set; }

        [DataMember]
        public string Repertory { get; set; }

        [DataMember]
        public string RepertoryName { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public int Type { get; set; }
        #endregion

        public General Copy()
        {
            // The copy shares the row list with the original.
            return (General)this.MemberwiseClone();
        }

        [XmlType(Namespace = "http://erp-entities.example/")]
        [DataContract]
        public class StockRow
        {
            #region Public Fields
            /// <summary>
            /// DC and RowNo start at 0 here, whereas Inventory rows start both at 1.
            /// </summary>
            [DataMember]
            public int DC;

            [DataMember]
            public decimal Quantity;

            [DataMember]
            public int RowNo;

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
            #endregion
        }
    }
}
