/*
 * Builds the settings node for the bill document kind: thirteen child entities that cover message
 * sending, the default list view and one permission per action. Each child is a field-initialized
 * Entity that the constructor passes to Init. Init sets an ID made from the runtime type name and
 * a fixed key, a display name, a default value, this node as Parent and an AutoSave flag, then
 * appends the child to Children. Public properties return the same instances.
 */
using System.Collections.Generic;

namespace Client.Registry
{
  public class EntityTransactionFinanceBill : Entity, IEntity
  {
    public Entity AllowSMS
    {
      get { return _AllowSMS; }
    }
    public Entity ListView
    {
      get { return _ListView; }
    }
    public Entity AllowList
    {
      get { return _AllowList; }
    }
    public Entity AllowSearch
    {
      get { return _AllowSearch; }
    }
    public Entity AllowCreate
    {
      get { return _AllowCreate; }
    }
    public Entity AllowRead
    {
      get { return _AllowRead; }
    }
    public Entity AllowUpdate
    {
      get { return _AllowUpdate; }
    }
    public Entity AllowDelete
    {
      get { return _AllowDelete; }
    }
    public Entity AllowMove
    {
      get { return _AllowMove; }
    }
    public Entity AllowPosting
    {
      get { return _AllowPosting; }
    }
    public Entity AllowUnPosting
    {
      get { return _AllowUnPosting; }
    }
    public Entity AllowPrint
    {
      get { return _AllowPrint; }
    }
    public Entity AllowApproving
    {
      get { return _AllowApproving; }
    }

    private Entity _AllowSMS = new Entity();
    private Entity _ListView = new Entity();
    private Entity _AllowList = new Entity();
    private Entity _AllowSearch = new Entity();
    private Entity _AllowCreate = new Entity();
    private Entity _AllowRead = new Entity();
    private Entity _AllowUpdate = new Entity();
    private Entity _AllowDelete = new Entity();
    private Entity _AllowMove = new Entity();
    private Entity _AllowPosting = new Entity();
    private Entity _AllowUnPosting = new Entity();
    private Entity _AllowPrint = new Entity();
    private Entity _AllowApproving = new Entity();

    /// <summary>
    /// Init gives a child its full identity and links it both ways. For example, id AllowPrint
    /// yields Client.Registry.EntityTransactionFinanceBill.AllowPrint. Nothing checks for
    /// duplicates, so calling it twice on one entity adds that entity to Children twice.
    /// </summary>
    private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
    {
      entity.ID = GetType().ToString() + "." + id;
      entity.Name = name;
      entity.Value = defaultValue;
      entity.Parent = this;
      // autosave defaults to false, and only the SMS and list-view settings pass true.
      entity.AutoSave = autosave;
      Children.Add(entity);
    }

    public EntityTransactionFinanceBill()
    {
      ID = GetType().ToString();
      // Name must be set before the Init calls, because most child names are a prefix followed by
      // this Name.
      Name = "往来账单";
      Grouping = true;

      // The call order fixes the order of Children. AllowSMS and ListView are the only children
      // with AutoSave on, and ListView is the only one that defaults to false.
      Init(_AllowSMS, "AllowSMS", "允许发送短信", true, true);
      Init(_ListView, "ListView", "默认显示为列表视图", false, true);
      Init(_AllowList, "AllowList", "允许浏览" + Name, true);
      Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
      Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
      Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
      Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
      Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
      Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
      Init(_AllowPosting, "AllowPosting", "允许审核" + Name, true);
      Init(_AllowUnPosting, "AllowUnPosting", "允许反审核" + Name, true);
      Init(_AllowPrint, "AllowPrint", "允许打印" + Name, true);
      Init(_AllowApproving, "AllowApproving", "允许特批" + Name, true);
    }

    /// <summary>
    /// These explicit IEntity members forward to the inherited Entity members, so interface callers
    /// see the same state.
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
