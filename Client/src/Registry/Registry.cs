/*
 * Assembles the root of the settings tree and converts it to and from flat lists of records. The
 * root's own data lives in a private Entity whose Children hold the four top-level groups and two
 * root-level entries, and whose Parent points back to this object. Recordset and AutoSaveRecordset
 * walk the tree depth-first through ToList into the shared _List field. Load stores the given
 * records and walks the tree again, overwriting a node's Value when a record has its ID and a
 * non-null value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Client.Registry
{
    /// <summary>
    /// 配置库
    /// </summary>
	public class Registry : IEntity
    {
        /// <summary>
        /// This is the backing node for the root; the IEntity members below read from it rather
        /// than from this class.
        /// </summary>
        Entity _entity = new Entity();
        private OA.OA _OA = new Client.Registry.OA.OA();
		private EntityBasis _Basis = new EntityBasis();
        private EntityTransaction _Transaction = new EntityTransaction();
        private EntityReport _Report = new EntityReport();

        private Entity _DefaultPage = new Entity();
        private Entity _PageSize = new Entity();

        public Registry()
        {
            _entity.ID = this.GetType().ToString();
            _entity.Name = "配置库";
            _entity.Grouping = true;
            _entity.Value = null;
            // The root is its own parent, so the Parent.ID read in the record builders also
            // resolves for the root, whose record gets its own ID as Parent.
            _entity.Parent = this;

            _Transaction.Parent = this;
            _entity.Children.Add(_Transaction);
            _Basis.Parent = this;
            _entity.Children.Add(_Basis);
            _Report.Parent = this;
            _entity.Children.Add(_Report);
            _OA.Parent = this;
            _entity.Children.Add(_OA);

            // Reading DefaultPage and PageSize fills in their IDs,
            // Client.Registry.Registry.DefaultPage and Client.Registry.Registry.PageSize. The page
            // size starts at 40.
            _DefaultPage.ID = DefaultPage.ID; _DefaultPage.Value = string.Empty; _DefaultPage.Parent = this;
            _entity.Children.Add(_DefaultPage);
            _PageSize.ID = PageSize.ID; _PageSize.Value = 40; _PageSize.Parent = this;
            _entity.Children.Add(_PageSize);
        }

        public OA.OA OA { get { return _OA; } }
        public EntityBasis Basis { get { return _Basis; } }
        public EntityTransaction Transaction { get { return _Transaction; } }
        public EntityReport Report { get { return _Report; } }


        public Entity DefaultPage { get { if (string.IsNullOrEmpty(_DefaultPage.ID)) { System.Diagnostics.StackTrace trace = new StackTrace(); string pro = trace.GetFrame(0).GetMethod().Name.ToString(); pro = pro.Substring(4); _DefaultPage.ID = this.GetType().ToString() + "." + pro; }; return _DefaultPage; } }
        public Entity PageSize { get { if (string.IsNullOrEmpty(_PageSize.ID)) { System.Diagnostics.StackTrace trace = new StackTrace(); string pro = trace.GetFrame(0).GetMethod().Name.ToString(); pro = pro.Substring(4); _PageSize.ID = this.GetType().ToString() + "." + pro; }; return _PageSize; } }

		#region "IEntity 接口显式..."
        /// <summary>
        /// The empty setters discard writes, so assignments through IEntity leave the root
        /// unchanged, including Load's Value write on the root. Only AutoSave can be changed this
        /// way.
        /// </summary>
        string IEntity.ID { get { return _entity.ID; } set { } }
        string IEntity.Name { get { return _entity.Name; } set { } }
        bool IEntity.Grouping { get { return _entity.Grouping; } set { } }
        bool IEntity.AutoSave { get { return _entity.AutoSave; } set { _entity.AutoSave = value; } }
        Object IEntity.Value { get { return _entity.Value; } set { } }
        IEntity IEntity.Parent { get { return _entity.Parent; } set { } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return _entity.Children; } }
        #endregion
        
        private List<IEntity> _List;
        private List<System.Registry.Record> _Recordset;

        #region "生成配置信息列表..."
        public List<System.Registry.Record> Recordset
        {
            get
            {
                // Each read rebuilds the node list and a fresh record list, replacing whatever
                // _Recordset held, including a list passed to Load. Every visited node needs a
                // non-null Parent for the Parent.ID read.
                _List = new List<IEntity>(); ToList(this); _Recordset = new List<System.Registry.Record>();
                foreach (IEntity ientity in _List)
                {
                    System.Registry.Record record = new System.Registry.Record();
                    record.ID = ientity.ID;
                    record.Name = ientity.Name;
                    record.Parent = ientity.Parent.ID;
                    record.Value = ientity.Value;
                    _Recordset.Add(record);
                }
                return _Recordset;
            }
        }
        /// <summary>
        /// 获取自动保存的记录集
        /// </summary>
        public List<System.Registry.Record> AutoSaveRecordset
        {
            get
            {
                _List = new List<IEntity>();
                ToList(this);
                List<System.Registry.Record> list = new List<System.Registry.Record>();
                foreach (IEntity ientity in _List)
                {
                    // Only nodes whose AutoSave is true are copied. This getter builds a local
                    // list and leaves _Recordset untouched.
                    if (ientity.AutoSave == true)
                    {
                        System.Registry.Record record = new System.Registry.Record();
                        record.ID = ientity.ID;
                        record.Name = ientity.Name;
                        record.Parent = ientity.Parent.ID;
                        record.Value = ientity.Value;
                        list.Add(record);
                    }
                }
                return list;
            }
        }
        /// <summary>
        /// Pre-order walk: a node is added before its children, in Children order, so the root
        /// comes first, then Transaction and its whole subtree, then Basis, and so on. There is no
        /// visited check, so Children must form a tree.
        /// </summary>
        private void ToList(IEntity ientity)
        {
            _List.Add(ientity);
            foreach (IEntity entity in ientity.Children)
            {
                ToList(entity);
            }
        }
        #endregion
        #region "加载配置信息..."
        /// <summary>
        /// A null list leaves every value as it is. Either way this instance is returned, so the
        /// call can be chained.
        /// </summary>
        public Registry Load(List<System.Registry.Record> recordset)
        {
            if (recordset != null)
            {
                _Recordset = recordset;
                Load(this);
            }
            return this;
        }
        private void Load(IEntity ientity)
        {
            // The lookup is by exact ID, and the first match wins. Record is a struct, so if no record
            // has this ID, Find returns an empty record whose Value is null and the node keeps its default.
            Object value = _Recordset.Find(delegate(System.Registry.Record i) { return i.ID == ientity.ID; }).Value;
            if (value != null)
            {
                ientity.Value = value;
            }

            // Children load after their parent, in the same order ToList uses.
            foreach (IEntity entity in ientity.Children)
            {
                Load(entity);
            }
        }
        #endregion
	}
}
