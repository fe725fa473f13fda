namespace System.Entity.Report.Voucher
{
    /// <summary>
    /// Voucher detail criteria: account filter empty, Posting true by default.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
            this.Posting = true;
        }
        public bool Posting;
        public string ChartOfAccount;
        public string ChartOfAccountName;
    }
}
