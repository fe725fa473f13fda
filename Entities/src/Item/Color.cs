/*
 * Color entity shaped like Brand: a serialized Code that starts empty, a shallow Copy and a static
 * ROOT key.
 */
namespace System.Entity.Item
{
    [System.Xml.Serialization.XmlType(TypeName = "System.Entity.Item.Color", Namespace = "http://entities.example/")]
    [System.Runtime.Serialization.DataContract]
    public class Color : System.Entity.General
    {
        public Color Copy()
        {
            return (Color)this.MemberwiseClone();
        }
        public Color()
        {
            Code = string.Empty;
        }

        [System.Runtime.Serialization.DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Public, static and not readonly, so any code can reassign it.
        /// </summary>
        public static string ROOT = "entity.color";
    }
}
