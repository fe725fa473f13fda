namespace System.Entity.Report.Adjustment
{
    /// <summary>
    /// Adjustment detail criteria. The filters match Adjustment Gather, with no grouping flags.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting defaults to true.
            this.Posting = true;
        }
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
