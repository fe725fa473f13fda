/*
 * Builds the finance-report settings group: a grouping node whose children are three sub-groups
 * followed by thirteen report-view flags, each flag defaulting to true. The constructor links
 * every child to this node as Parent and appends it to Children in a fixed order, which is the
 * order a depth-first walk of the tree visits them. Each flag takes its ID from this type's full
 * name plus a suffix, so flag IDs from different groups do not collide.
 */
using System.Diagnostics;
namespace Client.Registry
{
	/// <summary>
	/// 财务报表设置
	/// </summary>
	public class EntityReportFinance : Entity,IEntity
	{
        /// <summary>
        /// If the flag's ID is null or empty, the getter names the flag after itself. Frame 0 of
        /// the stack trace is this getter, whose method name is get_AllowARDetail, and Substring(4)
        /// drops the get_ prefix, giving the ID Client.Registry.EntityReportFinance.AllowARDetail.
        /// Once Init has run the ID is already set, so this branch is skipped.
        /// </summary>
        public Entity AllowARDetail { get { if (string.IsNullOrEmpty(_AllowARDetail.ID)) { System.Diagnostics.StackTrace trace = new StackTrace(); string property = trace.GetFrame(0).GetMethod().Name.ToString(); property = property.Substring(4); _AllowARDetail.ID = this.GetType().ToString() + "." + property; }; return _AllowARDetail; } }
        public Entity AllowARGather { get { return _AllowARGather; } }
        public Entity AllowAPDetail { get { return _AllowAPDetail; } }
        public Entity AllowAPGather { get { return _AllowAPGather; } }
        public Entity AllowAFCDetail { get { return _AllowAFCDetail; } }
        public Entity AllowAFCGather { get { return _AllowAFCGather; } }
        public Entity AllowPTSDetail { get { return _AllowPTSDetail; } }
        public Entity AllowPTSGather { get { return _AllowPTSGather; } }
        public Entity AllowJL { get { return _AllowJL; } }
        public Entity AllowJLGather { get { return _AllowJLGather; } }
        public Entity AllowBalanceSheet { get { return _AllowBalanceSheet; } }
        public Entity AllowIncomeStatement { get { return _AllowIncomeStatement; } }
        public Entity AllowCashflow { get { return _AllowCashflow; } }
        public EntityReportFinanceBill Bill { get { return _Bill; } }
        public EntityReportFinancePayment Payment { get { return _Payment; } }
        public EntityReportFinanceVoucher Voucher { get { return _Voucher; } }

        /// <summary>
        /// Wires one flag into the tree. The ID becomes the runtime type's full name, a dot and id;
        /// the value starts at defaultValue; and the flag is appended to Children, so the call
        /// order below fixes the child order. AutoSave stays false unless it is passed.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false) { entity.ID = this.GetType().ToString() + "." + id; entity.Name = name; entity.Value = defaultValue; entity.Parent = this; entity.AutoSave = autosave; this.Children.Add(entity); }
        /// <summary>
        /// Field initializers run before the constructor body, so every sub-group and flag already
        /// exists when it is linked below.
        /// </summary>
        private EntityReportFinanceBill _Bill = new EntityReportFinanceBill();
        private EntityReportFinancePayment _Payment = new EntityReportFinancePayment();
        private EntityReportFinanceVoucher _Voucher = new EntityReportFinanceVoucher();
        private Entity _AllowARDetail = new Entity();     //允许查看应收款明细账
        private Entity _AllowARGather = new Entity();     //允许查看应收款汇总账
        private Entity _AllowAPDetail = new Entity();     //允许查看应付款明细账
        private Entity _AllowAPGather = new Entity();     //允许查看应付款汇总账
        private Entity _AllowAFCDetail = new Entity();    //允许查看预收款明细账
        private Entity _AllowAFCGather = new Entity();    //允许查看预收款汇总账
        private Entity _AllowPTSDetail = new Entity();    //允许查看预付款明细账
        private Entity _AllowPTSGather = new Entity();    //允许查看预付款汇总账
        private Entity _AllowJL = new Entity();           //允许查看分类明细账
        private Entity _AllowJLGather = new Entity();     //允许查看分类汇总账
        private Entity _AllowBalanceSheet = new Entity();     //允许查看资产负债表
        private Entity _AllowIncomeStatement = new Entity();  //允许查看损益表
        private Entity _AllowCashflow = new Entity();         //允许查看现金流量表
        public EntityReportFinance()
        {
            // ToString on a Type gives its namespace-qualified name, here
            // Client.Registry.EntityReportFinance, which also prefixes every flag ID.
            ID = this.GetType().ToString();
            Name = "财务报表设置";
            Grouping = true;

            // The sub-groups are linked first, so they come before the flags in Children.
            _Bill.Parent = this;
            this.Children.Add(_Bill);

            _Payment.Parent = this;
            this.Children.Add(_Payment);

            _Voucher.Parent = this;
            this.Children.Add(_Voucher);

            Init(_AllowARDetail, "AllowARDetail", "允许查看应收款明细账", true);
            Init(_AllowARGather, "AllowARGather", "允许查看应收款汇总账", true);
            Init(_AllowAPDetail, "AllowAPDetail", "允许查看应付款明细账", true);
            Init(_AllowAPGather, "AllowAPGather", "允许查看应付款汇总账", true);
            Init(_AllowAFCDetail, "AllowAFCDetail", "允许查看预收款明细账", true);
            Init(_AllowAFCGather, "AllowAFCGather", "允许查看预收款汇总账", true);
            Init(_AllowPTSDetail, "AllowPTSDetail", "允许查看预付款明细账", true);
            Init(_AllowPTSGather, "AllowPTSGather", "允许查看预付款汇总账", true);
            Init(_AllowJL, "AllowJL", "允许查看分类明细账", true);
            Init(_AllowJLGather, "AllowJLGather", "允许查看分类汇总账", true);
            Init(_AllowBalanceSheet, "AllowBalanceSheet", "允许查看资产负债表", true);
            Init(_AllowIncomeStatement, "AllowIncomeStatement", "允许查看损益表", true);
            Init(_AllowCashflow, "AllowCashflow", "允许查看现金流量表", true);
        }

        #region "IEntity 接口显式..."
		/// <summary>
		/// AutoSave is not listed here, so IEntity.AutoSave on this class keeps the mapping
		/// inherited from Entity.
		/// </summary>
		string IEntity.ID { get { return ID; } set { ID = value; } }
        string IEntity.Name { get { return Name; } set { Name = value; } }
        bool IEntity.Grouping { get { return Grouping; } set { Grouping = value; } }
        object IEntity.Value { get { return Value; } set { Value = value; } }
        IEntity IEntity.Parent { get { return Parent; } set { Parent = value; } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return Children; } }
        #endregion
	}
}
