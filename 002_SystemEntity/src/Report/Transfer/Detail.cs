namespace System.Entity.Report.Transfer
{
    /// <summary>
    /// Transfer detail criteria. Source and target organization and repertory filters start empty,
    /// the names start null, and there are no grouping flags.
    /// </summary>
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
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
