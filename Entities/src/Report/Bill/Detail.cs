/*
 * Query object for a bill detail report. Its Company, Account and Type strings start empty, their
 * Name fields are left null, Posting is set true and P is set to -1. Each field is serialized
 * under its own name, and Copy clones shallowly.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report.Bill
{
    [DataContractAttribute]
    public class Detail : General
    {
        public Detail()
        {
            Namespace = this.GetType().Namespace;
            // P starts at -1 rather than the int default of 0.
            this.P = -1;
            this.Company = string.Empty;
            this.Account = string.Empty;
            this.Type = string.Empty;
            this.Posting = true;
        }
        [DataMemberAttribute()]
        public string Company;
        [DataMemberAttribute()]
        public string Account;
        [DataMemberAttribute()]
        public string CompanyName;
        [DataMemberAttribute()]
        public string AccountName;
        [DataMemberAttribute()]
        public string Type;
        [DataMemberAttribute()]
        public string TypeName;
        [DataMemberAttribute()]
        public bool Posting;
        [DataMemberAttribute()]
        public int P;
        public Detail Copy()
        {
            return (Detail)this.MemberwiseClone();
        }
    }
}
