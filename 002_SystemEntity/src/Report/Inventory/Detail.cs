namespace System.Entity.Report.Inventory
{
    /// <summary>
    /// Inventory detail criteria. The int Type starts at 2, the same as Inventory Gather.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Type = 2;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting defaults to true, and the filters start empty.
            this.Posting = true;
        }
        public int Type;
        public string Repertory;
        public string RepertoryName;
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
