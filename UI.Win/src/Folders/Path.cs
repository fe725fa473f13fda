using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using Client;
using Client.Interface;
using Infrastructure;

namespace UI.Win.Folders
{
    /// <summary>
    /// 文件夹：Explorer 树上的一个节点。
    /// A folder is the tree node (INode), the command handler the views and selectors query
    /// (IHandler, under every interface id they use) and the panel Explorer shows (IPanel, its
    /// selector). QueryInterface returns this for any id.
    ///
    /// A folder of an entity type owns one selector panel (Folders.Selectors.X) and one client
    /// handler (Client.Entity.X.Handler, which checks the user's registry rights); its sub-folders
    /// (the type's grouping records) share the panel. A group folder (基础资料, 业务中心, ...) only
    /// holds other folders.
    /// </summary>
    public abstract class Path : IUnknown, INode, IHandler, IPanel
    {
        #region 成员变量

        private string _ID;
        private string _Name;
        private string _Namespace;
        private bool _Grouping = true;
        private bool _Visible = true;
        private object _Icon;
        private object _Tag;
        private string _Path;
        private INode _Parent;
        private List<INode> _Children = new List<INode>();
        private System.Entity.General _Entity;

        /// <summary>
        /// The selector panel, shared by the folder of the type and all its sub-folders.
        /// </summary>
        private Control _Panel;

        private List<KeyValuePair<string, object>> _Filter = new List<KeyValuePair<string, object>>();

        public event DragDropEventHandler DragDrop;

        public event DeletedEventHandler Deleted;

        /// <summary>
        /// Raised when a record (or a folder, where allowed) is picked in the panel.
        /// </summary>
        public event Selectors.ItemSelectedHandler ItemSelected;

        #endregion

        #region 构造函数

        protected Path()
        {
            _ID = this.GetType().ToString();
            _Path = _ID;
        }

        #endregion

        #region 属性

        /// <summary>
        /// Shown in a popup selector: a picked record is handed to ItemSelected instead of being
        /// opened in its editor.
        /// </summary>
        public bool Popup { get; set; }

        /// <summary>
        /// Extra conditions sent with every list and search (Organization, Repertory, Pend, ...).
        /// </summary>
        public List<KeyValuePair<string, object>> Filter
        {
            get { return _Filter; }
        }

        /// <summary>
        /// Whether Explorer shows the 新建文件夹 button on this folder.
        /// </summary>
        public virtual bool CreateFolder
        {
            get { return this.SelectorType != null; }
        }

        /// <summary>
        /// The record ID the server lists under: empty for the folder of the type (the top level),
        /// the grouping record's ID for a sub-folder.
        /// </summary>
        protected string EntityID
        {
            get { return _Entity == null ? string.Empty : _Entity.ID; }
        }

        /// <summary>
        /// The selector panel, or a report folder's report view; created on first use.
        /// </summary>
        public Control Panel
        {
            get
            {
                if (_Panel == null && this.SelectorType != null)
                {
                    _Panel = (Control)Activator.CreateInstance(this.SelectorType);
                    Hook(_Panel, "Search", "Panel_Search");
                    Hook(_Panel, "Paging", "Panel_Paging");
                    Hook(_Panel, "ItemSelected", "Panel_ItemSelected");
                    SizeKeywordBoxes(_Panel);
                }
                if (_Panel == null && this.SelectorType == null)
                {
                    // A report folder: its report view (null for the other group folders).
                    _Panel = Reports.ReportView.Create(this);
                }
                return _Panel;
            }
        }

        /// <summary>
        /// Mono lays a tool bar text box out by its text box's preferred width, which is none: a
        /// selector's keyword box gets the width the selectors are designed with.
        /// </summary>
        private static void SizeKeywordBoxes(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                ToolStrip bar = control as ToolStrip;
                if (bar != null)
                {
                    foreach (ToolStripItem item in bar.Items)
                    {
                        ToolStripTextBox box = item as ToolStripTextBox;
                        if (box != null && box.Width == 0) box.Control.MinimumSize = new System.Drawing.Size(240, 0);
                    }
                    bar.PerformLayout();
                }
                SizeKeywordBoxes(control);
            }
        }

