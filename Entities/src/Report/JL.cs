/*
 * Report query object that adds a ChartOfAccount filter, starting empty, and a ChartOfAccountName
 * left null to Report.General.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class JL : General
    {
        public JL()
        {
            Namespace = this.GetType().Namespace;
            this.ChartOfAccount = string.Empty;
        }
        [DataMemberAttribute()]
        public string ChartOfAccount;
        [DataMemberAttribute()]
        public string ChartOfAccountName;
    }
}
