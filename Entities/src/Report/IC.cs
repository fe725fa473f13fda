/*
 * Report query object that adds Repertory, Item and PN filters to Report.General; the filters
 * start empty and the Name fields are left null. Copy returns a shallow clone typed as IC.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class IC : General
    {
        public IC()
        {
            // Here the value is System.Entity.Report.
            Namespace = this.GetType().Namespace;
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
        public IC Copy()
        {
            return (IC)this.MemberwiseClone();
        }
    }
}
