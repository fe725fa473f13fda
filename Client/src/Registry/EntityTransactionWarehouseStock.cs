/*
 * Builds the settings group for one document type: a grouping node with twelve child entries, one
 * list-view preference and eleven permission flags. The constructor sets this node's Name first
 * and then uses it as the suffix of every permission's display name. Each Init call links one
 * entry to this node and appends it to Children in call order. The list-view entry is the only
 * child here marked for auto-save.
 */
using System;

namespace Client.Registry
{
	/// <summary>
	/// 外部收发单
	/// </summary>
	public class EntityTransactionWarehouseStock : Entity,IEntity
	{
        /// <summary>
        /// 默认显示为列表视图
        /// </summary>
        public Entity ListView { get { return _ListView; } }
        /// <summary>
        /// 允许浏览其他人的外部收发单
        /// </summary>
        public Entity AllowList { get { return _AllowList; } }
        /// <summary>
        /// 允许搜索其他人的外部收发单
        /// </summary>
        public Entity AllowSearch { get { return _AllowSearch; } }
        /// <summary>
        /// 允许创建外部收发单
        /// </summary>
        public Entity AllowCreate { get { return _AllowCreate; } }
        /// <summary>
        /// 允许查看外部收发单
        /// </summary>
        public Entity AllowRead { get { return _AllowRead; } }
        /// <summary>
        /// 允许修改外部收发单
        /// </summary>
        public Entity AllowUpdate { get { return _AllowUpdate; } }
        /// <summary>
        /// 允许删除外部收发单
        /// </summary>
        public Entity AllowDelete { get { return _AllowDelete; } }
        /// <summary>
        /// 允许移动外部收发单
        /// </summary>
        public Entity AllowMove { get { return _AllowMove; } }
        /// <summary>
        /// 允许审核外部收发单
        /// </summary>
        public Entity AllowPosting { get { return _AllowPosting; } }
        /// <summary>
        /// 允许取消审核外部收发单
        /// </summary>
        public Entity AllowUnPosting { get { return _AllowUnPosting; } }
        /// <summary>
        /// 允许打印外部收发单
        /// </summary>
        public Entity AllowPrint { get { return _AllowPrint; } }
        /// <summary>
        /// 允许特批外部收发单
        /// </summary>
        public Entity AllowApproving { get { return _AllowApproving; } }
        /// <summary>
        /// Each ID is this type's full name, a dot and id, for example
        /// Client.Registry.EntityTransactionWarehouseStock.AllowRead. Parent is set to this node,
        /// and AutoSave defaults to false.
        /// </summary>
        private void Init(Entity entity, string id, string name, Object defaultValue, bool autosave = false) { entity.ID = this.GetType().ToString() + "." + id; entity.Name = name; entity.Value = defaultValue; entity.Parent = this; entity.AutoSave = autosave; this.Children.Add(entity); }
        /// <summary>
        /// These are created by field initializers, so they exist before the constructor links
        /// them.
        /// </summary>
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
        public EntityTransactionWarehouseStock()
        {
            ID = this.GetType().ToString();
            // Name has to be set before the Init calls below, because their display names are
            // built by joining an action prefix to Name.
            Name = "外部收发单";
            Grouping = true;
            // The list-view entry starts at false and is the only child passed autosave true, so
            // it is included when Registry gathers its auto-save record set.
            Init(_ListView, "ListView", "默认显示为列表视图", false, true);
            // Permission flags default to true and keep AutoSave false.
            Init(_AllowList, "AllowList", "允许浏览"+Name, true);
            Init(_AllowSearch, "AllowSearch", "允许搜索"+Name, true);
            Init(_AllowCreate, "AllowCreate", "允许创建"+Name, true);
            Init(_AllowRead, "AllowRead", "允许查看"+Name, true);
            Init(_AllowUpdate, "AllowUpdate", "允许修改"+Name, true);
            Init(_AllowDelete, "AllowDelete", "允许删除"+Name, true);
            Init(_AllowMove, "AllowMove", "允许移动"+Name, true);
            Init(_AllowPosting, "AllowPosting", "允许审核"+Name, true);
            Init(_AllowUnPosting, "AllowUnPosting", "允许反审核"+Name, true);
            Init(_AllowPrint, "AllowPrint", "允许打印"+Name, true);
            Init(_AllowApproving, "AllowApproving", "允许特批"+Name, true);
        }

        #region "IEntity 接口显式..."
		/// <summary>
		/// IEntity.AutoSave is not re-declared here, so it keeps the mapping inherited from Entity.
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
