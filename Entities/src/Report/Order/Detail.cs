/*
 * Holds the filters for an order detail report: company, item and PN codes, web and tax code
 * selectors and a posting switch, added to the date range and people filters inherited from
 * General. Unlike Order Gather it has no grouping flags. It holds only defaults and a shallow
 * copy.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Order
{
    /// <summary>
    /// Order detail criteria. Web and TaxCode start at -1, the same as Order Gather.
    /// </summary>
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Web = -1;
            this.TaxCode = -1;
            this.Company = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting starts true. TypeName stays null.
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        [DataMemberAttribute()]
        public int Web;
        [DataMemberAttribute()]
        public int TaxCode;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public string TypeName;
        /// <summary>
        /// The copy shares each string, but strings are immutable, so reassigning a filter on the
        /// copy leaves the original unchanged.
        /// </summary>
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
