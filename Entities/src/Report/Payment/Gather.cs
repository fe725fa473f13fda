/*
 * Summary counterpart of Payment.Detail, with the same starting values plus four By flags that
 * start false. Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Payment
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            Account = string.Empty;
            // Type and TypeName are set independently, so a caller that changes Type must update
            // TypeName itself if the two are to agree.
            this.Type = 2;
            TypeName = "全部";
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Account;
        [DataMemberAttribute()]
        public string AccountName;
        [DataMemberAttribute()]
        public int Type;
        [DataMemberAttribute()]
        public string TypeName;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByAccount;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
