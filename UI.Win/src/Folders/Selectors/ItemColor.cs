/*
 * Lists item-color entities and the child nodes of a current folder node in one ListView, and
 * reports the user's choice back to the host. The host sets DataFields first, because Entities
 * adds nothing until columns exist; it then fills rows through Node or Entities. Search and paging
 * state lives in _Keyword, _PageIndex and _PageCount. The control raises Search or Paging so the
 * host can reload rows, and raises ItemSelected when the user confirms a choice. A row counts as a
 * folder when its Tag has the same runtime type as _INode; every other tagged row is treated as an
 * entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infrastructure;
using Client.Interface;

using EForm = UI.Win.Forms.Entity;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    #region 预先定义的核心框架的服务，Client.Interface
    public partial class ItemColor : UserControl, IUnknown, IPanel
    #endregion
    #region 预先定义的核心框架的服务，Infrastructure
    , IHandler
    #endregion
    {
        /// <summary>
        /// Current folder node. Its runtime type is the test used throughout to tell folder rows
        /// from entity rows, so most handlers need it set before they run.
        /// </summary>
        private INode _INode;
        /// <summary>
        /// 允许选择目录
        /// </summary>
        public bool AllowSelectFolder;
        /// <summary>
        /// 执行关键字搜索
        /// </summary>
        public event System.EventHandler Search;
        /// <summary>
        /// 处理客户分页事件，页码值发生变化后执行数据表搜索
        /// </summary>
        public event System.EventHandler Paging;
        /// <summary>
        /// 选中对象
        /// </summary>
        public event ItemSelectedHandler ItemSelected;
        /// <summary>
        /// Starts at 1, so with no host input RefreshPageInfo hides every navigation button and the
        /// page label.
        /// </summary>
        private int _PageCount = 1;
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            set
            {
                // Any assignment refreshes the label and button visibility at once; the value is
                // stored as given, without clamping.
                _PageCount = value;
                this.RefreshPageInfo();
            }
        }
        private int _PageIndex = 1;
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                // Assigning through the property refreshes the toolbar. The paging buttons write
                // _PageIndex directly, so for them the label keeps its old text until the host
                // sets one of these properties.
                _PageIndex = value;
                this.RefreshPageInfo();
            }
        }
        /// <summary>
        /// Shows "index / count" and hides the buttons that would lead off either end. For example,
        /// 1 of 5 hides first and previous; 3 of 5 shows all four; 1 of 1 hides all four and the
        /// label.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex.ToString() + " / " + _PageCount.ToString();
            btnFirstPage.Visible = _PageIndex != 1;
            btnPreviousPage.Visible = _PageIndex != 1;
            btnNextPage.Visible = _PageIndex != _PageCount;
            btnLastPage.Visible = _PageIndex != _PageCount;
            lblPage.Visible = _PageCount != 1;
        }

        public ItemColor()
        {
            InitializeComponent();
            // Event handlers are attached in UserControl_Load rather than here, so none of them
            // run before the control first loads.
            this.Load += new EventHandler(UserControl_Load);
        }

        #region IUnknown 成员
        /// <summary>
        /// 获取指定标识的接口
        /// </summary>
        /// <param name="iid">接口标识</param>
        /// <returns>接口对象，如果不检查到指定接口则返回Null</returns>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            // Returns this control for IUnknown, IHandler and IPanel, and null for any other id.
            IUnknown unknown = null;
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                case InterfaceId.IPanel:
                    {
                        unknown = this;
                        break;
                    }
            }
            return unknown;
        }

        #region IPanel 成员

        /// <summary>
        /// 设置或获取组件的Parent
        /// </summary>
        object IPanel.Parent
        {
            get { return this.Parent; }
            set
            {
                // The cast throws if the value is not a Control. After the cast, the control is
                // docked to fill its new parent.
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// 释放指定的接口
        /// </summary>
        /// <param name="Cancel">指明是否取消释式操作</param>
        /// <returns>如果成功则返回True，否则返回False</returns>
        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }
        /// <summary>
        /// 执行指定的命令
        /// </summary>
        /// <param name="context">运行环境</param>
        /// <returns>运行结果</returns>
        Context IHandler.Execute(Context context)
        {
            return context;
        }
        /// <summary>
        /// 获取处理器集合
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }
        /// <summary>
        /// 设置列字段
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            // Only the first assignment builds columns; any later assignment is ignored because
            // columns already exist.
            set
            {
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (System.Entity.General.FieldEntry field in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = field.Name;
                    ch.Name = field.ID;
                    // Stored widths are divided by 13 (integer division), so a field width of 1300
                    // gives a 100-pixel column; fields that are not visible get width 0.
                    ch.Width = field.Width / 13;
                    if (!field.Visible)
                    {
                        ch.Width = 0;
                    }
                    // Columns whose field type is "N" are right-aligned.
                    if (field.Type == "N")
                    {
                        ch.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(ch);
                }
            }
        }
        /// <summary>
        /// 获取或设置节点
        /// </summary>
        public INode Node
        {
            get { return _INode; }
            set
            {
                // Replaces every row with one row per child. Each row's Tag is the child node and
                // its Name is the child's ID, which is what makes it a folder row elsewhere.
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children.ToList())
                {
                    // An exception raised for one child is swallowed and the loop moves on to the
                    // next child.
                    try
                    {
                        ListViewItem Item = lvwData.Items.Add(node.Name);
                        Item.Tag = node;
                        Item.Name = node.ID;
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// 批量设置Item.Color对象，组成ListView选项
        /// </summary>
        public List<System.Entity.Item.Color> Entities
        {
            set
            {
                // Nothing is added until DataFields has created columns; each entity is then added
                // or updated in place by Show.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (System.Entity.Item.Color ety in value)
                {
                    this.Show(ety);
                }
            }
        }
        /// <summary>
        /// Upserts one row keyed by entity ID. Column 0 is the item text, and each later column is
        /// filled by matching its Name to an entity property.
        /// </summary>
        private void Show(System.Entity.Item.Color ety)
        {
            //用ID来搜索列表
            ListViewItem item = this.SearchListViewItem(ety.ID);
            //没找到则创建
            if (item == null)
            {
                // The row is added only when no row already has this ID, so repeated calls update
                // the existing row.
                item = lvwData.Items.Add(ety.Name);
            }
            //设置节点
            if (!ety.Grouping)
            {
                // Grouping entities get no Tag, so lvwData_ItemSelectionChanged treats them as
                // unselectable and DoubleClick ignores them.
                item.Tag = ety;
                // Index into the shared image list that UserControl_Load assigns.
                item.ImageIndex = 78;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            //设置字段
            for (int index = 1; index < lvwData.Columns.Count; index++)
            {
                // An existing subitem at this index is reused. Otherwise a new one is appended
                // below; because the loop runs in index order, it lands at position index.
                ListViewItem.ListViewSubItem subitem = null;
                if (item.SubItems.Count > index)
                {
                    subitem = item.SubItems[index];
                }
                if (subitem == null)
                {
                    subitem = new ListViewItem.ListViewSubItem();
                }
                // A column whose Name matches none of these cases keeps a blank subitem.
                switch (lvwData.Columns[index].Name)
                {
                    case "Name": subitem.Text = ety.Name; break;
                    case "CreateName": subitem.Text = ety.CreatorName; break;
                    case "Grouping": subitem.Text = ety.Grouping.ToString(); break;
                    case "Code": subitem.Text = ety.Code.ToString(); break;
                }
                if (item.SubItems.Count <= index) item.SubItems.Add(subitem);
            }
        }
        /// <summary>
        /// Linear scan comparing row Names to the given value, with case ignored through ToUpper.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }
        private void btnCreateNew_Click(object sender, System.EventArgs e)
        {
            // The target is the single selected folder row if there is one; otherwise it is the
            // current node. An entity selection also falls back to the current node.
            INode selectedNode = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                if (item.Tag != null)
                    if (item.Tag.GetType() == _INode.GetType())
                    {
                        selectedNode = (INode)item.Tag;
                    }
            }
            // The cast throws if the target node does not implement IUnknown. If the node does not
            // expose an IHandler, nothing happens.
            IHandler handler = (IHandler)((IUnknown)selectedNode).QueryInterface(InterfaceId.IHandler);
            if (handler == null)
            {
                return;
            }
            Context context = new Context();
            context.Command = CommandType.New;
            // Sends a New command with Parameter false. Only a Success result opens an entity
            // form, and Data that is not a Color reaches ShowEntity as null.
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.Success)
            {
                this.ShowEntity(context.Data as System.Entity.Item.Color);
            }
        }
        /// <summary>
        /// 弹出实体窗口
        /// </summary>
        /// <param name="entity">实体对象</param>
        public void ShowEntity(System.Entity.Item.Color entity)
        {
            UI.Win.Forms.EntityItemColor entityForm = new UI.Win.Forms.EntityItemColor();
            // The form is shown before Current is set and Execute is subscribed;
            // entityForm_Execute then writes saved entities back into the list through Show.
            new EForm(entityForm).Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }
        private void lvwData_DoubleClick(object sender, System.EventArgs e)
        {
            //没有选择项，直接返回
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }
            // Double-clicking a folder row asks the current node to list that folder.
            // Double-clicking an entity row raises ItemSelected with every selected row, not only
            // the clicked one.
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
            }
            else if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }
        private void UserControl_Load(object sender, System.EventArgs e)
        {
            // Details view with full-row select is what makes the columns built by DataFields
            // visible.
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            //快捷菜单
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            // Every event handler in this class is attached here. Because of this, the designer
            // file attaches none.
            lvwData.ColumnClick += new ColumnClickEventHandler(LvwData_ColumnClick);
            btnCreateNew.Click += new EventHandler(btnCreateNew_Click);
            txtKeyword.TextChanged += new EventHandler(txtKeyword_TextChanged);
            tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            btnFirstPage.Click += new EventHandler(btnFirstPage_Click);
            btnPreviousPage.Click += new EventHandler(btnPreviousPage_Click);
            btnNextPage.Click += new EventHandler(btnNextPage_Click);
            btnLastPage.Click += new EventHandler(btnLastPage_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
            //图标
            this.lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            this.lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;
        }
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The sort order toggles on every header click, whichever column is clicked. The first
            // click therefore sorts descending, since the default order is not Descending.
            if (lvwData.Sorting == SortOrder.Descending)
            {
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the search path even while btnSearch is disabled; btnSearch_Click
                // still rejects an empty keyword.
                btnSearch_Click(sender, e);
            }
        }
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            // The trimmed text is stored before the empty check, so searching with a blank box
            // clears _Keyword and later paging raises Paging instead of Search. _PageIndex is not
            // reset here.
            _Keyword = txtKeyword.Text.Trim();
            //无关键字，则无法搜索
            if (string.IsNullOrEmpty(_Keyword))
            {
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK starts hidden and disabled. It is re-enabled only if every selected row has a Tag
            // and, when AllowSelectFolder is false, none of them is a folder.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag == null)
                {
                    return;
                }
                if (item.Tag.GetType() == _INode.GetType())
                {
                    if (!AllowSelectFolder) //选中的是目录则不允许点确认
                    {
                        return;
                    }
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                // If folders are not selectable, the first selected folder is opened instead of
                // raising ItemSelected. This check reads Tag without a null test.
                if (item.Tag.GetType() == _INode.GetType())
                {
                    if (!AllowSelectFolder)
                    {
                        _INode.List((INode)item.Tag);
                        return;
                    }
                }
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // One ListView serves both tabs: it is moved into the selected page by changing its
            // Parent, matched by page Name.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
            }
            else if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A hit on empty space or on an untagged row uses the current node's menu; a
                // folder row uses that folder's menu.
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                //item等于null，说明是在列表中空白处点击，此时实例化的对象是父容器对象
                bool IsClickOnEmpty = item == null || item.Tag == null;
                INode handler = _INode;
                if (!IsClickOnEmpty)
                {
                    if (item.Tag.GetType() == _INode.GetType())
                    {
                        handler = (INode)item.Tag;
                    }
                }
                // The menu belongs to the node object, so visibility changes made below stay on
                // that menu object when it is shown again.
                ContextMenu cms = ((Path)handler).ContextMenu;
                // The new instance is used only for its type in the comparison below until a real
                // entity replaces it.
                var ety = new System.Entity.Item.Color();
                if (!IsClickOnEmpty)
                {
                    foreach (MenuItem menuItem in cms.MenuItems)
                    {
                        // For entity rows, each menu item carries the entity in its Tag, and its
                        // visibility and enabled state are set by matching its Name to a
                        // CommandType name.
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Item.Color)item.Tag;
                            menuItem.Tag = ety;
                            if (menuItem.Name == CommandType.New.ToString())
                            {
                                menuItem.Visible = false;
                            }
                            if (menuItem.Name == CommandType.Attribute.ToString())
                            {
                                menuItem.Visible = true;
                            }
                            if (menuItem.Name == CommandType.View.ToString())
                            {
                                menuItem.Visible = true;
                            }
                            if (menuItem.Name == CommandType.Clear.ToString())
                            {
                                menuItem.Enabled = true;
                            }
                            if (menuItem.Name == CommandType.Export.ToString()) //导出（目录）
                            {
                                menuItem.Visible = false;
                            }
                        }
                        // Called for every menu item whenever the click hit a tagged row, whether
                        // that row is a folder or an entity.
                        Program.UpdateContextMenu(menuItem, item.Text);
                    }
                }
                if (cms.MenuItems.Count > 0)
                {
                    cms.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }
        private Context entityForm_Execute(Context context)
        {
            // Throws if context.Entity is not a Color. Otherwise the row is added or refreshed by
            // entity ID, and the method returns null.
            this.Show((System.Entity.Item.Color)context.Entity);
            return null;
        }
        /// <summary>
        /// 跳转到首页
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Each paging button changes only _PageIndex and then lets the host reload. A
            // non-empty stored keyword raises Search with the button as sender; otherwise Paging
            // is raised with this control as sender.
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null)
                {
                    Paging(this, e);
                }
                return;
            }
            //如果存在关键字，则搜索指定关键字
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPreviousPage_Click(object sender, System.EventArgs e)
        {
            // Clamped at 1, so pressing previous on page 1 gives 0, which is reset to 1, and the
            // reload event is still raised.
            _PageIndex--;
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null)
                {
                    Paging(this, e);
                }
                return;
            }
            //如果存在关键字，则搜索指定关键字
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNextPage_Click(object sender, System.EventArgs e)
        {
            // Clamped to _PageCount, so pressing next on page 5 of 5 gives 6, which is reset to 5,
            // and the event still fires.
            _PageIndex++;
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null)
                {
                    Paging(this, e);
                }
                return;
            }
            //如果存在关键字，则搜索指定关键字
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        /// <summary>
        /// 跳转到最后页
        /// </summary>
        private void btnLastPage_Click(object sender, System.EventArgs e)
        {
            _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null)
                {
                    Paging(this, e);
                }
                return;
            }
            //如果存在关键字，则搜索指定关键字
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        /// <summary>
        /// Set only by btnSearch_Click. It decides whether paging re-runs the search or raises
        /// Paging.
        /// </summary>
        private string _Keyword = string.Empty;
        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                // Writes only the text box, not _Keyword, so the value takes effect on the next
                // search. TextChanged then updates the search button, and the whole text is
                // selected for overtyping.
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0; //光标定位到文本开头
                txtKeyword.SelectionLength = value.Length; //设置被选字符串的长度
            }
        }

        private void txtKeyword_TextChanged(object sender, System.EventArgs e)
        {
            //设置工具栏搜索按钮是否可用
            this.btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
    }
}
