/*
 * Models a currency with a code, a symbol, an exchange rate and a local-currency flag. Both
 * constructors run Init for the defaults: empty code and symbol, rate 1, and not local. The id
 * overload then sets ID, and Copy returns a shallow clone.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace System.Entity.Currency
{
    /// <summary>
    /// 资金类，保存币种资金账户类
    /// </summary>
    [Serializable, XmlType(TypeName = "System.Entity.Currency.General", Namespace = "http://erp.example/"), DataContract]
    public class General : Entity.General
    {
        public static string ROOT = "entity.currency";

        #region Public Properties 公共属性
        /// <summary>
        /// 币种代码
        /// </summary>
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// 货币符号
        /// </summary>
        [DataMember]
        public string Symbol { get; set; }
        /// <summary>
        /// 汇率
        /// </summary>
        [DataMember]
        public decimal ExchangeRate { get; set; }
        /// <summary>
        /// 是否为本位币
        /// </summary>
        [DataMember]
        public bool Local { get; set; }

        #endregion

        public General()
        {
            Init();
        }
        public General(string id)
        {
            Init();
            // Set after Init, which does not touch ID.
            ID = id;
        }
        void Init()
        {
            // GetType() keeps a subclass's namespace if a subclass is constructed.
            Namespace = GetType().Namespace;
            Code = string.Empty;
            Symbol = string.Empty;
            // A new currency starts at rate 1 rather than decimal's default of 0.
            ExchangeRate = 1;
            Local = false;
        }

        #region Public Methods 公共方法
        public General Copy()
        {
            return (General)MemberwiseClone();
        }
        #endregion
    }
}
