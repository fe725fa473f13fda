/*
 * Holds the session entries of a configuration file next to a Default attribute;
 * Global.GetSessionConfigurationSection finds or creates it.
 */
using System.Configuration;

namespace Client.Configuration
{
    public class SessionConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("Default")]
        public string Default
        {
            get
            {
                return this["Default"] as string;            
            }
            set
            {
                this["Default"] = value;                
            }
        }

        /// <summary>
        /// The empty name with IsDefaultCollection puts the session entries directly inside the
        /// section element, with no wrapper element.
        /// </summary>
        [ConfigurationProperty("", IsDefaultCollection = true)]
        public SessionConfigurationElementCollection Sessions
        {
            get
            {
                return this[""] as SessionConfigurationElementCollection;
            }
        }
    }
}