        #endregion

        #region 每个文件夹的定义

        /// <summary>
        /// The selector panel's type (Folders.Selectors.X); null for a group folder.
        /// </summary>
        protected virtual Type SelectorType
        {
            get { return null; }
        }

        /// <summary>
        /// The client handler that checks the rights and forwards to the server.
        /// </summary>
        protected virtual IHandler CreateHandler()
        {
            return null;
        }

        /// <summary>
        /// An empty record of the folder's type: the server lists and creates by its type.
        /// </summary>
        protected virtual System.Entity.General NewEntity()
        {
            return null;
        }

        /// <summary>
        /// The command the selector's 新建 button sends (each selector has its own name for it).
        /// </summary>
        protected virtual bool IsCreateCommand(CommandType command)
        {
            return false;
        }

        /// <summary>
        /// The command that reads one record in full (the voucher's handler reads with LoadForEdit).
        /// </summary>
        protected virtual CommandType LoadCommand
        {
            get { return CommandType.Load; }
        }

        /// <summary>
        /// The command that asks the client handler for a new record or sub-folder (the mall's
        /// handler takes New).
        /// </summary>
        protected virtual CommandType NewCommand
        {
            get { return CommandType.Create; }
        }

        /// <summary>
        /// The Client.Registry node of this folder (its name and rights), or null.
        /// </summary>
        protected virtual Client.Registry.IEntity Registry
        {
            get { return null; }
        }

        /// <summary>
        /// The folder's fixed children (group folders).
        /// </summary>
        protected virtual IEnumerable<Path> CreateChildren()
        {
            return new Path[0];
        }

        /// <summary>
        /// Whether the user may see this folder: the registry's AllowList (or, for a group, any
        /// child allowed).
        /// </summary>
        public virtual bool Allowed
        {
            get
            {
                Client.Registry.IEntity registry = this.Registry;
                if (registry == null) return true;
                PropertyInfo property = registry.GetType().GetProperty("AllowList");
                if (property == null) return true;
                Client.Registry.IEntity allow = property.GetValue(registry, null) as Client.Registry.IEntity;
                bool result;
                return allow == null || allow.Value == null || !bool.TryParse(allow.Value.ToString(), out result) || result;
            }
        }

        #endregion

        #region IUnknown

        object IUnknown.QueryInterface(InterfaceId iid)
        {
            return this;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        #endregion

        #region INode

        public string ID { get { return _ID; } set { _ID = value; } }

        public string Name { get { return _Name; } set { _Name = value; } }

        public string Namespace { get { return _Namespace; } set { _Namespace = value; } }

        public bool Grouping { get { return _Grouping; } set { _Grouping = value; } }

        public bool Visible { get { return _Visible; } set { _Visible = value; } }

        public object Icon { get { return _Icon; } set { _Icon = value; } }

        public object Tag { get { return _Tag; } set { _Tag = value; } }

        string INode.Path { get { return _Path; } set { _Path = value; } }

        public INode Parent { get { return _Parent; } set { _Parent = value; } }

        public List<INode> Children { get { return _Children; } }

        public System.Entity.General Entity { get { return _Entity; } set { _Entity = value; } }

        /// <summary>
        /// List(null) (or this): fills this folder and shows its first page in the panel.
        /// List(a sub-folder): the same for that folder, in the shared panel.
        /// </summary>
        public void List(INode inode)
        {
            if (inode != null && inode != (INode)this)
            {
                inode.List(null);
                return;
            }

            if (this.SelectorType == null)
            {
                // A group folder: its children are the folders the user may see.
                if (_Children.Count == 0)
                {
                    foreach (Path child in this.CreateChildren())
                    {
                        if (!child.Allowed) continue;
                        child.Parent = this;
                        _Children.Add(child);
                    }
                }
                return;
            }

            this.Page(1, null);
        }

        #endregion

        #region IPanel

