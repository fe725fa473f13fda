/*
 * Builds the business-centre settings group, a grouping node whose only children are four
 * sub-groups. Each sub-group is created by a field initializer and then linked in the constructor
 * by setting its Parent to this node and appending it to Children. A tree walk therefore visits
 * them in the order finance, purchase, sale, warehouse, and the public getters return these same
 * instances.
 */
using System;

namespace Client.Registry
{
	/// <summary>
	/// 业务中心设置
	/// </summary>
	public class EntityTransaction : Entity,IEntity
	{
        private EntityTransactionFinance _Finance = new EntityTransactionFinance();
        private EntityTransactionPurchase _Purchase = new EntityTransactionPurchase();
        private EntityTransactionSale _Sale = new EntityTransactionSale();
        private EntityTransactionWarehouse _Warehouse = new EntityTransactionWarehouse();
        public EntityTransaction()
        {
            // The type's full name, Client.Registry.EntityTransaction, serves as this node's ID.
            ID = this.GetType().ToString();
            Name = "业务中心设置";
            Grouping = true;
            
            _Finance.Parent = this;
            this.Children.Add(_Finance);

            _Purchase.Parent = this;
            this.Children.Add(_Purchase);

            _Sale.Parent = this;
            this.Children.Add(_Sale);

            _Warehouse.Parent = this;
            this.Children.Add(_Warehouse);
        }
        public EntityTransactionFinance Finance { get { return _Finance; } }
        public EntityTransactionPurchase Purchase { get { return _Purchase; } }
        public EntityTransactionSale Sale { get { return _Sale; } }
        public EntityTransactionWarehouse Warehouse { get { return _Warehouse; } }
        #region "IEntity 接口显式..."
		/// <summary>
		/// AutoSave is left to the mapping inherited from Entity, since it is not re-declared here.
		/// </summary>
		string IEntity.ID { get { return ID; } set { ID = value; } }
        string IEntity.Name { get { return Name; } set { Name = value; } }
        bool IEntity.Grouping { get { return Grouping; } set { Grouping = value; } }
        Object IEntity.Value { get { return Value; } set { Value = value; } }
        IEntity IEntity.Parent { get { return Parent; } set { Parent = value; } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return Children; } }
        #endregion
	}
}
