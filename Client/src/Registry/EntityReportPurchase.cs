/*
 * Builds the purchase report branch: a parent node that holds three report permission nodes, for
 * purchase documents, orders and returns. The parent's field initializers build the three
 * children, and each child builds its own four settings. The parent constructor then sets each
 * child's Parent and appends it to Children in the order documents, orders, returns. The three
 * child classes share one layout: view detail and view summary default to true, export detail and
 * export summary default to false. Each setting's ID is filled on the first read of its property,
 * using the getter's own method name. In every class the explicit IEntity members forward to the
 * inherited Entity members.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    /// <summary>
    /// 采购报表
    /// </summary>
    public class EntityReportPurchase : Entity, IEntity
    {
        /// <summary>
        /// These three are built before the constructor body runs, so their IDs and settings
        /// already exist when the constructor links them.
        /// </summary>
        private EntityReportPurchaseDoc _Doc = new EntityReportPurchaseDoc();
        private EntityReportPurchaseOrder _Order = new EntityReportPurchaseOrder();
        private EntityReportPurchaseReturn _Return = new EntityReportPurchaseReturn();

        public EntityReportPurchase()
        {
            // The node ID is Client.Registry.EntityReportPurchase; the child nodes take their IDs
            // from their own type names, not from this one.
            ID = this.GetType().ToString();
            Name = "采购报表设置";
            Grouping = true;

            // Parent is set before Add, so each child's link upward matches its position in
            // Children.
            _Doc.Parent = this;
            Children.Add(_Doc);

            _Order.Parent = this;
            Children.Add(_Order);

            _Return.Parent = this;
            Children.Add(_Return);
        }

        /// <summary>
        /// Returns the instance stored in Children, so a change made here shows up in the tree.
        /// </summary>
        public EntityReportPurchaseDoc Doc
        {
            get { return _Doc; }
        }

        public EntityReportPurchaseOrder Order
        {
            get { return _Order; }
        }

        public EntityReportPurchaseReturn Return
        {
            get { return _Return; }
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
    /// 采购单据报表
    /// </summary>
    public class EntityReportPurchaseDoc : Entity, IEntity
    {
        /// <summary>
        /// Backing fields for the purchase document settings; each ID stays empty until the
        /// matching getter builds it.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        private Entity _AllowGather = new Entity();
        private Entity _AllowExportDetail = new Entity();
        private Entity _AllowExportGather = new Entity();

        public EntityReportPurchaseDoc()
        {
            // The node ID is Client.Registry.EntityReportPurchaseDoc.
            ID = this.GetType().ToString();
            Name = "采购开单";
            Grouping = true;

            // Reading the property first lets the getter build
            // Client.Registry.EntityReportPurchaseDoc.AllowDetail; the assignment then stores the
            // same string again.
            _AllowDetail.ID = AllowDetail.ID;
            // With Name set to 采购开单, this label becomes 允许查看采购开单明细表.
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
            // Export permissions start as false, unlike the two view permissions, which start as
            // true.
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            Children.Add(_AllowExportGather);
        }

        /// <summary>
        /// 是否允许查看采购开单明细表
        /// </summary>
        public Entity AllowDetail
        {
            // Builds the ID on the first read when it is null or empty, and returns the same
            // backing instance every time.
            get
            {
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    // Frame 0 is this getter, so the name read here is get_AllowDetail;
                    // Substring(4) then leaves AllowDetail.
                    string allowDetailid = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
                    allowDetailid = allowDetailid.Substring(4);//去掉get_
                    _AllowDetail.ID = this.GetType().ToString() + "." + allowDetailid;
                }
                return _AllowDetail;
            }
        }

        /// <summary>
        /// 是否允许查看采购开单汇总表
        /// </summary>
        public Entity AllowGather
        {
            // Same lazy ID rule; the suffix it gives is AllowGather.
            get
            {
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
                if (string.IsNullOrEmpty(_AllowExportDetail.ID))
                {
                    // Reads get_AllowExportDetail from the stack and trims it to
                    // AllowExportDetail.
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
                    // Reads get_AllowExportGather from the stack and trims it to
                    // AllowExportGather.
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
    /// 采购订单报表
    /// </summary>
    public class EntityReportPurchaseOrder : Entity, IEntity
    {
        /// <summary>
        /// Backing fields for the purchase order settings, in the same layout as the document node.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        private Entity _AllowGather = new Entity();
        private Entity _AllowExportDetail = new Entity();
        private Entity _AllowExportGather = new Entity();

        public EntityReportPurchaseOrder()
        {
            // The node ID is Client.Registry.EntityReportPurchaseOrder, so child IDs are distinct
            // from those of the document and return nodes.
            ID = this.GetType().ToString();
            Name = "采购订单";
            Grouping = true;

            // The getter runs first and gives
            // Client.Registry.EntityReportPurchaseOrder.AllowDetail, which is written back
            // unchanged.
            _AllowDetail.ID = AllowDetail.ID;
            // Name is 采购订单 here, so this label becomes 允许查看采购订单明细表.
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

        /// <summary>
        /// 是否允许查看采购订单明细表
        /// </summary>
        public Entity AllowDetail
        {
            get
            {
                // An ID that is already set is kept as it is; only an empty one is rebuilt from
                // the stack.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    // The getter's own name, get_AllowDetail, supplies the part of the ID that
                    // follows the type name.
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
    /// 采购退货报表
    /// </summary>
    public class EntityReportPurchaseReturn : Entity, IEntity
    {
        /// <summary>
        /// Backing fields for the purchase return settings, in the same four-setting layout.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        private Entity _AllowGather = new Entity();
        private Entity _AllowExportDetail = new Entity();
        private Entity _AllowExportGather = new Entity();

        public EntityReportPurchaseReturn()
        {
            // The node ID is Client.Registry.EntityReportPurchaseReturn.
            ID = this.GetType().ToString();
            // Set before the children so that the labels embed it, for example 允许导出采购退货单汇总表.
            Name = "采购退货单";
            Grouping = true;

            // The getter builds Client.Registry.EntityReportPurchaseReturn.AllowDetail, and the
            // assignment stores it back.
            _AllowDetail.ID = AllowDetail.ID;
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

        /// <summary>
        /// 是否允许查看采购退货明细表
        /// </summary>
        public Entity AllowDetail
        {
            get
            {
                // Builds the ID only while it is null or empty, then always returns the same
                // backing instance.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    // Frame 0 is this getter; its name get_AllowDetail is trimmed by four
                    // characters on the next line.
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
}
