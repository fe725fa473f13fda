/*
 * Mall-level settings entity made only of serialized string properties: Database, and Region,
 * Vocation, Currency and Language, each with a companion ...Name string property. Copy gives a
 * shallow clone, and ROOT with DEFAULT supply static key strings.
 */
namespace System.Entity.Mall
{
    [System.Xml.Serialization.XmlType(TypeName = "System.Entity.Mall.General", Namespace = "http://entities.example/")]
    [System.Runtime.Serialization.DataContract]
    public class General : System.Entity.General
    {
        public static string ROOT = "entity.mall";
        /// <summary>
        /// Built once at type initialization from ROOT, giving "entity.mall.default"; reassigning
        /// ROOT later does not change it.
        /// </summary>
        public static string DEFAULT = ROOT + ".default";
        /// <summary>
        /// Sets nothing, so every string property starts null until a caller or a deserializer
        /// fills it.
        /// </summary>
        public General()
        {
        }

        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        /// <summary>
        /// No Name is given on these DataMember attributes, so renaming a property also renames it
        /// in serialized data.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Database
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string Region
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string RegionName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string Vocation
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string VocationName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string Currency
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string CurrencyName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string Language
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public string LanguageName
        {
            get;
            set;
        }
    }
}
