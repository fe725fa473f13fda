/*
 * Summary counterpart of Transform.Detail, with the same fields and starting values plus five By
 * flags that start false. Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Transform
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            // From the runtime type, which gives System.Entity.Report.Transform.
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            PN = string.Empty;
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
        /// <summary>
        /// The By flags are not set in the constructor, so they start false; renaming one changes
        /// its serialized name.
        /// </summary>
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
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
