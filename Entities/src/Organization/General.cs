/*
 * Organization entity carrying a Manager object and a set of decimal and DateTime figures, all
 * serialized through DataContract. Three constructors take no arguments, an ID, or an ID and a
 * Name, and each one first sets Namespace from the runtime type. Nothing is computed here: the
 * decimals start at 0, the two DateTime values start at DateTime.MinValue, and Manager starts null
 * until a caller or a deserializer sets them. Copy clones shallowly, so a copy shares its Manager
 * object with the original.
 */
namespace System.Entity.Organization
{
    [System.Xml.Serialization.XmlType(TypeName = "System.Entity.Organization.General", Namespace = "http://entities.example/")]
    [System.Runtime.Serialization.DataContract]
    public class General : System.Entity.General
    {
        public static string ROOT = "entity.organization";
        /// <summary>
        /// Computed once from ROOT as "entity.organization.default"; later changes to ROOT do not
        /// reach it.
        /// </summary>
        public static string DEFAULT = ROOT + ".default";
        public General()
        {
            // GetType() gives the runtime type, so a subclass in another namespace records its own
            // namespace, not System.Entity.Organization.
            Namespace = this.GetType().Namespace;
        }
        public General(string id)
        {
            Namespace = this.GetType().Namespace;
            // ID and Name are inherited members; only they and Namespace are set, so every other
            // member keeps its default.
            ID = id;
        }
        public General(string id, string name)
        {
            Namespace = this.GetType().Namespace;
            ID = id;
            Name = name;
        }

        public General Copy()
        {
            // Shallow: Manager is copied as a reference, so edits to the copy's Manager also show
            // in the original; the decimal and DateTime figures are copied independently.
            return (General)this.MemberwiseClone();
        }



        [System.Runtime.Serialization.DataMember]
        public System.Entity.Employee.General Manager
        {
            get;
            set;
        }

        /// <summary>
        /// The decimal figures have no range checks, so negative or any other values are kept
        /// exactly as assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal AR
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal AP
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Purchase
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Sale
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Cost
        {
            get;
            set;
        }

        /// <summary>
        /// Cost_ and _Cost are separate serialized members under their exact identifiers; nothing
        /// here links them to Cost.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Cost_
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal _Cost
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal PTS
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal AFC
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Inventory
        {
            get;
            set;
        }

        /// <summary>
        /// The _MAX and _MIN members are plain stored values; no code here compares them with AR,
        /// AP, Inventory or the other figures.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal AR_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal AP_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal PTS_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal AFC_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Inventory_MIN
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Inventory_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal IRP_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal RP_MAX
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal ART
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal APT
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal RFAR
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal RFAP
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Afloat
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public decimal Reserve
        {
            get;
            set;
        }

        /// <summary>
        /// No constructor sets it, so it reads DateTime.MinValue until assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime LTS
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember]
        public DateTime LTP
        {
            get;
            set;
        }

    }
}