        object IPanel.Parent
        {
            get
            {
                return this.Panel == null ? null : this.Panel.Parent;
            }
            set
            {
                if (this.Panel == null) return;
                this.Panel.Parent = (Control)value;
                this.Panel.Dock = DockStyle.Fill;
            }
        }

        #endregion

        #region 列表与检索

        /// <summary>
        /// 检索：searches the keyword (over the whole type) and shows the given page.
        /// </summary>
        public bool Find(string keyword, int pageIndex)
        {
            return this.Page(pageIndex, keyword);
        }

        /// <summary>
        /// Lists (keyword null) or searches one page through the client handler, then fills the
        /// sub-folders (page 1 of a list) and the panel.
        /// </summary>
        protected bool Page(int pageIndex, string keyword)
        {
            Context context = this.Run(string.IsNullOrEmpty(keyword) ? CommandType.List : CommandType.Search, this.Entity4List(), this.Parameters(pageIndex, keyword));
            if (context.Result != CommandResult.Success)
            {
                this.OnException(context, "无法列出" + this.Name);
                return false;
            }

            if (string.IsNullOrEmpty(keyword) && pageIndex == 1 && context.Value is IEnumerable)
            {
                this.LoadDirectory((IEnumerable)context.Value);
            }

            int pageCount = 1;
            if (context.Parameter is List<KeyValuePair<string, object>>)
            {
                KeyValuePair<string, object> kvp = ((List<KeyValuePair<string, object>>)context.Parameter).Find(i => i.Key == "PageCount");
                if (kvp.Value != null) pageCount = Convert.ToInt32(kvp.Value);
            }

            Control panel = this.Panel;
            Invoke(panel, "ClearData");
            List<System.Entity.General.FieldEntry> fields = context.Tag as List<System.Entity.General.FieldEntry>;
            if (fields == null || fields.Count == 0)
            {
                // No columns defined for the type ([system.entity].[field]): the list shows the
                // name (a details list without columns shows nothing at all).
                fields = new List<System.Entity.General.FieldEntry>();
                fields.Add(new System.Entity.General.FieldEntry { ID = "Name", Name = "名称", Width = 3900, Visible = true, Type = "S" });
            }
            SetMember(panel, "DataFields", fields);
            SetMember(panel, "Node", this);
            SetMember(panel, "Entities", Typed(GetMemberType(panel, "Entities"), context.Data as IEnumerable));
            SetMember(panel, "PageSize", this.PageSize);
            SetMember(panel, "PageCount", pageCount);
            SetMember(panel, "PageIndex", pageIndex);
            return true;
        }

        private System.Entity.General Entity4List()
        {
            System.Entity.General entity = this.NewEntity();
            entity.ID = this.EntityID;
            if (_Entity != null && !string.IsNullOrEmpty(_Entity.Namespace)) entity.Namespace = _Entity.Namespace;
            return entity;
        }

        private int PageSize
        {
            get
            {
                int size;
                object value = Global.Registry.PageSize.Value;
                return value != null && int.TryParse(value.ToString(), out size) && size > 0 ? size : 40;
            }
        }

        private List<KeyValuePair<string, object>> Parameters(int pageIndex, string keyword)
        {
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            parameters.Add(new KeyValuePair<string, object>("PageIndex", pageIndex));
            parameters.Add(new KeyValuePair<string, object>("PageSize", this.PageSize));
            parameters.Add(new KeyValuePair<string, object>("WithFields", true));
            if (!string.IsNullOrEmpty(keyword))
            {
                parameters.Add(new KeyValuePair<string, object>("Keyword", keyword));
            }
            parameters.AddRange(_Filter);
            return parameters;
        }

        /// <summary>
        /// The grouping records under this folder become its sub-folders (same type, same panel).
        /// </summary>
        private void LoadDirectory(IEnumerable directory)
        {
            List<INode> folders = new List<INode>();
            foreach (object item in directory)
            {
                System.Entity.General entity = item as System.Entity.General;
                if (entity == null) continue;
                Path folder = _Children.Find(i => i.Entity != null && i.Entity.ID == entity.ID) as Path;
                if (folder == null)
                {
                    folder = this.NewFolder(entity);
                }
                folder.Name = entity.Name;
                folders.Add(folder);
            }
            _Children.Clear();
            _Children.AddRange(folders);
        }

