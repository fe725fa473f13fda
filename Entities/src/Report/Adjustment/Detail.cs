/*
 * Holds the criteria for an adjustment detail report. The constructor starts the repertory, item
 * and PN filters empty and Posting true, leaving the name fields null.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Adjustment
{
    /// <summary>
    /// Adjustment detail criteria. The filters match Adjustment Gather, with no grouping flags.
    /// </summary>
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            this.Repertory = string.Empty;
            this.Item = string.Empty;
            this.PN = string.Empty;
            // Posting defaults to true.
            this.Posting = true;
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
        public bool Posting;
        /// <summary>
        /// A shallow clone; the fields declared here are strings and a bool, so changing them on
        /// the copy leaves the original untouched.
        /// </summary>
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
