/*
 * Groups three purchase settings nodes under one parent: documents, orders and returns. Each child
 * is built by its field initializer before the constructor body runs. The constructor sets each
 * child's Parent to this node and appends it to Children in the order Doc, Order, Return. The
 * IEntity members forward to the inherited Entity members.
 */
using System.Collections.Generic;

namespace Client.Registry
{
  public class EntityTransactionPurchase : Entity, IEntity
  {
    public EntityTransactionPurchaseDoc Doc
    {
      get { return _Doc; }
    }
    public EntityTransactionPurchaseOrder Order
    {
      get { return _Order; }
    }
    public EntityTransactionPurchaseReturn Return
    {
      get { return _Return; }
    }

    /// <summary>
    /// Field initializers run first, so each child already holds its own settings when it is
    /// attached.
    /// </summary>
    private EntityTransactionPurchaseDoc _Doc = new EntityTransactionPurchaseDoc();
    private EntityTransactionPurchaseOrder _Order = new EntityTransactionPurchaseOrder();
    private EntityTransactionPurchaseReturn _Return = new EntityTransactionPurchaseReturn();

    public EntityTransactionPurchase()
    {
      // The ID is the full runtime type name, for example
      // Client.Registry.EntityTransactionPurchase.
      ID = GetType().ToString();
      Name = "采购管理";
      Grouping = true;

      _Doc.Parent = this;
      Children.Add(_Doc);

      _Order.Parent = this;
      Children.Add(_Order);

      _Return.Parent = this;
      Children.Add(_Return);
    }

    /// <summary>
    /// These explicit IEntity members forward to the inherited Entity members.
    /// </summary>
    string IEntity.ID
    {
      get { return ID; }
      set { ID = value; }
    }
    string IEntity.Name
    {
      get { return Name; }
      set { Name = value; }
    }
    bool IEntity.Grouping
    {
      get { return Grouping; }
      set { Grouping = value; }
    }
    object IEntity.Value
    {
      get { return Value; }
      set { Value = value; }
    }
    IEntity IEntity.Parent
    {
      get { return Parent; }
      set { Parent = value; }
    }
    List<IEntity> IEntity.Children
    {
      get { return Children; }
    }
  }
}
