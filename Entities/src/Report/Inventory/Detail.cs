/*
 * Query object for an inventory detail report. An int Type starts at 2, the Repertory, Item and PN
 * filters start empty, the Name fields are left null, and Posting starts true. Copy returns a
 * shallow clone typed as Detail.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Inventory
{
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Type = 2;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            this.Posting = true;
        }
        /// <summary>
        /// Type is an int here, so it serializes as a number, and nothing limits which values it
        /// may hold.
        /// </summary>
        [DataMemberAttribute()]
        public int Type;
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
        public bool Posting;
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
