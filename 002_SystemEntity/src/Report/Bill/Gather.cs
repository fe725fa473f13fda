namespace System.Entity.Report.Bill
{
    /// <summary>
    /// Bill totals criteria. P starts at -1, and Company, Account and Type start empty.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.P = -1;
            this.Company = string.Empty;
            this.Account = string.Empty;
            this.Type = string.Empty;
            this.Posting = true;
        }
        public string Company;
        public string Account;
        public string CompanyName;
        public string AccountName;
        /// <summary>
        /// This string Type hides the base Type property of the same type, so each holds a separate
        /// value.
        /// </summary>
        public string Type;
        public string TypeName;
        public bool Posting;
        public int P;
        /// <summary>
        /// Grouping flags start false.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByCompany;
        public bool ByAccount;
        /// <summary>
        /// Shallow copy of all filters and flags.
        /// </summary>
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
