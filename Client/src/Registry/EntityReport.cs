/*
 * Builds the root of the report settings tree, a grouping Entity whose four children are the
 * finance, purchase, sale and warehouse report nodes. Field initializers run before the
 * constructor body, so each child has already been built before this constructor runs. The
 * constructor then sets each child's Parent to this node and appends it to Children in that fixed
 * order. The public properties return those same child instances.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    public class EntityReport : Entity, IEntity
    {
        private EntityReportFinance _Finance = new EntityReportFinance();
        private EntityReportPurchase _Purchase = new EntityReportPurchase();
        private EntityReportSale _Sale = new EntityReportSale();
        private EntityReportWarehouse _Warehouse = new EntityReportWarehouse();

        public EntityReport()
        {
            // For this class the node ID is Client.Registry.EntityReport; each child node keeps
            // its own ID.
            ID = this.GetType().ToString();
            Name = "报表中心设置";
            Grouping = true;

            // Parent is set before Add, so each child's link upward matches its entry in Children.
            _Finance.Parent = this;
            Children.Add(_Finance);

            _Purchase.Parent = this;
            Children.Add(_Purchase);

            _Sale.Parent = this;
            Children.Add(_Sale);

            _Warehouse.Parent = this;
            Children.Add(_Warehouse);
        }

        /// <summary>
        /// Returns the instance stored in Children, so changes made through this property show up
        /// in the tree.
        /// </summary>
        public EntityReportFinance Finance
        {
            get { return _Finance; }
        }

        public EntityReportPurchase Purchase
        {
            get { return _Purchase; }
        }

        public EntityReportSale Sale
        {
            get { return _Sale; }
        }

        public EntityReportWarehouse Warehouse
        {
            get { return _Warehouse; }
        }

        #region IEntity 成员

        /// <summary>
        /// Forwards to the inherited Entity members, so IEntity callers share this node's state.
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
