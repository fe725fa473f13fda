/*
 * Carries the same filters as CA plus six By flags, which are false until set. Type again hides
 * the base Type property. Copy returns a shallow clone typed as CAGather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class CAGather : General
    {
        public CAGather()
        {
            // Namespace comes from GetType(), which here gives System.Entity.Report.
            Namespace = this.GetType().Namespace;
            this.Company = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.Type = string.Empty;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string Item;
        /// <summary>
        /// The Name fields are not set in the constructor, so they start null rather than empty.
        /// </summary>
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
        /// <summary>
        /// Each By flag is serialized under its own field name, so renaming one changes the data
        /// format.
        /// </summary>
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
        public CAGather Copy()
        {
            return (CAGather)this.MemberwiseClone();
        }
    }
}
