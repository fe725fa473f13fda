/*
 * Defines two registry entries, Schedule and Task, that differ only in their display name. Each
 * builds eight child settings: a list-view flag that defaults to false and is auto-saved, and
 * seven permission flags that default to true. Each child ID is built lazily from the runtime
 * type's full name plus the name of the property that returns it, so IDs follow the type and the
 * property names. The IEntity members are explicit implementations that forward to the inherited
 * Entity members.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Client.Registry.OA {
  /// <summary>
  /// A grouping entry whose ID is its own full type name; the settings themselves are the child
  /// entities it owns.
  /// </summary>
  public class Schedule : Entity, IEntity {
    /// <summary>
    /// On first read the ID comes from the call stack: frame 0 is this getter, named get_ListView,
    /// and Substring(4) drops get_, giving Client.Registry.OA.Schedule.ListView. Later reads return
    /// the stored ID.
    /// </summary>
    public Entity ListView {
      get {
        if (string.IsNullOrEmpty(_ListView.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _ListView.ID = GetType().ToString() + @"." + name;
        }
        return _ListView;
      }
    }
    /// <summary>
    /// The name comes from the executing getter, so renaming the property changes the stored ID,
    /// here Client.Registry.OA.Schedule.AllowList.
    /// </summary>
    public Entity AllowList {
      get {
        if (string.IsNullOrEmpty(_AllowList.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowList.ID = GetType().ToString() + @"." + name;
        }
        return _AllowList;
      }
    }
    /// <summary>
    /// Frame 0 is get_AllowSearch, so the ID ends in .AllowSearch.
    /// </summary>
    public Entity AllowSearch {
      get {
        if (string.IsNullOrEmpty(_AllowSearch.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowSearch.ID = GetType().ToString() + @"." + name;
        }
        return _AllowSearch;
      }
    }
    public Entity AllowCreate {
      get {
        if (string.IsNullOrEmpty(_AllowCreate.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowCreate.ID = GetType().ToString() + @"." + name;
        }
        return _AllowCreate;
      }
    }
    public Entity AllowRead {
      get {
        if (string.IsNullOrEmpty(_AllowRead.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowRead.ID = GetType().ToString() + @"." + name;
        }
        return _AllowRead;
      }
    }
    public Entity AllowUpdate {
      get {
        if (string.IsNullOrEmpty(_AllowUpdate.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowUpdate.ID = GetType().ToString() + @"." + name;
        }
        return _AllowUpdate;
      }
    }
    /// <summary>
    /// Frame 0 is get_AllowDelete, so the ID becomes Client.Registry.OA.Schedule.AllowDelete.
    /// </summary>
    public Entity AllowDelete {
      get {
        if (string.IsNullOrEmpty(_AllowDelete.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowDelete.ID = GetType().ToString() + @"." + name;
        }
        return _AllowDelete;
      }
    }
    public Entity AllowMove {
      get {
        if (string.IsNullOrEmpty(_AllowMove.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowMove.ID = GetType().ToString() + @"." + name;
        }
        return _AllowMove;
      }
    }
    /// <summary>
    /// Field initializers run before the constructor body, so the getters it calls find an existing
    /// entity that has no ID yet.
    /// </summary>
    private Entity _ListView = new Entity();
    private Entity _AllowList = new Entity();
    private Entity _AllowSearch = new Entity();
    private Entity _AllowCreate = new Entity();
    private Entity _AllowRead = new Entity();
    private Entity _AllowUpdate = new Entity();
    private Entity _AllowDelete = new Entity();
    private Entity _AllowMove = new Entity();
    /// <summary>
    /// ID is the full type name, e.g. Client.Registry.OA.Schedule, and is the prefix of every child
    /// ID.
    /// </summary>
    public Schedule() {
      ID = GetType().ToString();
      // Name has to be set before the permission children, because their display names append it.
      Name = "日程";
      Grouping = true;
      // The getter has already stored the ID on _ListView, so this writes the same value back.
      _ListView.ID = ListView.ID;
      _ListView.Name = "默认显示为列表视图";
      _ListView.Value = false;
      _ListView.Parent = this;
      // Only the list-view flag is marked AutoSave.
      _ListView.AutoSave = true;
      // Each child points back to this entry through Parent and is added to Children, giving the
      // order list view, List, Search, Create, Read, Update, Delete, Move.
      Children.Add(_ListView);
      _AllowList.ID = AllowList.ID;
      _AllowList.Name = "允许浏览" + Name;
      _AllowList.Value = true;
      _AllowList.Parent = this;
      Children.Add(_AllowList);
      _AllowSearch.ID = AllowSearch.ID;
      _AllowSearch.Name = "允许搜索" + Name;
      _AllowSearch.Value = true;
      _AllowSearch.Parent = this;
      Children.Add(_AllowSearch);
      _AllowCreate.ID = AllowCreate.ID;
      _AllowCreate.Name = "允许创建" + Name;
      _AllowCreate.Value = true;
      _AllowCreate.Parent = this;
      Children.Add(_AllowCreate);
      _AllowRead.ID = AllowRead.ID;
      _AllowRead.Name = "允许查看" + Name;
      _AllowRead.Value = true;
      _AllowRead.Parent = this;
      Children.Add(_AllowRead);
      _AllowUpdate.ID = AllowUpdate.ID;
      _AllowUpdate.Name = "允许修改" + Name;
      _AllowUpdate.Value = true;
      _AllowUpdate.Parent = this;
      Children.Add(_AllowUpdate);
      _AllowDelete.ID = AllowDelete.ID;
      _AllowDelete.Name = "允许删除" + Name;
      _AllowDelete.Value = true;
      _AllowDelete.Parent = this;
      Children.Add(_AllowDelete);
      _AllowMove.ID = AllowMove.ID;
      _AllowMove.Name = "允许移动" + Name;
      _AllowMove.Value = true;
      _AllowMove.Parent = this;
      Children.Add(_AllowMove);
    }
    #region  IEntity Members

    /// <summary>
    /// Explicit IEntity members forward to the inherited properties, so the interface and the class
    /// read and write the same values.
    /// </summary>
    string IEntity.ID {
      get {
        return ID;
      }
      set {
        ID = value;
      }
    }

    string IEntity.Name {
      get {
        return Name;
      }
      set {
        Name = value;
      }
    }

    bool IEntity.Grouping {
      get {
        return Grouping;
      }
      set {
        Grouping = value;
      }
    }

    object IEntity.Value {
      get {
        return Value;
      }
      set {
        Value = value;
      }
    }

    IEntity IEntity.Parent {
      get {
        return Parent;
      }
      set {
        Parent = value;
      }
    }

    /// <summary>
    /// Returns the inherited Children list itself, so additions made through IEntity change this
    /// entry's children.
    /// </summary>
    List<IEntity> IEntity.Children {
      get {
        return Children;
      }
    }

    #endregion
  }

  /// <summary>
  /// Built the same way as Schedule with its own display name; child IDs use this type's name, e.g.
  /// Client.Registry.OA.Task.AllowMove.
  /// </summary>
  public class Task : Entity, IEntity {
    public Entity ListView {
      get {
        // Frame 0 is get_ListView, so the ID becomes Client.Registry.OA.Task.ListView.
        if (string.IsNullOrEmpty(_ListView.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _ListView.ID = GetType().ToString() + @"." + name;
        }
        return _ListView;
      }
    }
    public Entity AllowList {
      get {
        if (string.IsNullOrEmpty(_AllowList.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowList.ID = GetType().ToString() + @"." + name;
        }
        return _AllowList;
      }
    }
    public Entity AllowSearch {
      get {
        if (string.IsNullOrEmpty(_AllowSearch.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowSearch.ID = GetType().ToString() + @"." + name;
        }
        return _AllowSearch;
      }
    }
    public Entity AllowCreate {
      get {
        if (string.IsNullOrEmpty(_AllowCreate.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowCreate.ID = GetType().ToString() + @"." + name;
        }
        return _AllowCreate;
      }
    }
    public Entity AllowRead {
      get {
        if (string.IsNullOrEmpty(_AllowRead.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowRead.ID = GetType().ToString() + @"." + name;
        }
        return _AllowRead;
      }
    }
    public Entity AllowUpdate {
      get {
        if (string.IsNullOrEmpty(_AllowUpdate.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowUpdate.ID = GetType().ToString() + @"." + name;
        }
        return _AllowUpdate;
      }
    }
    public Entity AllowDelete {
      get {
        if (string.IsNullOrEmpty(_AllowDelete.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowDelete.ID = GetType().ToString() + @"." + name;
        }
        return _AllowDelete;
      }
    }
    public Entity AllowMove {
      get {
        if (string.IsNullOrEmpty(_AllowMove.ID)) {
          string name = new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().Name.ToString();
          name = name.Substring(4);
          _AllowMove.ID = GetType().ToString() + @"." + name;
        }
        return _AllowMove;
      }
    }
    /// <summary>
    /// Created before the constructor body runs, so the getters find an entity with no ID yet and
    /// fill it in.
    /// </summary>
    private Entity _ListView = new Entity();
    private Entity _AllowList = new Entity();
    private Entity _AllowSearch = new Entity();
    private Entity _AllowCreate = new Entity();
    private Entity _AllowRead = new Entity();
    private Entity _AllowUpdate = new Entity();
    private Entity _AllowDelete = new Entity();
    private Entity _AllowMove = new Entity();
    public Task() {
      // Gives Client.Registry.OA.Task, which prefixes every child ID.
      ID = GetType().ToString();
      // Set before the children, whose names append it.
      Name = "任务";
      Grouping = true;
      // The getter has already stored the ID, so this writes the same value back.
      _ListView.ID = ListView.ID;
      _ListView.Name = "默认显示为列表视图";
      _ListView.Value = false;
      _ListView.Parent = this;
      // As in Schedule, only the list-view flag is auto-saved; the seven permission flags below
      // default to true.
      _ListView.AutoSave = true;
      Children.Add(_ListView);
      _AllowList.ID = AllowList.ID;
      _AllowList.Name = "允许浏览" + Name;
      _AllowList.Value = true;
      _AllowList.Parent = this;
      Children.Add(_AllowList);
      _AllowSearch.ID = AllowSearch.ID;
      _AllowSearch.Name = "允许搜索" + Name;
      _AllowSearch.Value = true;
      _AllowSearch.Parent = this;
      Children.Add(_AllowSearch);
      _AllowCreate.ID = AllowCreate.ID;
      _AllowCreate.Name = "允许创建" + Name;
      _AllowCreate.Value = true;
      _AllowCreate.Parent = this;
      Children.Add(_AllowCreate);
      _AllowRead.ID = AllowRead.ID;
      _AllowRead.Name = "允许查看" + Name;
      _AllowRead.Value = true;
      _AllowRead.Parent = this;
      Children.Add(_AllowRead);
      _AllowUpdate.ID = AllowUpdate.ID;
      _AllowUpdate.Name = "允许修改" + Name;
      _AllowUpdate.Value = true;
      _AllowUpdate.Parent = this;
      Children.Add(_AllowUpdate);
      _AllowDelete.ID = AllowDelete.ID;
      _AllowDelete.Name = "允许删除" + Name;
      _AllowDelete.Value = true;
      _AllowDelete.Parent = this;
      Children.Add(_AllowDelete);
      _AllowMove.ID = AllowMove.ID;
      _AllowMove.Name = "允许移动" + Name;
      _AllowMove.Value = true;
      _AllowMove.Parent = this;
      Children.Add(_AllowMove);
    }
    #region  IEntity Members

    /// <summary>
    /// Forwards to the inherited ID, so the interface and the class share one value.
    /// </summary>
    string IEntity.ID {
      get {
        return ID;
      }
      set {
        ID = value;
      }
    }

    string IEntity.Name {
      get {
        return Name;
      }
      set {
        Name = value;
      }
    }

    bool IEntity.Grouping {
      get {
        return Grouping;
      }
      set {
        Grouping = value;
      }
    }

    object IEntity.Value {
      get {
        return Value;
      }
      set {
        Value = value;
      }
    }

    IEntity IEntity.Parent {
      get {
        return Parent;
      }
      set {
        Parent = value;
      }
    }

    /// <summary>
    /// The same list instance as the inherited Children, so changes through IEntity are visible on
    /// the entry.
    /// </summary>
    List<IEntity> IEntity.Children {
      get {
        return Children;
      }
    }

    #endregion
  }
}
