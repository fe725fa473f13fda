/*
 * Shows the child folders of a navigation node and a page of finance bills in one ListView, and
 * lets the user page, search, create, open and pick rows. The host assigns DataFields first to
 * build the columns, then Node to list folders, then Entities to add or update bill rows by ID.
 * Page and search buttons move the page index and raise Paging or Search so the host can reload;
 * assigning PageIndex or PageCount redraws the pager. A row counts as a folder when its Tag has
 * the same runtime type as the current node. Double-click and OK either open that folder through
 * the node's List or raise ItemSelected.
 */
using System;
using System.Windows.Forms;
using System.Entity;
using System.Entity.Transaction;
using System.Entity.Transaction.Bill;
using Client.Interface;
using UI.Win.Forms;
using UI.Win.Controls;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// The control answers the host's interface queries as an IUnknown, IPanel and IHandler. Folder
    /// rows carry an INode in Tag and bill rows carry the bill entity.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public class TransactionFinanceBill : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, Infrastructure.IHandler
    {
        /// <summary>
        /// When true, folder rows count as selectable for the OK button, and OK raises ItemSelected
        /// for them instead of opening them. Double-click opens folders either way.
        /// </summary>
        public bool AllowSelectFolder;

        private int _PageCount = 1;

        /// <summary>
        /// Only stored here; nothing in this control reads it apart from the getter.
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
            }
        }
        /// <summary>
        ///     页数
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            // Assigning this redraws the page label and navigation buttons.
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
        }

        // 实现PageIndex
        private int _PageIndex = 1;

        /// <summary>
        ///     页码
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
        /// Example: page 1 of 3 shows "1 / 3", hides first and previous, and shows next and last.
        /// Page 1 of 1 hides all four buttons and the label.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;

            btnFirstPage.Visible = _PageIndex != 1;
            btnPreviousPage.Visible = _PageIndex != 1;
            btnNextPage.Visible = _PageIndex != _PageCount;
            btnLastPage.Visible = _PageIndex != _PageCount;
            lblPage.Visible = _PageCount != 1;
        }

        /// <summary>
        /// Last trimmed search text. While it is non-empty, the page buttons raise Search with it
        /// instead of Paging, so later pages keep the filter.
        /// </summary>
        private string _Keyword = string.Empty;
        private int _PageSize = 200;

        public event EventHandler Paging;
        public event EventHandler Search;
        /// <summary>
        /// Receives the whole selected-items collection, not only the first row.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        ///     构造函数
        /// </summary>
        public TransactionFinanceBill()
        {
            InitializeComponent();
            // Handlers are wired in Load rather than here, so the toolbar and list respond only
            // once the control has loaded.
            Load += UserControl_Load;
        }

        /// <summary>
        /// Returns this for the three supported ids and null for any other.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown result = null;
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                case InterfaceId.IPanel:
                    result = this;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Always lets the host release the panel and never sets Cancel.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            return null;
        }

        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { return null; }
        }
        object IPanel.Parent
        {
            get { return Parent; }
            // A value that is not a Control throws on the cast. On success the panel fills its new
            // parent.
            set { Parent = (Control)value; Dock = DockStyle.Fill; }
        }

        /// <summary>
        ///     清空数据
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Columns are built only once: while any column exists, later assignments are ignored. The
        /// first field becomes column 0, which holds the row's text, and Show fills the cells from
        /// column 1.
        /// </summary>
        public System.Collections.Generic.List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }

                foreach (var fieldEntry in value)
                {
                    // Width is divided by 13 with integer division, e.g. 1300 gives 100 pixels and
                    // 20 gives 1.
                    var col = new ColumnHeader
                    {
                        Text = fieldEntry.Name,
                        Name = fieldEntry.ID,
                        Width = fieldEntry.Width / 13
                    };
                    if (!fieldEntry.Visible)
                    {
                        // A hidden field keeps its column at width 0, so its Name still matches in
                        // Show.
                        col.Width = 0;
                    }
                    if (fieldEntry.Type == "N")
                    {
                        col.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(col);
                }
            }
        }

        /// <summary>
        /// Current node. Its runtime type is also the test for folder rows, and most handlers read
        /// it, so Node must be set before rows are clicked.
        /// </summary>
        private INode _INode;

        /// <summary>
        ///     导航节点
        /// </summary>
        public INode Node
        {
            get { return _INode; }
            // Replaces every row with one row per child. Item Name holds the child's ID so
            // SearchListViewItem can find it. An exception while adding one child is swallowed and
            // the loop moves to the next child.
            set
            {
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                    try
                    {                     
                        ListViewItem item = lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
                    }
                    catch
                    {
                    }

               
            }
        }

        /// <summary>
        ///     单据列表
        /// </summary>
        public System.Collections.Generic.List<System.Entity.Transaction.Bill.General> Entities
        {
            // Ignored until DataFields has built columns. Rows are matched by ID, so assigning the
            // same bills again updates rows rather than duplicating them.
            set
            {
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }

                foreach (System.Entity.Transaction.Bill.General bill in value)
                {
                    Show(bill);
                }
            }
        }

        /// <summary>
        /// Adds a row for the bill or updates the existing one, then fills each column by its Name.
        /// </summary>
        private void Show(System.Entity.Transaction.Bill.General ety)
        {
            var item = SearchListViewItem(ety.ID);

            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }

            // Grouping bills get no Tag. Double-click then ignores the row, and the OK button
            // stays hidden while it is selected.
            if (!((System.Entity.General)ety).Grouping)
            {
                item.Tag = ety;
            }

            item.Name = ety.ID;
            item.Text = ety.Name;
            // Posted and unposted bills get different icons from the shared image list.
            if (((System.Entity.Transaction.General)ety).Posting)
            {
                item.ImageIndex = 81;
            }
            else
            {
                item.ImageIndex = 19;
            }


            // Starts at 1 because column 0 is the item text. On a new row SubItems.Count is 1, so
            // at i = 1 a new cell is created and appended, giving 2, and so on.
            for (var i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem sub = null;
                if (item.SubItems.Count > i)
                {
                    sub = item.SubItems[i];
                }

                if (sub == null)
                {
                    sub = new ListViewItem.ListViewSubItem();
                }

                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        sub.Text = ((System.Entity.Transaction.General)ety).Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // "00#" pads to at least three digits: 7 gives "007", 42 gives "042" and
                        // 1234 gives "1234".
                        sub.Text = ((System.Entity.Transaction.General)ety).SN.ToString("00#");
                        break;
                    case "CreateName":
                        sub.Text = ((System.Entity.General)ety).CreatorName;
                        break;
                    case "EmployeeName":
                        sub.Text = ((System.Entity.Transaction.General)ety).EmployeeName;
                        break;
                    case "CompanyName":
                        sub.Text = ety.CompanyName;
                        break;
                    case "Amount":
                        sub.Text = ety.Amount.ToString();
                        break;
                    case "Paid":
                        // A zero Paid amount shows as an empty cell.
                        if (ety.Paid != 0m)
                        {
                            sub.Text = ety.Paid.ToString();
                        }
                        else
                        {
                            sub.Text = string.Empty;
                        }
                        break;
                    case "Approved":
                        sub.Text = ((System.Entity.Transaction.General)ety).Approved ? "✔" : "";
                        break;
                    case "Type":
                        // Maps type codes to display labels. A code not listed leaves the cell
                        // text as it was.
                        switch (ety.Type)
                        {
                            case "AR":
                                sub.Text = "销应收";
                                break;
                            case "AP":
                                sub.Text = "销应付";
                                break;
                            case "AFC":
                                sub.Text = "收预收";
                                break;
                            case "PTS":
                                sub.Text = "付预付";
                                break;
                            case "AFC=AR":
                                sub.Text = "预收抵应收";
                                break;
                            case "PTS=AP":
                                sub.Text = "预付抵应付";
                                break;
                            case "+AR":
                                sub.Text = "记应收";
                                break;
                            case "+AP":
                                sub.Text = "记应付";
                                break;
                            case "AR=AP":
                                sub.Text = "应收应付相抵";
                                break;
                        }
                        break;
                }


                // Only newly created cells are appended; reused ones are already in the row.
                if (item.SubItems.Count <= i) item.SubItems.Add(sub);
            }
        }

        /// <summary>
        /// Linear scan comparing Name case-insensitively. Returns the first match, or null if no
        /// row has that name.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper()) return item;
            }

            return null;
        }

        /// <summary>
        /// Creates under the current node, or under the one selected row if that row is a folder.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType())
                    node = (INode)item.Tag;
            }

            var createItem = (Infrastructure.IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);

            // A node that does not expose IHandler leaves the click without effect.
            if (createItem == null) return;

            var createRequest = new Infrastructure.Context();
            createRequest.Command = Infrastructure.CommandType.Create;
            createRequest.Parameter = false;
            Infrastructure.Context createResponse = createItem.Execute(createRequest);

            if (createResponse.Result == Infrastructure.CommandResult.OK)
            {
                // Only an OK result opens the editor, and the created bill is passed as the form's
                // current entity.
                ShowEntity(createResponse.Data as System.Entity.Transaction.Bill.General);
            }

        }



        /// <summary>
        /// Opens a bill editor and subscribes to its Execute event. When the form executes,
        /// entityForm_Execute adds or updates the bill's row here.
        /// </summary>
        public void ShowEntity(System.Entity.Transaction.Bill.General entity)
        {
            var form = new EntityTransactionBill();
            var myForm = new Forms.Entity(form);
            myForm.Show();
            form.Current = entity;
            form.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }



        /// <summary>
        /// Looks only at the first selected row. An untagged row does nothing, a folder row lists
        /// that folder, and otherwise ItemSelected gets all selected rows.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            ListViewItem item = lvwData.SelectedItems[0];

            if (item.Tag == null) return;
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
                return;
            }

            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        private void UserControl_Load(object sender, EventArgs e)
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
        /// Toggles the order: the first click, from None, gives Descending and the next gives
        /// Ascending. Assigning a new comparer for the clicked column re-sorts the rows.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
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

        /// <summary>
        /// Enter runs the search path directly, even while the search button is disabled.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Stored before the empty check, so searching with a blank box clears _Keyword and
            // sends later paging back to Paging.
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
            // Hidden and disabled first, so any early return leaves OK unavailable.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                // One untagged row in the selection keeps OK hidden and disabled, and so does one
                // folder, unless AllowSelectFolder is set.
                if (item.Tag == null || (item.Tag.GetType() == _INode.GetType() && AllowSelectFolder == false))
                {
                    return;
                }
            }

            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// The first folder row in the selection, when folders are not allowed, is opened instead
        /// of raising ItemSelected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType() && AllowSelectFolder == false)
                {
                    _INode.List((INode)item.Tag);
                    return;
                }
            }

            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        /// <summary>
        /// One ListView is moved between the two tab pages, so both tabs show the same rows.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
                return;
            }

            if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
                return;
            }
        }



        /// <summary>
        /// Right-click on empty space or an untagged row uses the current node's menu, and on a
        /// folder row that folder's menu. On a bill row the current node's menu is adjusted for
        /// that bill.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool showFolderOwner = item == null || item.Tag == null;

                INode nodeOwner = _INode;
                if (!showFolderOwner && item.Tag.GetType() == _INode.GetType())
                {
                    nodeOwner = (INode)item.Tag;
                }

                // The owner node is cast to Path to reach its menu.
                ContextMenu menu = ((Path)nodeOwner).ContextMenu;
                var entity = new System.Entity.Transaction.Bill.General();
                if (!showFolderOwner)
                {
                    foreach (MenuItem mItem in menu.MenuItems)
                    {
                        // Exact type match, so only bill rows retag the items and switch Create
                        // and Restore off and Inspect, Modify and Delete on. Folder rows skip this
                        // and only pass through UpdateContextMenu.
                        if (item.Tag.GetType() == entity.GetType())
                        {
                            entity = (System.Entity.Transaction.Bill.General)item.Tag;
                            mItem.Tag = entity;
                            if (mItem.Name == Infrastructure.CommandType.Create.ToString())
                            {
                                mItem.Visible = false;
                            }

                            if (mItem.Name == Infrastructure.CommandType.Inspect.ToString())
                            {
                                mItem.Visible = true;
                            }

                            if (mItem.Name == Infrastructure.CommandType.Modify.ToString())
                            {
                                mItem.Visible = true;
                            }

                            if (mItem.Name == Infrastructure.CommandType.Delete.ToString())
                            {
                                mItem.Enabled = true;
                            }

                            if (mItem.Name == Infrastructure.CommandType.Restore.ToString())
                            {
                                mItem.Visible = false;
                            }
                        }

                        Program.UpdateContextMenu(mItem, item.Text);
                    }
                }

                // An empty menu is not shown.
                if (menu.MenuItems.Count > 0)
                {
                    menu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        

        /// <summary>
        /// Refreshes or adds the row for the bill the editor reported. The return value is null.
        /// </summary>
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            Show((System.Entity.Transaction.Bill.General)(object)context.Entity);
            return null;
        }

        

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Writes the field, not the property, so the pager is not redrawn until PageIndex or
            // PageCount is assigned.
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }

            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1: from page 1 the index goes to 0, then back to 1, and the event still
            // fires.
            _PageIndex--;
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }

            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at the page count: page 3 of 3 goes to 4, then back to 3, and the event
            // still fires.
            _PageIndex++;
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }

            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Jumps to the last page, then raises Paging or Search just like the other page
            // buttons.
            _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }

            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        public string Keyword
        {
            get { return _Keyword; }
            // Writes only the text box, focuses it and selects its text. The getter keeps
            // returning the last searched keyword until a search runs.
            set
            {
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // The search button is enabled only while the box holds non-blank text.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        private System.ComponentModel.IContainer components;
        private ToolStripButton btnLastPage;
        private ToolStripLabel lblPage;
        private ToolStripButton btnPreviousPage;
        private ToolStripButton btnFirstPage;
        private ToolStripButton btnCreateNew;
        private ToolStripButton btnOK;
        private ToolStripButton btnSearch;
        private ToolStripTextBox txtKeyword;
        private ToolStripComboBox cboCondition;
        private ToolStripComboBox cboFields;
        private ToolStripLabel lblSearch;
        private ToolStrip ToolBar;
        private ToolStripButton btnNextPage;
        private TabPage pgBrowse;
        private ListView lvwData;
        private TabPage pgRecent;
        private TabControl tabLayout;
        private Panel pnlContent;

        /// <summary>
        /// Disposes the designer's component container when disposing, before the base class
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbar, the two tab pages and the list. The list starts on the recent
        /// page, the field and condition combos are hidden, and OK and Search start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionFinanceBill));
            btnLastPage = new ToolStripButton();
            lblPage = new ToolStripLabel();
            btnPreviousPage = new ToolStripButton();
            btnFirstPage = new ToolStripButton();
            btnCreateNew = new ToolStripButton();
            btnOK = new ToolStripButton();
            btnSearch = new ToolStripButton();
            txtKeyword = new ToolStripTextBox();
            cboCondition = new ToolStripComboBox();
            cboFields = new ToolStripComboBox();
            lblSearch = new ToolStripLabel();
            ToolBar = new ToolStrip();
            btnNextPage = new ToolStripButton();
            pgBrowse = new TabPage();
            lvwData = new ListView();
            pgRecent = new TabPage();
            tabLayout = new TabControl();
            pnlContent = new Panel();
            ToolBar.SuspendLayout();
            pgRecent.SuspendLayout();
            tabLayout.SuspendLayout();
            pnlContent.SuspendLayout();
            SuspendLayout();
            // 
            // btnLastPage
            // 
            btnLastPage.BackColor = System.Drawing.SystemColors.Window;
            btnLastPage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnLastPage.Image = (System.Drawing.Image)resources.GetObject("btnLastPage.Image");
            btnLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLastPage.Name = "btnLastPage";
            btnLastPage.Size = new System.Drawing.Size(23, 17);
            btnLastPage.Text = ">|";
            btnLastPage.ToolTipText = "最末页";
            // 
            // lblPage
            // 
            lblPage.BackColor = System.Drawing.SystemColors.Window;
            lblPage.Name = "lblPage";
            lblPage.Size = new System.Drawing.Size(41, 13);
            lblPage.Text = "1 / 100";
            // 
            // btnPreviousPage
            // 
            btnPreviousPage.BackColor = System.Drawing.SystemColors.Window;
            btnPreviousPage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnPreviousPage.Image = (System.Drawing.Image)resources.GetObject("btnPreviousPage.Image");
            btnPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPreviousPage.Name = "btnPreviousPage";
            btnPreviousPage.Size = new System.Drawing.Size(23, 17);
            btnPreviousPage.Text = "<";
            btnPreviousPage.ToolTipText = "上一页";
            // 
            // btnFirstPage
            // 
            btnFirstPage.BackColor = System.Drawing.SystemColors.Window;
            btnFirstPage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnFirstPage.Image = (System.Drawing.Image)resources.GetObject("btnFirstPage.Image");
            btnFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFirstPage.Name = "btnFirstPage";
            btnFirstPage.Size = new System.Drawing.Size(23, 17);
            btnFirstPage.Text = "|<";
            btnFirstPage.ToolTipText = "第一页";
            // 
            // btnCreateNew
            // 
            btnCreateNew.BackColor = System.Drawing.SystemColors.Window;
            btnCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnCreateNew.Name = "btnCreateNew";
            btnCreateNew.Size = new System.Drawing.Size(23, 22);
            btnCreateNew.Text = "+";
            btnCreateNew.ToolTipText = "新建";
            // 
            // btnOK
            // 
            btnOK.BackColor = System.Drawing.SystemColors.Window;
            btnOK.Enabled = false;
            btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(23, 22);
            btnOK.Text = "✔";
            btnOK.ToolTipText = "选择当前选中对象";
            btnOK.Visible = false;
            // 
            // btnSearch
            // 
            btnSearch.BackColor = System.Drawing.SystemColors.Window;
            btnSearch.BackgroundImageLayout = ImageLayout.Center;
            btnSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnSearch.Enabled = false;
            btnSearch.Image = UI.Win.Properties.Resources.search;
            btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(23, 22);
            btnSearch.Text = "查找";
            btnSearch.ToolTipText = "查找";
            // 
            // txtKeyword
            // 
            txtKeyword.Name = "txtKeyword";
            txtKeyword.Size = new System.Drawing.Size(240, 25);
            // 
            // cboCondition
            // 
            cboCondition.AutoSize = false;
            cboCondition.BackColor = System.Drawing.Color.WhiteSmoke;
            cboCondition.Name = "cboCondition";
            cboCondition.Size = new System.Drawing.Size(50, 21);
            cboCondition.Text = "包含";
            cboCondition.Visible = false;
            // 
            // cboFields
            // 
            cboFields.AutoSize = false;
            cboFields.BackColor = System.Drawing.Color.WhiteSmoke;
            cboFields.Name = "cboFields";
            cboFields.Size = new System.Drawing.Size(70, 21);
            cboFields.Text = "名称";
            cboFields.Visible = false;
            // 
            // lblSearch
            // 
            lblSearch.Name = "lblSearch";
            lblSearch.Size = new System.Drawing.Size(35, 22);
            lblSearch.Text = "搜索:";
            // 
            // ToolBar
            // 
            ToolBar.AutoSize = false;
            ToolBar.BackColor = System.Drawing.Color.WhiteSmoke;
            ToolBar.Dock = DockStyle.Bottom;
            ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            ToolBar.Items.AddRange(new ToolStripItem[]
            {
                lblSearch, cboFields, cboCondition, txtKeyword, btnSearch, btnOK, btnCreateNew,
                btnFirstPage, btnPreviousPage, lblPage, btnNextPage, btnLastPage
            });
            ToolBar.Location = new System.Drawing.Point(0, 268);
            ToolBar.Name = "ToolBar";
            ToolBar.Padding = new Padding(0, 0, 1, 5);
            ToolBar.RenderMode = ToolStripRenderMode.System;
            ToolBar.Size = new System.Drawing.Size(498, 30);
            ToolBar.TabIndex = 3;
            // 
            // btnNextPage
            // 
            btnNextPage.BackColor = System.Drawing.SystemColors.Window;
            btnNextPage.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnNextPage.Image = (System.Drawing.Image)resources.GetObject("btnNextPage.Image");
            btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnNextPage.Name = "btnNextPage";
            btnNextPage.Size = new System.Drawing.Size(23, 17);
            btnNextPage.Text = ">";
            btnNextPage.ToolTipText = "下一页";
            // 
            // pgBrowse
            // 
            pgBrowse.Location = new System.Drawing.Point(4, 22);
            pgBrowse.Name = "pgBrowse";
            pgBrowse.Padding = new Padding(3);
            pgBrowse.Size = new System.Drawing.Size(492, 237);
            pgBrowse.TabIndex = 1;
            pgBrowse.Text = "浏览";
            pgBrowse.UseVisualStyleBackColor = true;
            // 
            // lvwData
            // 
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.Dock = DockStyle.Fill;
            lvwData.Location = new System.Drawing.Point(3, 3);
            lvwData.Name = "lvwData";
            lvwData.Size = new System.Drawing.Size(486, 231);
            lvwData.TabIndex = 2;
            lvwData.UseCompatibleStateImageBehavior = false;
            // 
            // pgRecent
            // 
            pgRecent.Controls.Add(lvwData);
            pgRecent.Location = new System.Drawing.Point(4, 22);
            pgRecent.Name = "pgRecent";
            pgRecent.Padding = new Padding(3);
            pgRecent.Size = new System.Drawing.Size(492, 237);
            pgRecent.TabIndex = 0;
            pgRecent.Text = "最近使用";
            pgRecent.UseVisualStyleBackColor = true;
            // 
            // tabLayout
            // 
            tabLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabLayout.Controls.Add(pgRecent);
            tabLayout.Controls.Add(pgBrowse);
            tabLayout.Location = new System.Drawing.Point(-1, 3);
            tabLayout.Name = "tabLayout";
            tabLayout.SelectedIndex = 0;
            tabLayout.Size = new System.Drawing.Size(500, 263);
            tabLayout.TabIndex = 2;
            // 
            // pnlContent
            // 
            pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            pnlContent.BorderStyle = BorderStyle.FixedSingle;
            pnlContent.Controls.Add(tabLayout);
            pnlContent.Controls.Add(ToolBar);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new System.Drawing.Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new System.Drawing.Size(500, 300);
            pnlContent.TabIndex = 2;
            // 
            // TransactionFinanceBill
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlContent);
            MinimumSize = new System.Drawing.Size(500, 300);
            Name = "TransactionFinanceBill";
            Size = new System.Drawing.Size(500, 300);
            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
            pgRecent.ResumeLayout(false);
            tabLayout.ResumeLayout(false);
            pnlContent.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
