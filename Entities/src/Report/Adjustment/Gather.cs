/*
 * Query object for an adjustment report built on the base General. Its string filters Repertory,
 * Item and PN start empty, Posting starts true, and five By flags start false. Every field is a
 * DataMember, and Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Adjustment
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            // Taken from the runtime type, which here gives System.Entity.Report.Adjustment.
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string RepertoryName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByRepertory;
        [DataMemberAttribute()]
        public bool ByItem;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
