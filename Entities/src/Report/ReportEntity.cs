using System.Runtime.Serialization;

namespace System.Entity.Report
{
    /// <summary>
    /// Report criteria with company, repertory, item and type filters (ReportSettingForm). The code fields start
    /// empty, the *Name fields null.
    /// </summary>
    [DataContractAttribute]
    public class ReportEntity : General
    {
        public ReportEntity()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string RepertoryName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string TypeName;
        public ReportEntity Copy()
        {
            return (ReportEntity)this.MemberwiseClone();
        }
    }
}
