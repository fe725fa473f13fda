/*
 * Report query object derived from Report.General. It adds Company, Repertory, Item and Type
 * string filters, each starting empty, with Name fields left null. Copy returns a shallow clone
 * typed as CA.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class CA : General
    {
        public CA()
        {
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            // The string Type field declared below hides the inherited Type property, so code
            // holding a Report.General reference reads and writes the base value instead.
            this.Type = string.Empty;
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
        public string Type;
        [DataMemberAttribute()]
        public string TypeName;
        public CA Copy()
        {
            return (CA)this.MemberwiseClone();
        }
    }
}
