namespace System.Entity.Report.Order
{
    /// <summary>
    /// Order detail criteria. Web and TaxCode start at -1, the same as Order Gather.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Web = -1;
            this.TaxCode = -1;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting starts true. TypeName stays null.
            this.Posting = true;
        }
        public string Company;
        public string CompanyName;
        public string Item;
        public string ItemName;
        public string PN;
        public int Web;
        public int TaxCode;
        public bool Posting;
        public string TypeName;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
