/*
 * Builds the root of the sales-report settings tree. It creates three sub-groups as fields: Doc,
 * Order and Return. The constructor points each sub-group's Parent back at this node and appends
 * it to Children in that order. Code that walks Children therefore sees Doc, then Order, then
 * Return.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    public class EntityReportSale : Entity, IEntity
    {
        private EntityReportSaleDoc _Doc = new EntityReportSaleDoc();
        public EntityReportSaleDoc Doc { get { return _Doc; } }

        private EntityReportSaleOrder _Order = new EntityReportSaleOrder();
        public EntityReportSaleOrder Order { get { return _Order; } }

        private EntityReportSaleReturn _Return = new EntityReportSaleReturn();
        public EntityReportSaleReturn Return { get { return _Return; } }

        /// <summary>
        /// 构造函数
        /// </summary>
        public EntityReportSale()
        {
            // The ID is the runtime type's full name, for example
            // Client.Registry.EntityReportSale, so a subclass would get its own name here.
            this.ID = this.GetType().ToString();
            this.Name = "销售报表设置";
            this.Grouping = true;

            // Parent is set before the Add so every child already links back up to this node by
            // the time it is in Children.
            _Doc.Parent = this;
            this.Children.Add(_Doc);

            _Order.Parent = this;
            this.Children.Add(_Order);

            _Return.Parent = this;
            this.Children.Add(_Return);    
        }

        #region IEntity 成员

        /// <summary>
        /// These explicit IEntity members forward to the inherited Entity members, so reads and
        /// writes through the interface and through the class hit the same state.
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
