/*
 * Defines three report permission nodes, for bills, payments and vouchers, that share one layout.
 * Each is a grouping Entity with four child settings: view detail and view summary default to
 * true, and export detail and export summary default to false. A child's ID comes from its own
 * property getter: if the child's ID is null or empty, the getter reads its own method name from
 * the stack, strips the get_ prefix and puts the runtime type name in front. Each constructor sets
 * Name first, because the child labels embed it. It then reads each property once, so the ID is
 * built before the child is given a parent and added to Children. Children keeps the order detail,
 * summary, export detail, export summary.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    /// <summary>
    /// 财务往来账单报表
    /// </summary>
    public class EntityReportFinanceBill : Entity, IEntity
    {
        /// <summary>
        /// Created when the object is built; each ID stays unset until the matching getter runs for
        /// the first time.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        private Entity _AllowGather = new Entity();
        private Entity _AllowExportDetail = new Entity();
        private Entity _AllowExportGather = new Entity();

        public EntityReportFinanceBill()
        {
            // For this class the node ID is Client.Registry.EntityReportFinanceBill.
            ID = this.GetType().ToString();
            Name = "往来账单";
            Grouping = true;

            // Reading AllowDetail runs its getter, which fills _AllowDetail.ID if it is empty;
            // this assignment then writes the same value back, giving
            // Client.Registry.EntityReportFinanceBill.AllowDetail.
            _AllowDetail.ID = AllowDetail.ID;
            // Name is already 往来账单 at this point, so this label becomes 允许查看往来账单明细表.
            _AllowDetail.Name = "允许查看" + Name + "明细表";
            _AllowDetail.Value = true;
            _AllowDetail.Parent = this;
            Children.Add(_AllowDetail);

            _AllowGather.ID = AllowGather.ID;
            _AllowGather.Name = "允许查看" + Name + "汇总表";
            _AllowGather.Value = true;
            _AllowGather.Parent = this;
            Children.Add(_AllowGather);

            _AllowExportDetail.ID = AllowExportDetail.ID;
            _AllowExportDetail.Name = "允许导出" + Name + "明细表";
            // Both export permissions start as false, while the two view permissions above start
            // as true.
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            Children.Add(_AllowExportGather);
        }

        public Entity AllowDetail
        {
            get
            {
                // The ID is built only when it is missing, so later calls keep whatever ID is
                // already set, including one assigned from outside.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    // Frame 0 of a fresh StackTrace is this getter, and a C# property getter's
                    // method name is get_ followed by the property name, here get_AllowDetail.
                    string allowDetailid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    // Substring(4) removes the four characters of get_, leaving AllowDetail as the
                    // last part of the ID.
                    allowDetailid = allowDetailid.Substring(4);//去掉get_
                    _AllowDetail.ID = this.GetType().ToString() + "." + allowDetailid;
                }
                return _AllowDetail;
            }
        }

        public Entity AllowGather
        {
            get
            {
                // Same lazy pattern as AllowDetail; the method name get_AllowGather yields the
                // suffix AllowGather.
                if (string.IsNullOrEmpty(_AllowGather.ID))
                {
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowGather.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowGather;
            }
        }

        public Entity AllowExportDetail
        {
            get
            {
                // Yields the suffix AllowExportDetail through the same stack lookup.
                if (string.IsNullOrEmpty(_AllowExportDetail.ID))
                {
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowExportDetail.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowExportDetail;
            }
        }

        public Entity AllowExportGather
        {
            get
            {
                // Yields the suffix AllowExportGather through the same stack lookup.
                if (string.IsNullOrEmpty(_AllowExportGather.ID))
                {
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowExportGather.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowExportGather;
            }
        }

        #region IEntity 成员

        /// <summary>
        /// Forwards to the inherited Entity members.
        /// </summary>
        string IEntity.ID
        {
            get { return this.ID; }
            set { this.ID = value; }
        }

        string IEntity.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        bool IEntity.Grouping
        {
            get { return this.Grouping; }
            set { this.Grouping = value; }
        }

        object IEntity.Value
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        IEntity IEntity.Parent
        {
            get { return this.Parent; }
            set { this.Parent = value; }
        }

        /// <summary>
        /// Has no setter, so IEntity callers can change the list's contents but cannot replace the
        /// list.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return this.Children; }
        }

        #endregion
    }

    /// <summary>
    /// 财务收付款单报表
    /// </summary>
    public class EntityReportFinancePayment : Entity, IEntity
    {
        /// <summary>
        /// Same four-setting layout as the bill node; only Name (收付款单) and the type part of each ID
        /// differ.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        private Entity _AllowGather = new Entity();
        private Entity _AllowExportDetail = new Entity();
        private Entity _AllowExportGather = new Entity();

        public EntityReportFinancePayment()
        {
            // The node ID is Client.Registry.EntityReportFinancePayment, and each child ID extends
            // it, for example Client.Registry.EntityReportFinancePayment.AllowGather.
            ID = this.GetType().ToString();
            Name = "收付款单";
            Grouping = true;

            // As in the bill node, the getter call builds the ID and the assignment writes that
            // same value back.
            _AllowDetail.ID = AllowDetail.ID;
            // With Name set to 收付款单, this label becomes 允许查看收付款单明细表.
            _AllowDetail.Name = "允许查看" + Name + "明细表";
            _AllowDetail.Value = true;
            _AllowDetail.Parent = this;
            Children.Add(_AllowDetail);

            _AllowGather.ID = AllowGather.ID;
            _AllowGather.Name = "允许查看" + Name + "汇总表";
            _AllowGather.Value = true;
            _AllowGather.Parent = this;
            Children.Add(_AllowGather);

            _AllowExportDetail.ID = AllowExportDetail.ID;
            _AllowExportDetail.Name = "允许导出" + Name + "明细表";
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            Children.Add(_AllowExportGather);
        }

        public Entity AllowDetail
        {
            get
            {
                // Builds the ID only if it is null or empty; otherwise it returns the child
                // unchanged.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    // Reads get_AllowDetail from this getter's own stack frame and then trims the
                    // four-character prefix.
                    string allowDetailid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowDetailid = allowDetailid.Substring(4);//去掉get_
                    _AllowDetail.ID = this.GetType().ToString() + "." + allowDetailid;
                }
                return _AllowDetail;
            }
        }

        public Entity AllowGather
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowGather.ID))
                {
                    // Gives the suffix AllowGather.
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowGather.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowGather;
            }
        }

        public Entity AllowExportDetail
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowExportDetail.ID))
                {
                    // Gives the suffix AllowExportDetail.
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowExportDetail.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowExportDetail;
            }
        }

        public Entity AllowExportGather
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowExportGather.ID))
                {
                    // Gives the suffix AllowExportGather.
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowExportGather.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowExportGather;
            }
        }

        #region IEntity 成员

        /// <summary>
        /// Forwards to the inherited Entity members.
        /// </summary>
        string IEntity.ID
        {
            get { return this.ID; }
            set { this.ID = value; }
        }

        string IEntity.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        bool IEntity.Grouping
        {
            get { return this.Grouping; }
            set { this.Grouping = value; }
        }

        object IEntity.Value
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        IEntity IEntity.Parent
        {
            get { return this.Parent; }
            set { this.Parent = value; }
        }

        List<IEntity> IEntity.Children
        {
            get { return this.Children; }
        }

        #endregion
    }

    /// <summary>
    /// 财务凭证报表
    /// </summary>
    public class EntityReportFinanceVoucher : Entity, IEntity
    {
        /// <summary>
        /// A third copy of the layout, with Name 会计凭证 and default values matching the other two
        /// nodes.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        private Entity _AllowGather = new Entity();
        private Entity _AllowExportDetail = new Entity();
        private Entity _AllowExportGather = new Entity();

        public EntityReportFinanceVoucher()
        {
            // The node ID is Client.Registry.EntityReportFinanceVoucher.
            ID = this.GetType().ToString();
            Name = "会计凭证";
            Grouping = true;

            // The getter runs first and fills the ID, giving
            // Client.Registry.EntityReportFinanceVoucher.AllowDetail.
            _AllowDetail.ID = AllowDetail.ID;
            // This label becomes 允许查看会计凭证明细表 because Name is already set.
            _AllowDetail.Name = "允许查看" + Name + "明细表";
            _AllowDetail.Value = true;
            _AllowDetail.Parent = this;
            Children.Add(_AllowDetail);

            _AllowGather.ID = AllowGather.ID;
            _AllowGather.Name = "允许查看" + Name + "汇总表";
            _AllowGather.Value = true;
            _AllowGather.Parent = this;
            Children.Add(_AllowGather);

            _AllowExportDetail.ID = AllowExportDetail.ID;
            _AllowExportDetail.Name = "允许导出" + Name + "明细表";
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            Children.Add(_AllowExportGather);
        }

        public Entity AllowDetail
        {
            get
            {
                // Builds the ID on first read when it is empty, using the same stack lookup as the
                // other nodes.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    // This getter's method name is get_AllowDetail, and the next line trims it to
                    // AllowDetail.
                    string allowDetailid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowDetailid = allowDetailid.Substring(4);//去掉get_
                    _AllowDetail.ID = this.GetType().ToString() + "." + allowDetailid;
                }
                return _AllowDetail;
            }
        }

        public Entity AllowGather
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowGather.ID))
                {
                    // Gives the suffix AllowGather.
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowGather.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowGather;
            }
        }

        public Entity AllowExportDetail
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowExportDetail.ID))
                {
                    // Gives the suffix AllowExportDetail.
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowExportDetail.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowExportDetail;
            }
        }

        public Entity AllowExportGather
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowExportGather.ID))
                {
                    // Gives the suffix AllowExportGather.
                    string allowid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowid = allowid.Substring(4);//去掉get_
                    _AllowExportGather.ID = this.GetType().ToString() + "." + allowid;
                }
                return _AllowExportGather;
            }
        }

        #region IEntity 成员

        /// <summary>
        /// Forwards to the inherited Entity members.
        /// </summary>
        string IEntity.ID
        {
            get { return this.ID; }
            set { this.ID = value; }
        }

        string IEntity.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        bool IEntity.Grouping
        {
            get { return this.Grouping; }
            set { this.Grouping = value; }
        }

        object IEntity.Value
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        IEntity IEntity.Parent
        {
            get { return this.Parent; }
            set { this.Parent = value; }
        }

        List<IEntity> IEntity.Children
        {
            get { return this.Children; }
        }

        #endregion
    }
}
