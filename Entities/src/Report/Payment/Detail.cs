/*
 * Query object for a payment detail report, with an Account filter, an int Type, a TypeName string
 * and Posting. Copy returns a shallow clone typed as Detail.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Payment
{
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            Account = string.Empty;
            // Type starts at 2 and TypeName at a fixed label; they are separate fields, so
            // changing one leaves the other as it was.
            this.Type = 2;
            TypeName = "全部";
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Account;
        [DataMemberAttribute()]
        public string AccountName;
        [DataMemberAttribute()]
        public int Type;
        [DataMemberAttribute()]
        public string TypeName;
        [DataMemberAttribute()]
        public bool Posting;
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
