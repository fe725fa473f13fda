namespace System.Entity.Report.Stock
{
    /// <summary>
    /// Stock totals criteria. The int Type hides the base string Type, and a reference typed as the
    /// base reads the string one.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            // Starts at 1, the same as Stock Detail.
            this.Type = 1;
            this.Repertory = string.Empty;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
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
        /// <summary>
        /// Grouping flags start false. Repertory, company and item are available as dimensions.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByItem;
        public bool ByRepertory;
        public bool ByCompany;
        /// <summary>
        /// Shallow copy, including the int Type field.
        /// </summary>
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
