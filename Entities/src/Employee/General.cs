/*
 * Models an employee with title, sex, education, a comment, running amounts and their limits,
 * costing settings, last shipment and receipt times, a manager, contact details and an owning
 * organization. Both constructors set Namespace, give the instance its own Organization and set
 * Comment to empty; the id overload also sets ID. Copy returns a shallow clone, so the clone
 * shares Organization.
 */
using System.Entity.Organization;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace System.Entity.Employee
{
    #region 通用资料类
    /// <summary>
    /// 通用资料类
    /// 登录账户存于User表中
    /// </summary>
    [Serializable, XmlType(TypeName = "System.Entity.Employee.General", Namespace = "http://erp.example/")]
    public class General : Entity.General
    {
        /// <summary>
        /// DEFAULT is concatenated from ROOT at type initialization, giving
        /// "entity.employee.default".
        /// </summary>
        public static string ROOT = "entity.employee";
        public static string DEFAULT = ROOT + ".default";
        /// <summary>
        /// 称谓
        /// </summary>
        [DataMember]
        public string Title { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        [DataMember]
        public string Sex { get; set; }
        /// <summary>
        /// 学历
        /// </summary>
        [DataMember]
        public string Education { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        [DataMember]
        public string Comment { get; set; }
        /// <summary>
        /// 我方欠客户金额（报价-出货）
        /// </summary>
        [DataMember]
        public decimal AR { get; set; }
        /// <summary>
        /// 供应商欠我方金额（出货-报价）
        /// </summary>
        [DataMember]
        public decimal AP { get; set; }

        [DataMember]
        public decimal Purchase { get; set; }
        [DataMember]
        public decimal Sale { get; set; }
        [DataMember]
        public decimal Cost { get; set; }
        /// <summary>
        /// _Cost and Cost_ are amounts separate from Cost and differ only in where the underscore
        /// sits.
        /// </summary>
        [DataMember]
        public decimal _Cost { get; set; }
        [DataMember]
        public decimal Cost_ { get; set; }
        [DataMember]
        public decimal Expense { get; set; }
        [DataMember]
        public decimal Income { get; set; }
        [DataMember]
        public decimal Accept { get; set; }
        [DataMember]
        public decimal Issue { get; set; }

        [DataMember]
        public decimal PTS { get; set; }
        [DataMember]
        public decimal AFC { get; set; }

        /// <summary>
        /// AR_MAX, AP_MAX, PTS_MAX and AFC_MAX pair with AR, AP, PTS and AFC; nothing in this class
        /// compares an amount with its limit.
        /// </summary>
        [DataMember]
        public decimal AR_MAX { get; set; }
        [DataMember]
        public decimal AP_MAX { get; set; }
        [DataMember]
        public decimal PTS_MAX { get; set; }
        [DataMember]
        public decimal AFC_MAX { get; set; }
        [DataMember]
        public decimal RP_MAX { get; set; }


        /// <summary>
        /// 单位成本计算方式（ 0 移动平均  1 先进先出）
        /// </summary>
        [DataMember]
        public decimal ART { get; set; }
        [DataMember]
        public decimal APT { get; set; }
        [DataMember]
        public decimal RFAR { get; set; }
        [DataMember]
        public decimal RFAP { get; set; }

        //最后一次发货时间
        [DataMember]
        public DateTime LTS { get; set; }
        //最后一次收货时间
        [DataMember]
        public DateTime LTP { get; set; }

        /// <summary>
        /// Manager and ManagerName are two independent strings; setting one does not update the
        /// other.
        /// </summary>
        [DataMember]
        public string Manager { get; set; }
        [DataMember]
        public string ManagerName { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Address { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string Mobile { get; set; }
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
        public string Contact { get; set; }
        [DataMember]
        public string PostCode { get; set; }
        [DataMember]
        public string Fax { get; set; }
        [DataMember]
        public string URL { get; set; }
        /// <summary>
        /// 所属组织
        /// </summary>
        [DataMember]
        public Organization.General Organization { get; set; }
        /// <summary>
        /// Only Organization and Comment get values here. Code, Title and the other strings stay
        /// null, the amounts stay zero, and LTS and LTP stay DateTime.MinValue.
        /// </summary>
        public General()
        {
            Namespace = GetType().Namespace;
            // Organization.General here names the type imported through
            // System.Entity.Organization, not the property of the same name.
            Organization = new Organization.General();
            Comment = string.Empty;
        }
        /// <summary>
        /// Repeats the parameterless body instead of chaining to it, so any new default added there
        /// must also be added here; ID is set last.
        /// </summary>
        public General(string id)
        {
            Namespace = GetType().Namespace;
            Organization = new Organization.General();
            Comment = string.Empty;
            ID = id;
        }
        /// <summary>
        /// Shallow: the copy shares the Organization object, so editing copy.Organization also
        /// changes the original's.
        /// </summary>
        public General Copy()
        {
            return (General)MemberwiseClone();
        }
    }

    #endregion
}
