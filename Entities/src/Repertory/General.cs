/*
 * Repertory entity holding serialized decimal figures: Reserve, Afloat, AR, AP, Purchase, Sale,
 * three cost members, Inventory, and a set of _MAX and _MIN limits. Construction sets only
 * Namespace, so every figure starts at 0. Copy returns a shallow clone, and because this class's
 * own members are all decimals, the clone's figures are independent of the original's.
 */
namespace System.Entity.Repertory
{
    [System.Xml.Serialization.XmlType(TypeName = "System.Entity.Repertory.General", Namespace = "http://entities.example/")]
    [System.Runtime.Serialization.DataContract]
    public class General : System.Entity.General
    {
        public static string ROOT = "entity.repertory";
        /// <summary>
        /// Computed once at type initialization as "entity.repertory.default"; it does not follow
        /// later changes to ROOT.
        /// </summary>
        public static string DEFAULT = ROOT + ".default";
        public General()
        {
            // Uses the runtime type, so a subclass records its own namespace here.
            Namespace = this.GetType().Namespace;
        }

        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }


        [System.Runtime.Serialization.DataMember]
        public decimal Reserve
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
        /// Cost_ and _Cost are distinct serialized members named by their exact identifiers,
        /// unrelated in code to Cost.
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
        public decimal Inventory
        {
            get;
            set;
        }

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

        /// <summary>
        /// Inventory_MIN and Inventory_MAX are stored as given; nothing here keeps MIN at or below
        /// MAX.
        /// </summary>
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

    }
}
