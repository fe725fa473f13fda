/*
 * A list pane for sale orders: a host fills a ListView with child nodes or order rows, pages
 * through them and searches them from a bottom toolbar, and gets back the user's choice. The host
 * sets DataFields first to build the columns, because Entities does nothing while no columns
 * exist; each order is then drawn or redrawn by Show, keyed by its ID. The page buttons change
 * _PageIndex and then raise Paging when no keyword was searched, or Search when one was, so the
 * host can reload. Items whose Tag has the same runtime type as the current node count as folders:
 * double-click or OK opens them through the node's List, while other items go out through
 * ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Client.Interface;
using Entity = System.Entity;
using Infrastructure;

namespace UI.Win.Folders.Selectors
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class TransactionSaleOrder : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Raised by the page buttons only while _Keyword is empty, so the host reloads the
        /// unfiltered page given by PageIndex.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Carries the trimmed keyword in SearchEventArgs; raised by the search button, by Enter in
        /// the keyword box, and by the page buttons once a keyword has been searched.
        /// </summary>
        public event EventHandler Search;
        /// <summary>
        /// Receives the whole SelectedItems collection, not a single item.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;
        /// <summary>
        /// When true, folder items can be confirmed with OK instead of being opened.
        /// </summary>
        public bool AllowSelectFolder = false;

        /// <summary>
        /// Current folder; its runtime type is what marks list items as folders, so most handlers
        /// need it set before the user interacts.
        /// </summary>
        private INode _INode;

        #region 页码
        private int _PageCount = 1;
        private int _PageIndex = 1;
        private string _Keyword = string.Empty;
        private int _PageSize = 200;

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        public int PageCount
        {
            get { return _PageCount; }
            // Setting this or PageIndex redraws the pager; the page buttons write _PageIndex
            // directly, so the label only changes when the host assigns one of these.
            set 
            { 
                _PageCount = value;
                RefreshPageInfo();
            }
        }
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
        /// Example: index 3 of 5 shows all four buttons and "3 / 5"; index 1 of 1 hides the buttons
        /// and the label.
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
        #endregion

        public TransactionSaleOrder()
        {
            InitializeComponent();

            Load += new System.EventHandler(UserControl_Load);
        }

        #region IUnknown

        /// <summary>
        /// Returns this for IPanel, IUnknown and IHandler, and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown ui = null;

            switch (iid)
            {
                case InterfaceId.IPanel:
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                    ui = this;
                    break;
            }
            return ui;
        }
        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IHandler

        Infrastructure.Context IHandler.Execute(Infrastructure.Context context)
        {
            throw new NotSupportedException();
        }

        System.Collections.Generic.List<Infrastructure.IHandler> IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region IPanel 成员

        /// <summary>
        /// Assigning a parent casts it to Control, so only a Control may be passed, and the pane
        /// then fills it.
        /// </summary>
        object IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
        }

        #endregion

        public void ClearData()
        {
            lvwData.Items.Clear();
        }
        /// <summary>
        /// Builds the columns only once; later assignments return at once while columns exist. A
        /// source width of 1300 becomes 100 pixels, hidden fields get width 0 but still take a
        /// column slot, and fields of type "N" are right-aligned.
        /// </summary>
        public List<Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }

                foreach (Entity.General.FieldEntry fe in value)
                {
                    ColumnHeader col = new ColumnHeader();
                    col.Text = fe.Name;
                    col.Name = fe.ID;
                    col.Width = fe.Width / 13;

                    if (!fe.Visible)
                    {
                        col.Width = 0;
                    }

                    if (fe.Type == "N")
                    {
                        col.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(col);
                }
            }
        }
        public INode Node
        {
            get { return _INode; }
            // Children is read straight away, so a null node throws; a child that fails to add is
            // skipped silently.
            set
            {
                _INode = value;

                lvwData.Items.Clear();

                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        ListViewItem li = lvwData.Items.Add(node.Name);
                        li.Tag = node;
                        li.Name = node.ID;
                    }
                    catch { }
                }

            }
        }
        /// <summary>
        /// Ignored until DataFields has created columns; each order is merged into the list, not
        /// appended blindly.
        /// </summary>
        public List<Entity.Transaction.Order.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }

                foreach (Entity.Transaction.Order.General ety in value)
                {
                    Show(ety);
                }
            }
        }
        /// <summary>
        /// Reuses the row whose name matches the ID, so the same order arriving twice updates one
        /// row. Grouping orders keep a null Tag, which blocks OK and double-click selection for
        /// that row.
        /// </summary>
        private void Show(Entity.Transaction.Order.General ety)
        {
            ListViewItem li = SearchListViewItem(ety.ID);
            if (li == null)
            {
                li = lvwData.Items.Add(ety.Name);
            }

            if (!ety.Grouping)
            {
                li.Tag = ety;
            }

            li.Name = ety.ID;
            li.Text = ety.Name;
            // Posted and unposted orders get different icon indexes from the shared image list.
            if (ety.Posting)
            {
                li.ImageIndex = 81;
            }
            else
            {
                li.ImageIndex = 19;
            }
            // Column 0 is the item text itself, so sub-items start at 1; existing sub-items are
            // overwritten in place and missing ones appended, keeping their order matched to the
            // columns.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvsi = null;
                if (li.SubItems.Count > i)
                {
                    lvsi = li.SubItems[i];
                }
                if (lvsi == null)
                {
                    lvsi = new ListViewItem.ListViewSubItem();
                }
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        lvsi.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // Pads to at least three digits: 7 becomes "007", 1234 stays "1234".
                        lvsi.Text = ety.SN.ToString("00#");
                        break;
                    case "CreatorName":
                        lvsi.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        lvsi.Text = ety.EmployeeName;
                        break;
                    case "CompanyName":
                        lvsi.Text = ety.CompanyName;
                        break;
                    case "Status":
                        lvsi.Text = ety.Status;
                        break;
                    case "Contact":
                        lvsi.Text = ety.Contact;
                        break;
                    case "Total":
                        lvsi.Text = ety.Total.ToString();
                        break;
                    case "Tax":
                        lvsi.Text = ety.Tax.ToString();
                        break;
                    case "Discount":
                        lvsi.Text = ety.Discount.ToString();
                        break;
                    case "Amount":
                        lvsi.Text = ety.Amount.ToString();
                        break;
                    case "Web":
                        lvsi.Text = ety.Web.ToString();
                        break;
                    case "Comment":
                        lvsi.Text = ety.Comment;
                        break;
                    case "Approved":
                        lvsi.Text = ety.Approved ? "✔" : "";
                        break;

                }
                // Columns whose name matches no case still receive an empty sub-item, so later
                // columns stay aligned.
                if (li.SubItems.Count <= i) li.SubItems.Add(lvsi);
            }
        }
        /// <summary>
        /// Linear scan comparing names case-insensitively; returns null when no row matches.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem li in lvwData.Items)
            {
                if (li.Name.ToUpper() == Name.ToUpper())
                {
                    return li;
                }
            }
            return null;
        }
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // Defaults to the current folder, but a single selected folder item becomes the target
            // instead.
            INode id = _INode;

            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem li = lvwData.SelectedItems[0];

                if (li.Tag != null && li.Tag.GetType() == _INode.GetType())
                {
                    id = (INode)li.Tag;
                }
            }

            IHandler ih = id.QueryInterface(InterfaceId.IHandler) as IHandler;
            if (ih == null)
            {
                return;
            }

            // Asks the target's handler to create a new order; the resulting entity is opened in
            // an edit form only on success.
            Context context = new Context();
            context.Command = CommandType.New;
            context.Parameter = false;
            context = ih.Execute(context);

            if (context.Result == CommandResult.Succeeded)
            {
                ShowEntity(context.Data as Entity.Transaction.Order.General);
            }
        }
        /// <summary>
        /// The form's Execute event is routed to entityForm_Execute, which redraws the saved
        /// order's row in this list.
        /// </summary>
        public void ShowEntity(Entity.Transaction.Order.General entity)
        {
            UI.Win.Forms.EntityTransactionOrder entityForm = new UI.Win.Forms.EntityTransactionOrder();
            new UI.Win.Forms.Entity(entityForm).Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }
        /// <summary>
        /// A folder item opens that folder through the current node; any other tagged item raises
        /// ItemSelected. Untagged rows do nothing.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem li = lvwData.SelectedItems[0];

            if (li.Tag == null)
            {
                return;
            }

            if (li.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)li.Tag);
            }
            else
            {
                if (ItemSelected != null)
                {
                    ItemSelected.Invoke(lvwData.SelectedItems);
                }
            }
        }
        /// <summary>
        /// Handlers are wired here rather than in the constructor, so they attach when the control
        /// first loads.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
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

            lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;


            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        /// <summary>
        /// Flips the order on each click; the first click turns None into Descending. Assigning a
        /// new comparer makes the ListView sort again by the clicked column.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lvwData.Sorting == SortOrder.Descending)
                lvwData.Sorting = SortOrder.Ascending;
            else
                lvwData.Sorting = SortOrder.Descending;

            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column,lvwData.Sorting);
        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }
        /// <summary>
        /// The trimmed keyword is stored even when empty, so clearing the box and clicking search
        /// sends later page clicks through Paging instead of Search. The page index is not reset
        /// here.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
            {
                return;
            }
            if (Search != null)
            {
                Search.Invoke(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// OK is shown only when every selected item is tagged and either not a folder or
        /// AllowSelectFolder is true; a single untagged or disallowed item hides it.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;

            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (Object li in lvwData.SelectedItems)
            {
                if (((ListViewItem)li).Tag == null || (((ListViewItem)li).Tag.GetType() == _INode.GetType() && !this.AllowSelectFolder))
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

            // The first folder item in the selection is opened instead and no selection event is
            // raised.
            foreach (ListViewItem li in lvwData.SelectedItems)
            {
                if (li.Tag.GetType() == _INode.GetType() && !this.AllowSelectFolder)
                {
                    _INode.List((INode)li.Tag);
                    return;
                }
            }

            if (ItemSelected != null)
            {
                ItemSelected.Invoke(lvwData.SelectedItems);
            }
        }
        /// <summary>
        /// The one ListView is moved between the two tab pages, so both tabs show the same rows.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
            }
            else
                if (e.TabPage.Name == pgRecent.Name)
                {
                    lvwData.Parent = pgRecent;
                }
        }
        /// <summary>
        /// Right-click over empty space or an untagged row uses the current folder's menu; over a
        /// folder row, that folder's menu. The node must be a Path for the cast.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem li = lvwData.HitTest(e.X, e.Y).Item;
                bool b = (li == null || li.Tag == null);

                INode parentNode = _INode;
                if (!b && li.Tag.GetType() == _INode.GetType())
                {
                    parentNode = (INode)li.Tag;
                }

                ContextMenu cm = ((Path)parentNode).ContextMenu;
                // Created only to compare runtime types against the clicked row's Tag.
                Entity.Transaction.Order.General ety = new Entity.Transaction.Order.General();
                if (!b)
                {
                    // For an order row, each menu item gets the order as its Tag, New and Export
                    // are hidden, Delete and Modify shown, and batch modify enabled.
                    foreach (MenuItem mi in cm.MenuItems)
                    {
                        if (li.Tag.GetType() == ety.GetType())
                        {
                            ety = (Entity.Transaction.Order.General)li.Tag;

                            mi.Tag = ety;

                            if (mi.Name == CommandType.New.ToString())
                            {
                                mi.Visible = false;
                            }
                            if (mi.Name == CommandType.Delete.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Modify.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.ModifyBatchly.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if (mi.Name == CommandType.Export.ToString())
                            {
                                mi.Visible = false;
                            }

                        }

                        Program.UpdateContextMenu(mi, li.Text);
                    }
                }
                // An empty menu is not shown.
                if (cm.MenuItems.Count > 0)
                {
                    cm.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Called by the entity form; redraws the row for context.Entity and returns null.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            Show((Entity.Transaction.Order.General)context.Entity);

            return null;
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            _PageIndex = 1;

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
                Search.Invoke(sender, new SearchEventArgs(_Keyword));
            }
        }
        /// <summary>
        /// Clamped at 1: from page 1 it drops to 0 and is raised back to 1, and the event still
        /// fires.
        /// </summary>
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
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
            if (Search != null)
            {
                Search.Invoke(sender, new SearchEventArgs(_Keyword));
            }
        }
        /// <summary>
        /// Clamped at PageCount: on page 5 of 5 it rises to 6 and falls back to 5, and the event
        /// still fires.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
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
            if (Search != null)
            {
                Search.Invoke(sender, new SearchEventArgs(_Keyword));
            }
        }
        private void btnLastPage_Click(object sender, EventArgs e)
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
            if (Search != null)
            {
                Search.Invoke(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// The getter returns the last searched keyword; the setter only fills and selects the text
        /// box and leaves _Keyword unchanged until a search runs.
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
        /// Keeps the search button usable only when the trimmed text is non-empty, matching
        /// btnSearch_Click's early return.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            btnSearch.Enabled = !string.IsNullOrEmpty( txtKeyword.Text.Trim() );
        }
    }
}
