/*
 * Holds one node of a settings tree: an identifier, a display name, a grouping flag, an auto-save
 * flag, a current value, a default value, a parent link and an ordered list of children. The
 * derived setting classes in this document build their trees by setting Parent and appending to
 * Children. The explicit IEntity members forward to the public properties, so reads and writes
 * through either path reach the same backing fields.
 */
using System;
using System.Collections.Generic;

namespace Client.Registry
{
	/// <summary>
	/// 实体基类
	/// </summary>
	public class Entity : IEntity
	{
        private string _strID; public string ID { get { return _strID; } set { _strID = value; } }
        private string _strName; public string Name { get { return _strName; } set { _strName = value; } }
        private bool _blnGrouping; public bool Grouping { get { return _blnGrouping; } set { _blnGrouping = value; } }
        private bool _blnAutoSave; public bool AutoSave { get { return _blnAutoSave; } set { _blnAutoSave = value; } }
        private Object _objValue; public Object Value { get { return _objValue; } set { _objValue = value; } }
        private Object _objDefaultValue; public Object DefaultValue { get { return _objDefaultValue; } set { _objDefaultValue = value; } }
        private IEntity _IParent; public IEntity Parent { get { return _IParent; } set { _IParent = value; } }
        /// <summary>
        /// The list is created with the object and has no setter, so callers can add or remove
        /// children but can never replace the list or find it null.
        /// </summary>
        private System.Collections.Generic.List<IEntity> _IChildren = new System.Collections.Generic.List<IEntity>(); public System.Collections.Generic.List<IEntity> Children { get { return _IChildren; } }

		#region "IEntity 接口显式..."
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
        bool IEntity.AutoSave
        {
            get { return AutoSave; }
            set { AutoSave = value; }
        }
        Object IEntity.Value
        {
            get { return Value; }
            set { Value = value; }
        }
        IEntity IEntity.Parent
        {
            get { return Parent; }
            set { Parent = value; }
        }
        System.Collections.Generic.List<IEntity> IEntity.Children
        {
            get { return Children; }
        }
		#endregion
	}
}
