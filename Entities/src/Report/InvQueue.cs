/*
 * Report query object shaped like InvCache: the Repertory, Item and PN filters begin empty, the
 * Name fields begin null, and Organization is set empty through the inherited property. Copy
 * yields a shallow clone typed as InvQueue.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class InvQueue : General
    {
        public InvQueue()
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
        public InvQueue Copy()
        {
            return (InvQueue)this.MemberwiseClone();
        }
    }
}
