using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.Entity
{
    /// <summary>
    /// Values of General.Dirty the editors compare with: -1 is a record just created and not
    /// saved yet (set by the General constructor and by the handlers' Create).
    /// </summary>
    public static class Dirty
    {
        public const int New = -1;
    }

    /// <summary>
    /// The same value under the name EntityCurrency uses.
    /// </summary>
    public static class Status
    {
        public const int Created = Dirty.New;
    }

    public partial class General
    {
        private List<PropertyEntry> _Properties;

        /// <summary>
        /// 自定义属性 (edited in EntityProperty); never null.
        /// </summary>
        [DataMemberAttribute()]
        public List<PropertyEntry> Properties
        {
            get { return _Properties ?? (_Properties = new List<PropertyEntry>()); }
            set { _Properties = value; }
        }
    }
}
