/*
 * Carries IC's filters plus five By flags that start false, on top of Report.General. Copy returns
 * a shallow clone typed as ICGather.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class ICGather : General
    {
        public ICGather()
        {
            Namespace = this.GetType().Namespace;
            // Organization is the inherited property, so this writes through to its private
            // backing field in Report.General.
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
        /// <summary>
        /// By flags serialize under their field names, so renaming one changes the data format.
        /// </summary>
        [DataMemberAttribute()]
        public bool ByOrganization;
        [DataMemberAttribute()]
        public bool ByEmployee;
        [DataMemberAttribute()]
        public bool ByAuditor;
        [DataMemberAttribute()]
        public bool ByItem;
        [DataMemberAttribute()]
        public bool ByRepertory;
        public ICGather Copy()
        {
            return (ICGather)this.MemberwiseClone();
        }
    }
}
