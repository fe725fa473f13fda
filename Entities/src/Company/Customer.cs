/*
 * Models a business party (customer, supplier or another kind) with login details, contact data,
 * classification, running amounts and their limits, stock and costing settings, service-licence
 * fields, a default currency and an owning organization. The constructor gives each instance its
 * own Currency and Organization objects, points the AOR, AOP, AOPTS and AOAFC keys at
 * chart-of-accounts entries, and dates the record to today. The enums after the class list
 * classification values, yet Source, Vocation, Region, Status and CreditRating are stored as
 * strings. VisitType adds English aliases that share values with its Chinese members.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace System.Entity.Company
{
    #region 通用资料类
    /// <summary>
    /// XmlType fixes the serialized type name and namespace independently of the class name. Under
    /// DataContract only members marked DataMember are serialized, so the static keys are not.
    /// </summary>
    [Serializable, XmlType(TypeName = "System.Entity.Company.General", Namespace = "http://erp.example/"), DataContract]
    public class General : Entity.General
    {
        /// <summary>
        /// DEFAULT and TORNETRO are concatenated from ROOT once at type initialization, giving
        /// "entity.company.default" and "entity.company.tornetro".
        /// </summary>
        public static string ROOT = "entity.company";
        /// <summary>
        /// 默认 账户
        /// 
        /// </summary>
        public static string DEFAULT = ROOT + ".default";
        /// <summary>
        /// Key formed from ROOT, e.g. "entity.company.tornetro".
        /// </summary>
        public static string TORNETRO = ROOT + ".tornetro";

        #region 登录账户信息
        /// <summary>
        /// 登录名
        /// </summary>
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Password is a DataMember like the other login fields, so it goes out with every
        /// serialized copy of the record.
        /// </summary>
        [DataMember]
        public string Password { get; set; }
        /// <summary>
        /// 最后一次登录系统时间
        /// </summary>
        [DataMember]
        public DateTime LoginTime { get; set; }
        /// <summary>
        /// 登录次数
        /// </summary>
        [DataMember]
        public int LoginTimes { get; set; }
        /// <summary>
        /// 企业全称
        /// </summary>
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string Mobile { get; set; }
        [DataMember]
        public string Contact { get; set; }
        [DataMember]
        public string PostCode { get; set; }
        [DataMember]
        public string Fax { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string IM { get; set; }
        [DataMember]
        public string QQ { get; set; }
        [DataMember]
        public string MSN { get; set; }
        [DataMember]
        public string Fetion { get; set; }
        [DataMember]
        public string URL { get; set; }
        [DataMember]
        public string Employee { get; set; }
        [DataMember]
        public string EmployeeName { get; set; }
        /// <summary>
        /// 默认价格单
        /// </summary>
        [DataMember]
        public string Quotation { get; set; }

        /// <summary>
        /// Inside this namespace Level names the enum below. The constructor's Level.Level0
        /// resolves to the enum member even though this property has the same name.
        /// </summary>
        [DataMember]
        public Level Level { get; set; }
        /// <summary>
        /// A string, although an enum of the same name exists below; nothing in this class ties the
        /// two together.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        /// <summary>
        /// Type here is the enum of this namespace, which hides System.Type. CompanyType therefore
        /// holds one of the five party kinds, not a runtime type.
        /// </summary>
        [DataMember]
        public Type CompanyType { get; set; }
        [DataMember]
        public string Vocation { get; set; }
        [DataMember]
        public string Region { get; set; }
        /// <summary>
        /// 最后一次联系日期
        /// </summary>
        [DataMember]
        public DateTime LastVisit { get; set; }
        /// <summary>
        /// 下次联系时间
        /// </summary>
        [DataMember]
        public DateTime NextVisit { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string CreditRating { get; set; }
        /// <summary>
        /// AOR, AOP, AOAFC and AOPTS hold chart-of-accounts keys. The constructor points AOR and
        /// AOPTS at assets entries and AOP and AOAFC at liability entries.
        /// </summary>
        [DataMember]
        public string AOR { get; set; }
        [DataMember]
        public string AOP { get; set; }
        [DataMember]
        public string AOAFC { get; set; }
        [DataMember]
        public string AOPTS { get; set; }
        [DataMember]
        public int TLR { get; set; }
        [DataMember]
        public int TLP { get; set; }
        [DataMember]
        public string Comment { get; set; }
        #endregion

        /// <summary>
        /// 服务编号
        /// </summary>
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// 我方欠客户金额（报价-出货）
        /// </summary>
        [DataMember]
        public decimal AR { get; set; }
        /// <summary>
        /// 我方欠客户金额（报价-出货）
        /// </summary>
        [DataMember]
        public decimal AR_Original { get; set; }
        /// <summary>
        /// 供应商欠我方金额（出货-报价）
        /// </summary>
        [DataMember]
        public decimal AP { get; set; }
        /// <summary>
        /// 供应商欠我方金额（出货-报价）
        /// </summary>
        [DataMember]
        public decimal AP_Original { get; set; }
        [DataMember]
        public decimal Purchase { get; set; }
        [DataMember]
        public decimal Sale { get; set; }
        [DataMember]
        public decimal Cost { get; set; }
        /// <summary>
        /// Cost, Cost_ and _Cost are three separate serialized amounts that differ only in where
        /// the underscore sits.
        /// </summary>
        [DataMember]
        public decimal Cost_ { get; set; }
        [DataMember]
        public decimal _Cost { get; set; }
        [DataMember]
        public decimal PTS { get; set; }
        [DataMember]
        public decimal PTS_Original { get; set; }
        [DataMember]
        public decimal AFC { get; set; }
        [DataMember]
        public decimal AFC_Original { get; set; }

        /// <summary>
        /// These limits pair with AR, AP, PTS and AFC; nothing in this class compares an amount
        /// with its limit.
        /// </summary>
        [DataMember]
        public decimal AR_MAX { get; set; }
        [DataMember]
        public decimal AP_MAX { get; set; }
        [DataMember]
        public decimal PTS_MAX { get; set; }
        [DataMember]
        public decimal AFC_MAX { get; set; }
        /// <summary>
        /// 库存下限
        /// </summary>
        [DataMember]
        public decimal Inventory_MIN { get; set; }
        /// <summary>
        /// 库存上限
        /// </summary>
        [DataMember]
        public decimal Inventory_MAX { get; set; }
        /// <summary>
        /// 进货 报价上限
        /// </summary>
        [DataMember]
        public decimal IRP_MAX { get; set; }
        /// <summary>
        /// 报价上限
        /// </summary>
        [DataMember]
        public decimal RP_MAX { get; set; }
        /// <summary>
        /// 进货单位计算方式（1 按最新计算  2 按平均计算）
        /// </summary>
        [DataMember]
        public decimal ART { get; set; }
        [DataMember]
        public decimal APT { get; set; }
        /// <summary>
        /// 出库计算方式（1 先进先出  2 按最新计算  3 按平均计算）
        /// </summary>
        [DataMember]
        public decimal RFAR { get; set; }
        [DataMember]
        public decimal RFAP { get; set; }
        /// <summary>
        /// 最后一次发货时间
        /// </summary>
        [DataMember]
        public DateTime LTS { get; set; }
        /// <summary>
        /// 最后一次收货时间
        /// </summary>
        [DataMember]
        public DateTime LTP { get; set; }
        /// <summary>
        /// 商品库存
        /// </summary>
        [DataMember]
        public decimal Stock { get; set; }
        /// <summary>
        /// 问题
        /// </summary>
        [DataMember]
        public string Question { get; set; }
        /// <summary>
        /// 答案
        /// </summary>
        [DataMember]
        public string Answer { get; set; }
        #region 服务型
        /// <summary>
        /// 注册客户数 
        /// </summary>
        [DataMember]
        public int Clients { get; set; }
        /// <summary>
        /// 生命周期
        /// </summary>
        [DataMember]
        public int LifeCycle { get; set; }
        /// <summary>
        /// 生效日期
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// 许可证路径
        /// </summary>
        [DataMember]
        public string Database { get; set; }
        /// <summary>
        /// 身份证号码
        /// </summary>
        [DataMember]
        public string Passport { get; set; }
        [DataMember]
        public int CommercialNO { get; set; }
        [DataMember]
        public string TaxCode { get; set; }
        [DataMember]
        public string BankName { get; set; }
        [DataMember]
        public string BankNo { get; set; }
        #endregion
        /// <summary>
        /// 默认币种
        /// </summary>
        [DataMember]
        public Currency.General Currency { get; set; }
        /// <summary>
        /// 所属组织
        /// </summary>
        [DataMember]
        public Organization.General Organization { get; set; }


        /// <summary>
        /// Only the members below get values. The other strings, such as UserName, Address and
        /// Code, stay null; LoginTime, LTS and LTP stay DateTime.MinValue; and the omitted amounts
        /// stay zero. AOR is spelled out as a literal, so it equals ChartOfAccount.General.ASSETS +
        /// ".ar" only while that ROOT is unchanged.
        /// </summary>
        public General()
        {
            Namespace = GetType().Namespace;
            Currency = new Currency.General();
            Organization = new Organization.General();
            AOR = "entity.chartofaccount.assets.ar";
            AOP = "entity.chartofaccount.liability.ap";
            AOPTS = "entity.chartofaccount.assets.pts";
            AOAFC = "entity.chartofaccount.liability.afc";
            // DateTime.Today has no time part, so StartDate, NextVisit and LastVisit all equal
            // midnight of the creation day.
            StartDate = DateTime.Today;
            Level = Level.Level0;
            Source = string.Empty;
            CompanyType = Type.客户兼供应商;
            Vocation = string.Empty;
            Comment = string.Empty;
            NextVisit = DateTime.Today;
            LastVisit = DateTime.Today;
            AR = decimal.Zero;
            AP = decimal.Zero;
            AFC = decimal.Zero;
            PTS = decimal.Zero;
        }
        /// <summary>
        /// Shallow clone: the copy shares its Currency and Organization objects with the original,
        /// so editing copy.Organization changes both.
        /// </summary>
        public General Copy()
        {
            return (General)MemberwiseClone();
        }
    }
    #endregion
    #region Others
    /// <summary>
    /// 资料类型
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Members are numbered from 0 in order, so 客户兼供应商 is 0, which is also the value a default
        /// Type holds. Inserting a member earlier renumbers all the later ones.
        /// </summary>
        客户兼供应商,
        客户,
        供应商,
        竞争对手,
        合作伙伴
    }
    /// <summary>
    /// 企业层次
    /// </summary>
    public enum Level
    {
        /// <summary>
        /// Level0 is 0, the value an unset Level holds.
        /// </summary>
        Level0, Level1, Level2, Level3, Level4, Level5
    }
    /// <summary>
    /// 客户或供应商所属客户渠道
    /// </summary>
    public enum Source
    {
        /// <summary>
        /// Values run from 0 to 3; the Source property is a string, so it is not limited to these
        /// names.
        /// </summary>
        业务开发, 广告媒体, 展会展览, 熟人介绍
    }
    /// <summary>
    /// 客户或供应商所属地区
    /// </summary>
    public enum Region
    {
        华东区, 华南区, 华北区, 东北区, 西南区
    }
    /// <summary>
    /// 企业的发展状态
    /// </summary>
    /// 
    public enum Status
    {
        跟进, 潜在, 合作, 暂停
    }
    /// <summary>
    /// 企业的诚信度反应企业的资金状况及偿还能力
    /// </summary>
    public enum CreditRating
    {
        优秀, 良好, 一般, 差
    }
    /// <summary>
    /// 客户或供应商所属行业
    /// </summary>
    public enum Vocation
    {
        物流运输, 工艺礼品, 文化艺术, 交通工具, 印刷包装, 机械电机,
        安防行业, 服装纺织, 灯饰照明, 酒店旅游, 造纸纸品, 餐饮娱乐,
        钟表珠宝, 消防行业, 石油化工, 塑料五金, 政府机关, 眼镜玩具,
        电子通讯, 建筑材料, 化妆品业, 供水燃气, 贸易分销, 器机医药,
        电器家电, 文体用品, 大专院校, 金融保险, IT行业, 农林牧渔,
        家具木材, 房地产业, 食品饮料, 建筑装修, 事业单位, 其他行业
    }
    /// <summary>
    /// 联系记录查询类型
    /// </summary>
    public enum VisitType
    {
        /// <summary>
        /// The nine Chinese members take values 0 to 8 in order, and each English alias below
        /// shares one of them; for example, Tomorrow equals 今天需联系的客户, value 3. Enum.Parse accepts
        /// either name, but ToString on a value with several names may return any of them.
        /// </summary>
        今天已联系的客户, 本周已联系的客户, 本月已联系的客户,
        今天需联系的客户, 本周需联系的客户, 本月需联系的客户,
        今天新增加的客户, 本周新增加的客户, 本月新增加的客户,

        // the names the company list uses: contacted (Yesterday, ...Before), due (Tomorrow, ...Recent), added (Today, ...Contact)
        Yesterday = 今天已联系的客户, WeekBefore = 本周已联系的客户, MonthBefore = 本月已联系的客户,
        Tomorrow = 今天需联系的客户, WeekRecent = 本周需联系的客户, MonthRecent = 本月需联系的客户,
        Today = 今天新增加的客户, WeekContact = 本周新增加的客户, MonthContact = 本月新增加的客户
    }
    #endregion
}
