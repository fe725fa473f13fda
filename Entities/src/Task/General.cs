/*
 * Defines a serializable task record whose constructor gives every field a starting value: today's
 * date for both dates, empty strings for the text fields, Private on and Checked off. Copy returns
 * a shallow duplicate, and ROOT holds one fixed string shared by all instances.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace System.Entity.Task
{
    [XmlType(TypeName = "System.Entity.Task.General", Namespace = "http://erp-entities.example/")]
    [DataContract]
    public class General : Entity.General
    {
        /// <summary>
        /// DataContractSerializer does not run constructors when it reads an object back, so these
        /// defaults apply only to objects built in code.
        /// </summary>
        public General()
            : base()
        {
            // Reads the runtime type, so this gives "System.Entity.Task" here but a subclass's own
            // namespace. It runs after base(), so it wins over any value the base constructor set.
            this.Namespace = GetType().Namespace;

            // DateTime.Today is the local date at midnight, so a new task begins and ends on the
            // same day.
            this.BeginDate = DateTime.Today;
            this.EndDate = DateTime.Today;
            this.Status = String.Empty;
            this.Prior = String.Empty;
            this.Progress = String.Empty;
            this.Content = String.Empty;
            this.Private = true;
            this.Checked = false;
        }

        #region Datacontact Properties

        [DataMember]
        public DateTime BeginDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public String Status { get; set; }

        [DataMember]
        public String Prior { get; set; }

        [DataMember]
        public String Progress { get; set; }

        [DataMember]
        public String Content { get; set; }

        [DataMember]
        public bool Private { get; set; }

        [DataMember]
        public bool Checked { get; set; }
        #endregion

        /// <summary>
        /// MemberwiseClone copies fields one level deep. Every field declared here is a value type
        /// or a string, so the copy shares nothing mutable from this class.
        /// </summary>
        public General Copy()
        {
            return (General)this.MemberwiseClone();
        }

        public static string ROOT = "entity.task";
    }
}
