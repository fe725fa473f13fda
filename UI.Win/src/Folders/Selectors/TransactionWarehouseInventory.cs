/*
 * Shows inventory transaction documents in a list view that a host panel fills, pages and
 * searches, and lets the user open, create or pick entries. The host must assign DataFields before
 * Entities, because rows are only built once columns exist; Node lists a folder's children
 * instead. Rows whose Tag has the same runtime type as the current node count as folders, and
 * every other tagged row counts as an entity. User actions raise the Paging, Search and
 * ItemSelected events for the host to handle, and the stored keyword decides which event the page
 * buttons raise. Creating a document goes through the node's IHandler and opens an entity form
 * whose Execute event writes the saved entity back into its row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Inventory = System.Entity.Transaction.Inventory.General;
using UI.Win.Resources;
using UI.Win.Forms;
using System.Comingsoft;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// 显示和选择业务单据。
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TransactionWarehouseInventory : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, Infrastructure.IHandler
    {
        /// <summary>
        /// 节点
        /// </summary>
        private Client.Interface.INode _INode = null;

        /// <summary>
        /// When false, folder rows can't be picked with the OK button: the OK button stays hidden
        /// for them, and clicking it opens the folder instead.
        /// </summary>
        public bool AllowSelectFolder = false;

        /// <summary>
        /// 页码总数
        /// </summary>
        private int _PageCount = 1;

        /// <summary>
        /// 当前页码
        /// </summary>
        private int _PageIndex = 1;

        /// <summary>
        /// 搜索关键字
        /// </summary>
        private string _Keyword = string.Empty;


        /// <summary>
        /// Default number of records per page, exposed through PageSize.
        /// </summary>
        private int _PageSize = 200;

        /// <summary>
        /// 初始化<see cref="TransactionWarehouseInventory"/>
        /// </summary>
        public TransactionWarehouseInventory()
        {
            // Builds the designer layout, in which the OK and search buttons start disabled and
            // the OK button starts hidden.
            InitializeComponent();

            // All other event handlers are wired in UserControl_Load, so the controls have no
            // behaviour until the control is loaded.
            this.Load += new EventHandler(UserControl_Load);

        }

        #region IPanel and IUnknown

        /// <summary>
        /// 查询当前对象支持的接口
        /// </summary>
        object Client.Interface.IUnknown.QueryInterface(Client.Interface.InterfaceId iid)
        {
            // Hands out this same object for the three supported interface ids; any other id gets
            // null, and callers such as btnCreateNew_Click check for that.
            switch (iid)
            {
                case Client.Interface.InterfaceId.IUnknown:
                case Client.Interface.InterfaceId.IHandler:
                case Client.Interface.InterfaceId.IPanel:
                    return this;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 设置或获取面板的父对象
        /// </summary>
        Object Client.Interface.IPanel.Parent
        {
            get
            {
                // Returns the WinForms parent control.
                return this.Parent;
            }
            set
            {
                // The value is cast to Control, so a non-control object throws
                // InvalidCastException before the docking is applied.
                this.Parent = (Control)value;
                // Fills the new parent so the panel resizes with its host.
                this.Dock = DockStyle.Fill;
            }
        }

        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            // Always agrees to be released and leaves Cancel unchanged.
            return true;
        }

        /// <summary>
        /// The panel handles no commands itself; its folder does.
        /// </summary>
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // Returns the incoming context unchanged.
            return context;
        }

        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            // There are no child handlers, so this returns null rather than an empty list.
            get { return null; }
        }

        #endregion

        #region 公开方法或过程

        /// <summary>
        /// 清空显示的所有数据
        /// </summary>
        public void ClearData()
        {
            // Removes rows only; the columns built by DataFields stay.
            lvwData.Items.Clear();
        }

        /// <summary>
        /// 设置要显示的数据字段
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // Columns are built only on the first assignment, and every later set is ignored,
                // so field layout can't be changed once shown.
                if (lvwData.Columns.Count > 0) { return; }//不重复显示列

                foreach (System.Entity.General.FieldEntry fd in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = fd.Name;
                    ch.Name = fd.ID;
                    // Field widths are scaled down by integer division, for example 1300 gives a
                    // column of 100 pixels and anything below 13 gives 0.
                    ch.Width = fd.Width / 13;
                    // Hidden fields still get a zero-width column, so column indexes keep matching
                    // the field list that Show relies on.
                    if (!fd.Visible) { ch.Width = 0; }
                    // Fields typed "N" are right-aligned.
                    if (fd.Type == "N") { ch.TextAlign = HorizontalAlignment.Right; }
                    lvwData.Columns.Add(ch);
                }
            }
        }


        /// <summary>
        /// 当前节点对象值
        /// </summary>
        public Client.Interface.INode Node
        {
            get
            {
                return _INode;
            }
            set
            {
                // Every handler that tells folders from entities compares against this node's
                // runtime type, so it must be set before the user interacts with the list.
                _INode = value;
                lvwData.Items.Clear();
                // Each child of the node becomes one row holding the child as its Tag and its ID
                // as the row name.
                foreach (Client.Interface.INode node in _INode.Children)
                {
                    // An exception for one child is swallowed, so only that row is skipped and the
                    // rest still list.
                    try
                    {
                        ListViewItem li = lvwData.Items.Add(node.Name);
                        li.Tag = node;
                        li.Name = node.ID;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 显示数据集合
        /// </summary>
        public List<Inventory> Entities
        {

            set
            {
                // Entities are dropped if DataFields has not built columns yet.
                if (lvwData.Columns.Count == 0) { return; }

                foreach (Inventory ety in value)
                {
                    // Rows are matched by ID, so assigning the same entities again updates rows in
                    // place instead of adding duplicates.
                    Show(ety);
                }
            }

        }

        /// <summary>
        /// 显示当前数据
        /// </summary>
        /// <param name="ety">类型Entity</param>
        private void Show(Inventory ety)
        {
            // Looks up an existing row by ID; only when none matches is a new row appended.
            ListViewItem li = SearchListViewItem(ety.ID);
            if (li == null)
            {
                //新建项
                li = lvwData.Items.Add(ety.Name);
            }

            // Group entries get no Tag, so on a new row it stays null, which blocks them from OK,
            // double-click and the entity context menu.
            if (!ety.Grouping)//不是组
            {
                li.Tag = ety;
            }

            li.Name = ety.ID;
            li.Text = ety.Name;

            // The icon is chosen by the Posting flag.
            if (ety.Posting)
            {
                li.ImageIndex = 81;
            }
            else
            {
                li.ImageIndex = 19;
            }

            // Starts at 1 because column 0 is the row's own text, which holds the name.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvs = null;
                // Reuses an existing sub-item on refresh; otherwise a new one is created and
                // appended below.
                if (li.SubItems.Count > i) { lvs = li.SubItems[i]; }
                if (lvs == null) { lvs = new ListViewItem.ListViewSubItem(); }//新建项

                // Columns are matched by the field ID given to DataFields; an ID not listed here
                // leaves the cell blank.
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime": lvs.Text = ety.Datetime.ToLongDateString(); break;
                    // The serial number is padded to at least three digits, for example 7 becomes
                    // "007" and 1234 stays "1234".
                    case "SN": lvs.Text = ety.SN.ToString("00#"); break;
                    case "CreatorName": lvs.Text = ety.CreatorName; break;
                    case "EmployeeName": lvs.Text = ety.EmployeeName; break;
                    case "Amount": lvs.Text = ety.Amount.ToString(); break;
                    case "AuditorName": lvs.Text = ety.AuditorName; break;
                    case "RepertoryName": lvs.Text = ety.RepertoryName; break;
                    case "OrganizationName": lvs.Text = ety.OrganizationName; break;
                    case "Comment": lvs.Text = ety.Comment; break;
                    // Approved shows a tick, otherwise an empty cell.
                    case "Approved": lvs.Text = ety.Approved ? "✔" : ""; break;
                }
                // Only appends when the row doesn't have this sub-item yet, keeping sub-item i
                // aligned with column i.
                if (li.SubItems.Count <= i) { li.SubItems.Add(lvs); }
            }
        }

        /// <summary>
        /// 搜索ListView项，从表格中
        /// </summary>
        /// <param name="Name">搜索关键字</param>
        /// <returns>ListView项</returns>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem li in lvwData.Items)
            {
                // IDs are compared case-insensitively by upper-casing both sides, and the first
                // match wins.
                if (li.Name.ToUpper() == Name.ToUpper())
                {
                    return li;
                }
            }

            return null;
        }

        #endregion

        #region 自身控件的事件句柄

        /// <summary>
        /// 当单击上下文菜单“+新建”菜单项时
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The new document goes under the current node unless exactly one row is selected and
            // it is a folder, in which case that folder is used.
            Client.Interface.INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem li = lvwData.SelectedItems[0];
                if ((li.Tag != null) && (li.Tag.GetType() == _INode.GetType()))
                {
                    node = (Client.Interface.INode)li.Tag;
                }
            }

            // The node is asked for its IHandler; a node without one ends the command quietly.
            Infrastructure.IHandler handler = (Infrastructure.IHandler)((Client.Interface.IUnknown)node).QueryInterface(Client.Interface.InterfaceId.IHandler);
            if (handler == null) { return; }

            Infrastructure.Context context = new Infrastructure.Context();
            context.Command = Infrastructure.CommandType.New;
            context.Parameter = false;
            // The handler replaces the context with its result.
            context = handler.Execute(context);

            if (context.Result == Infrastructure.CommandResult.Success)
            {
                // Only a successful New opens the form, and Data is passed as Inventory, or as
                // null if it is some other type.
                ShowEntity(context.Data as Inventory);
            }
        }
        /// <summary>
        /// 显示当前单据信息
        /// </summary>
        /// <param name="entity">库存事务</param>
        public void ShowEntity(Inventory entity)
        {
            EntityTransactionInventory frm = new EntityTransactionInventory();
            // The form is shown before Current is set and before Execute is hooked.
            new UI.Win.Forms.Entity(frm).Show();
            frm.Current = entity;
            // When the form raises Execute, entityForm_Execute redraws the matching row in this
            // list.
            frm.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// 当双击列表项时
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row is used.
            if (lvwData.SelectedItems.Count == 0) { return; }
            ListViewItem li = lvwData.SelectedItems[0];
            // Rows without a Tag, such as groups, do nothing.
            if (li.Tag == null) { return; }

            if (li.Tag.GetType() == _INode.GetType())
            {
                // A folder row asks the current node to list that folder.
                _INode.List((Client.Interface.INode)li.Tag);
            }
            else
            {
                if (ItemSelected != null)
                {
                    // An entity row is reported to the host with the whole selection.
                    ItemSelected(lvwData.SelectedItems);
                }
            }

        }

        /// <summary>
        /// 当窗体加载时
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            // Details view is needed for the columns and sub-items filled by Show to appear.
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

            //
            //使用来自资源管理器窗体的图标
            //
            lvwData.SmallImageList = IconResources.ImageList;
            // Both lists use the shared icon set that the ImageIndex values in Show refer to.
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Each header click flips the order; the first click, from the default None, gives
            // Descending.
            if (lvwData.Sorting == System.Windows.Forms.SortOrder.Descending)
            {
                lvwData.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = System.Windows.Forms.SortOrder.Descending;
            }

            // Assigning a new sorter makes the list re-sort at once by the clicked column index.
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);

        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box runs the same search as the search button.
            if (e.KeyCode == Keys.Enter)
            {
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 搜索当前信息
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the empty check, so searching with a blank box resets
            // it to empty and the page buttons go back to raising Paging.
            _Keyword = txtKeyword.Text.Trim();

            if (string.IsNullOrEmpty(_Keyword))
            {
                return;
            }

            if (this.Search != null)
            {
                // The page index is left as is; the handler reads PageIndex and the keyword to
                // load results.
                this.Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// 当列表项被选择时
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Hides OK first, so any early return below leaves it hidden.
            btnOK.Visible = false;
            btnOK.Enabled = false;

            // With nothing selected OK stays hidden.
            if (lvwData.SelectedItems.Count == 0) { return; }

            foreach (ListViewItem li in lvwData.SelectedItems)
            {
                // OK stays hidden if any selected row has no Tag, or is a folder and folders may
                // not be picked.
                if ((li.Tag == null) || ((li.Tag.GetType() == _INode.GetType()) && (!AllowSelectFolder))) { return; }
            }

            // Reached only when every selected row is an entity, or a folder while folders are
            // allowed.
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// 当单击确定按钮时
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing happens with an empty selection.
            if (lvwData.SelectedItems.Count == 0) { return; }
            foreach (ListViewItem li in lvwData.SelectedItems)
            {
                // The first folder row found while folders are not allowed is opened instead of
                // selected, and nothing is reported.
                if ((li.Tag.GetType() == _INode.GetType()) && (!AllowSelectFolder))
                {
                    _INode.List((Client.Interface.INode)li.Tag);
                    return;
                }
            }

            if (ItemSelected != null)
            {
                // Otherwise the whole selection goes to the host.
                ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// 当选择视图时
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // A single list view is moved between the two tabs, so both pages show the same rows;
            // tabs are matched by name.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
            }
            else if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }

        /// <summary>
        /// 当在列表项上按下鼠标时
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewItem li = lvwData.HitTest(e.X, e.Y).Item;
                // A click on empty space or on an untagged row counts as empty, and the menu is
                // then left as it is.
                bool bEmpty = (li == null) || (li.Tag == null);

                // The menu comes from the clicked folder, or from the current node for entity rows
                // and empty space.
                Client.Interface.INode node = _INode;
                if ((!bEmpty) && (li.Tag.GetType() == _INode.GetType()))
                {
                    node = (Client.Interface.INode)li.Tag;
                }
                //
                //显示上下文菜单
                //
                ContextMenu cm = ((Path)node).ContextMenu;
                // A blank instance supplies the Inventory type for the check below, and it is
                // replaced by the row's entity when that matches.
                Inventory entity = new Inventory();
                if (!bEmpty)
                {
                    foreach (MenuItem mi in cm.MenuItems)
                    {
                        // Only rows whose Tag is exactly Inventory get their menu items tagged and
                        // their commands adjusted.
                        if (li.Tag.GetType() == entity.GetType())
                        {
                            entity = (Inventory)li.Tag;
                            mi.Tag = entity;

                            // For an entity row New and Print are hidden, Delete and Save shown,
                            // and Lookup enabled.
                            if (mi.Name == Infrastructure.CommandType.New.ToString())
                            {
                                mi.Visible = false; //+新建
                            }

                            if (mi.Name == Infrastructure.CommandType.Delete.ToString())
                            {
                                mi.Visible = true; //-删除
                            }

                            if (mi.Name == Infrastructure.CommandType.Save.ToString())
                            {
                                mi.Visible = true; //保存S
                            }

                            if (mi.Name == Infrastructure.CommandType.Lookup.ToString())
                            {
                                mi.Enabled = true; //确定V
                            }

                            if (mi.Name == Infrastructure.CommandType.Print.ToString())
                            {
                                mi.Visible = false; //打印P
                            }
                        }
                        // Runs for every item of any non-empty row, folders included, passing the
                        // row text.
                        Program.UpdateContextMenu(mi, li.Text);
                    }
                }
                // The menu opens at the mouse position only when it has items.
                if (cm.MenuItems.Count > 0) { cm.Show(this, new System.Drawing.Point(e.X, e.Y)); }


            }
        }

        /// <summary>
        /// 当父窗体接收Execute事件信息时
        /// </summary>
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            // Redraws the row whose ID matches the entity in the context, adding a row if none
            // matches.
            Show((Inventory)context.Entity);
            // Returns null instead of a context.
            return null;
        }

        #endregion

        #region 自定义事件和句柄

        /// <summary>
        /// Raised by the page buttons when no keyword is stored.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Raised by the search button, by Enter, and by the page buttons while a keyword is
        /// stored.
        /// </summary>
        public event EventHandler Search;
        /// <summary>
        /// Receives the selected rows from OK or double-click.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        /// 查阅数据分页时每页显示记录数
        /// </summary>
        public int PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                // Only stored here; the control shows no records itself based on this value.
                _PageSize = value;
            }
        }

        #region 分页实现代码

        /// <summary>
        /// 总页码数
        /// </summary>
        public int PageCount
        {
            get
            {
                return _PageCount;
            }
            set
            {
                // Setting either page property refreshes the label and buttons, but the page
                // buttons change the index directly without refreshing, so the host must set
                // PageIndex or PageCount after loading a page.
                _PageCount = value;
                RefreshPageInfo();
            }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get
            {
                return _PageIndex;
            }
            set
            {
                _PageIndex = value;
                RefreshPageInfo();
            }
        }

        /// <summary>
        /// 刷新当前页码信息
        /// </summary>
        private void RefreshPageInfo()
        {
            // For page 1 of 5 the label reads "1 / 5", first and previous are hidden, and next and
            // last are shown; on page 3 all four are shown.
            lblPage.Text = _PageIndex.ToString() + " / " + _PageCount.ToString();
            btnFirstPage.Visible = (_PageIndex != 1);
            btnPreviousPage.Visible = (_PageIndex != 1);
            btnNextPage.Visible = (_PageIndex != _PageCount);
            btnLastPage.Visible = (_PageIndex != _PageCount);
            // With one page the label and all four buttons are hidden.
            lblPage.Visible = (_PageCount != 1);
        }

        /// <summary>
        /// 当单击“首页”按钮时
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Jumps to page 1 and asks the host to reload, by search if a keyword is stored, else
            // by paging.
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        /// <summary>
        /// 当单击“前页”按钮时
        /// </summary>
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            _PageIndex--;
            // Clamped so page 1 stays 1, and the event is still raised.
            if (_PageIndex < 1) { _PageIndex = 1; }

            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        /// <summary>
        /// 当单击“后页”按钮时
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            _PageIndex++;
            // Clamped at the page count, so on the last page the same page is requested again.
            if (_PageIndex > _PageCount) { _PageIndex = _PageCount; }

            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(_Keyword));
                }
            }

        }

        /// <summary>
        /// 当单击“最末页”按钮时
        /// </summary>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Jumps to the last known page count.
            _PageIndex = _PageCount;

            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        #endregion

        /// <summary>
        /// 设置控件文本内容
        /// </summary>
        public string Keyword
        {
            set
            {
                // Writes only the text box; the stored keyword changes on the next search, and the
                // text change enables or disables the search button.
                txtKeyword.Text = value.Trim();

                txtKeyword.Focus();
                // Selects the text from the start so typing replaces it.
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
            get
            {
                // Returns the last searched keyword, which can differ from what the box now shows.
                return _Keyword;
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search is enabled only when the box holds more than whitespace.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        #endregion
        
    }
}
