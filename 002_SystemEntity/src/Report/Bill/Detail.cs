namespace System.Entity.Report.Bill
{
    /// <summary>
    /// Bill detail criteria. P starts at -1, and the string Type hides the base Type property.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.P = -1;
            this.Company = string.Empty;
            this.Account = string.Empty;
            this.Type = string.Empty;
            // Posting defaults to true, and the name fields stay null.
            this.Posting = true;
        }
        public string Company;
        public string Account;
        public string CompanyName;
        public string AccountName;
        public string Type;
        public string TypeName;
        public bool Posting;
        public int P;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
