namespace System.Entity.Report
{
    /// <summary>
    /// JL criteria with By* grouping flags, all starting false.
    /// </summary>
    public class JLGather : General
    {
        public JLGather()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
        }
        public string ChartOfAccount;
        public string ChartOfAccountName;
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        /// <summary>
        /// Grouping by account sits alongside the inherited people and organization dimensions.
        /// </summary>
        public bool ByChartOfAccount;
    }
}
