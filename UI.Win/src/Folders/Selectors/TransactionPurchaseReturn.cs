/*
 * A WinForms user control that lists purchase-return trade entities, and the child nodes of a
 * managed node, in one ListView, and lets the user select, create, search and page through them.
 * Columns must be set through DataFields before Entities is assigned, because Entities does
 * nothing while the list has no columns. Show then adds a row, or updates the row whose name
 * matches the entity ID. The four page buttons and the search box share _PageIndex, _PageCount and
 * _Keyword: each button moves the index, then raises Paging when no keyword is stored, or Search
 * with the stored keyword otherwise. A row whose Tag has the same runtime type as _INode counts as
 * a folder and is opened through _INode.List; other rows are handed to the host through
 * ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// 采购退货单数据选择器
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class TransactionPurchaseReturn : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, Infrastructure.IHandler
    {
        #region Members

        /// <summary>
        /// 当前管理的节点
        /// </summary>
        private Client.Interface.INode _INode;

        /// <summary>
        /// true 允许选择文件夹，否则只能选择存放的对像
        /// </summary>
        public bool AllowSelectFolder = false;

        /// <summary>
        /// 设置数据表格中的列
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // The columns are fixed by the first non-empty list; once any column exists, later
                // assignments are ignored.
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (System.Entity.General.FieldEntry item in value)
                {
                    ColumnHeader column = new ColumnHeader();
                    column.Text = item.Name;
                    // The column Name holds the field ID, which is what the switch in Show matches
                    // on to fill each cell.
                    column.Name = item.ID;
                    // Integer division, so a Width of 1300 gives a 100-pixel column and any Width
                    // below 13 gives 0.
                    column.Width = item.Width / 13;
                    // Hidden fields stay as zero-width columns rather than being skipped, so
                    // column indexes still line up with subitem indexes in Show.
                    if (!item.Visible)
                    {
                        column.Width = 0;
                    }
                    // Fields of type "N" are right-aligned; all other types keep the default
                    // alignment.
                    if (item.Type == "N")
                    {
                        column.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// 当前管理的节点
        /// </summary>
        public Client.Interface.INode Node
        {
            set
            {
                // The value must not be null, since its Children are read right away. The list is
                // rebuilt from scratch on every assignment.
                _INode = value;
                lvwData.Items.Clear();
                foreach (Client.Interface.INode node in _INode.Children)
                {
                    // Any exception while adding one child is swallowed and only that child is
                    // left out.
                    try
                    {
                        // Each child row keeps the child node in Tag. Later handlers compare the
                        // Tag's type with _INode's type to recognise these rows as folders.
                        ListViewItem item = lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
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
        /// 含有数据列表
        /// </summary>
        public List<System.Entity.Transaction.Trade.General> Entities
        {
            set
            {
                // Without columns the entities are silently dropped, so DataFields must be
                // assigned first.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                // Rows already in the list stay; an entity whose ID matches an existing row
                // updates that row instead of adding a second one. Call ClearData first to replace
                // the list.
                foreach (System.Entity.Transaction.Trade.General item in value)
                {
                    Show(item);
                }
            }
        }
        #endregion Members

        #region Methods

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// 显示对像到视图控件中
        /// </summary>
        /// <param name="ety"></param>
        private void Show(System.Entity.Transaction.Trade.General ety)
        {
            // Rows are keyed by entity ID, compared case-insensitively, so showing the same entity
            // twice updates its row in place.
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            // For grouping entities the Tag is left alone, so a new row keeps a null Tag;
            // double-click, selection and the context menu then treat that row as inert.
            if (!ety.Grouping)
            {
                item.Tag = ety;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            // Both numbers are indexes into the IconResources image list attached to the view in
            // Load.
            if (ety.Posting)
            {
                item.ImageIndex = 81;
            }
            else
            {
                item.ImageIndex = 19;
            }
            // Starts at 1 because column 0 shows the item's own Text. SubItems[0] is the item
            // itself, so SubItems[i] belongs to column i.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                // A missing subitem is created here and appended after the switch. Because i rises
                // one by one, each append lands exactly at index i.
                if (subItem == null)
                {
                    subItem = new ListViewItem.ListViewSubItem();
                }
                // Columns whose Name matches no case are left with an empty or unchanged cell.
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        subItem.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // The "00#" format pads to at least three digits: 7 becomes "007" and 1234
                        // stays "1234".
                        subItem.Text = ety.SN.ToString("00#");
                        break;
                    case "CreatorName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        subItem.Text = ety.EmployeeName;
                        break;
                    case "Amount":
                        subItem.Text = ety.Amount.ToString();
                        break;
                    case "AuditorName":
                        subItem.Text = ety.AuditorName;
                        break;
                    case "CompanyName":
                        subItem.Text = ety.CompanyName;
                        break;
                    case "OrganizationName":
                        subItem.Text = ety.OrganizationName;
                        break;
                    case "Approved":
                        subItem.Text = ety.Approved ? "✔" : "";
                        break;
                }
                // Existing subitems were changed in place, so only newly created ones need adding.
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }
        }

        /// <summary>
        /// 查找视图中相同名称的对象
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                // The parameter is named Name, but Show passes the entity ID, which is also what
                // row names are set to.
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        #endregion Methods

        #region User_Actions
        public TransactionPurchaseReturn()
        {
            InitializeComponent();
            // All event handlers are attached in UserControl_Load rather than here.
            Load += new EventHandler(UserControl_Load);
        }
        object Client.Interface.IUnknown.QueryInterface(Client.Interface.InterfaceId iid)
        {
            Client.Interface.IUnknown result = null;
            // Returns this for the unknown, message-handler and panel ids, and null for every
            // other id.
            switch (iid)
            {
                case Client.Interface.InterfaceId.UNKNOWN:
                case Client.Interface.InterfaceId.MESSAGEHANDLER:
                case Client.Interface.InterfaceId.PANEL:
                    result = this;
                    break;
            }
            return result;
        }

        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }


        #region IPanel 成员

        object Client.Interface.IPanel.Parent
        {
            set
            {
                // The value must be a Control, or the cast throws. The control is then docked to
                // fill its new parent.
                Parent = (Control)value;
                Dock = System.Windows.Forms.DockStyle.Fill;
            }
            get
            {
                return Parent;
            }
        }

        #endregion IPanel 成员
        #region IHandler 成员

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            throw new NotSupportedException();
        }
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }
        #endregion IHandler 成员

        #region StaticAction
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The new entity goes under the current node, unless exactly one row is selected and
            // that row holds a folder node.
            Client.Interface.INode item = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem node = lvwData.SelectedItems[0];
                if (node.Tag != null && node.Tag.GetType() == _INode.GetType())
                {
                    item = (Client.Interface.INode)node.Tag;
                }
            }
            // The target must implement IUnknown for this cast. If the target has no message
            // handler, nothing happens.
            Infrastructure.IHandler msg = (Infrastructure.IHandler)((Client.Interface.IUnknown)item).QueryInterface(Client.Interface.InterfaceId.MESSAGEHANDLER);
            if (msg == null)
            {
                return;
            }
            Infrastructure.Context c = new Infrastructure.Context();
            c.Command = Infrastructure.CommandType.New;
            // Runs the New command through the node's handler.
            c.Parameter = false;
            c = msg.Execute(c);
            if (c.Result == Infrastructure.CommandResult.Succeed)
            {
                // If Data is not a trade General, the as-cast hands null to ShowEntity.
                ShowEntity(c.Data as System.Entity.Transaction.Trade.General);
            }
        }

        public void ShowEntity(System.Entity.Transaction.Trade.General entity)
        {
            // The editor form is wrapped in a Forms.Entity host and shown. Its Execute event is
            // routed to entityForm_Execute, so saved edits come back into this list through Show.
            Forms.EntityTransactionTrade entityForm = new Forms.EntityTransactionTrade();
            Forms.Entity entityMDI = new Forms.Entity(entityForm);
            entityMDI.Show();
            entityForm.Current = entity;
            entityForm.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            // Double-click does nothing with no selection or on an untagged row. A folder row
            // opens that node through _INode.List. Any other row raises ItemSelected with the
            // whole selection.
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((Client.Interface.INode)item.Tag);
                return;
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// 当窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Load(object sender, EventArgs e)
        {
            // Details view with full-row selection is what lets the columns built by DataFields
            // and the subitems filled by Show appear as a grid.
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);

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
            // Both image lists point to the shared icon list that the ImageIndex values in Show
            // index into.
            lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The default Sorting is None, so the first header click gives Descending and each
            // later click flips the order. One direction is shared by all columns, whichever
            // column was clicked.
            if (lvwData.Sorting == SortOrder.Descending)
            {
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            // Assigning a comparer makes the ListView re-sort with it, using the clicked column
            // index.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }


        void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the keyword box acts like clicking the search button.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 查找事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the empty check. Searching with a blank box therefore
            // clears _Keyword, and the page buttons go back to raising Paging instead of Search.
            // The page index is not reset here.
            _Keyword = txtKeyword.Text.Trim();
            if (String.IsNullOrEmpty(_Keyword))
            {
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }


        /// <summary>
        /// 响应选择对像事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is hidden first, and comes back only when every selected row has a Tag. With
            // AllowSelectFolder false, none of those Tags may be a folder node.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                //如果选择对像含有文件夹并且不允许选择文件夹,退出
                if (item.Tag == null || (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// 响应选择对像事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOK_Click(object sender, EventArgs e)
        {
            // The Tag is read without a null check, which relies on the selection handler enabling
            // OK only when every selected row is tagged.
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            // When folders may not be chosen, the first selected folder is opened and no selection
            // is reported.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                //如果选择对像含有文件夹并且不允许选择文件夹,进入下一级节点
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((Client.Interface.INode)item.Tag);
                    return;
                }
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// 最近使用 / 浏览 切换时，视图显示切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // Only one ListView exists; it is moved between the two tab pages, so both tabs show
            // the same rows.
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


        /// <summary>
        /// 弹出命令菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-clicking empty space or an untagged row shows the current node's menu. A
                // folder row shows that folder's menu. In both cases the node must be castable to
                // Path.
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool IsMainMenu = item == null || item.Tag == null;
                Client.Interface.INode node = _INode;
                if (!IsMainMenu && item.Tag.GetType() == _INode.GetType())
                {
                    node = (Client.Interface.INode)item.Tag;
                }
                ContextMenu menu = ((Path)node).ContextMenu;
                // This new General exists only so its runtime type can be compared with each row's
                // Tag.
                System.Entity.Transaction.Trade.General ety = new System.Entity.Transaction.Trade.General();
                if (!IsMainMenu)
                {
                    foreach (MenuItem m in menu.MenuItems)
                    {
                        // For entity rows, each menu item gets the entity as its Tag. New and
                        // Options are hidden, Paste and PasteLink are shown, and Rename is
                        // enabled.
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Transaction.Trade.General)item.Tag;
                            m.Tag = ety;
                            if (m.Name == Infrastructure.CommandType.New.ToString())
                            {
                                m.Visible = false;
                            }
                            if (m.Name == Infrastructure.CommandType.Paste.ToString() || m.Name == Infrastructure.CommandType.PasteLink.ToString())
                            {
                                m.Visible = true;
                            }
                            if (m.Name == Infrastructure.CommandType.Rename.ToString())
                            {
                                m.Enabled = true;
                            }
                            if (m.Name == Infrastructure.CommandType.Options.ToString())
                            {
                                m.Visible = false;
                            }
                        }
                        // Called for every menu item of any tagged row, folders included, with the
                        // row's text.
                        Program.UpdateContextMenu(m, item.Text);
                    }
                }
                // An empty menu is not shown at all.
                if (menu.MenuItems.Count > 0)
                {
                    menu.Show(this, new Point(e.X, e.Y));
                }
            }
        }
        /// <summary>
        /// 对像编辑窗体处理事件
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            // Refreshes or adds the edited entity's row through Show, matched by ID, and returns
            // null to the editor.
            Show((System.Entity.Transaction.Trade.General)context.Entity);
            return null;
        }

        /// <summary>
        /// 导航第一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnFirstPage_Click(object sender, EventArgs e)
        {
            // The page handlers write _PageIndex directly rather than through PageIndex, so the
            // label and button visibility change only when the host sets PageIndex or PageCount.
            _PageIndex = 1;
            if (String.IsNullOrEmpty(_Keyword))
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

        /// <summary>
        /// 导航上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnPreviousPage_Click(object sender, EventArgs e)
        {
            _PageIndex--;
            // Clamps at the first page, so clicking Previous on page 1 keeps index 1 and still
            // raises the event.
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            if (String.IsNullOrEmpty(_Keyword))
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

        /// <summary>
        /// 导航下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnNextPage_Click(object sender, EventArgs e)
        {
            _PageIndex++;
            // Clamps at the last page: with _PageCount 5, clicking Next on page 5 keeps index 5.
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            if (String.IsNullOrEmpty(_Keyword))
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

        /// <summary>
        /// 导航最后页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnLastPage_Click(object sender, EventArgs e)
        {
            // Jumps straight to _PageCount, which stays 1 until the host sets PageCount.
            _PageIndex = _PageCount;
            if (String.IsNullOrEmpty(_Keyword))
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


        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            set
            {
                // The setter fills the text box and selects its text, but leaves _Keyword alone;
                // the getter returns the last searched keyword until a search runs. A null value
                // throws.
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                // The selection length uses the untrimmed value, so for padded input it can exceed
                // the trimmed text.
                txtKeyword.SelectionLength = value.Length;
            }
            get
            {
                return _Keyword;
            }
        }

        /// <summary>
        /// 当输入文本修改变时允许按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search is enabled only while the box holds text that is not just whitespace.
            btnSearch.Enabled = !String.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        #endregion StaticAction
        /// <summary>
        /// 常规分页事件
        /// </summary>
        public event EventHandler Paging;

        /// <summary>
        /// 查找分页事件
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// 选择后发生的事件
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        /// 页总数
        /// </summary>
        public int PageCount
        {
            // Setting PageCount or PageIndex refreshes the page label and navigation buttons at
            // once.
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
            get
            {
                return _PageCount;
            }
        }
        /// <summary>
        /// 页当前页索引
        /// </summary>
        public int PageIndex
        {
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
        /// <summary>
        /// 一页显示记录数
        /// </summary>
        public int PageSize
        {
            set
            {
                // The page size is only stored and read back; nothing in this control uses it.
                _PageSize = value;
            }
            get
            {
                return _PageSize;
            }
        }
        private int _PageCount = 1;
        private int _PageIndex = 1;
        private string _Keyword = string.Empty;
        private int _PageSize = 200;


        private void RefreshPageInfo()
        {
            // With _PageIndex 1 and _PageCount 5 the label reads "1 / 5": First and Previous are
            // hidden, and Next and Last are shown.
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = (_PageIndex != 1);
            btnPreviousPage.Visible = (_PageIndex != 1);
            btnNextPage.Visible = (_PageIndex != _PageCount);
            btnLastPage.Visible = (_PageIndex != _PageCount);
            // With only one page, the label and all four navigation buttons are hidden.
            lblPage.Visible = (_PageCount != 1);
        }
        #endregion User_Actions
    }
}
