namespace System.Entity.Report.Trade
{
    /// <summary>
    /// Trade detail criteria. The filter defaults match Trade Gather, and there are no dimension
    /// flags.
    /// </summary>
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // TaxCode, BillType and Invoiced start at -1, while Delivered keeps its default 0.
            this.TaxCode = -1;
            this.Type = string.Empty;
            this.Flag = false;
            this.Posting = true;
        }
        public string Company;
        public string Repertory;
        public string Item;
        public string CompanyName;
        public string RepertoryName;
        public string ItemName;
        public string PN;
        public int TaxCode;
        public bool Posting;
        public bool Flag;
        public int Delivered;
        /// <summary>
        /// ByWriteOffDate starts false.
        /// </summary>
        public bool ByWriteOffDate;
        public int BillType = -1;
        public int Invoiced = -1;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
