/*
 * Base query object for CA, IC, Inv, JL and the other report classes in this namespace. It holds a
 * date range, Type, User, Auditor, Employee and Organization strings, and matching Name fields.
 * The keyed values live in private fields behind DataMember properties, so serialization goes
 * through the properties, while the Name members are public fields. The constructor sets both ends
 * of the range to today and every string to empty. Copy returns a shallow clone whose runtime type
 * matches the object copied.
 */
using System.Runtime.Serialization;

namespace System.Entity.Report
{
    [DataContractAttribute]
    public class General : System.Entity.General
    {
        public General()
        {
            // Both ends start at DateTime.Today, so by default BeginDate and EndDate are the same
            // midnight and the range covers one day; nothing here checks that BeginDate is not
            // after EndDate.
            m_dtmF = System.DateTime.Today;
            m_dtmT = System.DateTime.Today;
            // GetType() returns the runtime type, so a subclass in another namespace gets that
            // namespace here.
            Namespace = this.GetType().Namespace;
            m_strType = string.Empty;
            m_strUser = string.Empty;
            UserName = string.Empty;
            m_strAuditor = string.Empty;
            AuditorName = string.Empty;
            m_strEmployee = string.Empty;
            EmployeeName = string.Empty;
            m_strOrganization = string.Empty;
            OrganizationName = string.Empty;
        }
        /// <summary>
        /// These backing fields are not DataMembers; only the properties below carry the attribute,
        /// so the serialized names are Type, User, Auditor, Employee, Organization, BeginDate and
        /// EndDate.
        /// </summary>
        private string m_strType;
        private string m_strUser;
        private string m_strAuditor;
        private string m_strEmployee;
        private string m_strOrganization;
        private System.DateTime m_dtmF;
        private System.DateTime m_dtmT;
        [DataMemberAttribute()]
        public string UserName;
        [DataMemberAttribute()]
        public string AuditorName;
        [DataMemberAttribute()]
        public string EmployeeName;
        [DataMemberAttribute()]
        public string OrganizationName;
        [DataMemberAttribute()]
        public string Type
        {
            get
            {
                return this.m_strType;
            }
            set
            {
                this.m_strType = value;
            }
        }
        [DataMemberAttribute()]
        public string User
        {
            get
            {
                return this.m_strUser;
            }
            set
            {
                this.m_strUser = value;
            }
        }
        [DataMemberAttribute()]
        public string Auditor
        {
            get
            {
                return this.m_strAuditor;
            }
            set
            {
                this.m_strAuditor = value;
            }
        }
        [DataMemberAttribute()]
        public string Employee
        {
            get
            {
                return this.m_strEmployee;
            }
            set
            {
                this.m_strEmployee = value;
            }
        }
        [DataMemberAttribute()]
        public string Organization
        {
            get
            {
                return this.m_strOrganization;
            }
            set
            {
                this.m_strOrganization = value;
            }
        }
        [DataMemberAttribute()]
        public System.DateTime BeginDate
        {
            get
            {
                return this.m_dtmF;
            }
            set
            {
                this.m_dtmF = value;
            }
        }
        [DataMemberAttribute()]
        public System.DateTime EndDate
        {
            get
            {
                return this.m_dtmT;
            }
            set
            {
                this.m_dtmT = value;
            }
        }
        public General Copy()
        {
            // MemberwiseClone keeps the runtime type, so copying a CA through this method still
            // yields a CA, typed as General.
            return (General)this.MemberwiseClone();
        }
    }
}
