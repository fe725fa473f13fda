namespace System.Entity.Report
{
    /// <summary>
    /// Same filter set as Inv but without HideWhenZero. Repertory, item and PN start empty, and the
    /// name fields start null.
    /// </summary>
    public class InvCache : General
    {
        public InvCache()
        {
            Namespace = this.GetType().Namespace;
            this.Organization = string.Empty;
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
        /// Shallow copy of all filters and the inherited date range.
        /// </summary>
        public InvCache Copy()
        {
            return (InvCache)this.MemberwiseClone();
        }
    }
}
