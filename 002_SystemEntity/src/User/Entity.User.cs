using System.Xml.Serialization;
namespace System.Entity.User
{
    /// <summary>
    /// 用户数据权限范围
    /// </summary>
    public enum DataScope
    {
        /// <summary>
        /// Values are stored by position; keep Global, Local and Personally in this order.
        /// </summary>
        Global, Local, Personally
    }
}
