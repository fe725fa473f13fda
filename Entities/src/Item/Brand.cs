/*
 * Brand entity: adds a serialized Code string that is empty on construction, plus a shallow Copy.
 */
namespace System.Entity.Item
{
    [System.Xml.Serialization.XmlType(TypeName = "System.Entity.Item.Brand", Namespace = "http://entities.example/")]
    [System.Runtime.Serialization.DataContract]
    public class Brand : System.Entity.General
    {
        public static string ROOT = "entity.brand";
        public Brand() 
		{
            this.Code = string.Empty;
        }

        public Brand Copy()
        {
            // MemberwiseClone copies fields shallowly, and strings are immutable, so the clone's
            // Code is independent of the original's.
            return (Brand)this.MemberwiseClone();
        }


        [System.Runtime.Serialization.DataMember]
        public string Code
        {
            get;
            set;
        }
    }
}
