/*
 * Shows one folder's sub-folders and task entries in a single details list view, then reports what
 * the user does back to the owner through events. The owner sets DataFields first to build the
 * columns, then Node for the folder rows, Entities for the task rows, and PageIndex and PageCount
 * for the pager. The control raises Paging, Search and ItemSelected; paging re-raises Search while
 * a keyword is held. A row is told to be a folder when its Tag has exactly the runtime type of the
 * current Node. Rows are keyed by ID without regard to case, so a task saved in an entity form
 * rewrites its own row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using UI.Win.Forms;
using UI.Win.Resources;
using General = System.Entity.Task.General;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// 任务: the selector panel of the OA → 任务 folder. Lists the tasks page by page, searches
    /// them by keyword and opens them in EntityTask.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class Task : UserControl, IUnknown, IPanel, IHandler
    {
        public Task()
        {
            InitializeComponent();
            // The child controls' handlers are attached in UserControl_Load, so none of them fire
            // before the control first loads.
            Load += UserControl_Load;
        }

        #region "定义"

        /// <summary>
        /// Page numbers start at 1; the paging buttons keep _PageIndex between 1 and _PageCount.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;
        /// <summary>
        /// Besides supplying folder rows, the runtime type of this node is the test used everywhere
        /// here to tell a folder row from a task row.
        /// </summary>
        private INode _INode;

        /// <summary>
        /// When false, a selection that includes a folder row hides OK, and OK opens that folder
        /// instead of reporting the selection.
        /// </summary>
        public bool AllowSelectFolder;

        /// <summary>
        /// 显示内容
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // Columns are built once; later lists are ignored.
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (System.Entity.General.FieldEntry entry in value)
                {
                    // Integer division scales the field width, so a width of 1300 gives a
                    // 100-pixel column and 1299 gives 99.
                    var item = new ColumnHeader
                    {
                        Text = entry.Name,
                        Name = entry.ID,
                        Width = entry.Width / 13
                    };
                    // A hidden field keeps a zero-width column, so Show can still find it by name
                    // and fill it.
                    if (entry.Visible == false)
                    {
                        item.Width = 0;
                    }
                    if (entry.Type == "N")
                    {
                        item.TextAlign = HorizontalAlignment.Right;
                    }
                    // The column Name is the field ID, which Show matches against "CreateName",
                    // "Status" and the other cases.
                    lvwData.Columns.Add(item);
                }
            }
        }

        /// <summary>
        /// 数据节点: the folder listed now; its sub-folders come first in the list.
        /// </summary>
        public INode Node
        {
            get
            {
                return _INode;
            }
            set
            {
                _INode = value;
                // Setting Node removes every row, task rows included, so Entities has to be set
                // after Node for both kinds of row to appear.
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        // The row Name is the node ID so SearchListViewItem can find it. A child
                        // whose row cannot be added is skipped, and the rest are still listed.
                        ListViewItem item = lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 呈现任务的集合
        /// </summary>
        public List<General> Entities
        {
            set
            {
                // Show fills the cells by column name, so nothing is shown before DataFields.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                // Rows are not cleared here. An entity whose ID already has a row updates that row
                // and any other is appended, so rows from earlier calls stay until ClearData or
                // Node runs.
                foreach (General entity in value)
                {
                    // The server lists the grouping records (the folders, and the type's root
                    // record) with the entries; the folders are shown through Node.
                    if (entity.Grouping)
                    {
                        continue;
                    }
                    Show(entity);
                }
            }
        }

        /// <summary>
        /// Column 0 is the item text, so the loop fills sub-items from index 1. Sub-items are
        /// created as needed so that index i lines up with column i, and a column whose name
        /// matches no case keeps its text, which is empty on a new row.
        /// </summary>
        private void Show(General ety)
        {
            // A row with the same ID (ignoring case) is updated instead of added again.
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            // Entities already skips grouping records, so from there every row gets its entity as
            // Tag, which marks it as a task row for selection, the context menu and ItemSelected.
            if (!ety.Grouping)
            {
                item.Tag = ety;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            //逐列赋值
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                if (subItem == null)
                {
                    subItem = new ListViewItem.ListViewSubItem();
                    item.SubItems.Add(subItem);
                }
                switch (lvwData.Columns[i].Name)
                {
                    case "Name":
                        subItem.Text = ety.Name;
                        break;
                    case "CreateName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "BeginDate":
                        // Dates come out as a four-digit year, month and day joined by dashes.
                        subItem.Text = ety.BeginDate.ToString("yyyy-MM-dd");
                        break;
                    case "EndDate":
                        subItem.Text = ety.EndDate.ToString("yyyy-MM-dd");
                        break;
                    case "Status":
                        subItem.Text = ety.Status;
                        break;
                    case "Prior":
                        subItem.Text = ety.Prior;
                        break;
                    case "Progress":
                        subItem.Text = ety.Progress;
                        break;
                    case "Content":
                        subItem.Text = ety.Content;
                        break;
                    case "Private":
                        subItem.Text = ety.Private ? "✔" : "";
                        break;
                    case "Checked":
                        subItem.Text = ety.Checked ? "✔" : "";
                        break;
                }
            }
        }

        /// <summary>
        /// A linear scan that upper-cases both sides, so an ID of "ab" matches a row named "AB". It
        /// returns the first match, or null when none matches.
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

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            set
            {
                // The paging buttons write _PageIndex directly, not through this setter, so the
                // pager label changes only when the page index or page count is assigned here.
                _PageIndex = value;
                RefreshPageInfo();
            }
            get { return _PageIndex; }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
            get { return _PageCount; }
        }

        #endregion

        #region "接口"

        object IUnknown.QueryInterface(InterfaceId iid)
        {
            // Returns the control itself for the three interfaces it implements and null for any
            // other ID.
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                case InterfaceId.IPanel:
                    return this;
            }
            return null;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            // Always returns false and never changes Cancel.
            return false;
        }

        Context IHandler.Execute(Context context)
        {
            // Any command is passed back unchanged.
            return context;
        }

        List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }

        object IPanel.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                // The value is cast to Control, so an object of any other type throws
                // InvalidCastException. After that, the panel fills its new parent.
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
        }

        #endregion

        #region "方法"

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The new task goes to the listed folder unless exactly one row is selected and that
            // row is a folder.
            INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                // A single selected folder row receives the new task.
                if (item.Tag != null && item.Tag.GetType() == node.GetType())
                {
                    node = (INode)item.Tag;
                }
            }
            // Without an IHandler from the folder, no command is run.
            IHandler handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if (handler == null)
            {
                return;
            }
            // The folder's handler runs the New command. On Success, ctx.Data is opened, and data
            // that is not a General reaches ShowEntity as null.
            var ctx = new Context { Command = CommandType.New, Parameter = false };
            ctx = handler.Execute(ctx);
            if (ctx.Result == CommandResult.Success)
            {
                ShowEntity(ctx.Data as General);
            }
        }

        /// <summary>
        /// 显示任务
        /// </summary>
        public void ShowEntity(General entity)
        {
            // Each call opens a separate form, and each one writes back through
            // entityForm_Execute.
            var entityForm = new EntityTask();
            var form = new Forms.Entity(entityForm);
            form.Show();
            // Current is set after Show; a saved task is written back into the list by Execute.
            entityForm.Current = entity;
            entityForm.Execute += entityForm_Execute;
        }

        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            // Only the first selected row is acted on, even when several are selected.
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }
            // A folder row is opened in place; a task is reported to the folder.
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
                return;
            }
            // A task row is reported with the whole selection.
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }

        #endregion

        #region "加载"

        private void UserControl_Load(object sender, EventArgs e)
        {
            // Detail view with full-row selection. HideSelection false keeps the selected rows
            // highlighted while focus is in the search box or on the buttons.
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            lvwData.MouseUp += lvwData_MouseUp;
            lvwData.DoubleClick += lvwData_DoubleClick;
            lvwData.ColumnClick += lvwData_ColumnClick;
            btnCreateNew.Click += btnCreateNew_Click;
            txtKeyword.TextChanged += txtKeyword_TextChanged;
            tabLayout.Selected += tabLayout_Selected;
            btnFirstPage.Click += btnFirstPage_Click;
            btnPreviousPage.Click += btnPreviousPage_Click;
            btnNextPage.Click += btnNextPage_Click;
            btnLastPage.Click += btnLastPage_Click;
            btnOK.Click += btnOK_Click;
            btnSearch.Click += btnSearch_Click;
            lvwData.ItemSelectionChanged += lvwData_ItemSelectionChanged;
            lvwData.SmallImageList = IconResources.ImageList;
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += txtKeyword_KeyUp;
        }

        /// <summary>
        /// The same order flag is toggled whatever header is clicked: after column 1 sorted
        /// ascending, a click on column 2 sorts it descending.
        /// </summary>
        private void lvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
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
            // Enter takes the same path as the search button, including its empty-keyword check.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An empty box makes the paging buttons list again instead of searching.
            _Keyword = txtKeyword.Text.Trim();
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
            // OK starts hidden and is shown only when every selected row has a Tag and, unless
            // AllowSelectFolder is set, none of them is a folder.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag == null || (item.Tag.GetType() == _INode.GetType() && AllowSelectFolder == false))
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            // The first folder row found while folders may not be chosen is opened instead, and
            // the selection is not reported.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType() && AllowSelectFolder == false)
                {
                    _INode.List((INode)item.Tag);
                    return;
                }
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // One list view moves between the two tabs.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
                return;
            }
            if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }

        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The hit test finds the row under the pointer, and it is null over empty space.
            ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
            // Empty space or an untagged row: the listed folder's menu as it is.
            bool temp = (item == null || item.Tag == null);
            INode pNode = _INode;
            if (!temp && item.Tag.GetType() == _INode.GetType())
            {
                pNode = (INode)item.Tag;
            }
            // The node is cast to Path for its context menu. A row's changes to that menu (Tag and
            // hidden items) are made on the menu itself before it is shown.
            ContextMenu ctm = ((Path)pNode).ContextMenu;
            if (temp == false)
            {
                foreach (MenuItem menu in ctm.MenuItems)
                {
                    // A task row: the menu acts on the task; 新建 and 新建文件夹 are hidden.
                    if (item.Tag is General)
                    {
                        menu.Tag = item.Tag;
                        if (menu.Name == CommandType.New.ToString())
                        {
                            menu.Visible = false;
                        }
                        if (menu.Name == CommandType.Folder.ToString())
                        {
                            menu.Visible = false;
                        }
                    }
                    // Every menu item is passed with the clicked row's text, whatever the kind of
                    // row.
                    Program.UpdateContextMenu(menu, item.Text);
                }
            }
            // An empty menu is not shown.
            if (ctm.MenuItems.Count > 0)
            {
                ctm.Show(this, new Point(e.X, e.Y));
            }
        }

        #endregion

        #region "回传"

        private Context entityForm_Execute(Context context)
        {
            // A saved task from any open entity form updates its row, or is appended when no row
            // has its ID. The returned context is always null.
            Show((General)context.Entity);
            return null;
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Each paging button changes only _PageIndex, and OnPaging then asks the owner for
            // that page.
            _PageIndex = 1;
            OnPaging(sender, e);
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Going back from page 1 gives 0, which is clamped to 1.
            _PageIndex = _PageIndex - 1;
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            OnPaging(sender, e);
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Going forward from page 3 of 3 gives 4, which is clamped to 3.
            _PageIndex = _PageIndex + 1;
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            OnPaging(sender, e);
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // The last page is taken from _PageCount, the last value the owner assigned.
            _PageIndex = _PageCount;
            OnPaging(sender, e);
        }

        /// <summary>
        /// Without a keyword the folder lists the page, with one it searches it.
        /// </summary>
        private void OnPaging(object sender, EventArgs e)
        {
            // Paging is raised with the control as sender. Search is raised with the clicked
            // button as sender, as when searching from the button.
            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null)
                {
                    Paging(this, e);
                }
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        #endregion

        #region "事件"

        /// <summary>
        /// Raised with the trimmed keyword in a SearchEventArgs, from a search or from paging while
        /// a keyword is held.
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// 当前搜索关键词
        /// </summary>
        private string _Keyword = string.Empty;

        /// <summary>
        /// 当前搜索关键词
        /// </summary>
        public string Keyword
        {
            set
            {
                // Only the text box changes; the keyword is taken at the next search.
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
            get
            {
                return _Keyword;
            }
        }

        /// <summary>
        /// Raised when a paging button is used while no keyword is held; the owner reads PageIndex
        /// to know the page.
        /// </summary>
        public event EventHandler Paging;

        /// <summary>
        /// Receives the list view's selected items, from a double-click on a task row or from OK.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Text of only spaces leaves the search button disabled.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        /// <summary>
        /// 根据条件刷新页码信息
        /// </summary>
        private void RefreshPageInfo()
        {
            // On page 1 of 3 the label reads "1 / 3", first and previous are hidden, and next and
            // last are shown. With one page the label and all four buttons are hidden, because
            // index 1 equals both bounds.
            lblPage.Text = PageIndex + " / " + PageCount;
            btnFirstPage.Visible = (PageIndex != 1);
            btnPreviousPage.Visible = (PageIndex != 1);
            btnNextPage.Visible = (PageIndex != PageCount);
            btnLastPage.Visible = (PageIndex != PageCount);
            lblPage.Visible = (PageCount != 1);
        }

        #endregion

        /// <summary>
        /// 清除所有数据
        /// </summary>
        public void ClearData()
        {
            // Only rows are removed. The columns, node, page numbers and keyword stay as they
            // were, so Entities can refill the list straight away.
            lvwData.Items.Clear();
        }
    }
}
