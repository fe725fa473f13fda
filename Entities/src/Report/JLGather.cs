/*
 * Carries JL's ChartOfAccount fields plus four By flags that start false. It defines no Copy, so
 * Copy resolves to Report.General's, which returns a JLGather typed as General.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class JLGather : General
    {
        public JLGather()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
        }
        [DataMemberAttribute()]
        public string ChartOfAccount;
        [DataMemberAttribute()]
        public string ChartOfAccountName;
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByChartOfAccount;
    }
}
