namespace System.Entity.Report.Adjustment
{
    /// <summary>
    /// Adjustment totals criteria. Repertory, item and PN start empty, and Posting starts true.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            this.Posting = true;
        }
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        public bool Posting;
        /// <summary>
        /// All grouping flags start false.
        /// </summary>
        public bool ByOrganization;
        public bool ByAuditor;
        public bool ByEmployee;
        public bool ByRepertory;
        public bool ByItem;
        /// <summary>
        /// Shallow copy of all filters and flags.
        /// </summary>
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
