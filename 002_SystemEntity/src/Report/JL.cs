namespace System.Entity.Report
{
    /// <summary>
    /// Criteria filtered by chart-of-account code, which starts empty.
    /// </summary>
    public class JL : General
    {
        public JL()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
        }
        public string ChartOfAccount;
        public string ChartOfAccountName;
    }
}
