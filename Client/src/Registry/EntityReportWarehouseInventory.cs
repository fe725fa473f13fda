/*
 * Defines the four permission flags of one warehouse report group. Each flag is an Entity whose ID
 * is derived on first read from the getter's method name. The constructor reads each property once
 * to fill that ID, gives the flag a label built from this group's Name, a default Value and this
 * node as Parent, and appends it to Children. The order is AllowDetail, AllowGather,
 * AllowExportDetail, AllowExportGather, with view flags true and export flags false.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace Client.Registry
{
    public class EntityReportWarehouseInventory : Entity, IEntity
    {
        /// <summary>
        /// Backing node whose ID is left empty until the getter below derives it.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        public Entity AllowDetail
        {
            get
            {
                // The ID is derived only while it is null or empty; once set, reads return the
                // node as is.
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    // Frame 0 is the running getter itself, named get_AllowDetail.
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    // Cutting the first four characters removes get_ and leaves AllowDetail.
                    sMethod = sMethod.Substring(4);
                    // The result is an ID like
                    // Client.Registry.EntityReportWarehouseInventory.AllowDetail; a renamed
                    // property would produce a different ID.
                    _AllowDetail.ID = this.GetType().ToString() + "." + sMethod;
                }
                return _AllowDetail;
            }
        }

        private Entity _AllowGather = new Entity();
        public Entity AllowGather
        {
            get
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

        public EntityReportWarehouseInventory()
        {
            // The group ID is the runtime type's full name, also the prefix of each flag ID.
            this.ID = this.GetType().ToString();
            // Name has to be set before the flags, since their labels are built from it.
            this.Name = "收发货单";
            this.Grouping = true;

            // Reading the property makes the getter fill the ID, and the assignment stores it
            // again, so the ID is set before the Add.
            _AllowDetail.ID = this.AllowDetail.ID;
            _AllowDetail.Name = "允许查看" + this.Name + "明细表";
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
            // Export flags default to false, unlike the view flags.
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            this.Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = this.AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + this.Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            // Children ends with the four flags in a fixed order: detail view, summary view,
            // detail export, summary export.
            this.Children.Add(_AllowExportGather);            
        }

        #region IEntity 成员

        /// <summary>
        /// These explicit IEntity members forward to the inherited Entity members, so interface and
        /// class access the same data.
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
