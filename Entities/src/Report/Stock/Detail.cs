/*
 * Query object for a stock detail report. An int Type starts at 1, the Repertory, Company, Item
 * and PN filters start empty, their Name fields are left null, and Posting starts true. Copy
 * returns a shallow clone typed as Detail.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Stock
{
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            // Starts at 1, whereas the Inventory report classes start their Type at 2.
            this.Type = 1;
            this.Repertory = string.Empty;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public int Type;
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string RepertoryName;
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public bool Posting;
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
