/*
 * Query object for an order summary report. The Company, Item and PN filters start empty, Web and
 * TaxCode start at -1, Posting starts true, and five By flags start false. Copy returns a shallow
 * clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Order
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            // Web and TaxCode begin at -1 rather than 0; nothing here checks values assigned
            // later.
            this.Web = -1;
            this.TaxCode = -1;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        /// <summary>
        /// This class declares TypeName but no Type field of its own.
        /// </summary>
        [DataMemberAttribute()]
        public string TypeName;
        [DataMemberAttribute()]
        public int Web;
        [DataMemberAttribute()]
        public int TaxCode;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByCompany;
        [DataMemberAttribute()]
        public bool ByItem;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
