/*
 * Builds an aggregate grouping node over five child subtrees, each of its own type and each
 * created by a field initializer before the constructor body runs. The constructor sets each
 * child's Parent to this node and appends it to Children in the order Adjustment, Inventory,
 * Stock, Transfer, Transform. The getters return those same instances, so a caller can reach a
 * child either by property or through Children.
 */
using System.Collections.Generic;
using Infrastructure.Service;
using Services;
namespace Client.Registry
{
    public class EntityTransactionWarehouse:Entity,IEntity
    {
        /// <summary>
        /// These explicit IEntity members forward to the inherited members of the same names, so
        /// the interface view and the class view stay in step.
        /// </summary>
        string IEntity.ID { get { return ID; } set { ID = value; } }
        string IEntity.Name { get { return Name; } set { Name = value; } }
        bool IEntity.Grouping { get { return Grouping; } set { Grouping = value; } }
        object IEntity.Value { get { return Value; } set { Value = value; } }
        IEntity IEntity.Parent { get { return Parent; } set { Parent = value; } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return Children; } }

        public EntityTransactionWarehouseAdjustment Adjustment { get { return _Adjustment; } }

        private EntityTransactionWarehouseAdjustment _Adjustment = new EntityTransactionWarehouseAdjustment();
        public EntityTransactionWarehouseInventory Inventory { get { return _Inventory; } }

        private EntityTransactionWarehouseInventory _Inventory = new EntityTransactionWarehouseInventory();
        public EntityTransactionWarehouseStock Stock { get { return _Stock; } }

        private EntityTransactionWarehouseStock _Stock = new EntityTransactionWarehouseStock();
        public EntityTransactionWarehouseTransfer Transfer { get { return _Transfer; } }

        private EntityTransactionWarehouseTransfer _Transfer = new EntityTransactionWarehouseTransfer();
        public EntityTransactionWarehouseTransform Transform { get { return _Transform; } }

        private EntityTransactionWarehouseTransform _Transform = new EntityTransactionWarehouseTransform();

        public EntityTransactionWarehouse()
        {
            ID = this.GetType().ToString();
            Name = "仓库管理";
            Grouping = true;
            // Parent is assigned here rather than inside the children, and each child's ID is left
            // as its own constructor set it; no prefix from this node is added.
            _Adjustment.Parent = this;
            Children.Add(_Adjustment);
            _Inventory.Parent = this;
            Children.Add(_Inventory);
            _Stock.Parent = this;
            Children.Add(_Stock);
            _Transfer.Parent = this;
            Children.Add(_Transfer);
            _Transform.Parent = this;
            Children.Add(_Transform);
        }
    }
}
