/*
 * Builds the OA settings group: a grouping node with a default-page entry followed by two
 * sub-groups, each linked to this node as Parent and appended to Children in that order.
 */
using System;
using System.Diagnostics;

namespace Client.Registry.OA
{
	/// <summary>
	/// OA设置
	/// </summary>
	public class OA : Entity,IEntity
	{
        public Schedule Schedule { get { return _Schedule; } }
        public Task Task { get { return _Task; } }

        /// <summary>
        /// With an empty ID, the getter derives one from its own method name: get_DefaultPage minus
        /// its four-letter prefix gives Client.Registry.OA.OA.DefaultPage.
        /// </summary>
        public Entity DefaultPage { get { if (string.IsNullOrEmpty(_DefaultPage.ID)) { System.Diagnostics.StackTrace trace = new StackTrace(); string pro = trace.GetFrame(0).GetMethod().Name.ToString(); pro = pro.Substring(4); _DefaultPage.ID = this.GetType().ToString() + "." + pro; }; return _DefaultPage; } }

        private Schedule _Schedule = new Schedule();
        private Task _Task = new Task();
        private Entity _DefaultPage = new Entity();
        public OA()
        {
            ID = this.GetType().ToString();
            Name = "OA设置";
            Grouping = true;

            // Reading DefaultPage here triggers that derivation, because the new entry's ID is
            // still null. The value starts as an empty string, and AutoSave stays false.
            _DefaultPage.ID = DefaultPage.ID; _DefaultPage.Value = string.Empty; _DefaultPage.Parent = this;
            Children.Add(_DefaultPage);

            _Schedule.Parent = this;
            Children.Add(_Schedule);

            _Task.Parent = this;
            Children.Add(_Task);
        }

        #region "IEntity 接口显式..."
		string IEntity.ID { get { return ID; } set { ID = value; } }
        string IEntity.Name { get { return Name; } set { Name = value; } }
        bool IEntity.Grouping { get { return Grouping; } set { Grouping = value; } }
        Object IEntity.Value { get { return Value; } set { Value = value; } }
        IEntity IEntity.Parent { get { return Parent; } set { Parent = value; } }
        System.Collections.Generic.List<IEntity> IEntity.Children { get { return Children; } }
        #endregion
	}
}
