/*
 * Summary counterpart of Inventory.Detail, with the same fields and starting values plus five By
 * flags left false. Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Inventory
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            // Set from the runtime type, which gives System.Entity.Report.Inventory.
            Namespace = this.GetType().Namespace;
            // Starts at 2, as in Inventory.Detail; nothing here restricts which ints are allowed.
            this.Type = 2;
            this.Repertory = string.Empty;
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
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public bool Posting;
        /// <summary>
        /// The By flags start false because the constructor does not set them.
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
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
