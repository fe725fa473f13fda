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
        Global, Local, Personally,

        // the names the handlers use: within the organization and below, or one's own
        Subordinated = Local, Group = Local, Organization = Local, Company = Local, BelongedAndSubordinate = Local,
        OnlySubordinate = Local, PartPermission = Local, General = Local, SameOrg = Local, ODS = Local, DEPARTMENT = Local,
        Own = Personally, Employee = Personally, Personal = Personally, PersonalPermission = Personally,
        Individual = Personally, SelfOnly = Personally, SDS = Personally, SELF = Personally
    }
}
