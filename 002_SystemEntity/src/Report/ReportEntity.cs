namespace System.Entity.Report
{
    /// <summary>
    /// Report criteria with company, repertory, item and type filters (ReportSettingForm). The code fields start
    /// empty, the *Name fields null.
    /// </summary>
    public class ReportEntity : General
    {
        public ReportEntity()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
        }
        public string Company;
        public string CompanyName;
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string TypeName;
        public ReportEntity Copy()
        {
            return (ReportEntity)this.MemberwiseClone();
        }
    }
}
