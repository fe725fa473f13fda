using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure
{
    /// <summary>
    /// 命令上下文: travels from the UI through the client handlers and WCF to the server handlers and back.
    /// ActiveHandler stays on the client: it is not a data member.
    /// </summary>
    [DataContract]
    [KnownType("KnownTypes")]
    public class Context
    {
        private static IEnumerable<Type> KnownTypes()
        {
            return Service.KnownTypes.GetKnownTypes(null);
        }

        public Context()
        {
            Result = CommandResult.None;
            Client = new Client();
        }

        public IHandler ActiveHandler { get; set; }
        [DataMember] public Client Client { get; set; }
        [DataMember] public CommandType Command { get; set; }
        [DataMember] public CommandResult Result { get; set; }
        [DataMember] public object Entity { get; set; }
        [DataMember] public object Data { get; set; }
        [DataMember] public object Value { get; set; }
        [DataMember] public object Parameter { get; set; }
        [DataMember] public object Tag { get; set; }
        [DataMember] public System.Entity.User.General User { get; set; }
        [DataMember] public string Database { get; set; }
        [DataMember] public Exception Exception { get; set; }
    }
}
