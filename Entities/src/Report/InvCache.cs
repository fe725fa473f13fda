/*
 * Report query object with the same fields and starting values as IC: Repertory, Item and PN start
 * empty, the Name fields start null, and Organization is reset to empty through the base property.
 * Copy returns a shallow clone typed as InvCache.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class InvCache : General
    {
        public InvCache()
        {
            Namespace = this.GetType().Namespace;
            this.Organization = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
        }
        [DataMemberAttribute()]
        public string Repertory;
        [DataMemberAttribute()]
        public string RepertoryName;
        [DataMemberAttribute()]
        public string Item;
        [DataMemberAttribute()]
        public string ItemName;
        [DataMemberAttribute()]
        public string PN;
        public InvCache Copy()
        {
            return (InvCache)this.MemberwiseClone();
        }
    }
}
