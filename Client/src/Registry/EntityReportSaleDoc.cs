/*
 * Defines the six permission flags of one sales report group. Each flag is an Entity with a lazily
 * derived ID, a display label, a default Value and this node as Parent. For each flag, the
 * constructor reads the property once so its getter fills the ID, writes that ID back, sets the
 * label and default, and appends the flag to Children. The resulting child order is AllowDetail,
 * AllowGather, AllowExportDetail, AllowExportGather, AllowPopupOnLoggedIn, AllowViewCostAndProfit.
 * The two export flags default to false and the other four to true.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace Client.Registry
{
    public class EntityReportSaleDoc : Entity, IEntity
    {
        /// <summary>
        /// Backing node for AllowDetail; its ID stays empty until the getter below first runs, and
        /// that first read is what derives it.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        public Entity AllowDetail
        { get
            {
                // The ID is derived only while it is null or empty. After the first read it is
                // set, so later reads return the node unchanged; if other code clears the ID, the
                // next read derives it again.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    // Frame 0 of a freshly created StackTrace is the method that created it, here
                    // the property getter, whose name has the form get_AllowDetail.
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    // Dropping the first four characters strips the get_ prefix, so
                    // get_AllowDetail becomes AllowDetail.
                    sMethod = sMethod.Substring(4);
                    // The ID joins the runtime type's full name and the property name, for example
                    // Client.Registry.EntityReportSaleDoc.AllowDetail.
                    _AllowDetail.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowDetail;
            }
        }

        private Entity _AllowGather = new Entity();
        /// <summary>
        /// Because the ID suffix comes from the getter's own name, renaming this property also
        /// changes the ID it produces; the same holds for every flag below.
        /// </summary>
        public Entity AllowGather
        { get
            {
                if (string.IsNullOrEmpty(_AllowGather.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    sMethod = sMethod.Substring(4);
                    _AllowGather.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowGather;
            }
        }

        private Entity _AllowExportDetail = new Entity();
        public Entity AllowExportDetail
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowExportDetail.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    sMethod = sMethod.Substring(4);
                    _AllowExportDetail.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowExportDetail;
            }
        }

        private Entity _AllowExportGather = new Entity();
        public Entity AllowExportGather
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowExportGather.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    sMethod = sMethod.Substring(4);
                    _AllowExportGather.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowExportGather;
            }
        }

        private Entity _AllowPopupOnLoggedIn = new Entity();
        public Entity AllowPopupOnLoggedIn
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowPopupOnLoggedIn.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    sMethod = sMethod.Substring(4);
                    _AllowPopupOnLoggedIn.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowPopupOnLoggedIn;
            }
        }

        private Entity _AllowViewCostAndProfit = new Entity();
        public Entity AllowViewCostAndProfit
        {
            get
            {
                if (string.IsNullOrEmpty(_AllowViewCostAndProfit.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    sMethod = sMethod.Substring(4);
                    _AllowViewCostAndProfit.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowViewCostAndProfit;
            }
        }

        public EntityReportSaleDoc()
        {
            // The group ID is the runtime type's full name, which is also the prefix of every flag
            // ID the getters build.
            this.ID = this.GetType().ToString();
            // Name is assigned before the flags are set up because the detail and summary labels
            // below are built from it.
            this.Name = "销售开单";
            this.Grouping = true;

            // Reading the property runs the getter, which fills _AllowDetail.ID; the assignment
            // then stores that same value again. The ID therefore exists before the node goes into
            // Children.
            _AllowDetail.ID = this.AllowDetail.ID;
            _AllowDetail.Name = "允许查看" + this.Name + "明细表";
            // View flags default to true.
            _AllowDetail.Value = true;
            _AllowDetail.Parent = this;
            this.Children.Add(_AllowDetail);

            _AllowGather.ID = this.AllowGather.ID;
            _AllowGather.Name = "允许查看" + this.Name + "汇总表";
            _AllowGather.Value = true;
            _AllowGather.Parent = this;
            this.Children.Add(_AllowGather);

            _AllowExportDetail.ID = this.AllowExportDetail.ID;
            _AllowExportDetail.Name = "允许导出" + this.Name + "明细表";
            // Export flags default to false, unlike the view flags above.
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            this.Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = this.AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + this.Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            this.Children.Add(_AllowExportGather);

            _AllowPopupOnLoggedIn.ID = this.AllowPopupOnLoggedIn.ID;
            // This label and the cost-and-profit label below are fixed text and do not include
            // this group's Name.
            _AllowPopupOnLoggedIn.Name = "允许开机弹出";
            _AllowPopupOnLoggedIn.Value = true;
            _AllowPopupOnLoggedIn.Parent = this;
            this.Children.Add(_AllowPopupOnLoggedIn);

            _AllowViewCostAndProfit.ID = this.AllowViewCostAndProfit.ID;
            _AllowViewCostAndProfit.Name = "允许查询成本与利润";
            _AllowViewCostAndProfit.Value = true;
            _AllowViewCostAndProfit.Parent = this;
            this.Children.Add(_AllowViewCostAndProfit);
        }

        #region IEntity 成员

        /// <summary>
        /// These explicit IEntity members forward to the inherited Entity members, so the interface
        /// and the class expose the same ID, Name, Value, Parent and Children.
        /// </summary>
        string IEntity.ID { get { return this.ID; } set { this.ID = value; } }
        string IEntity.Name { get { return this.Name; } set { this.Name = value; } }
        bool IEntity.Grouping { get { return this.Grouping; } set { this.Grouping = value; } }
        object IEntity.Value { get { return this.Value; } set { this.Value = value; } }
        IEntity IEntity.Parent { get { return this.Parent; } set { this.Parent = value; } }
        List<IEntity> IEntity.Children { get { return this.Children; } }
        #endregion
    }
}
