namespace System.Entity.Report.Inventory
{
    /// <summary>
    /// Inventory totals criteria. The int Type hides the base string Type and starts at 2.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.Type = 2;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting starts true. Repertory, item and PN start empty.
            this.Posting = true;
        }
        public int Type;
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        public bool Posting;
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByItem;
        public bool ByRepertory;
        /// <summary>
        /// Shallow copy, including the int Type.
        /// </summary>
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
