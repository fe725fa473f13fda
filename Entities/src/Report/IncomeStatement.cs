using System.Runtime.Serialization;

namespace System.Entity.Report
{
    /// <summary>
    /// Income statement criteria: the report base's date range, organization, employee and auditor.
    /// </summary>
    [DataContractAttribute]
    public class IncomeStatement : General
    {
        public IncomeStatement()
        {
            Namespace = this.GetType().Namespace;
        }
        public IncomeStatement Copy()
        {
            return (IncomeStatement)this.MemberwiseClone();
        }
    }
}
