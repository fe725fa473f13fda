/*
 * Holds the filters and grouping switches for a transfer totals report. It has the same source and
 * target organization and repertory code pairs, item, PN and posting defaults as Transfer Detail.
 * It adds eight By* flags that choose the dimensions the totals are split by. The code sets only
 * defaults and offers a shallow copy. Any rule about which flags go together lies outside this
 * code.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Transfer
{
    /// <summary>
    /// Transfer totals criteria with separate source and target organization and repertory filters.
    /// The codes start empty, and the names start null.
    /// </summary>
    [DataContractAttribute]
    public class Gather : General
    {
        /// <summary>
        /// These defaults mirror Transfer Detail line for line, so a change to one constructor
        /// usually belongs in the other as well.
        /// </summary>
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.SourceOrganization = string.Empty;
            this.TargetOrganization = string.Empty;
            this.SourceRepertory = string.Empty;
            this.TargetRepertory = string.Empty;
            this.Item = string.Empty;
            PN = string.Empty;
            // Posting defaults to true.
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string SourceOrganization;
        [DataMemberAttribute()]
        public string SourceOrganizationName;
        [DataMemberAttribute()]
        public string TargetOrganization;
        [DataMemberAttribute()]
        public string TargetOrganizationName;
        [DataMemberAttribute()]
        public string SourceRepertory;
        [DataMemberAttribute()]
        public string SourceRepertoryName;
        [DataMemberAttribute()]
        public string TargetRepertory;
        [DataMemberAttribute()]
        public string TargetRepertoryName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public bool Posting;
        /// <summary>
        /// Grouping can be by source or target side independently. All flags start false.
        /// </summary>
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        /// <summary>
        /// The side-specific flags are separate from ByOrganization, and nothing here stops
        /// ByOrganization, BySourceOrganization and ByTargetOrganization from all being true at
        /// once.
        /// </summary>
        [DataMemberAttribute()]
        public bool BySourceOrganization;
        [DataMemberAttribute()]
        public bool ByTargetOrganization;
        [DataMemberAttribute()]
        public bool BySourceRepertory;
        [DataMemberAttribute()]
        public bool ByTargetRepertory;
        [DataMemberAttribute()]
        public bool ByItem;
        /// <summary>
        /// The copy carries over all eight flags and every filter. Since each field is a string,
        /// bool or DateTime, the copy and the source can be edited apart.
        /// </summary>
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
