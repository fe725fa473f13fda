using System.Configuration;

namespace Client.Configuration
{
    /// <summary>
    /// Holds the session entries of SessionConfigurationSection, keyed by SessionId.
    /// </summary>
    public class SessionConfigurationElementCollection : ConfigurationElementCollection
    {

        /// <summary>
        /// Type the type of the <see cref="System.Configuration.ConfigurationElementCollection"/>.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // Keeps the base type, AddRemoveClearMap, so entries appear as add, remove and
                // clear elements in the file.
                return base.CollectionType;
            }
        }

        /// <summary>
        /// Creates a new element.
        /// </summary>
        /// <returns></returns>
        protected override ConfigurationElement CreateNewElement()
        {
            return new SessionConfigurationElement();
        }

        /// <summary>
        /// Gets the unique key for the element at the specified parameter.
        /// </summary>
        /// <param name="element">Element for which key is to be retrieved</param>
        /// <returns></returns>
        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the SessionId, which the element constructor fills with a new GUID unless
            // it is set afterwards.
            return (element as SessionConfigurationElement).SessionId;
        }

        /// <summary>
        /// Adds an element to the collection
        /// </summary>
        /// <param name="element">Element to be added</param>
        public void Add(SessionConfigurationElement element)
        {
            this.BaseAdd(element);
        }

        /// <summary>
        /// Removes the element from the collection
        /// </summary>
        /// <param name="key">Key of the element to be removed</param>
        public void Remove(object key)
        {
            // The key is a SessionId string.
            this.BaseRemove(key);
        }

    }
}