        private Path NewFolder(System.Entity.General entity)
        {
            Path folder = (Path)Activator.CreateInstance(this.GetType());
            folder._Panel = this.Panel;
            folder._Filter = _Filter;
            folder.Popup = this.Popup;
            folder.ItemSelected = this.ItemSelected;
            folder.Entity = entity;
            folder.ID = entity.ID;
            folder.Name = entity.Name;
            folder.Namespace = entity.Namespace;
            folder.Parent = this;
            folder._Path = _Path + "/" + entity.ID;
            return folder;
        }

        /// <summary>
        /// The folder whose contents the panel shows now.
        /// </summary>
        private Path Current
        {
            get
            {
                Path current = GetMember(this.Panel, "Node") as Path;
                return current ?? this;
            }
        }

        private void Panel_Search(object sender, EventArgs e)
        {
            try
            {
                Path current = this.Current;
                string keyword = e is Selectors.SearchEventArgs ? ((Selectors.SearchEventArgs)e).Keyword : (string)GetMember(this.Panel, "Keyword");
                int pageIndex = Convert.ToInt32(GetMember(this.Panel, "PageIndex") ?? 1);
                // A new keyword starts at page 1; the paging buttons repeat the same keyword.
                if (keyword != current._LastKeyword) pageIndex = 1;
                current._LastKeyword = keyword;
                current.Page(pageIndex, keyword);
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        private string _LastKeyword;

        private void Panel_Paging(object sender, EventArgs e)
        {
            try
            {
                Path current = this.Current;
                current._LastKeyword = null;
                current.Page(Convert.ToInt32(GetMember(this.Panel, "PageIndex") ?? 1), null);
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        private void Panel_ItemSelected(ListView.SelectedListViewItemCollection items)
        {
            try
            {
                if (this.ItemSelected != null)
                {
                    this.ItemSelected(items);
                }
                if (this.Popup) return;
                // In Explorer a picked record opens in its editor.
                foreach (ListViewItem item in items)
                {
                    if (item.Tag is System.Entity.General)
                    {
                        this.ShowEntity((System.Entity.General)item.Tag);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens a record in its editor through the panel's own ShowEntity.
        /// </summary>
        protected void ShowEntity(System.Entity.General entity)
        {
            if (entity == null || this.Panel == null) return;
            if (entity.Dirty == System.Entity.Dirty.New && !entity.Grouping)
            {
                // A record from the list carries only its list's columns (a document only its
                // header): it is read whole (with its rows, as a stored record) before its editor
                // opens; a new one, not stored yet, stays as it is.
                System.Entity.General load = (System.Entity.General)Activator.CreateInstance(entity.GetType());
                load.ID = entity.ID;
                load.Namespace = entity.Namespace;
                Context loaded = this.Run(this.LoadCommand, load, null);
                if (loaded.Result == CommandResult.Success && loaded.Data != null && loaded.Data.GetType() == entity.GetType())
                {
                    entity = (System.Entity.General)loaded.Data;
                }
            }
            foreach (MethodInfo method in this.Panel.GetType().GetMethods())
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (method.Name == "ShowEntity" && parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(entity))
                {
                    method.Invoke(this.Panel, new object[] { entity });
                    return;
                }
            }
        }

        #endregion

        #region IHandler

        List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }

        /// <summary>
        /// New with Parameter true: a new sub-folder (Tag = its node). The selector's own "create"
        /// command (Parameter false): a new record under this folder (Data = the record).
        /// Rename, DragDrop, Delete and Refresh act on this folder or the given record.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            try
            {
                if (this.SelectorType == null) return context;

                if (context.Command == CommandType.New && context.Parameter is bool && (bool)context.Parameter)
                {
                    return this.NewSubFolder(context);
                }
                if (this.IsCreateCommand(context.Command))
                {
                    return this.NewRecord(context);
                }
                switch (context.Command)
                {
                    case CommandType.Rename:
                        return this.Rename(context);
                    case CommandType.DragDrop:
                        return this.Move(context);
                    case CommandType.Delete:
                        return this.Delete(context);
                    case CommandType.Refresh:
                        this.Current.Page(1, null);
                        context.Result = CommandResult.Success;
                        return context;
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }

        private Context NewRecord(Context context)
        {
            System.Entity.General entity = this.NewEntity();
            entity.ID = this.EntityID;
            Context created = this.Run(this.NewCommand, entity, false);
            context.Result = created.Result;
            context.Exception = created.Exception;
            context.Data = created.Data;
            context.Entity = created.Data as System.Entity.General;
            return context;
        }

        private Context NewSubFolder(Context context)
        {
            System.Entity.General entity = this.NewEntity();
            entity.ID = this.EntityID;
            Context created = this.Run(this.NewCommand, entity, true);
            if (created.Result != CommandResult.Success || !(created.Data is System.Entity.General))
            {
                context.Result = CommandResult.Failure;
                context.Exception = created.Exception;
                this.OnException(created, "无法新建文件夹");
                return context;
            }
            entity = (System.Entity.General)created.Data;
            entity.Name = "新建文件夹";
            Path folder = this.NewFolder(entity);
            folder._Unsaved = true;
            _Children.Add(folder);
            context.Tag = folder;
            context.Result = CommandResult.OK;
            return context;
        }

        private bool _Unsaved;

        /// <summary>
        /// Renames this folder's grouping record (a new folder is saved here the first time).
        /// </summary>
        private Context Rename(Context context)
        {
            string name = string.Format("{0}", context.Data).Trim();
            if (_Entity == null || name == string.Empty)
            {
                context.Result = CommandResult.Failure;
                return context;
            }
            System.Entity.General entity = _Entity;
            if (!_Unsaved)
            {
                System.Entity.General load = this.NewEntity();
                load.ID = _Entity.ID;
                Context loaded = this.Run(CommandType.Load, load, null);
                if (loaded.Data is System.Entity.General) entity = (System.Entity.General)loaded.Data;
            }
            entity.Name = name;
            Context saved = this.Run(CommandType.Save, entity, null);
            if (saved.Result == CommandResult.Success)
            {
                _Unsaved = false;
                _Entity = entity;
                this.Name = name;
                context.Result = CommandResult.OK;
            }
            else
            {
                if (_Unsaved && _Parent != null) _Parent.Children.Remove(this);
                context.Result = CommandResult.Failure;
                context.Exception = saved.Exception;
                this.OnException(saved, "无法重命名");
            }
            return context;
        }

        /// <summary>
        /// Moves the record (Entity) from the source folder (Tag) into this folder (Parameter).
        /// </summary>
        private Context Move(Context context)
        {
            Path target = context.Parameter as Path ?? this;
            System.Entity.General entity = context.Entity as System.Entity.General;
            Context moved = this.Run(CommandType.Move, entity, target.EntityID);
            if (moved.Result != CommandResult.Success)
            {
                context.Result = CommandResult.Failure;
                context.Exception = moved.Exception ?? new Exception("无法移动到'" + target.Name + "'");
                return context;
            }
            entity.Parent = target.EntityID;
            Path source = context.Tag as Path;
            if (source != null)
            {
                Path folder = source._Children.Find(i => i.Entity != null && i.Entity.ID == entity.ID) as Path;
                if (folder != null)
                {
                    source._Children.Remove(folder);
                    folder.Parent = target;
                    target._Children.Add(folder);
                }
                if (source.DragDrop != null) source.DragDrop(source, target, entity);
            }
            this.RefreshPanel();
            context.Result = CommandResult.OK;
            return context;
        }

        /// <summary>
        /// Deletes the given record, or this folder's own grouping record.
        /// </summary>
        private Context Delete(Context context)
        {
            System.Entity.General entity = (context.Entity as System.Entity.General) ?? (context.Data as System.Entity.General) ?? _Entity;
            if (entity == null)
            {
                context.Result = CommandResult.Failure;
                return context;
            }
            Context deleted = this.Run(CommandType.Delete, entity, null);
            context.Result = deleted.Result;
            context.Exception = deleted.Exception;
            if (deleted.Result == CommandResult.Success)
            {
                Path owner = entity == _Entity && _Parent is Path ? (Path)_Parent : this;
                owner._Children.RemoveAll(i => i.Entity != null && i.Entity.ID == entity.ID);
                if (this.Deleted != null) this.Deleted(entity);
                if (owner.Deleted != null && owner != this) owner.Deleted(entity);
                if (owner != this && this.Current == this) owner.Page(1, null); else owner.RefreshPanel();
            }
            return context;
        }

        private void RefreshPanel()
        {
            if (this.Panel != null && this.Panel.Parent != null)
            {
                this.Current.Page(1, null);
            }
        }

        /// <summary>
        /// Runs a command on a record through the folder's client handler.
        /// </summary>
        protected Context Run(CommandType command, System.Entity.General entity, object parameter)
        {
            Context context = new Context();
            context.ActiveHandler = this.CreateHandler();
            context.Command = command;
            context.Entity = entity;
            context.Parameter = parameter;
            return Global.Execute(context);
        }

        private void OnException(Context context, string message)
        {
            if (context.Exception != null)
            {
                message = context.Exception.Message;
            }
            MessageBox.Show(message, this.Name);
        }

        #endregion

        #region 右键菜单

        /// <summary>
        /// A new menu on every read (the selectors show and hide its items and tag them with the
        /// clicked record). Item names are the command names the selectors compare with.
        /// </summary>
        public virtual ContextMenu ContextMenu
        {
            get
            {
                ContextMenu menu = new ContextMenu();
                if (this.SelectorType == null) return menu;

                menu.MenuItems.Add(this.MenuItem(this.CreateCommandName, "新建", this.MenuCreate_Click));
                menu.MenuItems.Add(this.MenuItem(CommandType.Folder.ToString(), "新建文件夹", this.MenuFolder_Click));
                menu.MenuItems.Add(this.MenuItem(CommandType.Edit.ToString(), "打开", this.MenuEdit_Click));
                menu.MenuItems.Add(this.MenuItem(CommandType.Delete.ToString(), "删除", this.MenuDelete_Click));
                menu.MenuItems.Add(this.MenuItem(CommandType.Properties.ToString(), "自定义属性", this.MenuProperties_Click));
                menu.MenuItems.Add("-");
                menu.MenuItems.Add(this.MenuItem(CommandType.Refresh.ToString(), "刷新", this.MenuRefresh_Click));
                return menu;
            }
        }

        private string CreateCommandName
        {
            get
            {
                foreach (CommandType command in Enum.GetValues(typeof(CommandType)))
                {
                    if (this.IsCreateCommand(command)) return command.ToString();
                }
                return CommandType.New.ToString();
            }
        }

        private MenuItem MenuItem(string name, string text, EventHandler click)
        {
            MenuItem item = new MenuItem(text, click);
            item.Name = name;
            return item;
        }

        private void MenuCreate_Click(object sender, EventArgs e)
        {
            Context context = this.NewRecord(new Context());
            if (context.Result == CommandResult.Success)
            {
                this.ShowEntity(context.Data as System.Entity.General);
            }
            else
            {
                this.OnException(context, "无法新建");
            }
        }

        private void MenuFolder_Click(object sender, EventArgs e)
        {
            Context context = this.NewSubFolder(new Context());
            if (context.Result == CommandResult.OK)
            {
                Path folder = (Path)context.Tag;
                Context renamed = new Context();
                renamed.Command = CommandType.Rename;
                renamed.Data = Microsoft.VisualBasic.Interaction.InputBox("文件夹名称", "新建文件夹", "新建文件夹");
                ((IHandler)folder).Execute(renamed);
                this.RefreshPanel();
            }
        }

        private void MenuEdit_Click(object sender, EventArgs e)
        {
            this.ShowEntity((((MenuItem)sender).Tag as System.Entity.General) ?? _Entity);
        }

        private void MenuDelete_Click(object sender, EventArgs e)
        {
            System.Entity.General entity = (((MenuItem)sender).Tag as System.Entity.General) ?? _Entity;
            if (entity == null) return;
            if (MessageBox.Show("确定要删除'" + entity.Name + "'吗?", this.Name, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            Context context = new Context();
            context.Command = CommandType.Delete;
            context.Entity = entity;
            context = ((IHandler)this).Execute(context);
            if (context.Result != CommandResult.Success)
            {
                this.OnException(context, "无法删除'" + entity.Name + "'");
            }
        }

        private void MenuRefresh_Click(object sender, EventArgs e)
        {
            this.Current.Page(1, null);
        }

        /// <summary>
        /// 自定义属性 of the clicked record (or of this folder's grouping record), read whole first.
        /// </summary>
        private void MenuProperties_Click(object sender, EventArgs e)
        {
            System.Entity.General entity = (((MenuItem)sender).Tag as System.Entity.General) ?? _Entity;
            if (entity == null) return;
            System.Entity.General load = (System.Entity.General)Activator.CreateInstance(entity.GetType());
            load.ID = entity.ID;
            Context loaded = this.Run(this.LoadCommand, load, null);
            if (loaded.Result != CommandResult.Success || !(loaded.Data is System.Entity.General))
            {
                this.OnException(loaded, "无法打开'" + entity.Name + "'");
                return;
            }
            UI.Win.Forms.EntityProperty form = new UI.Win.Forms.EntityProperty();
            // Before Show: the dialog sets it in its Load, and Mono then makes its window anew,
            // which closes the main window with it.
            form.ShowInTaskbar = false;
            UI.Win.Forms.Entity.ShowToolBars(form);
            form.Show();
            form.Entity = (System.Entity.General)loaded.Data;
        }

        #endregion

        #region 反射

        /// <summary>
        /// The 29 selectors have the same members but no common type: they are set by name.
        /// </summary>
        public static void SetMember(object target, string name, object value)
        {
            if (target == null) return;
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanWrite)
            {
                property.SetValue(target, value, null);
                return;
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                field.SetValue(target, value);
            }
        }

        public static object GetMember(object target, string name)
        {
            if (target == null) return null;
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanRead)
            {
                return property.GetValue(target, null);
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
            return field == null ? null : field.GetValue(target);
        }

        private static Type GetMemberType(object target, string name)
        {
            PropertyInfo property = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return property == null ? null : property.PropertyType;
        }

        private static void Invoke(object target, string name)
        {
            MethodInfo method = target.GetType().GetMethod(name, Type.EmptyTypes);
            if (method != null) method.Invoke(target, null);
        }

        /// <summary>
        /// Copies the records into a list of the type the panel's Entities takes.
        /// </summary>
        private static object Typed(Type listType, IEnumerable items)
        {
            if (listType == null) return null;
            IList list = (IList)Activator.CreateInstance(listType);
            Type itemType = listType.IsGenericType ? listType.GetGenericArguments()[0] : typeof(object);
            if (items != null)
            {
                foreach (object item in items)
                {
                    if (itemType.IsInstanceOfType(item)) list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Subscribes one of this folder's handlers to a panel event, whatever delegate type the
        /// panel declares it with.
        /// </summary>
        private void Hook(object target, string eventName, string handlerName)
        {
            EventInfo info = target.GetType().GetEvent(eventName);
            if (info == null) return;
            MethodInfo method = typeof(Path).GetMethod(handlerName, BindingFlags.NonPublic | BindingFlags.Instance);
            Delegate handler = Delegate.CreateDelegate(info.EventHandlerType, this, method, false);
            if (handler != null)
            {
                info.AddEventHandler(target, handler);
            }
        }

        #endregion
    }
}
