/*
 * Builds the warehouse-report settings group from five sub-group nodes and five flat flags. The
 * constructor first attaches the sub-groups, setting each Parent and appending it to Children. It
 * then calls Init for each flag, so Children holds Adjustment, Inventory, Stock, Transfer and
 * Transform, followed by AllowIC, AllowICGather, AllowInventory, AllowInventoryCache and
 * AllowInventoryQueue. Unlike the sub-group classes, this class builds its flag IDs from string
 * literals passed to Init rather than from a stack trace.
 */
using System.Collections.Generic;

namespace Client.Registry
{
    public class EntityReportWarehouse : Entity, IEntity
    {
        private EntityReportWarehouseAdjustment _Adjustment = new EntityReportWarehouseAdjustment();
        public EntityReportWarehouseAdjustment Adjustment { get { return _Adjustment; } }


        private EntityReportWarehouseInventory _Inventory = new EntityReportWarehouseInventory();
        public EntityReportWarehouseInventory Inventory { get { return _Inventory; } }


        private EntityReportWarehouseStock _Stock = new EntityReportWarehouseStock();
        public EntityReportWarehouseStock Stock { get { return _Stock; } }


        private EntityReportWarehouseTransfer _Transfer = new EntityReportWarehouseTransfer();
        public EntityReportWarehouseTransfer Transfer { get { return _Transfer; } }


        private EntityReportWarehouseTransform _Transform = new EntityReportWarehouseTransform();
        public EntityReportWarehouseTransform Transform { get { return _Transform; } }



        /// <summary>
        /// Plain getter with no ID derivation; the ID is assigned only by Init in the constructor.
        /// </summary>
        private Entity _AllowIC = new Entity();
        public Entity AllowIC { get { return _AllowIC; } }

        private Entity _AllowICGather = new Entity();
        public Entity AllowICGather { get { return _AllowICGather; } }

        private Entity _AllowInventory = new Entity();
        public Entity AllowInventory { get { return _AllowInventory; } }

        private Entity _AllowInventoryCache = new Entity();
        public Entity AllowInventoryCache { get { return _AllowInventoryCache; } }

        private Entity _AllowInventoryQueue = new Entity();
        public Entity AllowInventoryQueue { get { return _AllowInventoryQueue; } }

        /// <summary>
        /// Fills in one flag and attaches it under this node; autosave is optional and defaults to
        /// false.
        /// </summary>
        private void Init(Entity entity, string id, string name, object defaultValue, bool autosave = false)
        {
            // The ID is the runtime type's full name plus the given id, for example
            // Client.Registry.EntityReportWarehouse.AllowIC. Nothing ties the literal to the
            // property name, so renaming the property leaves the ID unchanged.
            entity.ID = this.GetType().ToString() + "." + id;
            entity.Name = name;
            entity.Value = defaultValue;
            entity.Parent = this;
            // No call in the constructor passes autosave, so all five flags get AutoSave false.
            entity.AutoSave = autosave;
            // Each call appends, so calling Init twice on the same entity would put it in Children
            // twice.
            this.Children.Add(entity);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public EntityReportWarehouse()
        {
            // The group ID is the runtime type's full name, the same prefix Init uses for the flag
            // IDs.
            this.ID = this.GetType().ToString();
            this.Name = "仓库报表设置";
            this.Grouping = true;


            // Each sub-group builds its own flags in its own constructor; here it is only linked
            // to this parent and appended.
            _Adjustment.Parent = this;
            this.Children.Add(_Adjustment);

            _Inventory.Parent = this;
            this.Children.Add(_Inventory);

            _Stock.Parent = this;
            this.Children.Add(_Stock);

            _Transfer.Parent = this;
            this.Children.Add(_Transfer);

            _Transform.Parent = this;
            this.Children.Add(_Transform);

            // All five flags default to true.
            Init(_AllowIC, "AllowIC", "允许查看库存明细账", true);
            Init(_AllowICGather, "AllowICGather", "允许查看库存汇总账", true);
            Init(_AllowInventory, "AllowInventory", "允许查看库存表", true);
            Init(_AllowInventoryCache, "AllowInventoryCache", "允许查看临时存货表", true);
            Init(_AllowInventoryQueue, "AllowInventoryQueue", "允许查看库存队列表", true);
        }

        #region IEntity 成员

        /// <summary>
        /// These explicit IEntity members forward to the inherited Entity members, so callers using
        /// the interface see the same ID, Name, Value, Parent and Children.
        /// </summary>
        string IEntity.ID { get { return this.ID; } set { this.ID = value; } }
        string IEntity.Name { get { return this.Name; } set { this.Name = value; } }
        bool IEntity.Grouping { get { return this.Grouping; } set { this.Grouping = value; } }
        object IEntity.Value { get { return this.Value; } set { this.Value = value; } }
        IEntity IEntity.Parent { get { return this.Parent; } set { this.Parent = value; } }
        List<IEntity> IEntity.Children { get { return this.Children; } }
        #endregion
    }
}
