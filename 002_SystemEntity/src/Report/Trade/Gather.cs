namespace System.Entity.Report.Trade
{
    /// <summary>
    /// Trade totals criteria. Company, repertory, item, PN and inherited Type start empty.
    /// </summary>
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // TaxCode, BillType and Invoiced start at -1 rather than 0. Delivered is not set and
            // stays 0.
            this.TaxCode = -1;
            this.Type = string.Empty;
            // Flag is set false explicitly, which matches the bool default.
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
        /// ByWriteOffDate and the By* grouping flags all start false.
        /// </summary>
        public bool ByWriteOffDate;
        public bool ByOrganization;
        public bool ByEmployee;
        public bool ByAuditor;
        public bool ByCompany;
        public bool ByRepertory;
        public bool ByItem;
        public int BillType = -1;
        public int Invoiced = -1;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
