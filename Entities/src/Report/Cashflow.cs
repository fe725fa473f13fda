using System.Runtime.Serialization;

namespace System.Entity.Report
{
    /// <summary>
    /// Cash flow criteria: the report base's date range, organization, employee and auditor.
    /// </summary>
    [DataContractAttribute]
    public class Cashflow : General
    {
        public Cashflow()
        {
            Namespace = this.GetType().Namespace;
        }
        public Cashflow Copy()
        {
            return (Cashflow)this.MemberwiseClone();
        }
    }
}
