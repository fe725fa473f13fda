namespace System.Entity.Report
{
    /// <summary>
    /// Report criteria with repertory, item and PN filters (ReportSettingForm2). The code fields start empty, the
    /// *Name fields null.
    /// </summary>
    public class ReportRecord : General
    {
        public ReportRecord()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
        }
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        public ReportRecord Copy()
        {
            return (ReportRecord)this.MemberwiseClone();
        }
    }
}
