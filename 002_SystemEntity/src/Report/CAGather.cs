namespace System.Entity.Report
{
    /// <summary>
    /// The CA criteria plus By* flags. The flags choose which dimensions the totals are grouped by,
    /// and all start false.
    /// </summary>
    public class CAGather : General
    {
        public CAGather()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.Type = string.Empty;
        }
        public string Company;
        public string Repertory;
        public string Item;
        public string CompanyName;
        public string RepertoryName;
        public string ItemName;
        public string Type;
        public string TypeName;
        /// <summary>
        /// With every By* flag false, no grouping dimension is selected.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByCompany;
        public bool ByRepertory;
        public bool ByItem;
        /// <summary>
        /// Shallow copy that keeps all grouping flags and inherited filters.
        /// </summary>
        public CAGather Copy()
        {
            return (CAGather)this.MemberwiseClone();
        }
    }
}
