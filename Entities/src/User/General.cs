/*
 * Defines the serializable user entity: login state, preferences, organization and employee links,
 * a Registry list of records and a DataScope. The Password setter changes short inputs before
 * storing them. The constructor sets defaults for Language and Currency and empties several
 * strings. Copy returns a shallow clone.
 */
using System;
using System.Xml.Serialization;
using System.Entity;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Registry;

namespace System.Entity.User
{
	[XmlType(TypeName = "System.Entity.User.General", Namespace = "http://erp.example/")]
	[DataContractAttribute()]
    public class General : System.Entity.General
	{
        /// <summary>
        /// ADMIN and GUEST are built from ROOT, giving "entity.user.admin" and "entity.user.guest".
        /// Static initializers run in order, so ROOT must stay above them.
        /// </summary>
        public static string ROOT = "entity.user";
		public static string ADMIN = ROOT + ".admin";
		public static string GUEST = ROOT + ".guest";

        string m_strPassword = string.Empty;

		[DataMemberAttribute()]
		public string UserName { get; set; }

        [DataMemberAttribute()]
        public string Password
        {
            // Returns the stored value as it was kept by the setter, not the value that was
            // assigned.
            get { return m_strPassword; }
            set
            {
                m_strPassword = value;

                // A value shorter than 32 characters goes through Utility.MD5().Encrypt, while a
                // value of 32 or more characters is stored unchanged. Assigning null throws when
                // Length is read.
                if (m_strPassword.Length < 32)
                {
                    m_strPassword = new Utility.MD5().Encrypt(ref m_strPassword);
                }
            }
        }

		[DataMemberAttribute()]
		public string Language { get; set; }

		[DataMemberAttribute()]
		public DateTime LoginTime { get; set; }

        [DataMemberAttribute()]
        public bool LoggedIn;

		[DataMemberAttribute()]
		public Int32 LoginTimes { get; set; }

		/// <summary>
		/// The field initializer makes this non-null after new, and it is not reset by the
		/// constructor.
		/// </summary>
		[DataMemberAttribute()]
		public List<Record> Registry = new List<Record>();

		 [DataMemberAttribute()]
		public string StartUp { get; set; }

		[DataMemberAttribute()]
		public string Organization { get; set; }

		[DataMemberAttribute()]
		public string Employee { get; set; }

		 [DataMemberAttribute()]
		public string Currency { get; set; }

		[DataMemberAttribute()]
		public string Comment { get; set; }

        [DataMemberAttribute()]
        public string OrganizationName { get; set; }

        [DataMemberAttribute()]
        public string EmployeeName { get; set; }

        [DataMemberAttribute()]
        public string CurrencyName { get; set; }

        [DataMemberAttribute()]
        public DataScope DataScope { get; set; }

		 /// <summary>
		 /// Language becomes "CN" and Currency "system.currency.rmb". UserName, the name fields and
		 /// DataScope are not set here.
		 /// </summary>
		 public General()
		{
			this.Employee = string.Empty;
			this.Organization = string.Empty;
			this.StartUp = string.Empty;
			this.Language = "CN";
			this.Currency = "system.currency.rmb";
			this.Comment = string.Empty;
		}

		 /// <summary>
		 /// Shallow clone: the Registry list is shared between the copy and the original.
		 /// </summary>
		 public new General Copy()
		{
			return this.MemberwiseClone() as General;
		}
	}
}
