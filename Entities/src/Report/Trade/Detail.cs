/*
 * Holds the filters for a trade detail report: company, repertory and item codes with their names,
 * PN, tax code, bill type, invoiced and delivered selectors, and posting, flag and write-off-date
 * switches, added to the inherited date range and people filters. It holds only defaults and a
 * shallow copy.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Trade
{
    /// <summary>
    /// Trade detail criteria. The filter defaults match Trade Gather, and there are no dimension
    /// flags.
    /// </summary>
    [DataContractAttribute]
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
            // This is the inherited string Type property from General, not an int field as in
            // Stock or Inventory Detail, so it is cleared like the other codes.
            this.Type = string.Empty;
            this.Flag = false;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string RepertoryName;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public int TaxCode;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public bool Flag;
        [DataMemberAttribute()]
        public int Delivered;
        /// <summary>
        /// ByWriteOffDate starts false.
        /// </summary>
        [DataMemberAttribute()]
        public bool ByWriteOffDate;
        /// <summary>
        /// These field initializers run before the General constructor. TaxCode instead gets its -1
        /// in the constructor body, after the base has run.
        /// </summary>
        [DataMemberAttribute()]
        public int BillType = -1;
        [DataMemberAttribute()]
        public int Invoiced = -1;
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
