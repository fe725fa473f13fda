/*
 * Report query object with Repertory, Item and PN filters that start empty, and a HideWhenZero
 * flag that starts true. Copy returns a shallow clone typed as Inv.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class Inv : General
    {
        public Inv()
        {
            Namespace = this.GetType().Namespace;
            this.Organization = string.Empty;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Starts true, unlike a bool field left unset, which would be false.
            HideWhenZero = true;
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
        [DataMemberAttribute()]
        public bool HideWhenZero;
        public Inv Copy()
        {
            return (Inv)this.MemberwiseClone();
        }
    }
}
