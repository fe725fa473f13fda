/*
 * Defines one session entry in a .NET configuration file. Each attribute is read and written
 * through the ConfigurationElement indexer under the same name as its property. The constructor
 * fills in starting values before any values from the file are applied. The session collection
 * keys its entries by SessionId, so that value must differ among sibling entries.
 */
using System;
using System.Configuration;

namespace Client.Configuration
{
    public class SessionConfigurationElement : ConfigurationElement
    {
        public SessionConfigurationElement()
        {
            // A new GUID string per instance, so every element built in code gets a distinct
            // collection key unless SessionId is set afterwards or read from the file.
            SessionId = System.Guid.NewGuid().ToString();
            Mode = 2;
            CommercialNo = 123456;
            UserName = "Admin";
            Uri = "http://localhost:3341/service.svc";
            Database = "Default"; 
        }

        [ConfigurationProperty("SessionId")]
        public string SessionId
        {
            get { return this["SessionId"] as string; }
            set { this["SessionId"] = value; }
        }

        [ConfigurationProperty("Uri")]
        public string Uri
        {
            get
            {
                return this["Uri"] as string;
            }
            set
            {
                this["Uri"] = value;
            }
        }

        [ConfigurationProperty("Database")]
        public string Database
        {
            get
            {
                return this["Database"] as string;
            }
            set
            {
                this["Database"] = value;
            }
        }

        [ConfigurationProperty("UserId")]
        public string UserId
        {
            get
            {
                return this["UserId"] as string;
            }
            set
            {
                this["UserId"] = value;
            }
        }

        [ConfigurationProperty("UserName")]
        public string UserName
        {
            get
            {
                return this["UserName"] as string;
            }
            set
            {
                this["UserName"] = value;
            }
        }

        [ConfigurationProperty("Password")]
        public string Password
        {
            get
            {
                return this["Password"] as string;
            }
            set
            {
                this["Password"] = value;
            }
        }

        [ConfigurationProperty("Mode")]
        public int Mode
        {
            get
            {
                // The cast to int? turns a null stored value into the fallback 0 instead of
                // throwing; note that the constructor starts Mode at 2, not 0.
                return (int?)this["Mode"] ?? 0;
            }
            set
            {
                this["Mode"] = value;
            }
        }

        [ConfigurationProperty("CommercialNo")]
        public int CommercialNo
        {
            get
            {
                // Same null fallback as Mode, here 123456, matching the constructor's starting
                // value, so a null stored value and a fresh element read the same number.
                return (int?)this["CommercialNo"] ?? 123456;
            }
            set
            {
                this["CommercialNo"] = value;
            }
        }
    }
}
