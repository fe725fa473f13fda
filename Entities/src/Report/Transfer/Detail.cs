/*
 * Holds the filters for a transfer detail report. The source and target organization and repertory
 * each have their own code and display-name pair. Item, PN and a posting switch sit beside the
 * date range and people filters inherited from General. It holds only defaults and a shallow copy.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Transfer
{
    /// <summary>
    /// Transfer detail criteria. Source and target organization and repertory filters start empty,
    /// the names start null, and there are no grouping flags.
    /// </summary>
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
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
        /// <summary>
        /// Source and target are independent fields, so the same code can be set on both sides.
        /// Nothing here compares them or requires both.
        /// </summary>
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
        /// Every field declared here and in the report General is a string, bool or DateTime, so
        /// edits to the copy do not reach the original.
        /// </summary>
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
