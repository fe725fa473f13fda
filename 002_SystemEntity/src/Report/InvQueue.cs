namespace System.Entity.Report
{
    /// <summary>
    /// Same filter set as InvCache. Filters start as empty strings and the name fields as null.
    /// </summary>
    public class InvQueue : General
    {
        public InvQueue()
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
        public InvQueue Copy()
        {
            return (InvQueue)this.MemberwiseClone();
        }
    }
}
