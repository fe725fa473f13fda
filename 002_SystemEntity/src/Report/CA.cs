namespace System.Entity.Report
{
    /// <summary>
    /// Search criteria with company, repertory, item and type filters. Empty strings are the
    /// starting values.
    /// </summary>
    public class CA : General
    {
        public CA()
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
        /// <summary>
        /// The *Name fields are left null by the constructor. Only the code fields start empty.
        /// </summary>
        public string CompanyName;
        public string RepertoryName;
        public string ItemName;
        public string Type;
        public string TypeName;
        /// <summary>
        /// Shallow copy of all fields, including those inherited from the report base.
        /// </summary>
        public CA Copy()
        {
            return (CA)this.MemberwiseClone();
        }
    }
}
