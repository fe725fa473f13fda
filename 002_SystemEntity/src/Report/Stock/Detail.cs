namespace System.Entity.Report.Stock
{
    /// <summary>
    /// Stock detail criteria. This Type is an int field that hides the inherited string Type
    /// property.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            // Type starts at 1. Code that sees this object as the base class reads the hidden
            // string Type instead.
            this.Type = 1;
            this.Repertory = string.Empty;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting defaults to true. Repertory, company, item and PN start empty.
            this.Posting = true;
        }
        public int Type;
        public string Repertory;
        public string RepertoryName;
        public string Company;
        public string CompanyName;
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
