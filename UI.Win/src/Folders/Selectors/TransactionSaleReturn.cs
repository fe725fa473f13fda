/*
 * Shows a folder's child nodes and trade documents in one details list, with a toolbar for keyword
 * search and paging, and lets the user pick documents, open sub-folders or create new ones. A host
 * sets DataFields first to build the columns, then Node to list child folders and Entities to add
 * or update document rows matched by ID. The page buttons change the page index and raise Paging,
 * or raise Search when a keyword has been committed; the host then reloads and assigns PageCount
 * and PageIndex, which redraw the page label. Double-click and the OK button either open a
 * sub-folder through _INode.List or raise ItemSelected with the selected rows. Creating a document
 * opens an editor form whose Execute callback writes the entity back into the list through Show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Entity;
using static System.Entity.General;
using System.Entity.Transaction;
using System.Windows.Forms;
using Client.Interface;
using Client.Service;
using Infrastructure;
using UI.Win.Forms;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{

    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class TransactionSaleReturn : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Current folder node. Its runtime type is what separates folder rows (Tag of the same
        /// type) from document rows in the selection, double-click, OK and right-click handlers, so
        /// it must be set before those run.
        /// </summary>
        private INode _INode;
        /// <summary>
        /// When false, a selection that contains a folder row keeps OK hidden, and OK on a folder
        /// row opens that folder instead of raising ItemSelected.
        /// </summary>
        public bool AllowSelectFolder = false;
        /// <summary>
        /// Neither event carries a page number, so PageIndex is the only place the requested page
        /// is held when a handler runs.
        /// </summary>
        public event EventHandler Paging;
        public event EventHandler Search;
        /// <summary>
        /// Receives the list's live SelectedItems collection, not a copy made here.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        /// 分页功能！
        /// </summary>
        #region 分页功能！

        private int _PageCount = 1;

        /// <summary>
        /// Stored and exposed through PageSize; nothing else in this class reads it.
        /// </summary>
        private int _PageSize = 200;

        /// <summary>
        /// 分页功能，页面大小
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        /// <summary>
        /// 分页功能，一共有多少页
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            // Assigning redraws the page controls, so set PageCount and PageIndex after a page has
            // been loaded.
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
        }

        private int _PageIndex = 1;

        /// <summary>
        /// 分页功能，当前页的页码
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
        /// Example: PageIndex 1 and PageCount 5 show "1 / 5", hide first and previous, and show
        /// next and last; with PageCount 1 every page control is hidden, including the label.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = !(_PageIndex == 1);
            btnPreviousPage.Visible = !(_PageIndex == 1);
            btnNextPage.Visible = !(_PageIndex == _PageCount);
            btnLastPage.Visible = !(_PageIndex == _PageCount);
            lblPage.Visible = _PageCount != 1;
        }

        #endregion

        public TransactionSaleReturn()
        {
            InitializeComponent();
            // Event handlers are attached in UserControl_Load, so no click or selection handler
            // runs before the control has loaded.
            Load += UserControl_Load;
        }

        object IPanel.Parent
        {
            set
            {
                // A value that is not a Control throws InvalidCastException; the panel then fills
                // its new parent.
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
            get { return Parent; }
        }

        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Builds the columns once; later assignments are ignored while any column exists. Column
        /// Name is the field ID, which Show matches against property names.
        /// </summary>
        public List<FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (FieldEntry item in value)
                {
                    ColumnHeader header = new ColumnHeader();
                    header.Text = item.Name;
                    header.Name = item.ID;
                    // Example: a field Width of 1300 gives a 100-pixel column; integer division
                    // drops the remainder.
                    header.Width = item.Width/13;
                    if (!item.Visible)
                    {
                        // Hidden fields keep a zero-width column so that sub-item indexes still
                        // line up with column indexes.
                        header.Width = 0;
                    }
                    if (item.Type == "N")
                    {
                        header.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(header);
                }
            }
        }

        /// <summary>
        /// Replaces all rows with one row per child node, tagged with the node and named by its ID
        /// so later lookups by ID find it.
        /// </summary>
        public INode Node
        {
            set
            {
                _INode = value;
                lvwData.Items.Clear();
                // A null value throws NullReferenceException here, after the list has already been
                // cleared.
                foreach (INode node in _INode.Children)
                {
                    // An exception from adding a child is swallowed, so that child is skipped and
                    // the rest are still listed.
                    try
                    {
                        ListViewItem lvItem = lvwData.Items.Add(node.Name);
                        lvItem.Tag = node;
                        lvItem.Name = node.ID;
                    }
                    catch
                    {
                        //重名错误，已添加，集不处理。
                    }
                }
            }
            get
            {
                return _INode;
            }
        }

        public List<System.Entity.Transaction.Trade.General> Entities
        {
            set
            {
                // Rows are filled by column name, so entities are dropped until DataFields has
                // created the columns.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (System.Entity.Transaction.Trade.General ety in value)
                {
                    Show(ety);
                }
            }
        }

        /// <summary>
        /// Updates the row whose Name equals the entity ID, ignoring case, or appends a new one, so
        /// setting Entities again refreshes rows instead of duplicating them.
        /// </summary>
        private void Show(System.Entity.Transaction.Trade.General ety)
        {
            ListViewItem lvItem = SearchListViewItem(ety.ID);
            if (lvItem == null)
            {
                lvItem = lvwData.Items.Add(ety.Name);
            }

            // Grouping entities get no Tag: a new row stays untagged, which the selection handlers
            // treat as not selectable, while an existing row keeps its old Tag.
            if (!ety.Grouping)
            {
                lvItem.Tag = ety;
            }
            lvItem.Name = ety.ID;
            lvItem.Text = ety.Name;
            if (ety.Posting)
            {
                lvItem.ImageIndex = 81;
            }
            else
            {
                lvItem.ImageIndex = 19;
            }
            // Column 0 is the item text; later columns are filled by matching the column Name, and
            // an unmatched name leaves a new sub-item with empty text.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvi = null;
                if (lvItem.SubItems.Count > i)
                {
                    lvi = lvItem.SubItems[i];
                }
                if (lvi == null)
                {
                    lvi = new ListViewItem.ListViewSubItem();
                }
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        lvi.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // Pads to at least three digits: 7 becomes "007", 42 becomes "042", 1234
                        // stays "1234".
                        lvi.Text = ety.SN.ToString("00#");
                        break;
                    case "CreatorName":
                        lvi.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        lvi.Text = ety.EmployeeName;
                        break;
                    case "Amount":
                        lvi.Text = ety.Amount.ToString();
                        break;
                    case "AuditorName":
                        lvi.Text = ety.AuditorName;
                        break;
                    case "CompanyName":
                        lvi.Text = ety.CompanyName;
                        break;
                    case "OrganizationName":
                        lvi.Text = ety.OrganizationName;
                        break;
                    case "Approved":
                        lvi.Text = ety.Approved ? "✔" : "";
                        break;
                }
                // Because i rises one step at a time, an appended sub-item always lands at index
                // i.
                if (lvItem.SubItems.Count <= i) lvItem.SubItems.Add(lvi);
            }
        }
        /// <summary>
        /// Linear scan comparing upper-cased names, so "ab" finds a row named "AB"; a null Name
        /// throws NullReferenceException.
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

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // Creates inside the selected sub-folder when exactly one folder row is selected,
            // otherwise inside the current node.
            INode node = _INode;
            if (lvwData.SelectedItems.Count == 1) {
                ListViewItem lvItem = lvwData.SelectedItems[0];
                if (lvItem.Tag != null && lvItem.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)lvItem.Tag;
                }
            }
            // Nodes that expose no handler make the button do nothing.
            IHandler handler = (IHandler)node.QueryInterface(InterfaceId.IHANDLER);
            if (handler == null)
            {
                return;
            }
            Context context = new Context();
            context.Command = CommandType.New;
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.Success)
            {
                // Data that is not a trade document reaches the editor as null.
                ShowEntity(context.Data as System.Entity.Transaction.Trade.General);
            }
        }

        #region 调入单据编辑界面
        /// <summary>
        /// 调入单据编辑界面！
        /// </summary>
        #region 调入单据编辑界面

        public void ShowEntity(System.Entity.Transaction.Trade.General entity)
        {
            EntityTransactionTrade entityForm = new EntityTransactionTrade();
            // The form is shown before Current is assigned; through the Execute subscription, each
            // entity the form reports is written back into this list by entityForm_Execute.
            new Entity(entityForm).Show();
            entityForm.Current = entity;
            entityForm.Execute += entityForm_Execute;
        }
        #endregion

        #endregion

        /// <summary>
        /// Only the first selected row decides the action; rows without a Tag are ignored, folder
        /// rows are opened, and anything else raises ItemSelected with the whole selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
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


        private void UserControl_Load(object sender, EventArgs e)
        {
            // Details view is needed for the columns built by DataFields to appear.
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
        /// Each click flips the order whatever column is clicked; the first click gives Descending
        /// because Sorting starts as None. Assigning a new comparer re-sorts the list.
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
            
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same path as the search button.
                btnSearch_Click(sender, e);
            }
        }


        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the empty check, so searching with a blank box clears
            // it and the page buttons then raise Paging instead of Search.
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
        /// OK is shown only when every selected row has a Tag and, unless AllowSelectFolder is set,
        /// none is a folder; selecting a document together with a folder keeps it hidden.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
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
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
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
            // The first folder row found, when folders may not be selected, is opened and nothing
            // is returned to the caller.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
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

        /// <summary>
        /// One list view is moved between the two tab pages, so both tabs show the same rows.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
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
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // A click on empty space or an untagged row uses the current node's menu with no
            // item-specific changes.
            ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
            bool isNull = item == null || item.Tag == null;
            INode node = _INode;
            if (!isNull && item.Tag.GetType() == _INode.GetType())
            {
                node = (INode)item.Tag;
            }
            // The node is cast to Path for its menu; a node of another type throws
            // InvalidCastException.
            ContextMenu contextMenu = ((Path)node).ContextMenu;
            System.Entity.Transaction.Trade.General entity = new System.Entity.Transaction.Trade.General();
            if (!isNull)
            {
                foreach (MenuItem menuItem in contextMenu.MenuItems)
                {
                    // Only document rows adjust the menu: each item is tagged with the entity, New
                    // and ClearAll are hidden, Delete and Copy shown, Print enabled.
                    if (item.Tag.GetType() == entity.GetType())
                    {
                        entity = (System.Entity.Transaction.Trade.General)item.Tag;
                        menuItem.Tag = entity;
                        if (menuItem.Name == CommandType.New.ToString())
                        {
                            menuItem.Visible = false;
                        }
                        if (menuItem.Name == CommandType.Delete.ToString())
                        {
                            menuItem.Visible = true;
                        }
                        if (menuItem.Name == CommandType.Copy.ToString())
                        {
                            menuItem.Visible = true;
                        }
                        if (menuItem.Name == CommandType.Print.ToString())
                        {
                            menuItem.Enabled = true;
                        }
                        if (menuItem.Name == CommandType.ClearAll.ToString())
                        {
                            menuItem.Visible = false;
                        }
                    }
                    // Runs for every menu item of any tagged row, folder rows included, with the
                    // row's text.
                    Program.UpdateContextMenu(menuItem, item.Text);
                }
            }
            // A menu with no items is not shown.
            if (contextMenu.MenuItems.Count > 0)
            {
                contextMenu.Show(this, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Refreshes or adds the row for the entity the editor reports; the returned context is
        /// null.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            Show((System.Entity.Transaction.Trade.General)context.Entity);
            return null;
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Writes the field directly, so the label is redrawn only when PageIndex or PageCount
            // is next assigned.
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

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1: on page 1 the index goes to 0 and back to 1, and the event is still
            // raised.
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

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at PageCount: with 5 pages, page 5 goes to 6 and back to 5, and the event is
            // still raised.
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

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            _PageIndex = _PageCount;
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

        /// <summary>
        /// Last search text committed through the search button or Enter; empty means page buttons
        /// raise Paging.
        /// </summary>
        private string _Keyword = string.Empty;

        public string Keyword
        {
            get
            {
                return _Keyword;
            }
            set
            {
                // Only fills and selects the text box; _Keyword changes when a search is run, so
                // Keyword reads the old value until then.
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Blank or whitespace-only text disables searching.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        /// <summary>
        /// Returns this control for the panel, unknown and handler ids and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown unknown = null;
            switch (iid)
            {
                case InterfaceId.IPANEL:
                case InterfaceId.IUNKNOWN:
                case InterfaceId.IHANDLER:
                    unknown = this;
                    break;
                default:
                    unknown = null;
                    break;
            }
            return unknown;
        }

        /// <summary>
        /// Always allows release and leaves Cancel unchanged.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        /// <summary>
        /// The panel handles no commands itself; its folder does.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            return context;
        }

        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
        {
            // Exposes no child handlers.
            get { return null; }
        }
    }
}
