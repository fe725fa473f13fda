/*
 * Schedule entry entity with a Date, BeginTime and EndTime ints, a Content string and a Private
 * flag, all serialized. The constructor fills every one of these, and Copy returns a shallow
 * clone.
 */
namespace System.Entity.Schedule
{
    [System.Xml.Serialization.XmlType(TypeName = "System.Entity.Schedule.General", Namespace = "http://entities.example/")]
    [System.Runtime.Serialization.DataContract]
    public class General : System.Entity.General
    {
        public static string ROOT = "entity.schedule";

        public General()
		{
            Namespace = this.GetType().Namespace;
            // DateTime.Today is the local date with a zero time of day.
            Date = DateTime.Today;
            // BeginTime 900 and EndTime 1600 are stored as plain ints; nothing here keeps
            // BeginTime below EndTime.
            BeginTime = 900;
            EndTime = 1600;
            Content = string.Empty;
            Private = true;
        }

        [System.Runtime.Serialization.DataMember]
        public DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int BeginTime { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int EndTime { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Content { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool Private { get; set; }

        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

    }
}
