/*
 * Builds two permission trees, one for users and one for warehouses. Each tree is a grouping
 * Entity whose child Entity settings are created once, in the constructor. The constructor first
 * sets the node's own ID, display name and Grouping flag, then calls Init once for each setting.
 * Init gives each child a dotted ID, a display name, a default Value, a link back to this node and
 * an AutoSave flag, then appends it to Children, so Children keeps the call order. The public
 * properties return the same child objects that are stored in Children, so a Value change made
 * through either path lands on one object. The explicit IEntity members forward to the inherited
 * Entity members.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    /// <summary>
    /// User permission node with ten child settings: the same eight the warehouse node has, plus
    /// AllowChangePermission and SetTransactionByMe.
    /// </summary>
    public class EntityBasisUser : Entity, IEntity
    {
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

        public Entity AllowChangePermission
        {
            get { return _AllowChangePermission; }
        }

        public Entity SetTransactionByMe
        {
            get { return _SetTransactionByMe; }
        }

        /// <summary>
        /// Each backing field is created when the object is built and is never reassigned, so every
        /// getter returns the instance that Init placed in Children.
        /// </summary>
        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();
        private Entity _AllowChangePermission = new Entity();
        private Entity _SetTransactionByMe = new Entity();

        public EntityBasisUser()
        {
            // GetType() returns the runtime type, so for this class the ID is
            // Client.Registry.EntityBasisUser; a subclass would put its own full name here and in
            // every child ID that Init builds.
            ID = this.GetType().ToString();
            // Name must be assigned before the Init calls, because seven child display names
            // append it; for example, the browse permission becomes 允许浏览用户.
            Name = "用户";
            Grouping = true;

            // ListView is the only child that passes autosave true, and its default Value is
            // false.
            this.Init(_ListView, "ListView", "默认显示为列表视图", false, true);

            // These seven permissions default to true and take AutoSave false from Init's optional
            // parameter.
            this.Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            this.Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            this.Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            this.Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            this.Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            this.Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            this.Init(_AllowMove, "AllowMove", "允许移动" + Name, true);

            // These two default to false, and their fixed display names do not include Name.
            this.Init(_AllowChangePermission, "AllowChangePermission", "允许更改用户权限", false);
            this.Init(_SetTransactionByMe, "SetTransactionByMe", "开单时参考本用户自动设置", false);
        }

        /// <summary>
        /// Links one child setting into this node. Example: id AllowMove gives the ID
        /// Client.Registry.EntityBasisUser.AllowMove. Init does no duplicate check, so passing the
        /// same entity twice would add it to Children twice.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = this.GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }

        #region IEntity 成员

        /// <summary>
        /// Explicit IEntity implementations that forward to the inherited members, so a caller
        /// holding IEntity reads and writes the same state as a caller holding the concrete type.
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

        /// <summary>
        /// There is no setter, so IEntity callers can change the list's contents but cannot replace
        /// the list.
        /// </summary>
        List<IEntity> IEntity.Children
        {
            get { return this.Children; }
        }

        #endregion
    }

    /// <summary>
    /// Warehouse permission node built the same way as the user node, with the same eight settings
    /// and no extras; the Name 仓库 feeds the seven permission display names.
    /// </summary>
    public class EntityBasisWarehouse : Entity, IEntity
    {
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

        private Entity _ListView = new Entity();
        private Entity _AllowList = new Entity();
        private Entity _AllowSearch = new Entity();
        private Entity _AllowCreate = new Entity();
        private Entity _AllowRead = new Entity();
        private Entity _AllowUpdate = new Entity();
        private Entity _AllowDelete = new Entity();
        private Entity _AllowMove = new Entity();

        public EntityBasisWarehouse()
        {
            // Follows the same runtime-type rule as the user node, so every child ID starts with
            // Client.Registry.EntityBasisWarehouse.
            ID = this.GetType().ToString();
            Name = "仓库";
            Grouping = true;

            // As in the user node, ListView alone is auto-saved and defaults to false.
            this.Init(_ListView, "ListView", "默认显示为列表视图", false, true);

            this.Init(_AllowList, "AllowList", "允许浏览" + Name, true);
            this.Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true);
            this.Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true);
            this.Init(_AllowRead, "AllowRead", "允许查看" + Name, true);
            this.Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true);
            this.Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true);
            this.Init(_AllowMove, "AllowMove", "允许移动" + Name, true);
        }

        /// <summary>
        /// Follows the same steps as EntityBasisUser.Init: dotted ID, name, default value, parent,
        /// AutoSave, then append to Children. A change to the ID format has to be made in both
        /// copies.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            entity.ID = this.GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
        }

        #region IEntity 成员

        /// <summary>
        /// Forwards to the inherited members, as in the user node.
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
