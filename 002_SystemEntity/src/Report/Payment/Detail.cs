namespace System.Entity.Report.Payment
{
    /// <summary>
    /// Payment detail criteria with the same defaults as Payment Gather.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            Account = string.Empty;
            // Type 2 and its label are set together here as well. Keep both in step with Gather.
            this.Type = 2;
            TypeName = "全部";
            this.Posting = true;
        }
        public string Account;
        public string AccountName;
        public int Type;
        public string TypeName;
        public bool Posting;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
