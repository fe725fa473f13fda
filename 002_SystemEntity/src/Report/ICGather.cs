namespace System.Entity.Report
{
    /// <summary>
    /// IC criteria with By* grouping flags. It also clears the inherited Organization, which the
    /// base already set to empty.
    /// </summary>
    public class ICGather : General
    {
        public ICGather()
        {
            Namespace = this.GetType().Namespace;
            this.Organization = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
        }
        public string Repertory;
        public string RepertoryName;
        public string Item;
        public string ItemName;
        public string PN;
        /// <summary>
        /// All grouping flags start false.
        /// </summary>
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByItem;
        public bool ByRepertory;
        /// <summary>
        /// Shallow copy including flags.
        /// </summary>
        public ICGather Copy()
        {
            return (ICGather)this.MemberwiseClone();
        }
    }
}
