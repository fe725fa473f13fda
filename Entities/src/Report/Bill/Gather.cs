/*
 * Query object for a bill summary report, with the same filters and starting values as Bill.Detail
 * plus five By flags that start false. Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Bill
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            // P starts at -1, while the By flags are left at false.
            this.P = -1;
            this.Company = string.Empty;
            this.Account = string.Empty;
            this.Type = string.Empty;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string Account;
        /// <summary>
        /// CompanyName and AccountName are never set here, so they stay null, not empty, unless a
        /// caller fills them.
        /// </summary>
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string AccountName;
        [DataMemberAttribute()]
        public string Type;
        [DataMemberAttribute()]
        public string TypeName;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public int P;
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByCompany;
        [DataMemberAttribute()]
        public bool ByAccount;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
