/*
 * Builds an aggregate grouping node whose three children are whole subtrees of their own types.
 * Field initializers create each child, running that child's own constructor, before this
 * constructor's body executes. The constructor then points each child's Parent back here and
 * appends it to Children, which gives the order Doc, Order, Return.
 */
using System.Collections.Generic;
using Infrastructure.Service;
using Services;
namespace Client.Registry
{
    public class EntityTransactionSale:Entity,IEntity
    {
        string IEntity.ID { get { return ID; } set { ID = value; } }
        string IEntity.Name { get { return Name; } set { Name = value; } }
        bool IEntity.Grouping { get { return Grouping; } set { Grouping = value; } }
        object IEntity.Value { get { return Value; } set { Value = value; } }
        IEntity IEntity.Parent { get { return Parent; } set { Parent = value; } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return Children; } }

        public EntityTransactionSaleDoc Doc { get { return _Doc; } }
        private EntityTransactionSaleDoc _Doc = new EntityTransactionSaleDoc();
        public EntityTransactionSaleOrder Order { get { return _Order; } }
        private EntityTransactionSaleOrder _Order = new EntityTransactionSaleOrder();
        public EntityTransactionSaleReturn Return { get { return _Return; } }
        private EntityTransactionSaleReturn _Return = new EntityTransactionSaleReturn();

        public EntityTransactionSale()
        {
            ID = this.GetType().ToString();
            Name = "销售管理";
            Grouping = true;
            // Child IDs are not prefixed with this node's ID; each child keeps the type name that
            // its own constructor set.
            _Doc.Parent = this;
            Children.Add(_Doc);
            _Order.Parent = this;
            Children.Add(_Order);
            _Return.Parent = this;
            Children.Add(_Return);
        }
    }
}
