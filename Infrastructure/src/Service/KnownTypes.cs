using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infrastructure.Service
{
    /// <summary>
    /// The types that travel in Context's object members: every data contract of the Entities
    /// assembly (the IM letter among them brings the lists the handlers fill), and the framework
    /// types the client's proxy lists.
    /// </summary>
    public static class KnownTypes
    {
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            List<Type> types = new List<Type> { typeof(CommandType), typeof(CommandResult), typeof(Client), typeof(Version),
                typeof(Exception), typeof(SystemException), typeof(NullReferenceException), typeof(DBNull),
                typeof(object[]), typeof(KeyValuePair<string, string>), typeof(System.Data.DataTable) };
            foreach (Type type in typeof(System.Entity.General).Assembly.GetTypes())
            {
                if (type.IsPublic || type.IsNestedPublic)
                {
                    if (type.IsEnum || type.IsDefined(typeof(DataContractAttribute), false) || (type.IsValueType && type.IsNestedPublic))
                        types.Add(type);
                }
            }
            return types;
        }
    }
}
