/*
 * A WinForms user control that lists expense transaction records and tree nodes in a ListView and
 * lets the user browse, page, search and pick them. It does not load data itself. The host first
 * sets DataFields to build the columns once, then assigns Entities to add or update rows by ID, or
 * sets Node to list a node's children. The page buttons move the page index and raise Paging, or
 * raise Search when a keyword is active, so the host can reload. Double-click, OK and right-click
 * compare each row's Tag type with the current node's type to tell folders from records, so Node
 * must be set before the user interacts with the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client;
using Client.Interface;
using Infrastructure;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class TransactionFinanceExpense : UserControl, IUnknown, IPanel, IHandler
    {
        #region 属性

        #region 支持分页的属性
        /// <summary>
        /// Backing field starting at one page; the public setter also redraws the page label and
        /// buttons.
        /// </summary>
        private int _PageCount = 1;
        /// <summary>
        /// 总页数, 如果为0则不需要分页
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            set
            {
                // The paging click handlers write the fields directly and skip this setter, so the
                // label and buttons change only when a caller later assigns PageIndex or
                // PageCount.
                _PageCount = value;
                RefreshPageInfo();
            }
        }

        private int _PageIndex = 1;
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set
            {
                _PageIndex = value;
                RefreshPageInfo();
            }
        }

        /// <summary>
        /// 重新显示分页信息状态, 根据页码状态
        /// </summary>
        private void RefreshPageInfo()
        {
            // With page 3 of 5 the label reads "3 / 5" and all four navigation buttons show; on
            // page 1 of 5 first/previous hide, and on page 5 of 5 next/last hide.
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = _PageIndex != 1;
            btnPreviousPage.Visible = _PageIndex != 1;
            btnNextPage.Visible = _PageIndex != _PageCount;
            btnLastPage.Visible = _PageIndex != _PageCount;
            // The label hides only when there is exactly one page; at 1 of 1 the four buttons hide
            // as well.
            lblPage.Visible = _PageCount != 1;
        }
        #endregion

        /// <summary>
        /// 查询关键词
        /// </summary>
        private string _Keyword = string.Empty;
        /// <summary>
        /// The getter returns the keyword of the last search, because only btnSearch_Click writes
        /// _Keyword; the setter fills and selects the text box without changing it, and a null
        /// value throws on Trim.
        /// </summary>
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
        }

        /// <summary>
        /// Stored for the host to read; the code here never uses it.
        /// </summary>
        private int _PageSize = 200;
        /// <summary>
        /// 每页显示的条数
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        /// <summary>
        /// Current node. Its runtime type is what marks a row's Tag as a folder rather than a
        /// record.
        /// </summary>
        private INode _INode;

        /// <summary>
        /// When false, folder rows hide the OK button, and pressing OK on them browses into the
        /// folder instead of selecting it.
        /// </summary>
        public bool AllowSelectFolder = false;

        #endregion

        #region 属性

        /// <summary>
        /// 清空ListView
        /// </summary>
        public void ClearData()
        {
            // Removes rows only; the columns stay, so a later Entities assignment still fills
            // them.
            lvwData.Items.Clear();
        }

        /// <summary>
        /// 列设置
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // Columns are built once; while any exist, later assignments are ignored.
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (var item in value)
                {
                    ColumnHeader col = new ColumnHeader();
                    col.Text = item.Name;
                    col.Name = item.ID;
                    // Integer division, so a field width of 1300 gives 100 pixels and widths below
                    // 13 give 0.
                    col.Width = item.Width / 13;
                    if (!item.Visible)
                    {
                        // Hidden fields still get a column, with zero width, so Show can fill it
                        // by name.
                        col.Width = 0;
                    }
                    // Fields of type "N" are right-aligned.
                    if (item.Type == "N")
                    {
                        col.TextAlign = HorizontalAlignment.Right;
                    }

                    this.lvwData.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// 为当前控件坚持指定的节点作为数据源
        /// </summary>
        public INode Node
        {
            get { return _INode; }
            set
            {
                // Replaces every row with one row per child: text is the name, Tag the child node,
                // and Name its ID so SearchListViewItem can find it.
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    // A child that fails to add is skipped and the rest are still listed.
                    try
                    {
                        ListViewItem item = lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
                    }
                    catch { ;}
                }
            }
        }
   
        /// <summary>
        ///  呈现和更新实体对象
        /// </summary>
        public List<System.Entity.Transaction.Expense.General> Entities
        {
            set
            {
                // Ignored until DataFields has built columns. Existing rows are updated, not
                // cleared, so callers call ClearData first to drop rows from a previous page.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (var item in value)
                {
                    Show(item);
                }
            }
        }

        /// <summary>
        /// 显示和更新实体对象
        /// </summary>
        /// <param name="entity"></param>
        private void Show(System.Entity.Transaction.Expense.General entity)
        {
            // Matches rows by ID ignoring case; a record already listed is updated in place rather
            // than added twice.
            ListViewItem item = SearchListViewItem(entity.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(entity.Name);
            }
            // Grouping records get no Tag, so a new grouping row is skipped by double-click and
            // hides the OK button when selected.
            if (!entity.Grouping)
            {
                item.Tag = entity;
            }
            item.Name = entity.ID;
            item.Text = entity.Name;

            // Posted and unposted records take different icons from IconResources.ImageList.
            if (entity.Posting)
            {
                item.ImageIndex = 81;
            }
            else
            {
                item.ImageIndex = 19;
            }

            // Starts at 1 because column 0 is the item text set above.
            for (int i = 1; i < lvwData.Columns.Count; i++)                 // 第一列已经处理,所以直接跳过处理
            {
                ListViewItem.ListViewSubItem sub = null;
                // Reuses the existing cell so an update overwrites it. A new cell is appended only
                // when missing, and because the loop runs in column order it lands at index i.
                if (item.SubItems.Count > i)                                // 子项已经存在可以替换
                {
                    sub = item.SubItems[i];
                }
                if (sub == null)                                            // 子项不存在时重新收集
                {
                    sub = new ListViewItem.ListViewSubItem();
                }

                // Cells are matched to fields by column Name; a column with any other name is left
                // blank on a new row and unchanged on an existing one.
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime": sub.Text = entity.Datetime.ToLongDateString(); break;
                    // Pads to at least three digits: 7 becomes "007", 1234 stays "1234".
                    case "SN": sub.Text = entity.SN.ToString("00#"); break;
                    case "CreateName": sub.Text = entity.CreatorName; break;
                    case "EmployeeName": sub.Text = entity.EmployeeName; break;
                    case "Amount": sub.Text = entity.Amount.ToString(); break;
                    case "Approved": sub.Text = entity.Approved ? "✔" : ""; break;       // 是否已经审核
                }
                if (item.SubItems.Count <= i)
                {
                    item.SubItems.Add(sub);
                }
            }
        }

        /// <summary>
        /// 通过名称在ListView控件中搜索指定的列表项
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                // Linear scan returning the first case-insensitive match, so each Show costs one
                // pass over all rows.
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Raised by the page buttons when no keyword is active.
        /// </summary>
        public event EventHandler Paging;

        /// <summary>
        /// Carries the keyword in a SearchEventArgs; raised by the search button, Enter in the box,
        /// and the page buttons while a keyword is active.
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// Receives the whole selected collection, not only the first item.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        public TransactionFinanceExpense()
        {
            InitializeComponent();
            // Handlers are wired in Load rather than here, so they attach once the control first
            // loads.
            this.Load += new EventHandler(this.UserControl_Load);
        }
        #endregion

        #region 实现IUnknown协议
        /// <summary>
        /// Returns this control for the IPanel, IHandler and INode ids and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown unknown = null;
            switch (iid)
            {
                case InterfaceId.IPanel:
                case InterfaceId.IHandler:
                case InterfaceId.INode: unknown = this; break;
                default: break;
            }
            return unknown;
        }

        /// <summary>
        /// Always agrees to release and leaves Cancel untouched.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }
        #endregion

        #region 实现IHandler协议
        /// <summary>
        /// Passes the context back unchanged; the control performs no commands itself.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            return context;
        }

        List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }
        #endregion

        #region 实现IPanel协议

        object IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            // Attaching to a parent also docks the control to fill it; a value that is not a
            // Control throws on the cast.
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }
        #endregion

        #region 控件事件

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // Targets the current node, or the single selected row's node when that row is a
            // folder.
            INode node = _INode;
            if (this.lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)item.Tag;
                }
            }
            // Runs the List command with Parameter false on the target's handler; on Success the
            // returned Data opens in an entity form, and Data of another type opens it with null.
            IHandler handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if (handler == null)
            {
                return;
            }
            Context context = new Context();
            context.Command = CommandType.List;
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.Success)
            {
                this.ShowEntity(context.Data as System.Entity.Transaction.Expense.General);
            }
        }

        /// <summary>
        /// Opens the entity form without blocking, then subscribes to its Execute event so saved
        /// records come back through entityForm_Execute and update this list.
        /// </summary>
        public void ShowEntity(System.Entity.Transaction.Expense.General entity)
        {
            Forms.EntityTransactionExpense entityForm = new Forms.EntityTransactionExpense();
            Forms.Entity frme = new Forms.Entity(entityForm);
            frme.Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(this.entityForm_Execute);
        }

        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = this.lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }
            // Folder rows browse deeper through the current node; record rows raise ItemSelected,
            // and rows without a Tag are ignored.
            if (item.Tag.GetType() == _INode.GetType())                         // 选择某个节点,继续浏览下层
            {
                _INode.List((INode)item.Tag);
                return;
            }
            if (ItemSelected != null)
            {
                ItemSelected(this.lvwData.SelectedItems);
            }
        }

        private void UserControl_Load(object sender, EventArgs e)
        {
            this.lvwData.View = View.Details;
            this.lvwData.BorderStyle = BorderStyle.None;
            this.lvwData.HideSelection = false;
            this.lvwData.FullRowSelect = true;                                  // 选中条目整行,默认只单个单元格
            this.lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            this.lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            this.lvwData.ColumnClick += new ColumnClickEventHandler(LvwData_ColumnClick);
            this.btnCreateNew.Click += new EventHandler(this.btnCreateNew_Click);
            this.txtKeyword.TextChanged += new EventHandler(this.txtKeyword_TextChanged);
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            this.btnFirstPage.Click += new EventHandler(btnFirstPage_Click);
            this.btnPreviousPage.Click += new EventHandler(btnPreviousPage_Click);
            this.btnNextPage.Click += new EventHandler(btnNextPage_Click);
            this.btnLastPage.Click += new EventHandler(btnLastPage_Click);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnSearch.Click += new EventHandler(btnSearch_Click);
            this.lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);

            // The same icon list serves both views, so the icon indexes in Show work in any view.
            this.lvwData.SmallImageList = IconResources.ImageList;
            this.lvwData.LargeImageList = IconResources.ImageList;

            this.txtKeyword.KeyUp += new KeyEventHandler(this.txtKeyword_KeyUp);
        }

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The first click gives Descending, since the starting order is None, and each later
            // click flips the order.
            if (lvwData.Sorting == SortOrder.Descending)
            {
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            // A new comparer is built for the clicked column and current order each time.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        /// <summary>
        /// 回车店家
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the search even while the search button is disabled; an empty box
                // simply returns there.
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is saved before the empty check, so searching with a blank box clears it
            // and the page buttons go back to raising Paging.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
            {
                return;
            }
            if (Search != null)
            {
                // 传递信息给数据来源层, 执行关键字查询
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// 选择的项目发生了变化,需要同步控制按钮显示状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is hidden first and shown only if every selected row has a Tag and is not a
            // folder, unless folders are allowed; selecting a record and a grouping row together
            // keeps it hidden.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in this.lvwData.SelectedItems)
            {
                if (item.Tag == null)
                {
                    return;
                }
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// 选择确定查找
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in this.lvwData.SelectedItems)
            {
                // If any selected row is a folder while folders are not allowed, the control
                // browses into the first such folder instead of returning a selection.
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)       // 选中为目录时,执行继续浏览,而不是返回选择
                {
                    _INode.List((INode)item.Tag);
                    return;
                }
            }
            if (ItemSelected != null)
            {
                ItemSelected(this.lvwData.SelectedItems);
            }
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // One ListView is moved between the two tabs, so both tabs show the same rows and
            // nothing is reloaded.
            if (e.TabPage.Name == this.pgBrowse.Name)
            {
                this.lvwData.Parent = this.pgBrowse;
            }
            if (e.TabPage.Name == this.pgRecent.Name)
            {
                this.lvwData.Parent = this.pgRecent;
            }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewItem item = this.lvwData.HitTest(e.X, e.Y).Item;
                // True for a click on empty space or on a row without a Tag; the menu then comes
                // from the current node unchanged.
                bool isListView = item == null || item.Tag == null;
                INode node = _INode;
                if (!isListView && item.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)item.Tag;
                }
                // The menu belongs to the node, so the node must be a Path or this cast throws.
                ContextMenu ctm = ((Path)node).ContextMenu;
                System.Entity.Transaction.Expense.General entity = new System.Entity.Transaction.Expense.General();
                if (!isListView)
                {
                    foreach (MenuItem mit in ctm.MenuItems)
                    {
                        // For record rows each menu item carries the record in its Tag; List and
                        // Post are hidden, Modify and Remove shown and Approved enabled. Every
                        // item is then passed to Program.UpdateContextMenu with the row text.
                        if (item.Tag.GetType() == entity.GetType())
                        {
                            entity = (System.Entity.Transaction.Expense.General)item.Tag;
                            mit.Tag = entity;
                            if (mit.Name == CommandType.List.ToString())
                            {
                                mit.Visible = false;
                            }
                            if (mit.Name == CommandType.Modify.ToString())
                            {
                                mit.Visible = true;
                            }
                            if (mit.Name == CommandType.Remove.ToString())
                            {
                                mit.Visible = true;
                            }
                            if (mit.Name == CommandType.Approved.ToString())
                            {
                                mit.Enabled = true;
                            }
                            if (mit.Name == CommandType.Post.ToString())
                            {
                                mit.Visible = false;
                            }
                        }
                        Program.UpdateContextMenu(mit, item.Text);
                    }
                }
                // A menu with no items is not shown.
                if (ctm.MenuItems.Count > 0)
                {
                    ctm.Show(this, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// 接收必须刷新的节点
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context entityForm_Execute(Context context)
        {
            // Adds or updates the saved record's row through Show; the form receives null back.
            this.Show((System.Entity.Transaction.Expense.General)context.Entity);
            return null;
        }

        /// <summary>
        /// 第一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            _PageIndex = 1;
            // With no active keyword the host reloads through Paging; otherwise Search repeats the
            // last keyword so the results stay filtered.
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    // 传递信息给数据来源层, 执行关键字查询
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped so repeated clicks stay on page 1.
            _PageIndex--;
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    // 传递信息给数据来源层, 执行关键字查询
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped so page 5 of 5 stays at 5.
            _PageIndex++;
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    // 传递信息给数据来源层, 执行关键字查询
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        /// <summary>
        /// 最末页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Jumps to the last page; as with the other buttons, the host reads the new index when
            // it handles the event.
            _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    // 传递信息给数据来源层, 执行关键字查询
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Enabled only for text that is not blank after trimming; "   " keeps the button
            // disabled.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
        #endregion
    }

}
