using System.Runtime.Serialization;
namespace System.Registry
{    
    #region
    /// <summary>
    /// 注册表值类型
    /// </summary>
    [Serializable, DataContract]
    public struct Record
    {
        /// <summary>
        /// 编号
        /// </summary>
        [DataMember]
        public string ID;
        /// <summary>
        /// 上级编号
        /// </summary>
        [DataMember]
        public string Parent;
        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public string Name;
        /// <summary>
        /// 判断名称有子名称
        /// </summary>
        [DataMember]
        public bool Grouping;
        /// <summary>
        /// 值类型
        /// </summary>
        [DataMember]
        public string Type;
        /// <summary>
        /// 值
        /// </summary>
        [DataMember]
        public object Value;
    }
    #endregion
}
