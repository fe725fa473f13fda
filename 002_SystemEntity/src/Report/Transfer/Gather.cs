namespace System.Entity.Report.Transfer
{
    /// <summary>
    /// Transfer totals criteria with separate source and target organization and repertory filters.
    /// The codes start empty, and the names start null.
    /// </summary>
    public class Gather : General
    {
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
        public string SourceOrganization;
        public string SourceOrganizationName;
        public string TargetOrganization;
        public string TargetOrganizationName;
        public string SourceRepertory;
        public string SourceRepertoryName;
        public string TargetRepertory;
        public string TargetRepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        public bool Posting;
        /// <summary>
        /// Grouping can be by source or target side independently. All flags start false.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool BySourceOrganization;
        public bool ByTargetOrganization;
        public bool BySourceRepertory;
        public bool ByTargetRepertory;
        public bool ByItem;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
