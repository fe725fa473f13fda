/*
 * Extends the shared base entity with a serialized Code that starts empty, a static ROOT key and a
 * shallow Copy; unlike the item class, its constructor sets no Namespace itself.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace System.Entity.Item
{
    [XmlType(TypeName = "System.Entity.Item.Size", Namespace = "http://erp.example/")]
    [DataContract()]
    public class Size : Entity.General
    {
        [DataMember()]
        public string Code { get; set; }
        public static string ROOT = "entity.size";

        public Size Copy()
        {
            return (Size)this.MemberwiseClone();
        }
        public Size()
            : base()
        {
            Code = string.Empty;
        }
    }
}
