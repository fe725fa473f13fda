/*
 * Sets up a grouping node for one document kind with thirteen child Entity entries, each holding a
 * default bool in Value. The children are created by field initializers, ahead of the constructor
 * body. The constructor then calls Init for each child, which stamps a type-qualified ID, a label,
 * the default, a Parent reference and an AutoSave flag onto it, then appends it to Children.
 * AllowSMS is added first and AllowApproving last, and the getters return the same instances.
 */
using System.Collections.Generic;
using Infrastructure.Service;
using Services;
namespace Client.Registry
{
    public class EntityTransactionSaleReturn : Entity, IEntity
    {
        /// <summary>
        /// Every explicit IEntity member forwards to the inherited member of the same name, so the
        /// interface and the class read and write identical state.
        /// </summary>
        string IEntity.ID { get { return ID; } set { ID = value; } }
        string IEntity.Name { get { return Name; } set { Name = value; } }
        bool IEntity.Grouping { get { return Grouping; } set { Grouping = value; } }
        object IEntity.Value { get { return Value; } set { Value = value; } }
        IEntity IEntity.Parent { get { return Parent; } set { Parent = value; } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return Children; } }

        public Entity AllowSMS { get { return _AllowSMS; } }
        public Entity ListView { get { return _ListView; } }  
        public Entity AllowList { get { return _AllowList; } }
        public Entity AllowSearch { get { return _AllowSearch; } }
        public Entity AllowCreate { get { return _AllowCreate; } }
        public Entity AllowRead { get { return _AllowRead; } }
        public Entity AllowUpdate { get { return _AllowUpdate; } }
        public Entity AllowDelete { get { return _AllowDelete; } }
        public Entity AllowMove { get { return _AllowMove; } }
        public Entity AllowPosting { get { return _AllowPosting; } }
        public Entity AllowUnPosting { get { return _AllowUnPosting; } }
        public Entity AllowPrint { get { return _AllowPrint; } }
        public Entity AllowApproving { get { return _AllowApproving; } }
        /// <summary>
        /// Only the constructor calls Init, and it does not look for an existing child with the
        /// same ID before appending.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            // For example, "AllowUnPosting" gives
            // "Client.Registry.EntityTransactionSaleReturn.AllowUnPosting", because GetType()
            // yields the runtime type's namespace-qualified name.
            entity.ID = this.GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            entity.AutoSave = autosave;
            Children.Add(entity);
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

        public EntityTransactionSaleReturn()
        {
            ID = this.GetType().ToString();
            // Name has to be assigned before the Init calls, because the Allow* labels below
            // append it; the AllowSMS and ListView labels are fixed text.
            Name = "销售退货单";
            Grouping = true;
            // AllowSMS starts true and ListView starts false, and both have AutoSave true; every
            // later entry starts true with AutoSave false.
            Init(_AllowSMS, "AllowSMS", "允许发送短信", true, true);
            Init(_ListView, "ListView", "默认显示为列表视图", false, true);
            Init(_AllowList, "AllowList", "允许浏览" + Name, true, false);
            Init(_AllowSearch, "AllowSearch", "允许搜索" + Name, true, false);
            Init(_AllowCreate, "AllowCreate", "允许创建" + Name, true, false);
            Init(_AllowRead, "AllowRead", "允许查看" + Name, true, false);
            Init(_AllowUpdate, "AllowUpdate", "允许修改" + Name, true, false);
            Init(_AllowDelete, "AllowDelete", "允许删除" + Name, true, false);
            Init(_AllowMove, "AllowMove", "允许移动" + Name, true, false);
            Init(_AllowPosting, "AllowPosting", "允许审核" + Name, true, false);
            Init(_AllowUnPosting, "AllowUnPosting", "允许反审核" + Name, true, false);
            Init(_AllowPrint, "AllowPrint", "允许打印" + Name, true, false);
            Init(_AllowApproving, "AllowApproving", "允许特批" + Name, true, false);
        }
    }
}
