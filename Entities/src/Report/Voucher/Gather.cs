/*
 * Carries Voucher.Detail's fields and starting values plus four By flags that start false. This
 * class declares no Copy of its own.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Voucher
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            // From the runtime type, which gives System.Entity.Report.Voucher.
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public bool Posting;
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
