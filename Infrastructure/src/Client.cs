using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infrastructure
{
    /// <summary>
    /// 客户端信息: how the session reaches the service, and the running client's version.
    /// </summary>
    [DataContract]
    public class Client
    {
        public Client()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(Client).Assembly;
            Version = assembly.GetName().Version;
        }

        /// <summary>本机访问: Services.Global runs in this process.</summary>
        [DataMember] public bool StandAlone { get; set; }
        [DataMember] public string RemoteUri { get; set; }
        [DataMember] public Version Version { get; private set; }
    }
}
