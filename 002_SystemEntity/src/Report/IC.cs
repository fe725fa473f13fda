namespace System.Entity.Report
{
    /// <summary>
    /// Criteria with repertory, item and PN filters, starting empty. The name fields stay null.
    /// </summary>
    public class IC : General
    {
        public IC()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
        }
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        /// <summary>
        /// Shallow copy of these filters plus the inherited date range and people filters.
        /// </summary>
        public IC Copy()
        {
            return (IC)this.MemberwiseClone();
        }
    }
}
