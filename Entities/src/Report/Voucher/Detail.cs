/*
 * Query object for a voucher detail report: ChartOfAccount starts empty, ChartOfAccountName starts
 * null and Posting starts true. It declares no Copy of its own.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Voucher
{
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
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
    }
}
