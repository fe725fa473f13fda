namespace System.Entity.Report.Payment
{
    /// <summary>
    /// Payment totals criteria. The int Type hides the base string Type.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            Account = string.Empty;
            // Type 2 is paired with the TypeName label set next, so changing one default means
            // changing the other.
            this.Type = 2;
            TypeName = "全部";
            this.Posting = true;
        }
        public string Account;
        public string AccountName;
        public int Type;
        public string TypeName;
        public bool Posting;
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByAccount;
        /// <summary>
        /// Shallow copy that keeps Type and TypeName together.
        /// </summary>
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
