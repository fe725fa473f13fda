using System.Runtime.Serialization;

namespace System.Entity.Report
{
    /// <summary>
    /// Report criteria with a chart-of-account filter (ReportSettingForm3), the shape of BalanceSheet and
    /// IncomeStatement plus the account.
    /// </summary>
    [DataContractAttribute]
    public class ReportSettingData : General
    {
        public ReportSettingData()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
        }
        [DataMemberAttribute()]
        public string ChartOfAccount;
        [DataMemberAttribute()]
        public string ChartOfAccountName;
        public ReportSettingData Copy()
        {
            return (ReportSettingData)this.MemberwiseClone();
        }
    }
}
