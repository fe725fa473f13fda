/*
 * Reads the service's workflow and client-version settings from appSettings once, on first use of
 * Instance. Each setting is kept as a labelled Entry or as a Version.
 */
using System;
using System.Configuration;

namespace Infrastructure.Registry
{
    /// <summary>系统设置 of the service, read from the appSettings of its config file.</summary>
    public class SystemInfo
    {
        private static SystemInfo _Instance;

        public static SystemInfo Instance
        {
            get
            {
                if (_Instance == null) _Instance = new SystemInfo();
                return _Instance;
            }
        }

        private SystemInfo()
        {
            // A missing WorkflowEnabled means false. A present one must parse as a boolean, or
            // bool.Parse throws. A malformed ClientVersionRequired likewise makes the Version
            // constructor throw, while a missing one becomes 0.0.0.0.
            string enabled = ConfigurationManager.AppSettings["WorkflowEnabled"];
            string required = ConfigurationManager.AppSettings["ClientVersionRequired"];
            WorkflowEnabled = new Entry<bool>("WorkflowEnabled", "工作流", enabled != null && bool.Parse(enabled));
            WorkflowPersistenceDb = new Entry<object>("WorkflowPersistenceDb", "工作流持久化数据库",
                ConfigurationManager.AppSettings["WorkflowPersistenceDb"] ?? string.Empty);
            ClientVersionRequired = new Version(required ?? "0.0.0.0");
        }

        public Entry<bool> WorkflowEnabled { get; private set; }
        public Entry<object> WorkflowPersistenceDb { get; private set; }
        public Version ClientVersionRequired { get; private set; }
    }
}
