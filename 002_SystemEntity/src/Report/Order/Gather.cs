namespace System.Entity.Report.Order
{
    /// <summary>
    /// Order totals criteria. Web and TaxCode start at -1, and Company, Item and PN start empty.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.Web = -1;
            this.TaxCode = -1;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            this.Posting = true;
        }
        public string Company;
        public string CompanyName;
        public string Item;
        public string ItemName;
        /// <summary>
        /// TypeName is declared but not set by the constructor, so it starts null.
        /// </summary>
        public string TypeName;
        public int Web;
        public int TaxCode;
        public string PN;
        public bool Posting;
        /// <summary>
        /// Grouping flags start false.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByCompany;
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
