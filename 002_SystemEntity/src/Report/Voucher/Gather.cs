namespace System.Entity.Report.Voucher
{
    /// <summary>
    /// Voucher totals criteria. Posting starts true, and the grouping flags start false.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
            // Callers that want other records must clear Posting themselves.
            this.Posting = true;
        }
        public bool Posting;
        public string ChartOfAccount;
        public string ChartOfAccountName;
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByChartOfAccount;
    }
}
