/*
 * Query object for a trade summary report. It has Company, Repertory, Item and PN filters, the
 * ints TaxCode, BillType, Invoiced and Delivered, Posting and Flag switches, and seven By flags.
 * Copy returns a shallow clone typed as Gather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Trade
{
    [DataContractAttribute]
    public class Gather : General
    {
        public Gather()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // TaxCode starts at -1 here. BillType and Invoiced get -1 from their field
            // initializers, which run before this constructor body, while Delivered is never set
            // and stays 0.
            this.TaxCode = -1;
            this.Type = string.Empty;
            // Assigning false matches the bool default, so Flag starts false either way.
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
        [DataMemberAttribute()]
        public bool ByWriteOffDate;
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByCompany;
        [DataMemberAttribute()]
        public bool ByRepertory;
        [DataMemberAttribute()]
        public bool ByItem;
        /// <summary>
        /// DataContractSerializer skips constructors and field initializers when it reads an
        /// object, so a BillType missing from the data comes back as 0, not -1.
        /// </summary>
        [DataMemberAttribute()]
        public int BillType = -1;
        [DataMemberAttribute()]
        public int Invoiced = -1;
        public Gather Copy()
        {
            return (Gather)this.MemberwiseClone();
        }
    }
}
