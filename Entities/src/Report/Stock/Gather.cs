/*
 * Summary counterpart of Stock.Detail, with the same filters and starting values plus six By flags
 * that begin false. Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Stock
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            // From the runtime type, which gives System.Entity.Report.Stock.
            Namespace = this.GetType().Namespace;
            // Type begins at 1 here, as in Stock.Detail.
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
        /// <summary>
        /// Each By flag is a separate serialized bool, and no code here makes one exclude another,
        /// so any combination can be set.
        /// </summary>
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByItem;
        [DataMemberAttribute()]
        public bool ByRepertory;
        [DataMemberAttribute()]
        public bool ByCompany;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
