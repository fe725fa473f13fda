/*
 * Holds a password, a logged-in flag, a visibility flag and a list of contacts as public fields,
 * marked for XML and data-contract serialization; the constructor sets the first two and starts
 * the list empty.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.Serialization;

namespace System.Entity.IM
{
    [XmlType(TypeName = "System.Entity.IM.ContactInfo", Namespace = "http://erp.example/")]
    [DataContract()]
    [Serializable]
    public class ContactInfo 
    {

        [DataMember()]
        public string password;

        [DataMember()]
        public bool isLoggedIn;

        [DataMember()]
        public bool visible;

        [DataMember()]
        public ArrayList contacts;

        public ContactInfo(string password, bool isLoggedIn)
        {
            this.password = password;
            this.isLoggedIn = isLoggedIn;
            this.contacts = new ArrayList();
        }
    }
}
