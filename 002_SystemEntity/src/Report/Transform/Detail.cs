namespace System.Entity.Report.Transform
{
    /// <summary>
    /// Transform detail criteria. The filters match Gather, with no grouping flags.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            PN = string.Empty;
            // Posting defaults to true, as in every criteria class that has the flag.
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
