/*
 * A WinForms user control lists a node's child nodes and item entities in one ListView, with a
 * bottom toolbar for keyword search, paging, creating an item and confirming a selection. The
 * caller assigns DataFields first to build the columns, then Node and/or Entities to fill rows;
 * Entities does nothing until columns exist. The paging and search buttons only move the page
 * index and raise Paging or Search, so the caller reloads the data and sets PageIndex and
 * PageCount. A row whose Tag has the same runtime type as the current node counts as a folder and
 * is opened through that node's List method; other tagged rows are handed out through
 * ItemSelected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Client;
using Client.Interface;
using Infrastructure;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Item : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Current node whose Children fill the list; its runtime type is the test every handler
        /// uses to tell folder rows from entity rows.
        /// </summary>
        private INode _INode;
        /// <summary>
        /// When false, a folder row in the selection keeps OK hidden, and pressing OK opens that
        /// folder instead of selecting.
        /// </summary>
        public bool AllowSelectFolder = false;
        /// <summary>
        /// Raised by the paging buttons when no search keyword is stored.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Raised with a SearchEventArgs carrying the stored, trimmed keyword, both from the search
        /// button and from paging while a keyword is set.
        /// </summary>
        public event System.EventHandler Search;
        /// <summary>
        /// Receives the ListView's whole SelectedItems collection, not just one row.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripLabel lblPage;
        private System.Windows.Forms.ToolStripButton btnPreviousPage;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnCreateNew;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripTextBox txtKeyword;
        private System.Windows.Forms.ToolStripComboBox cboCondition;
        private System.Windows.Forms.ToolStripComboBox cboFields;
        private System.Windows.Forms.ToolStripLabel lblSearch;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.TabPage pgBrowse;
        private System.Windows.Forms.ListView lvwData;
        private System.Windows.Forms.TabPage pgRecent;
        private System.Windows.Forms.TabControl tabLayout;
        private System.Windows.Forms.Panel pnlContent;

        /// <summary>
        /// Setting this redraws the paging controls; the paging buttons change only the backing
        /// field, so the toolbar catches up when the caller sets PageIndex or PageCount.
        /// </summary>
        public int PageCount
        {

            get
            {
                return _PageCount;

            }
            set
            {
                _PageCount = value;
                this.RefreshPageInfo();
            }

        }

        /// <summary>
        /// Setting this redraws the paging controls through RefreshPageInfo.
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
                this.RefreshPageInfo();
            }

        }

        /// <summary>
        /// Hides navigation that cannot move: at page 1 of 5 the first and previous buttons hide
        /// and the label reads "1 / 5"; at 5 of 5 the next and last buttons hide. With a count of 1
        /// the label also hides, leaving no paging controls at page 1.
        /// </summary>
        private void RefreshPageInfo()
        {
            this.lblPage.Text = _PageIndex + " / " + _PageCount;
            this.btnFirstPage.Visible = _PageIndex != 1;
            this.btnPreviousPage.Visible = _PageIndex != 1;
            this.btnNextPage.Visible = _PageIndex != _PageCount;
            this.btnLastPage.Visible = _PageIndex != _PageCount;
            this.lblPage.Visible = _PageCount != 1;
        }

        /// <summary>
        /// Both start at 1, so a fresh control is on page 1 of 1.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;

        /// <summary>
        /// Last searched keyword; empty means the paging buttons raise Paging rather than Search.
        /// Only btnSearch_Click writes it.
        /// </summary>
        private string _Keyword = string.Empty;

        /// <summary>
        /// Event handlers are wired in the Load handler, not here, so buttons and list events react
        /// only after the control has loaded.
        /// </summary>
        public Item()
        {
            InitializeComponent();
            Load += new EventHandler(this.UserControl_Load);
        }

        #region IUnknown Members

        /// <summary>
        /// Answers with this object for IUnknown, IHandler and IPanel, and null for any other
        /// interface id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown unknown = null;
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                case InterfaceId.IPanel:
                    unknown = this;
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
        /// Passes the context back unchanged; the handler collection below is null.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            return context;
        }
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IPanel Members

        /// <summary>
        /// Assigning a parent also docks the control to fill it; the value must be a Control or the
        /// cast throws.
        /// </summary>
        object IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }

        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Only the first assignment builds columns; later ones return at once while columns exist.
        /// Width is divided by 13 with integer division, so 1300 becomes 100 pixels. Hidden fields
        /// still get a zero-width column, so column order always matches the field list. The
        /// Inventory column also needs the registry flag, parsed as a bool, and fields of type "N"
        /// are right-aligned.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0) return;
                foreach (System.Entity.General.FieldEntry f in value)
                {
                    ColumnHeader c = new ColumnHeader();
                    c.Text = f.Name;
                    c.Name = f.ID;
                    c.Width = f.Width / 13;
                    bool visible = f.Visible;
                    if (c.Name == "Inventory")
                        visible = visible && bool.Parse(Global.Registry.Report.Sale.Doc.AllowViewCostAndProfit.Value.ToString());
                    if (!visible)
                        c.Width = 0;
                    if (f.Type == "N")
                        c.TextAlign = HorizontalAlignment.Right;
                    lvwData.Columns.Add(c);
                }
            }
        }

        /// <summary>
        /// Replaces all rows with one row per child, tagged with the child node and named by its ID
        /// so SearchListViewItem can find it; a child whose row fails to add is skipped silently
        /// and the rest are still listed.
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
                lvwData.Items.Clear();
                foreach (INode iNode in _INode.Children)
                {
                    try
                    {
                        ListViewItem listViewItem = lvwData.Items.Add(iNode.Name);
                        listViewItem.Tag = iNode;
                        listViewItem.Name = iNode.ID;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Merges entities into the existing rows without clearing, updating rows with a matching
        /// ID and appending the rest; ignored until DataFields has created columns.
        /// </summary>
        public List<System.Entity.Item.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0) return;
                foreach (System.Entity.Item.General ety in value)
                    Show(ety);
            }
        }

        /// <summary>
        /// Finds the row by ID or adds one. Only non-grouping entities are stored in Tag, so a new
        /// grouping row has a null Tag and is ignored by double-click and OK. Column 0 holds the
        /// name, so sub-items start at index 1; an existing sub-item is blanked and refilled, and
        /// numeric fields equal to zero show as empty text.
        /// </summary>
        private void Show(System.Entity.Item.General ety)
        {
            ListViewItem listViewItem = SearchListViewItem(ety.ID);
            if (listViewItem == null)
            {
                listViewItem = lvwData.Items.Add(ety.Name);
            }
            if (!ety.Grouping)
            {
                listViewItem.Tag = ety;
                listViewItem.ImageIndex = 78;
            }
            listViewItem.Name = ety.ID;
            listViewItem.Text = ety.Name;
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                if (listViewItem.SubItems.Count > i)
                    subItem = listViewItem.SubItems[i];
                if (subItem == null)
                    subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = string.Empty;
                switch (lvwData.Columns[i].Name)
                {
                    case "CreateName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "Spec":
                        subItem.Text = ety.Spec;
                        break;
                    case "Code":
                        subItem.Text = ety.Code;
                        break;
                    case "ColorName":
                        subItem.Text = ety.Color.Name;
                        break;
                    case "SizeName":
                        subItem.Text = ety.Size.Name;
                        break;
                    case "BrandName":
                        subItem.Text = ety.Brand.Name;
                        break;
                    // Shows unit cost as inventory divided by quantity rounded to two places, e.g.
                    // 100 and 4 gives 25; with zero quantity the inventory value itself is shown,
                    // and with zero inventory the cell stays empty.
                    case "_Price":
                        if (ety.Inventory != 0)
                        {
                            subItem.Text = ety.Inventory.ToString();
                            if (ety.Quantity != 0)
                                subItem.Text = System.Math.Round(ety.Inventory / ety.Quantity, 2).ToString();
                        }
                        break;
                    case "Quantity":
                        if (ety.Quantity != 0)
                            subItem.Text = ety.Quantity.ToString();
                        break;
                    case "Inventory":
                        if (ety.Inventory != 0)
                            subItem.Text = ety.Inventory.ToString();
                        break;
                    case "Price":
                        if (ety.Price != 0)
                            subItem.Text = ety.Price.ToString();
                        break;
                    case "PRICE_FOR_CUSTOMER":
                        if (ety.PriceForCustomer != 0)
                            subItem.Text = ety.PriceForCustomer.ToString();
                        break;
                    case "PRICE_FOR_CUSTOMER_MIN":
                        if (ety.PriceForCustomerMin != 0)
                            subItem.Text = ety.PriceForCustomerMin.ToString();
                        break;
                    case "PRICE_FOR_SUPPLIER":
                        if (ety.PriceForSupplier != 0)
                            subItem.Text = ety.PriceForSupplier.ToString();
                        break;
                    case "PRICE_FOR_SUPPLIER_MAX":
                        if (ety.PriceForSupplierMax != 0)
                            subItem.Text = ety.PriceForSupplierMax.ToString();
                        break;
                    case "TaxRate":
                        if (ety.TaxRate != 0)
                            subItem.Text = ety.TaxRate.ToString();
                        break;
                    case "LTP":
                        subItem.Text = ety.LTP.ToLongDateString();
                        break;
                    case "LTS":
                        subItem.Text = ety.LTS.ToLongDateString();
                        break;
                    case "Stock":
                        if (ety.Stock != 0)
                            subItem.Text = ety.Stock.ToString();
                        break;
                }
                // Only a newly created sub-item needs adding; an existing one was already edited
                // in place.
                if (listViewItem.SubItems.Count <= i) listViewItem.SubItems.Add(subItem);
            }
        }

        /// <summary>
        /// Linear scan comparing names case-insensitively via ToUpper; returns the first match or
        /// null.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem listViewItem in lvwData.Items)
            {
                if (listViewItem.Name.ToUpper() == Name.ToUpper())
                {
                    return listViewItem;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Targets the selected folder when exactly one folder row is selected, otherwise the
        /// current node. It queries that node for IHandler, runs a New command with Parameter
        /// false, and on OK opens the returned entity in an editor form.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem listViewItem = lvwData.SelectedItems[0];
                if (listViewItem.Tag != null && listViewItem.Tag.GetType() == _INode.GetType())
                    node = (INode)listViewItem.Tag;
            }
            IHandler handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if (handler == null) return;
            Context context = new Context();
            context.Command = CommandType.New;
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.OK)
            {
                ShowEntity(context.Data as System.Entity.Item.General);
            }
        }

        /// <summary>
        /// Shows the editor first, then sets the entity, and subscribes to its Execute event so
        /// each entity the editor reports is written back into this list through
        /// entityForm_Execute.
        /// </summary>
        public void ShowEntity(System.Entity.Item.General entity)
        {
            UI.Win.Forms.EntityItem entityItem = new UI.Win.Forms.EntityItem();
            UI.Win.Forms.Entity form = new UI.Win.Forms.Entity(entityItem);
            form.Show();
            entityItem.Current = entity;
            entityItem.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// Rows without a Tag do nothing; a folder row is opened through the current node's List,
        /// any other row raises ItemSelected with the whole selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            ListViewItem listViewItem = lvwData.SelectedItems[0];
            if (listViewItem.Tag == null) return;
            if (listViewItem.Tag.GetType() == this._INode.GetType())
            {
                _INode.List((INode)listViewItem.Tag);
            }
            else
            {
                if (ItemSelected != null)
                    ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// Configures the ListView as a full-row details view and wires every button, list and tab
        /// handler used by this control.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;

            lvwData.MouseUp += new System.Windows.Forms.MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            lvwData.ItemDrag += new ItemDragEventHandler(lvwData_ItemDrag);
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

            lvwData.SmallImageList = Resources.IconResources.ImageList;
            lvwData.LargeImageList = Resources.IconResources.ImageList;

            txtKeyword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyUp);
        }

        /// <summary>
        /// Flips between descending and ascending, so the first click on a list that is not sorted
        /// descending gives descending; a new comparer for the clicked column is installed each
        /// time.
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
        /// A left-button drag passes the SelectedItems collection as the drag data, offering only
        /// Copy.
        /// </summary>
        private void lvwData_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DoDragDrop(lvwData.SelectedItems, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Enter in the keyword box runs the same code as the search button, even while that button
        /// is disabled.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// The keyword is stored before the empty check, so searching blank text clears it and
        /// returns paging to Paging events without raising Search.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this._Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(this._Keyword)) return;
            if (this.Search != null)
                this.Search(sender, new SearchEventArgs(this._Keyword));
        }

        /// <summary>
        /// OK is hidden first and shown again only if every selected row has a Tag and, unless
        /// AllowSelectFolder is set, none is a folder.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem listViewItem in lvwData.SelectedItems)
            {
                if (listViewItem.Tag == null || (listViewItem.Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                    return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// The first folder row found while folders are not allowed is opened instead and nothing
        /// is selected; otherwise ItemSelected gets the selection.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem listViewItem in lvwData.SelectedItems)
            {
                if (listViewItem.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((INode)listViewItem.Tag);
                    return;
                }
            }
            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        /// <summary>
        /// One ListView is shared by both tabs and is moved onto whichever page is selected, so
        /// both tabs show the same rows.
        /// </summary>
        void tabLayout_Selected(object sender, TabControlEventArgs e)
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
        /// A right-click takes the context menu of the folder under the cursor, or of the current
        /// node elsewhere, which must be a Path for the cast. For an entity row each menu item gets
        /// the entity as Tag and New, Delete, Open, Use and Query are adjusted; every item is
        /// passed to Program.UpdateContextMenu with the row text. The menu shows only when it has
        /// items.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem listViewItem = lvwData.HitTest(e.X, e.Y).Item;
                bool nd = (listViewItem == null || listViewItem.Tag == null);
                INode node = _INode;
                if (!nd && listViewItem.Tag.GetType() == _INode.GetType())
                    node = (INode)listViewItem.Tag;
                ContextMenu contextMenu = ((Path)node).ContextMenu;
                // This instance serves as the type to compare against and is replaced by the row's
                // entity when the row holds one.
                System.Entity.Item.General ety = new System.Entity.Item.General();
                if (!nd)
                {
                    foreach (MenuItem menu in contextMenu.MenuItems)
                    {
                        if (listViewItem.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Item.General)listViewItem.Tag;
                            menu.Tag = ety;
                            if (menu.Name == CommandType.New.ToString()) menu.Visible = false;
                            if (menu.Name == CommandType.Delete.ToString()) menu.Visible = true;
                            if (menu.Name == CommandType.Open.ToString()) menu.Visible = true;
                            if (menu.Name == CommandType.Use.ToString()) menu.Enabled = true;
                            if (menu.Name == CommandType.Query.ToString()) menu.Visible = false;
                        }
                        Program.UpdateContextMenu(menu, listViewItem.Text);
                    }
                }
                if (contextMenu.MenuItems.Count > 0)
                {
                    contextMenu.Show(this, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Adds or refreshes the row for the entity the editor reports and returns null.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            this.Show((System.Entity.Item.General)(object)context.Entity);
            return null;
        }

        #region Paging

        /// <summary>
        /// Each paging button sets the page index directly and raises Paging when no keyword is
        /// stored, or Search with the stored keyword so paging stays within the search results.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            this._PageIndex = 1;
            if (string.IsNullOrEmpty(this._Keyword))
            {
                this.Paging(this, e);
                return;
            }
            if (this.Search != null)
                this.Search(sender, new SearchEventArgs(this._Keyword));
        }

        /// <summary>
        /// Clamped at 1, so on page 1 the index stays 1 and the event is still raised.
        /// </summary>
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            this._PageIndex--;
            if (this._PageIndex < 1)
            {
                this._PageIndex = 1;
            }
            if (string.IsNullOrEmpty(this._Keyword))
            {
                this.Paging(this, e);
                return;
            }
            if (this.Search != null)
                this.Search(sender, new SearchEventArgs(this._Keyword));
        }

        /// <summary>
        /// Clamped at PageCount, so on the last page the index stays put and the event is still
        /// raised.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            this._PageIndex++;
            if (this._PageIndex > this._PageCount)
                this._PageIndex = this._PageCount;
            if (string.IsNullOrEmpty(this._Keyword))
            {
                this.Paging(this, e);
                return;
            }
            if (this.Search != null)
                this.Search(sender, new SearchEventArgs(this._Keyword));
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            this._PageIndex = this._PageCount;
            if (string.IsNullOrEmpty(this._Keyword))
            {
                this.Paging(this, e);
                return;
            }
            if (this.Search != null)
                this.Search(sender, new SearchEventArgs(this._Keyword));
        }

        #endregion

        /// <summary>
        /// Reading gives the last searched keyword; setting only fills, focuses and selects the
        /// text box and neither changes the stored keyword nor starts a search.
        /// </summary>
        public string Keyword
        {
            get
            {
                return _Keyword;
            }
            set
            {
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
        }

        /// <summary>
        /// Search is enabled only while the text box holds non-blank text.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            this.btnSearch.Enabled = !string.IsNullOrEmpty(this.txtKeyword.Text.Trim());
        }

        /// <summary>
        /// Disposes the designer component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bottom-docked toolbar, the two-tab layout and the ListView, placed first in
        /// the recent tab; the field and condition boxes are hidden, and OK and search start
        /// disabled until selection or text enables them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Item));
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.lblPage = new System.Windows.Forms.ToolStripLabel();
            this.btnPreviousPage = new System.Windows.Forms.ToolStripButton();
            this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.btnCreateNew = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.txtKeyword = new System.Windows.Forms.ToolStripTextBox();
            this.cboCondition = new System.Windows.Forms.ToolStripComboBox();
            this.cboFields = new System.Windows.Forms.ToolStripComboBox();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.pgBrowse = new System.Windows.Forms.TabPage();
            this.lvwData = new System.Windows.Forms.ListView();
            this.pgRecent = new System.Windows.Forms.TabPage();
            this.tabLayout = new System.Windows.Forms.TabControl();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ToolBar.SuspendLayout();
            this.pgRecent.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLastPage
            // 
            this.btnLastPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
            this.btnLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(24, 22);
            this.btnLastPage.Text = ">|";
            this.btnLastPage.ToolTipText = "最末页";
            // 
            // lblPage
            // 
            this.lblPage.BackColor = System.Drawing.SystemColors.Window;
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(49, 22);
            this.lblPage.Text = "1 / 100";
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.Image")));
            this.btnPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(23, 22);
            this.btnPreviousPage.Text = "<";
            this.btnPreviousPage.ToolTipText = "上一页";
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
            this.btnFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(24, 22);
            this.btnFirstPage.Text = "|<";
            this.btnFirstPage.ToolTipText = "第一页";
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.BackColor = System.Drawing.SystemColors.Window;
            this.btnCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(23, 22);
            this.btnCreateNew.Text = "+";
            this.btnCreateNew.ToolTipText = "新建产品";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.Enabled = false;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(23, 22);
            this.btnOK.Text = "✔";
            this.btnOK.ToolTipText = "选择当前选中对象";
            this.btnOK.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Window;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSearch.Enabled = false;
            this.btnSearch.Image = UI.Win.Properties.Resources.search;
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 22);
            this.btnSearch.Text = "查找";
            this.btnSearch.ToolTipText = "查找";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(240, 25);
            // 
            // cboCondition
            // 
            this.cboCondition.AutoSize = false;
            this.cboCondition.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(50, 25);
            this.cboCondition.Text = "包含";
            this.cboCondition.Visible = false;
            // 
            // cboFields
            // 
            this.cboFields.AutoSize = false;
            this.cboFields.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cboFields.Name = "cboFields";
            this.cboFields.Size = new System.Drawing.Size(70, 25);
            this.cboFields.Text = "名称";
            this.cboFields.Visible = false;
            // 
            // lblSearch
            // 
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(35, 22);
            this.lblSearch.Text = "搜索:";
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSearch,
            this.cboFields,
            this.cboCondition,
            this.txtKeyword,
            this.btnSearch,
            this.btnOK,
            this.btnCreateNew,
            this.btnFirstPage,
            this.btnPreviousPage,
            this.lblPage,
            this.btnNextPage,
            this.btnLastPage});
            this.ToolBar.Location = new System.Drawing.Point(0, 268);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(0, 0, 1, 5);
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(498, 30);
            this.ToolBar.TabIndex = 0;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(23, 22);
            this.btnNextPage.Text = ">";
            this.btnNextPage.ToolTipText = "下一页";
            // 
            // pgBrowse
            // 
            this.pgBrowse.Location = new System.Drawing.Point(4, 22);
            this.pgBrowse.Name = "pgBrowse";
            this.pgBrowse.Padding = new System.Windows.Forms.Padding(3);
            this.pgBrowse.Size = new System.Drawing.Size(492, 237);
            this.pgBrowse.TabIndex = 1;
            this.pgBrowse.Text = "浏览";
            this.pgBrowse.UseVisualStyleBackColor = true;
            // 
            // lvwData
            // 
            this.lvwData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwData.Location = new System.Drawing.Point(3, 3);
            this.lvwData.Name = "lvwData";
            this.lvwData.Size = new System.Drawing.Size(486, 231);
            this.lvwData.TabIndex = 2;
            this.lvwData.UseCompatibleStateImageBehavior = false;
            // 
            // pgRecent
            // 
            this.pgRecent.Controls.Add(this.lvwData);
            this.pgRecent.Location = new System.Drawing.Point(4, 22);
            this.pgRecent.Name = "pgRecent";
            this.pgRecent.Padding = new System.Windows.Forms.Padding(3);
            this.pgRecent.Size = new System.Drawing.Size(492, 237);
            this.pgRecent.TabIndex = 0;
            this.pgRecent.Text = "最近使用";
            this.pgRecent.UseVisualStyleBackColor = true;
            // 
            // tabLayout
            // 
            this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabLayout.Controls.Add(this.pgRecent);
            this.tabLayout.Controls.Add(this.pgBrowse);
            this.tabLayout.Location = new System.Drawing.Point(-1, 3);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new System.Drawing.Size(500, 263);
            this.tabLayout.TabIndex = 2;
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.tabLayout);
            this.pnlContent.Controls.Add(this.ToolBar);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(500, 300);
            this.pnlContent.TabIndex = 2;
            // 
            // Item
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "Item";
            this.Size = new System.Drawing.Size(500, 300);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pgRecent.ResumeLayout(false);
            this.tabLayout.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
