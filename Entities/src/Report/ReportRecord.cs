using System.Runtime.Serialization;

namespace System.Entity.Report
{
    /// <summary>
    /// Report criteria with repertory, item and PN filters (ReportSettingForm2). The code fields start empty, the
    /// *Name fields null.
    /// </summary>
    [DataContractAttribute]
    public class ReportRecord : General
    {
        public ReportRecord()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
        }
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string RepertoryName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        public ReportRecord Copy()
        {
            return (ReportRecord)this.MemberwiseClone();
        }
    }
}
