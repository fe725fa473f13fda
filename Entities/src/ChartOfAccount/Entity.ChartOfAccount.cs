/*
 * Models chart-of-accounts entries: a base account with a code, a direction and opening, debit,
 * credit, scratch and balance amounts; an expense subclass that adds a report item number; and an
 * asset-account subclass that adds bank, number, overdraft and currency. Each constructor stores
 * the runtime type's namespace in Namespace, which tells the three classes apart. XmlInclude lets
 * XmlSerializer accept either subclass where the base type is declared, and each Copy returns a
 * shallow clone.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;


namespace System.Entity.ChartOfAccount
{
    #region 会计科目页别类
    /// <summary>
    /// 会计科目页别类
    /// </summary>
    [Serializable, XmlType(TypeName = "System.Entity.ChartOfAccount.General", Namespace = "http://erp.example/"), DataContract]
    [XmlInclude(typeof(Account.General)), XmlInclude(typeof(Expense.General))]
    public class General : Entity.General
    {
        /// <summary>
        /// These keys are static but not readonly. The derived keys are concatenated once when the
        /// type initializes, so reassigning ROOT later leaves ASSETS as
        /// "entity.chartofaccount.assets".
        /// </summary>
        public static string ROOT = "entity.chartofaccount";
        public static string ASSETS = ROOT + ".assets";
        public static string EQUITY = ROOT + ".equity";
        public static string LIABILITY = ROOT + ".liability";
        public static string REVENUE = ROOT + ".revenue";

        /// <summary>
        /// These two keys are literals, not built from ROOT, so they do not follow a change to it.
        /// </summary>
        public static string SALES_COST = "entity.chartofaccount.revenue.cost.s";
        public static string PURCHASE_EXPENSE = "entity.chartofaccount.expense.purchase";

        #region Public Properties 公共属性
        /// <summary>
        /// 科目类别
        /// </summary>
        [DataMember]
        public string Category { get; set; }
        /// <summary>
        /// 科目编码
        /// </summary>
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// 科目方向
        /// </summary>
        [DataMember]
        public sbyte DC { get; set; }
        /// <summary>
        /// 期初
        /// </summary>
        [DataMember]
        public decimal Initial { get; set; }
        /// <summary>
        /// 借方
        /// </summary>
        [DataMember]
        public decimal Debit { get; set; }
        /// <summary>
        /// 贷方
        /// </summary>
        [DataMember]
        public decimal Credit { get; set; }
        /// <summary>
        /// 临时数据
        /// </summary>
        [DataMember]
        public decimal Temp { get; set; }
        /// <summary>
        /// 科目余额
        /// </summary>
        [DataMember]
        public decimal Balance { get; set; }

        #endregion

        /// <summary>
        /// GetType() returns the runtime type, so a subclass's namespace is already stored here. DC
        /// stays 0 unless a subclass or caller sets it.
        /// </summary>
        public General()
        {
            Namespace = GetType().Namespace;
            Initial = decimal.Zero;
            Debit = decimal.Zero;
            Credit = decimal.Zero;
            Balance = decimal.Zero;
            Temp = decimal.Zero;
        }

        #region Public Methods 公共方法
        /// <summary>
        /// MemberwiseClone copies the runtime type, so calling this through a base reference to a
        /// subclass still yields a full subclass copy, with reference members shared.
        /// </summary>
        public General Copy()
        {
            return (General)MemberwiseClone();
        }
        #endregion
    }

    #endregion
}

namespace System.Entity.ChartOfAccount.Expense
{
    #region 支出类会计科目
    /// <summary>
    /// 会计科目实体类-支出类
    /// </summary>
    [Serializable, XmlType(TypeName = "System.Entity.ChartOfAccount.Expense.General", Namespace = "http://erp.example/"), DataContract]
    public class General : Entity.ChartOfAccount.General
    {
        /// <summary>
        /// Hides the base ROOT; this key sits under the revenue branch.
        /// </summary>
        public static string ROOT = "entity.chartofaccount.revenue.expense";

        #region Public Properties 公共属性
        /// <summary>
        /// 科目对应的报表项
        /// </summary>
        [DataMember]
        public string No { get; set; }

        #endregion

        /// <summary>
        /// Runs after the base constructor has zeroed the amounts, then sets DC to 1.
        /// </summary>
        public General()
        {
            DC = 1;
            Namespace = GetType().Namespace;
            No = string.Empty;
        }

        #region Public Methods 公共方法
        public General Copy()
        {
            return (General)MemberwiseClone();
        }
        #endregion
    }
    #endregion
}

namespace System.Entity.ChartOfAccount.Account
{
    #region 会计科目资产帐户类
    /// <summary>
    /// 会计科目资产帐户类
    /// </summary>
    [Serializable, XmlType(TypeName = "System.Entity.ChartOfAccount.Account.General", Namespace = "http://erp.example/"), DataContract]
    public class General : Entity.ChartOfAccount.General
    {
        public static string ROOT = "entity.chartofaccount.assets.account";
        #region Public Properties 公共属性
        /// <summary>
        /// 开户行
        /// </summary>
        [DataMember]
        public string Bank { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        [DataMember]
        public string No { get; set; }
        /// <summary>
        /// 透支额度 (TR表示需要还款)
        /// </summary>
        [DataMember]
        public decimal Overdraft { get; set; }
        // 币种
        [DataMember]
        public Currency.General Currency { get; set; }
        #endregion

        /// <summary>
        /// Each account gets its own Currency, which starts at ExchangeRate 1 and Local false
        /// through that class's Init.
        /// </summary>
        public General()
        {
            DC = 1;
            Namespace = GetType().Namespace;
            Bank = string.Empty;
            No = string.Empty;
            Currency = new Currency.General();
        }

        #region Public Methods 公共方法
        /// <summary>
        /// The clone shares Currency with the original, so changing copy.Currency.ExchangeRate
        /// changes the original's rate too.
        /// </summary>
        public General Copy()
        {
            return (General)MemberwiseClone();
        }
        #endregion
    }
    #endregion
}
