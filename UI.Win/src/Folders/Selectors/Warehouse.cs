/*
 * Shows child nodes and records of type General in one ListView, with a bottom toolbar for keyword
 * search, paging and creating new records. The host sets DataFields first to build the columns,
 * then Node to list child nodes and Entities to add or update record rows. Entities does nothing
 * until columns exist. A list item counts as a folder when its Tag has the same runtime type as
 * the current node. Opening a folder goes through the node's List method, and choosing anything
 * else raises ItemSelected. The page buttons raise Paging while no keyword is stored and re-raise
 * Search once one is, so the host reloads the page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static System.Entity.General;
using System.Entity.Repertory;
using Client.Interface;
using Infrastructure;

using UI.Win.Forms;
using UI.Win.Resources;


namespace UI.Win.Folders.Selectors
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class Warehouse : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Raised by the page buttons after the page index moves, but only while no search keyword
        /// is stored.
        /// </summary>
        public event EventHandler Paging;
        public event EventHandler Search;
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        /// The public setters refresh the toolbar. The page button handlers write the backing
        /// fields directly, so the label only updates when the host sets PageIndex or PageCount
        /// again.
        /// </summary>
        private int _PageCount = 1;
        public int PageCount
        {
            get { return _PageCount; }
            set { _PageCount = value; RefreshPageInfo(); }
        }
        private int _PageIndex = 1;
        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; RefreshPageInfo(); }
        }

        /// <summary>
        /// Example: index 1 of 5 hides first and previous, shows next and last, and sets the label
        /// to "1 / 5". With a single page every paging item is hidden, the label included.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible  = (_PageIndex != 1);
            btnPreviousPage.Visible = (_PageIndex != 1);
            btnNextPage.Visible = (_PageIndex != _PageCount);
            btnLastPage.Visible = (_PageIndex != _PageCount);
            lblPage.Visible = (_PageCount != 1);
        }
        /// <summary>
        /// The current folder node. Its runtime type is compared with item Tags to tell folder rows
        /// from record rows.
        /// </summary>
        private INode _INode;

        /// <summary>
        /// When false, a selection holding a folder row keeps OK hidden, and OK opens that folder
        /// instead of reporting it.
        /// </summary>
        public bool AllowSelectFolder;

        public Warehouse()
        {
            InitializeComponent();
            // Event wiring is done in UserControl_Load, not here.
            Load += new EventHandler(UserControl_Load);
        }

        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown iUnknown = null;
            // General, Panel and Model all resolve to this control; every other id yields null.
            switch (iid)
            {
                case InterfaceId.General:
                case InterfaceId.Panel:
                case InterfaceId.Model:
                    iUnknown = this;
                    break;
            }
            return iUnknown;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            // Nothing is released; the control always agrees to close.
            return true;
        }

        Context IHandler.Execute(Context context)
        {
            // The context passes through unchanged.
            return context;
        }

        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }

        object IPanel.Parent
        {
            get { return this.Parent; }
            // The cast fails for a non-null value that is not a Control. The control then fills
            // its new parent.
            set { this.Parent = (Control)value; Dock = DockStyle.Fill; }
        }

        #region ListViewItem
        /// <summary>
        /// Only the rows are removed; the columns built by DataFields stay.
        /// </summary>
        public void ClearData() { lvwData.Items.Clear(); }
        public System.Collections.Generic.List<FieldEntry> DataFields
        {
            set
            {
                // Columns are built once; any later assignment is ignored.
                if (lvwData.Columns.Count > 0) return;
                foreach (FieldEntry fe in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = fe.Name;
                    ch.Name = fe.ID;
                    // Widths are scaled down by 13, so a field width of 1300 becomes 100 pixels.
                    // Hidden fields still get a zero-width column, so column indexes stay aligned
                    // with the field list.
                    ch.Width = fe.Width / 13;
                    if (!fe.Visible) ch.Width = 0;
                    if (fe.Type == "N") ch.TextAlign = HorizontalAlignment.Right;
                    lvwData.Columns.Add(ch);
                }
            }
        }

        public INode Node
        {
            get { return _INode; }
            set 
            {
                _INode = value; 
                // All rows are replaced by the node's children. Each Tag holds the child node, and
                // that Tag is what later marks the row as a folder.
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        ListViewItem lvi = lvwData.Items.Add(node.Name);
                        lvi.Tag = node;
                        lvi.Name = node.ID;
                    }
                    catch { }
                }
            }
        }

        public System.Collections.Generic.List<System.Entity.Repertory.General> Entities
        {
            set
            {
                // Record rows are written into named columns, so nothing is shown before
                // DataFields has run.
                if (lvwData.Columns.Count == 0) return;
                foreach (System.Entity.Repertory.General entity in value)
                {
                    // Rows are merged by ID: a matching row is updated and a new one appended.
                    // Rows absent from the list stay.
                    Show(entity);
                }
            }
        }
        private void Show(System.Entity.Repertory.General ety)
        {
            // Rows are matched by ID, ignoring case, so a row first added from a node with the
            // same ID is reused.
            ListViewItem lvi = SearchListViewItem(ety.ID);
            if (lvi == null) lvi = lvwData.Items.Add(ety.Name);
            // Grouping records get no Tag here, so a new grouping row has a null Tag. Double-click
            // ignores such a row, and selecting it keeps OK hidden.
            if (!ety.Grouping)
            {
                lvi.Tag = ety;
                lvi.ImageIndex = 122;
            }
            lvi.Name = ety.ID;
            lvi.Text = ety.Name;
            // Starts at 1 because column 0 is the row text itself. Columns without a name listed
            // below get an empty cell.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvsi = null;
                if (lvi.SubItems.Count > i) lvsi = lvi.SubItems[i];
                if (lvsi == null) lvsi = new ListViewItem.ListViewSubItem();
                switch (lvwData.Columns[i].Name)
                {
                    case "CreateName": lvsi.Text = ety.CreatorName; break;
                    case "Inventory": lvsi.Text = ety.Inventory.ToString(); break;
                    // A zero reserve or in-transit quantity is written as blank, so the cell shows no
                    // number instead of 0.
                    case "Reserve": lvsi.Text = (ety.Reserve != 0) ? ety.Reserve.ToString() : string.Empty; break;
                    case "Afloat": lvsi.Text = (ety.Afloat != 0) ? ety.Afloat.ToString() : string.Empty; break;
                }
                // An existing cell was edited in place; a new cell is appended only when that
                // position does not exist yet.
                if (lvi.SubItems.Count <= i) lvi.SubItems.Add(lvsi);
            }
        }

        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem lvi in lvwData.Items)
            {
                // Linear scan. The first row whose name matches, ignoring case, wins.
                if (lvi.Name.ToUpper() == Name.ToUpper())
                    return lvi;
            }
            return null;
        }
        #endregion

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // New records go under the current node, unless exactly one selected row is itself a
            // folder.
            INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvwData.SelectedItems[0];
                if (lvi.Tag != null)
                {
                    if (lvi.Tag.GetType() == _INode.GetType())
                        node = lvi.Tag as INode;
                }

            }
            IHandler H = node.QueryInterface(InterfaceId.Model) as IHandler;
            if (H == null)
                return;
            Context context = new Context();
            context.Command = CommandType.Create;
            // The create command goes to the node's Model interface. The editor opens only when
            // the handler reports Done.
            context.Parameter = false;
            context = H.Execute(context);
            if (context.Result == CommandResult.Done)
            {
                ShowEntity(context.Data as System.Entity.Repertory.General);
            }
        }
        public void ShowEntity(System.Entity.Repertory.General entity)
        {
            EntityRepertory entityFrm = new EntityRepertory();
            Entity win = new Entity(entityFrm);
            win.Show();
            // The window is shown without blocking. The record is set afterwards, and Execute is
            // subscribed so saves in the form are fed back into this list through Show.
            entityFrm.Current = entity;
            entityFrm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            ListViewItem lvi = lvwData.SelectedItems[0];
            if (lvi.Tag == null)
                return;
            // A folder row is opened through the current node rather than reported. Other rows
            // raise ItemSelected with the whole selection.
            if (lvi.Tag.GetType() == _INode.GetType())
            {
                _INode.List(lvi.Tag as INode);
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
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            // All handlers are attached on Load, so clicks and typing do nothing until the control
            // has been loaded once.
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
            lvwData.SmallImageList = IconResources.ImageList;
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Toggles the order. A fresh list starts unsorted and so sorts descending on the first
            // click.
            if (lvwData.Sorting == SortOrder.Descending)
                lvwData.Sorting = SortOrder.Ascending;
            else
                lvwData.Sorting = SortOrder.Descending;
            // Assigning a new comparer makes the list sort by the clicked column.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the blank check, so a blank search clears it. Paging
            // then raises Paging again instead of Search.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
                return;
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is hidden first. It reappears only when every selected row has a Tag and none is
            // a folder, unless folders are allowed.
            btnOK.Visible = false; btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem lvi in lvwData.SelectedItems)
            {
                if (lvi.Tag == null)
                    return;
                if (lvi.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                    return;
            }
            btnOK.Enabled = true; btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem lvi in lvwData.SelectedItems)
            {
                // The first folder row found in the selection is opened, and the rest of the
                // selection is dropped.
                if (lvi.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List(lvi.Tag as INode);
                    return;
                }
            }
            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // One ListView is shared by both tabs. It is moved onto whichever page gets selected.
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

        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem lvi = lvwData.HitTest(e.X, e.Y).Item;
                bool noRow = (lvi == null || lvi.Tag == null);
                // The menu comes from the folder under the cursor, or from the current node on
                // empty space or a row without a Tag.
                INode node = _INode;
                if(!noRow)
                    if (lvi.Tag.GetType() == _INode.GetType())
                        node = lvi.Tag as INode;
                ContextMenu contextMenu = (node as Path).ContextMenu;
                System.Entity.Repertory.General entity = new General();
                if (!noRow)
                {
                    foreach (MenuItem v in contextMenu.MenuItems)
                    {
                        // For a record row, each item gets the record in its Tag. Create and
                        // OffShelves are hidden, Edit and Delete shown, and OnShelves enabled.
                        if (lvi.Tag.GetType() == entity.GetType())
                        {
                            entity = lvi.Tag as General;
                            v.Tag = entity;
                            if (v.Name == CommandType.Create.ToString()) v.Visible = false;
                            if (v.Name == CommandType.Edit.ToString()) v.Visible = true;
                            if (v.Name == CommandType.Delete.ToString()) v.Visible = true;
                            if (v.Name == CommandType.OnShelves.ToString()) v.Enabled = true;
                            if (v.Name == CommandType.OffShelves.ToString()) v.Visible = false;
                        }
                        // Every item is passed on with the row text, folder rows included.
                        Program.UpdateContextMenu(v, lvi.Text);
                    }
                }
                // The menu is opened at the mouse position only when it has items.
                if (contextMenu.MenuItems.Count > 0)
                    contextMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }
        
        private Context entityForm_Execute(Context context)
        {
            // Updates or adds the saved record's row. Null is returned to the form.
            Show(context.Entity as System.Entity.Repertory.General);
            return null;
        }
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // After any page move, a stored keyword makes the host search again; otherwise Paging
            // is raised.
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            _PageIndex--;
            // Clamped at the first page.
            if (_PageIndex < 1)
                _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            _PageIndex++;
            // Clamped at the last page, so clicking next on 3 of 3 stays on 3.
            if (_PageIndex > _PageCount) 
                _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// The last keyword searched, not the live text box contents. Its emptiness decides between
        /// Paging and Search.
        /// </summary>
        private string _Keyword = string.Empty;
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                // Only the box is filled, focused and selected. The stored keyword changes only
                // when a search runs.
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;

            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search stays disabled while the box is empty or only whitespace.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
    }
}
