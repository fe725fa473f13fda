/*
 * Defines eleven registry nodes (account, chart of accounts, company, currency, employee, expense,
 * item, item brand, item color, item size, organization), each an Entity that builds its own child
 * setting entities when constructed. Each constructor sets the node's own ID, Name and Grouping,
 * then calls its private Init once per child field. Init stamps each child with an ID derived from
 * the node's runtime type, a display name, a default Value, an AutoSave flag and a Parent link
 * back to the node, then appends it to Children. The public properties hand out the same child
 * instances that Children holds, so a change made through one is seen through the other. The
 * IEntity members forward to the inherited Entity members.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    /// <summary>
    /// 资金账户
    /// </summary>
    public class EntityBasisAccount : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Returns the child that the constructor registers first. Its default Value is false and
        /// it is the only child here created with AutoSave true. The getter returns the field
        /// itself, so every read yields the same object that sits in Children.
        /// </summary>
        public Entity ListView
        {
            get { return _ListView; }
        }
        /// <summary>
        /// AllowList through AllowMove are the permission children. Each is created with Value true
        /// and AutoSave false, and each getter returns the live registered instance rather than a
        /// new Entity.
        /// </summary>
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
        #endregion
        #region Entity
        /// <summary>
        /// C# runs field initializers before the constructor body, so all eight Entity objects
        /// already exist when the constructor passes them to Init. Nothing in the shown code
        /// reassigns these fields, so the property getters and Children keep pointing at the same
        /// eight objects.
        /// </summary>
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Fills in one child and registers it. The child's ID is built from GetType(), not from
        /// this node's ID property, so changing ID before or after construction does not affect it.
        /// Its display name is taken as given, and defaultValue is stored in Value as the boxed
        /// argument. autosave defaults to false, so only calls that pass autosave: true turn it on.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            // GetType() returns the runtime type, so in a class derived from this one every child
            // ID would carry the derived type's name as prefix. Example: for EntityBasisAccount,
            // GetType().ToString() gives Client.Registry.EntityBasisAccount, so the AllowRead
            // child gets Client.Registry.EntityBasisAccount.AllowRead.
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            // Links the child back to this node, which is how the child's Parent value and this
            // node's Children list stay consistent for every child built here.
            entity.Parent = this;
            entity.AutoSave = autosave;
            // Init appends with no duplicate check, so calling it twice on one field registers
            // that child twice. The order of Children follows the order of the Init calls in the
            // constructor.
            Children.Add(entity);
        }
        /// <summary>
        /// Order matters: Name must be assigned before the Init calls, because most child names are
        /// built by concatenating Name. If the Init calls ran first, those names would use whatever
        /// Name held at that moment.
        /// </summary>
        public EntityBasisAccount()
        {
            // The node's own ID is the bare type name, e.g. Client.Registry.EntityBasisAccount, so
            // each child ID equals this ID plus a dot and a suffix as long as ID is not changed
            // later.
            ID = GetType().ToString();
            Name = "资金账户";
            // Only this parent node is given Grouping true here; Init never sets Grouping on the
            // children, so they keep whatever value Entity starts them with.
            Grouping = true;

            // The ListView child has a fixed name that does not include Name, a default of false,
            // and autosave: true, unlike the permission children that follow.
            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            // Child names are the node's Name appended to a fixed prefix, e.g. 允许浏览 followed by
            // 资金账户 gives 允许浏览资金账户.
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
        /// <summary>
        /// Explicit interface members: they are reachable only through an IEntity reference, and
        /// each one reads or writes the inherited Entity member of the same name.
        /// </summary>
        string IEntity.ID
        {
            get { return ID; }
            // Assigning a new ID here changes only this node; the child IDs were computed once in
            // Init and are not rebuilt.
            set { ID = value; }
        }
        string IEntity.Name
        {
            get { return Name; }
            // Renaming the node through IEntity does not rename the children, whose names were
            // concatenated from the Name that held at construction.
            set { Name = value; }
        }
        bool IEntity.Grouping
        {
            get { return Grouping; }
            set { Grouping = value; }
        }
        /// <summary>
        /// This is the node's own Value, which the constructor never sets; only the children get
        /// defaults.
        /// </summary>
        object IEntity.Value
        {
            get { return Value; }
            set { Value = value; }
        }
        /// <summary>
        /// The constructor does not assign this node's Parent, so it stays at whatever Entity
        /// starts it with until a caller sets it through this setter or the inherited member.
        /// </summary>
        IEntity IEntity.Parent
        {
            get { return Parent; }
            set { Parent = value; }
        }
        /// <summary>
        /// There is no setter, but the getter returns the live list, so callers can still add or
        /// remove children and the typed properties will not reflect removals.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
        #endregion
    }

    /// <summary>
    /// 会计科目
    /// </summary>
    public class EntityBasisChartOfAccount : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Same layout as the account node: eight children, with ListView first and the seven
        /// permission children after it.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Builds child IDs from GetType(), so for this type the AllowCreate child becomes
        /// Client.Registry.EntityBasisChartOfAccount.AllowCreate.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            // Appends in call order, so Children lists ListView, then AllowList through AllowMove
            // in the order the constructor calls Init.
            Children.Add(entity);
        }
        /// <summary>
        /// Sets ID, Name and Grouping first, then registers the eight children; Name has to come
        /// before the Init calls because the permission names are built from it.
        /// </summary>
        public EntityBasisChartOfAccount()
        {
            ID = GetType().ToString();
            Name = "会计科目";
            Grouping = true;

            // ListView defaults to false and is the one child created with AutoSave true.
            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            // The last permission child; its name is 允许移动 followed by this node's Name, 会计科目.
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
        /// <summary>
        /// Changing ID through IEntity leaves the eight child IDs as they were built in Init.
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
        #endregion
    }

    /// <summary>
    /// 往来单位
    /// </summary>
    public class EntityBasisCompany : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Same eight children as the other nodes, plus a ninth, AllowVisitOthers, making nine Init
        /// calls in all.
        /// </summary>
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
        /// <summary>
        /// 访问他人的客户资料
        /// </summary>
        public Entity AllowVisitOthers
        {
            // Returns the ninth registered child, so reading or changing its Value here is the
            // same as doing it through the last entry Init appended for it.
            get { return _AllowVisitOthers; }
        }
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        /// <summary>
        /// Initialized with the other fields before the constructor body runs, so it is ready when
        /// the last Init call receives it.
        /// </summary>
        private Entity _AllowVisitOthers = new Entity();
        #endregion
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            // Appends the nine children in call order, which puts AllowVisitOthers after
            // AllowMove.
            Children.Add(entity);
        }
        /// <summary>
        /// Name is set before the Init calls so the eight standard child names can include it; the
        /// ninth child does not use Name.
        /// </summary>
        public EntityBasisCompany()
        {
            ID = GetType().ToString();
            Name = "往来单位";
            Grouping = true;

            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
            // Unlike the other permission children, this one defaults to false, and its name is a
            // fixed string that does not include Name, so renaming the node would not change it.
            // Its ID is Client.Registry.EntityBasisCompany.AllowVisitOthers.
            Init(_AllowVisitOthers, "AllowVisitOthers", "允许访问他人的客户资料", false);
        }

        #region IEntity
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
        /// <summary>
        /// Returns the live list of nine children; changes made through it are visible to every
        /// holder of this node.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
        #endregion
    }

    /// <summary>
    /// 货币
    /// </summary>
    public class EntityBasisCurrency : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// The eight typed accessors return the same objects Init registered, so a Value set
        /// through AllowDelete, for example, is what Children holds for that entry.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Uses GetType() for the ID prefix, so a class derived from this one would produce IDs
        /// under its own type name instead of EntityBasisCurrency.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Builds the node in a fixed order: own ID, Name, Grouping, then eight Init calls.
        /// </summary>
        public EntityBasisCurrency()
        {
            ID = GetType().ToString();
            Name = "货币";
            Grouping = true;

            // ListView is registered first with Value false and AutoSave true; the permission
            // children after it get Value true and AutoSave false.
            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
        /// <summary>
        /// Reads and writes the inherited ID; child IDs are not derived from it at any time after
        /// construction.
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
        #endregion
    }

    /// <summary>
    /// 职员
    /// </summary>
    public class EntityBasisEmployee : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// The typed accessors and Children point at the same eight objects, so either path can be
        /// used to read a setting.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Each call both configures and registers one child; a field passed here is also linked
        /// back to this node through Parent.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Name must be assigned before the Init calls, because seven of the eight child names are
        /// built by concatenating it.
        /// </summary>
        public EntityBasisEmployee()
        {
            ID = GetType().ToString();
            Name = "职员";
            Grouping = true;

            // The only child here with AutoSave true; its default Value is false.
            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
        /// <summary>
        /// The getter exposes the live list, so removing a child through it leaves the matching
        /// typed property still returning that child.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
        #endregion
    }

    /// <summary>
    /// 费用
    /// </summary>
    public class EntityBasisExpense : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Eight accessors, each returning the field Init registered under the matching ID suffix.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// The child ID is GetType().ToString() plus a dot and the id argument, e.g.
        /// Client.Registry.EntityBasisExpense.AllowSearch.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Sets the node's own fields first so that Name, 费用, is in place before the child names
        /// are concatenated from it.
        /// </summary>
        public EntityBasisExpense()
        {
            ID = GetType().ToString();
            Name = "费用";
            Grouping = true;

            // ListView is registered first with Value false and AutoSave true, ahead of the seven
            // permission children.
            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
        /// <summary>
        /// Forwards to the inherited Grouping, which the constructor set to true for this node.
        /// </summary>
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
        #endregion
    }

    /// <summary>
    /// 产品
    /// </summary>
    public class EntityBasisItem : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Same eight-child layout as the other nodes; each accessor returns the instance that Init
        /// put into Children.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Stores defaultValue as given in Value; the constructor passes false for ListView and
        /// true for every permission child.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Runs after the field initializers, so the eight children exist but are unconfigured
        /// until their Init call.
        /// </summary>
        public EntityBasisItem()
        {
            ID = GetType().ToString();
            Name = "产品";
            Grouping = true;

            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            // The name becomes 允许浏览产品 for this node, because Name was set to 产品 two lines earlier.
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
        /// <summary>
        /// Exposes the list Init appended to; it holds eight children after construction, after
        /// anything already in it.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
        #endregion
    }

    /// <summary>
    /// 产品品牌
    /// </summary>
    public class EntityBasisItemBrand : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Accessors return live references to the registered children rather than creating new
        /// Entity objects.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Sets Parent to this node, so every child built here reports this EntityBasisItemBrand as
        /// its parent.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Order matters: the node's ID, Name and Grouping are set first, then the eight children
        /// are registered.
        /// </summary>
        public EntityBasisItemBrand()
        {
            ID = GetType().ToString();
            Name = "产品品牌";
            Grouping = true;

            // ListView's name is fixed, but its ID still carries this type's name:
            // Client.Registry.EntityBasisItemBrand.ListView.
            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
            // Writing Grouping through IEntity changes only this node; the children's Grouping is
            // not touched.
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
        #endregion
    }

    /// <summary>
    /// 产品颜色
    /// </summary>
    public class EntityBasisItemColor : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Eight accessors over the children Init registered; none of them has a setter, so the
        /// child objects themselves can't be swapped through the property.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Only the ListView call passes autosave: true, so that is the one child here with
        /// AutoSave set.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Name is assigned before the Init calls because the permission child names are built from
        /// it.
        /// </summary>
        public EntityBasisItemColor()
        {
            ID = GetType().ToString();
            Name = "产品颜色";
            Grouping = true;

            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            // The name becomes 允许移动产品颜色, the prefix joined to this node's Name.
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
        /// <summary>
        /// This is the node's own Value, distinct from the default values given to the children in
        /// Init.
        /// </summary>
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
        #endregion
    }

    /// <summary>
    /// 产品尺寸
    /// </summary>
    public class EntityBasisItemSize : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Same eight children as the other nodes, reachable both through these accessors and
        /// through Children.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Builds each child ID from the runtime type name, so IDs stay unique across these node
        /// classes only because each one is a different type.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Sets its own ID, Name and Grouping, then registers eight children in a fixed order.
        /// </summary>
        public EntityBasisItemSize()
        {
            ID = GetType().ToString();
            Name = "产品尺寸";
            Grouping = true;

            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            // The last Init call here, so AllowMove is the last child appended to Children.
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
        /// <summary>
        /// Returns the live list; code that adds to it directly bypasses Init, so such entries get
        /// no Parent or ID from this node.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
        #endregion
    }

    /// <summary>
    /// 部门
    /// </summary>
    public class EntityBasisOrganization : Entity, IEntity
    {
        #region Entity
        /// <summary>
        /// Eight accessors returning the children Init registered, in the same layout as every
        /// other node here except the company node.
        /// </summary>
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
        #endregion
        #region Entity
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        #endregion
        /// <summary>
        /// Same steps as every other Init here: ID from the type name, then name, default value,
        /// Parent, AutoSave, and an append to Children.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }
        /// <summary>
        /// Name must be set before the Init calls, because the permission child names are built
        /// from it.
        /// </summary>
        public EntityBasisOrganization()
        {
            ID = GetType().ToString();
            Name = "部门";
            Grouping = true;

            Init(_ListView, "ListView", "默认显示为列表视图", false, autosave: true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            // The final child; its ID is Client.Registry.EntityBasisOrganization.AllowMove and its
            // default Value is true.
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        #region IEntity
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
        /// <summary>
        /// Returns the same list the eight Init calls appended to; it has no setter, but its
        /// contents can still be changed.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
        #endregion
    }
}
