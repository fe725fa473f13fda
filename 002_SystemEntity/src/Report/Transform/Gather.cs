namespace System.Entity.Report.Transform
{
    /// <summary>
    /// Transform totals criteria. Posting starts true, and repertory, item and PN start empty.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            PN = string.Empty;
            this.Posting = true;
        }
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        public bool Posting;
        /// <summary>
        /// Grouping flags start false, so no dimension is chosen until one is set.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByRepertory;
        public bool ByItem;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
