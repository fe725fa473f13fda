/*
 * A Windows Forms selector panel that shows a folder node's children and voucher rows in a details
 * list view. It also has keyword search, paging buttons, a create button and a confirm button. The
 * host feeds it through setters: DataFields builds the columns once, Node fills folder rows, and
 * Entities adds or updates voucher rows by ID. Paging and searching are raised as events for the
 * host to reload data, using _PageIndex and the last searched keyword. Folder rows are told apart
 * from voucher rows by comparing each row's Tag with the runtime type of _INode, so Node must be
 * set before users interact with the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using UI.Win.Forms;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// 搜索面板
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class TransactionFinanceVoucher : UserControl, IPanel, IHandler
    {
        /// <summary>
        /// The current folder node. Rows whose Tag has the same runtime type are treated as
        /// folders, and it is the target for List navigation and context menus.
        /// </summary>
        Client.Interface.INode _INode;
        #region Union Interface
        /// <summary>
        /// Returns this panel for the three interface ids it implements and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown found = null;
            switch (iid)
            {
                case InterfaceId.IUnknown: case InterfaceId.IPanel: case InterfaceId.IHandler:
                    found = this;
                    break;
            }
            return found;
        }

        /// <summary>
        /// Callers that reach this panel as an IHandler through QueryInterface get
        /// NotSupportedException from these members.
        /// </summary>
        Boolean IUnknown.Release(ref Boolean Cancel)
        {
            throw new System.NotSupportedException();
        }

        Context IHandler.Execute(Context context)
        {
            throw new System.NotSupportedException();
        }

        List<IHandler> IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Reparents the control and docks it to fill the new parent; a value that is not a Control
        /// makes the cast throw.
        /// </summary>
        object IPanel.Parent
        {
            get { return Parent; }
            set
            {
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
        }
        #endregion Union Interface

        /// <summary>
        /// 分页
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// 搜索
        /// </summary>
        public event System.EventHandler Search;

        /// <summary>
        /// Handlers receive the list view's whole SelectedItems collection, not a single row.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        #region Property
        /// <summary>
        /// Starts at 1. Only the PageCount and PageIndex setters refresh the toolbar, so the
        /// designer's page label text remains until one of them is assigned.
        /// </summary>
        int _PageCount = 1;
        /// <summary>
        /// Only stored and returned here for the host to read when it loads a page.
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        /// <summary>
        /// 总页面
        /// </summary>
        public int PageCount
        {
            // Stores the count and redraws the toolbar; PageIndex is not clamped to the new count.
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
            get { return _PageCount; }
        }
        int _PageIndex = 1;
        /// <summary>
        /// 当前页
        /// </summary>
        public int PageIndex
        {
            // Stores the index and redraws the toolbar; no range check is made.
            set
            {
                _PageIndex = value;
                RefreshPageInfo();
            }
            get
            {
                return _PageIndex;
            }
        }
        #endregion

        /// <summary>
        /// Index 1 of 5 shows "1 / 5", hides first and previous, and shows next and last. Index 5
        /// of 5 hides next and last. With a count of 1 the label and all four buttons are hidden.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = (_PageIndex != 1);
            btnPreviousPage.Visible = (_PageIndex != 1);
            btnNextPage.Visible = (_PageIndex != _PageCount);
            btnLastPage.Visible = (_PageIndex != _PageCount);
            lblPage.Visible = (_PageCount != 1);
        }
        /// <summary>
        /// 当前搜索关键词
        /// </summary>
        string _Keyword = string.Empty;
        /// <summary>
        /// 每页最大记录数量
        /// </summary>
        int _PageSize = 200;

        #region 构造函数
        /// <summary>
        /// 初始化实例
        /// </summary>
        public TransactionFinanceVoucher()
        {
            InitializeComponent();
            // Handlers and image lists are attached on Load, not in the constructor, so the
            // toolbar buttons and list events do nothing before the control first loads.
            Load += UserControl_Load;
        }
        #endregion

        #region Public
        /// <summary>
        /// 清除现存数据
        /// </summary>
        public void ClearData()
        {
            // Only rows are removed; columns stay, so a later DataFields assignment is still
            // ignored.
            lvwData.Items.Clear();
        }
        /// <summary>
        /// 数据中的字段
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            // Runs once: if any column exists, the new list is ignored. Width is integer-divided
            // by 13, so 1300 gives 100 pixels and 12 gives 0. Hidden fields still get a zero-width
            // column, and its Name is the field ID that Show matches against.
            set
            {
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (var f in value)
                {
                    var item = new ColumnHeader();
                    item.Text = f.Name;
                    item.Name = f.ID;
                    item.Width = f.Width / 13;
                    if (!f.Visible)
                    {
                        item.Width = 0;
                    }
                    if (f.Type == "N")
                    {
                        item.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(item);
                }
            }
        }

        public Client.Interface.INode Node
        {
            // Replaces all rows with one row per child, tagged with the child node and named by
            // its ID. An exception while adding a child is swallowed, so only that row is skipped.
            // A null value throws when Children is read.
            set
            {
                _INode = value;
                lvwData.Items.Clear();
                foreach (Client.Interface.INode n in _INode.Children)
                {
                    try
                    {
                        var item = lvwData.Items.Add(n.Name);
                        item.Tag = n;
                        item.Name = n.ID;
                    }
                    catch
                    {
                    }
                }
            }
            get
            {
                return _INode;
            }
        }
        /// <summary>
        /// 添加实体对象
        /// </summary>
        public List<System.Entity.Transaction.Voucher.General> Entities
        {
            // Does nothing until DataFields has created columns. Each entity is inserted or
            // updated by ID, and existing rows absent from the list are kept.
            set
            {
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (var ety in value)
                {
                    Show(ety);
                }
            }
        }

        /// <summary>
        /// Finds the row by ID case-insensitively or appends a new one. Grouping entities never get
        /// a Tag, so a new grouping row is ignored by the selection, double-click and OK handlers.
        /// A reused row keeps its old Tag. Posted and unposted vouchers get different icons.
        /// </summary>
        void Show(System.Entity.Transaction.Voucher.General ety)
        {
            var item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            if (!ety.Grouping)
            {
                item.Tag = ety;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            if (ety.Posting)
            {
                item.ImageIndex = 81;
            }
            else
            {
                item.ImageIndex = 19;
            }
            // Starts at 1 because column 0 is the item text. Existing subitems are reused,
            // otherwise a new one is appended. Columns with unknown names get an empty subitem so
            // later columns stay aligned. Example: four columns and a new row with one subitem
            // appends subitems at 1, 2 and 3.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem si = null;
                if (item.SubItems.Count > i)
                {
                    si = item.SubItems[i];
                }
                if (si == null)
                {
                    si = new ListViewItem.ListViewSubItem();
                }
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        si.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // The format pads to at least three digits: 7 becomes "007", while 1234
                        // stays "1234".
                        si.Text = ety.SN.ToString("00#");
                        break;
                    case "CreateName":
                        si.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        si.Text = ety.EmployeeName;
                        break;
                    case "Amount":
                        si.Text = ety.Amount.ToString();
                        break;
                    case "Approved":
                        si.Text = ety.Approved ? "✔" : "";
                        break;
                    default:
                        break;
                }
                if (item.SubItems.Count <= i) item.SubItems.Add(si);
            }
        }

        /// <summary>
        /// Linear scan comparing upper-cased names and returning the first match, or null when no
        /// row matches.
        /// </summary>
        ListViewItem SearchListViewItem(string Name)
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
        #endregion Public
        #region 事件处理
        /// <summary>
        /// Creates under the current node, or under the selected folder when exactly one row is
        /// selected and its Tag has the node's type. The node must expose IHandler, otherwise
        /// nothing happens. On success the returned voucher opens in an entity form.
        /// </summary>
        void btnCreateNew_Click(object sender, EventArgs e)
        {
            var node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                var item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)item.Tag;
                }
            }
            var handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if (handler == null)
            {
                return;
            }
            var ctx = new Context();
            ctx.Command = CommandType.Create;
            ctx.Parameter = false;//bool
            ctx = handler.Execute(ctx);
            if (ctx.Result == CommandResult.Success)
            {
                ShowEntity(ctx.Data as System.Entity.Transaction.Voucher.General);
            }
        }

        /// <summary>
        /// The form is shown before Current is assigned and Execute is hooked. When it raises
        /// Execute, entityForm_Execute writes the context's entity back into this list through
        /// Show.
        /// </summary>
        public void ShowEntity(System.Entity.Transaction.Voucher.General entity)
        {
            var entityForm = new EntityTransactionVoucher();
            new UI.Win.Forms.Entity(entityForm).Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// Only the first selected row is inspected. Folder rows navigate through _INode.List,
        /// other tagged rows raise ItemSelected with the whole selection, and untagged rows are
        /// ignored.
        /// </summary>
        void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            var item = lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
            }
            else
            {
                if (ItemSelected != null)
                {
                    ItemSelected(lvwData.SelectedItems);
                }
            }
        }

        void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            lvwData.MouseUp += lvwData_MouseUp;
            lvwData.DoubleClick += lvwData_DoubleClick;
            lvwData.ColumnClick += LvwData_ColumnClick;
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
        /// The order flips on every click, whichever column is clicked. ListView starts with no
        /// sorting, so the first click sorts descending. Assigning a new comparer makes the list
        /// re-sort by the clicked column.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //已经排序过的按逆顺序排序
            if (lvwData.Sorting == SortOrder.Descending)
            {
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        /// <summary>
        /// Enter runs the same path as the search button.
        /// </summary>
        void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// The trimmed text is stored before the empty check. A blank search therefore clears
        /// _Keyword, and later paging uses the Paging event instead of Search. PageIndex is not
        /// reset, so the host sees the current page.
        /// </summary>
        void btnSearch_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Runs for every row whose selection changes. The OK button is hidden first and shown
        /// again only if every selected row has a Tag and, unless AllowSelectFolder is set, none is
        /// a folder.
        /// </summary>
        void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag == null || (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// When false, folder rows cannot be confirmed; choosing them navigates into the folder
        /// instead.
        /// </summary>
        public bool AllowSelectFolder = false;

        /// <summary>
        /// If folders are not allowed, the first selected folder is opened and ItemSelected is not
        /// raised. Otherwise the whole selection is raised.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType())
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

        /// <summary>
        /// Both tabs share one list view, moved into whichever page is selected, so both tabs show
        /// the same rows. The designer places it in the recent page first.
        /// </summary>
        void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == pgBrowse.Name) //浏览
            {
                lvwData.Parent = pgBrowse;
            }
            else if (e.TabPage.Name == pgRecent.Name) //最近使用
            {
                lvwData.Parent = pgRecent;
            }
        }

        /// <summary>
        /// On right-click, selected is true when the click hit no row or an untagged row, meaning
        /// there is no row context. The menu comes from the folder under the cursor, or else from
        /// the current node, which must be a Path for the cast.
        /// </summary>
        void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool selected = item == null || item.Tag == null;
                INode node = _INode;
                if (!selected && item.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)item.Tag;
                }
                var menu = ((Path)node).ContextMenu;
                // A blank voucher is used only as the type for comparison, unless it is replaced
                // by the clicked row's voucher.
                var ety = new System.Entity.Transaction.Voucher.General();
                if (!selected)
                {
                    // For voucher rows, each menu item is tagged with the voucher; create and
                    // copy-hyperlink are hidden, open and property are shown, and query is
                    // enabled. This method never restores those settings for later clicks.
                    // UpdateContextMenu gets every item with the row text, for folder rows too.
                    foreach (MenuItem mnuItem in menu.MenuItems)
                    {
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Transaction.Voucher.General)item.Tag;
                            mnuItem.Tag = ety;
                            //新建
                            if (mnuItem.Name == CommandType.Create.ToString())
                            {
                                mnuItem.Visible = false;
                            }
                            //打开
                            if (mnuItem.Name == CommandType.Open.ToString())
                            {
                                mnuItem.Visible = true;
                            }
                            //属性
                            if (mnuItem.Name == CommandType.Property.ToString())
                            {
                                mnuItem.Visible = true;
                            }
                            //查询
                            if (mnuItem.Name == CommandType.Query.ToString())
                            {
                                mnuItem.Enabled = true;
                            }
                            //复制超链接
                            if (mnuItem.Name == CommandType.CopyHyperlink.ToString())
                            {
                                mnuItem.Visible = false;
                            }
                        }
                        Program.UpdateContextMenu(mnuItem, item.Text);
                    }
                }
                // An empty menu is not shown.
                if (menu.MenuItems.Count > 0)
                {
                    menu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        Context entityForm_Execute(Context context)
        {
            // Reflects the entity form's result into the list by inserting or updating the row
            // with the same ID. It returns no context.
            Show((System.Entity.Transaction.Voucher.General)context.Entity);
            return null;

        }

        /// <summary>
        /// These handlers set _PageIndex directly, bypassing the setter, so the label and buttons
        /// only update when the host assigns PageIndex or PageCount. A Paging handler must be
        /// attached, because the event is raised without a null check.
        /// </summary>
        void btnFirstPage_Click(object sender, EventArgs e)
        {
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1: from page 1 it goes to 0 and back to 1, and the reload is still
            // requested.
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
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at the page count: from 5 of 5 it goes to 6 and back to 5, and the reload is
            // still requested.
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
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        void btnLastPage_Click(object sender, EventArgs e)
        {
            _PageIndex = _PageCount;
            //_Keyword 如果有值表示当前在搜索状态中
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);//调用的地方再取值 _PageIndex
            }
            else
            {
                if (Search != null)
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }
        public string Keyword
        {
            // Only fills and selects the text box; _Keyword changes when a search runs, so the
            // getter returns the last searched keyword. A null value throws at Trim.
            set
            {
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

        void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Blank or whitespace-only text keeps the search button disabled, matching the empty
            // check in btnSearch_Click.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
        #endregion 事件处理
    }
}
