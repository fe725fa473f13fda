/*
 * Defines the permission node for the sales return report and its four child switches: view and
 * export for the detail and summary tables. Each switch lives in a private field whose ID is
 * filled in on the first read of its property. The ID is the full type name plus "." plus the
 * property name. The constructor then sets each switch's display name, default value and parent,
 * and adds it to Children. The explicit IEntity members pass straight through to the inherited
 * members.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace Client.Registry
{
    /// <summary>
    /// Switches for sales return reports: view and export of the detail and summary tables.
    /// </summary>
    public class EntityReportSaleReturn : Entity, IEntity
    {
        /// <summary>
        /// Created with an empty ID. Only the property getter fills it in, and the constructor sets
        /// the remaining fields.
        /// </summary>
        private Entity _AllowDetail = new Entity();
        public Entity AllowDetail
        {
            get
            {
                // The ID is set lazily from the calling getter's name with "get_" removed. For
                // example, "Client.Registry.EntityReportSaleReturn.AllowGather".
                if (string.IsNullOrEmpty(_AllowDetail.ID))
                {
                    StackTrace FocusedStackTrace = new StackTrace();
                    // Frame 0 is the method now running, which is this getter. Its compiled name
                    // is "get_AllowDetail", so cutting four characters leaves "AllowDetail".
                    string sMethod = FocusedStackTrace.GetFrame(0).GetMethod().Name.ToString();
                    // The key depends on the property name, so renaming the property orphans any
                    // stored value.
                    sMethod = sMethod.Substring(4);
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
                // This uses the same lazy rule as AllowDetail. The ID is computed only while it is
                // null or empty, so later reads return the stored value without walking the stack
                // again.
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

        /// <summary>
        /// Name is set before the switches because their display names are built from it.
        /// </summary>
        public EntityReportSaleReturn()
        {
            // Each switch ID extends this one with a suffix. For example, the export summary
            // switch becomes "Client.Registry.EntityReportSaleReturn.AllowExportGather".
            this.ID = this.GetType().ToString();
            this.Name = "销售退货单";
            this.Grouping = true;

            // The property read fills in the ID before it is copied back into the same field.
            _AllowDetail.ID = this.AllowDetail.ID;
            // Each display name is built from a verb prefix, the report name set above and a table
            // suffix.
            _AllowDetail.Name = "允许查看" + this.Name + "明细表";
            // View switches default to true. Export switches default to false.
            _AllowDetail.Value = true;
            _AllowDetail.Parent = this;
            // Setting Parent and adding to Children links the nodes in both directions. The add
            // order gives the Children order: detail, summary, export detail, export summary.
            this.Children.Add(_AllowDetail);

            _AllowGather.ID = this.AllowGather.ID;
            _AllowGather.Name = "允许查看" + this.Name + "汇总表";
            _AllowGather.Value = true;
            _AllowGather.Parent = this;
            this.Children.Add(_AllowGather);

            _AllowExportDetail.ID = this.AllowExportDetail.ID;
            _AllowExportDetail.Name = "允许导出" + this.Name + "明细表";
            _AllowExportDetail.Value = false;
            _AllowExportDetail.Parent = this;
            this.Children.Add(_AllowExportDetail);

            _AllowExportGather.ID = this.AllowExportGather.ID;
            _AllowExportGather.Name = "允许导出" + this.Name + "汇总表";
            _AllowExportGather.Value = false;
            _AllowExportGather.Parent = this;
            this.Children.Add(_AllowExportGather);
        }

        #region IEntity 成员

        /// <summary>
        /// Each of these members reads and writes the inherited member directly. Callers using
        /// IEntity therefore see the same state as callers using the class.
        /// </summary>
        string IEntity.ID { get { return this.ID; } set { this.ID = value; } }
        string IEntity.Name { get { return this.Name; } set { this.Name = value; } }
        bool IEntity.Grouping { get { return this.Grouping; } set { this.Grouping = value; } }
        object IEntity.Value { get { return this.Value; } set { this.Value = value; } }
        IEntity IEntity.Parent { get { return this.Parent; } set { this.Parent = value; } }
        /// <summary>
        /// The interface exposes only a getter. Callers can change the list's contents through it
        /// but cannot swap in another list.
        /// </summary>
        List<IEntity> IEntity.Children { get { return this.Children; } }
        #endregion
    }
}
