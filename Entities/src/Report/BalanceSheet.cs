using System.Runtime.Serialization;

namespace System.Entity.Report
{
    /// <summary>
    /// Balance sheet criteria: the report base's date range, organization, employee and auditor.
    /// </summary>
    [DataContractAttribute]
    public class BalanceSheet : General
    {
        public BalanceSheet()
        {
            Namespace = this.GetType().Namespace;
        }
        public BalanceSheet Copy()
        {
            return (BalanceSheet)this.MemberwiseClone();
        }
    }
}
