/*
 * A WinForms selector control lists the child nodes of a node and purchase-order entities in one
 * ListView, and hands searching, paging and selection back to its host through events. The host
 * assigns DataFields first to build the columns. It then assigns Node to list the children and
 * Entities to add or update entity rows, matched by ID. The paging buttons move the page index,
 * then raise Paging, or Search with the last searched keyword if there is one. OK, double-click
 * and right-click each treat an item whose Tag has the node's runtime type as a folder: they open
 * it through the node's List method or act on it. Any other item is reported through ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using static System.Entity.General;
using System.Entity.Transaction.Order;
using UI.Win.Resources;
using UI.Win.Forms;


namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// Keeps the control out of the designer surface and the toolbox.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false), System.ComponentModel.ToolboxItem(false)]
    public class TransactionPurchaseOrder : System.Windows.Forms.UserControl,
        IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Raised by the paging buttons while no keyword has been searched; the host reads
        /// PageIndex to decide which page to load.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Carries a SearchEventArgs with the trimmed keyword; raised by the search button, the
        /// Enter key, and the paging buttons once a keyword is stored.
        /// </summary>
        public event EventHandler Search;
        public event ItemSelectedHandler ItemSelected;  // 选中某一项事件的通知委托

        private INode _INode;
        /// <summary>
        /// The page index and page count are 1-based and start at a single page; PageSize is only
        /// stored here for the host to read.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;
        private int _PageSize = 200;
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }               // 当前查询要显示的数据量
        /// <summary>
        /// Both setters redraw the page label and buttons at once, so the host can set them in
        /// either order.
        /// </summary>
        public int PageCount { get { return _PageCount; } set { _PageCount = value; RefreshPageInfo(); } }  // 总页数
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; RefreshPageInfo(); } }  // 当前页数

        /// <summary>
        /// Example: index 1 of 5 shows "1 / 5", hides first and previous, and shows next and last.
        /// At 5 of 5, next and last are hidden. With a page count of 1, all four buttons and the
        /// label are hidden.
        /// </summary>
        private void RefreshPageInfo()  // 刷新页数信息
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = (_PageIndex == 1) ? false : true;
            btnPreviousPage.Visible = (_PageIndex == 1) ? false : true;
            btnNextPage.Visible = (_PageIndex == _PageCount) ? false : true;
            btnLastPage.Visible = (_PageIndex == _PageCount) ? false : true;
            this.lblPage.Visible = (_PageCount == 1) ? false : true;
        }
        /// <summary>
        /// When false, selecting a folder-type item keeps OK hidden, and pressing OK opens the
        /// folder instead of reporting it.
        /// </summary>
        public bool AllowSelectFolder; // 选择时是否允许单击文件夹进入已选择模式

        public TransactionPurchaseOrder()
        {
            // Event wiring and ListView settings are deferred to Load; the designer controls exist
            // once InitializeComponent has run.
            InitializeComponent();
            this.Load += new System.EventHandler(UserControl_Load);
        }

        #region IUnknown 成员
        /// <summary>
        /// Returns this control for IUnknown, IHandler and IPanel, and null for any other interface
        /// id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown rtn = null;
            if (iid == InterfaceId.IUnknown || iid == InterfaceId.IHandler || iid == InterfaceId.IPanel)
            {
                rtn = this;
            }

            return rtn;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IHandler 成员
        Context IHandler.Execute(Context context)
        {
            throw new NotSupportedException();
        }
        List<IHandler> IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }
        #endregion

        #region IPanel 成员
        object IPanel.Parent
        {
            get { return this.Parent; }
            // Docks the control to fill its new parent; the value must be a Control or the cast
            // throws InvalidCastException.
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }
        #endregion
        #region 事件响应及访问器
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Columns are built only once; while any column exists, later assignments are ignored.
        /// Field widths are divided by 13, so 1300 becomes 100 pixels. Hidden fields get width 0
        /// but keep their place, so column indexes still line up with the field list. Each column
        /// is named by the field ID, which Show matches against.
        /// </summary>
        public List<FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                    return;
                foreach (FieldEntry fld in value)
                {
                    ColumnHeader head = new ColumnHeader();
                    head.Text = fld.Name;
                    head.Name = fld.ID;
                    head.Width = (fld.Width) / 13;
                    if (!fld.Visible)
                        head.Width = 0;
                    if (fld.Type == "N")
                    {
                        head.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(head);
                }
            }
        }

        /// <summary>
        /// Replaces every row with one item per child node, named by the child's ID and tagged with
        /// the child itself. An exception while adding one child is swallowed so the remaining
        /// children still load.
        /// </summary>
        public INode Node
        {
            get { return this._INode; }
            set
            {
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        var item = lvwData.Items.Add(node.Name);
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
        /// Does nothing until DataFields has built the columns. Rows are merged by ID rather than
        /// cleared, so existing rows are updated in place.
        /// </summary>
        public List<General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0)
                    return;
                foreach (General ety in value)
                {
                    Show(ety);
                }
            }
        }

        /// <summary>
        /// Finds the row by entity ID, ignoring case, and creates it if none exists. A grouping
        /// entity never sets Tag, so a new grouping row has a null Tag; OK and double-click then
        /// ignore it. The icon depends only on the Posting flag. Column 0 is the item text, so
        /// sub-items start at 1. An existing sub-item is overwritten, and a new one is appended
        /// only when the row lacks that position. A column with no matching case gets an empty
        /// cell.
        /// </summary>
        private void Show(General ety)
        {

            var item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = this.lvwData.Items.Add(ety.Name);
            }
            if (!ety.Grouping)
                item.Tag = ety;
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
            for (int i = 1; i < this.lvwData.Columns.Count; i++)
            {

                ListViewItem.ListViewSubItem subItem = null;
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                if (subItem == null)
                    subItem = new ListViewItem.ListViewSubItem();
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime": subItem.Text = ((General)ety).Datetime.ToLongDateString(); break;
                    // The format "00#" pads to three digits: 7 gives "007" and 123 gives "123".
                    case "SN": subItem.Text = ((General)ety).SN.ToString("00#"); break;
                    case "CreatorName": subItem.Text = ety.CreatorName; break;
                    case "EmployeeName": subItem.Text = ety.EmployeeName; break;
                    case "CompanyName": subItem.Text = ety.CompanyName; break;
                    case "Status": subItem.Text = ety.Status; break;
                    case "Contact": subItem.Text = ety.Contact; break;
                    case "Total": subItem.Text = ety.Total.ToString(); break;
                    case "Tax": subItem.Text = ety.Tax.ToString(); break;
                    case "Discount": subItem.Text = ety.Discount.ToString(); break;
                    case "Amount": subItem.Text = ety.Amount.ToString(); break;
                    case "Web": subItem.Text = ety.Web.ToString(); break;
                    case "Comment": subItem.Text = ety.Comment; break;
                    case "Approved": subItem.Text = (ety.Approved == true) ? "✔" : ""; break;
                }
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }

        }

        /// <summary>
        /// Compares upper-cased names, so "po-1" matches "PO-1". Returns the first match, or null
        /// if no row matches.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            ListViewItem rtn = null;
            foreach (ListViewItem item in this.lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    rtn = item;
                    break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Targets the current node unless exactly one folder-type row is selected. Nothing happens
        /// if the target offers no IHandler. An Append command with Parameter false runs next, and
        /// only an OK result opens the editor. The data is passed with an `as` cast, so a
        /// non-General result opens an editor with a null entity.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            INode entfolder = _INode;
            if (lvwData.SelectedItems.Count == 1)  // 如果当前有选中文件夹，则使用选中文件夹
            {
                var item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == ((IUnknown)_INode).GetType())
                {
                    entfolder = (INode)item.Tag;
                }
            }

            IHandler handler = (IHandler)((IUnknown)entfolder).QueryInterface(InterfaceId.IHandler);
            if (handler == null)
                return;
            Context context = new Context();
            context.Command = CommandType.Append;
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.OK)
            {
                ShowEntity(context.Data as General);
            }
        }

        /// <summary>
        /// Opens the editor window without blocking. Its Execute callback is routed to Show, so a
        /// saved entity's row is added or refreshed in this list.
        /// </summary>
        public void ShowEntity(General entity)
        {
            EntityTransactionOrder editor = new EntityTransactionOrder();//创建实体窗口
            Entity form = new Entity(editor);
            form.Show();
            editor.Current = entity;
            editor.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// Only the first selected item decides the action. A folder-type item opens through the
        /// current node's List; otherwise ItemSelected receives every selected item. Rows with a
        /// null Tag are ignored.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            var item = lvwData.SelectedItems[0];
            if (item.Tag == null)
                return;
            if (item.Tag.GetType() == ((IUnknown)_INode).GetType())
            {
                this._INode.List((INode)item.Tag);
            }
            else
            {
                if (this.ItemSelected != null)
                    ItemSelected(lvwData.SelectedItems);
            }

        }

        /// <summary>
        /// Load fires when the control is first shown, so each handler is attached there once. The
        /// image list must be set before icon indexes from Show can render.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            lvwData.ColumnClick += new ColumnClickEventHandler(this.LvwData_ColumnClick);

            btnCreateNew.Click += new EventHandler(btnCreateNew_Click);
            this.txtKeyword.TextChanged += new EventHandler(this.txtKeyword_TextChanged);
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            this.btnFirstPage.Click += new EventHandler(btnFirstPage_Click);
            this.btnPreviousPage.Click += new EventHandler(btnPreviousPage_Click);
            this.btnNextPage.Click += new EventHandler(btnNextPage_Click);
            this.btnLastPage.Click += new EventHandler(btnLastPage_Click);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnSearch.Click += new EventHandler(btnSearch_Click);
            this.lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);
            this.lvwData.SmallImageList = IconResources.ImageList;
            this.lvwData.LargeImageList = IconResources.ImageList;
            this.txtKeyword.KeyUp += new KeyEventHandler(this.txtKeyword_KeyUp);


        }

        /// <summary>
        /// Each click flips the order; the first click, while Sorting is None, gives Descending. A
        /// new comparer for the clicked column is installed each time, which triggers the re-sort.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            if (lvwData.Sorting == SortOrder.Descending)
                lvwData.Sorting = SortOrder.Ascending;
            else
                lvwData.Sorting = SortOrder.Descending;

            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        /// <summary>
        /// Enter runs the same path as the search button.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// An empty box returns before raising Search and leaves the previous _Keyword in place, so
        /// paging keeps using the last real search.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this._Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(this._Keyword))
                return;
            if (this.Search != null)
                this.Search(sender, new SearchEventArgs(this._Keyword));
        }

        /// <summary>
        /// OK starts hidden and disabled and is shown only if every selected row has a Tag and is
        /// not a folder. A folder does not block OK when AllowSelectFolder is true. Example: one
        /// entity row plus one folder row, with AllowSelectFolder false, keeps OK hidden.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag == null || (item.Tag.GetType() == ((IUnknown)_INode).GetType() && !this.AllowSelectFolder))
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// The first folder-type selection wins: that folder is opened and nothing is reported.
        /// Otherwise all selected items go to ItemSelected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == ((IUnknown)_INode).GetType() && !this.AllowSelectFolder)
                {
                    this._INode.List((INode)item.Tag);
                    return;
                }
            }
            if (this.ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        /// <summary>
        /// A single ListView is moved between the two tab pages by reparenting; the designer first
        /// places it on pgRecent.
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

        /// <summary>
        /// The menu comes from the clicked folder, or from the current node when the click is on an
        /// empty area or a non-folder row; the node is cast to Path to obtain it. If the clicked
        /// row's Tag is exactly a General, each menu item is tagged with that entity: Append and
        /// Cut are hidden, Edit and Delete are shown, and View is enabled. Every item then gets
        /// Program.UpdateContextMenu with the row text. An empty menu is not shown.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool isNull = (item == null || item.Tag == null);
                INode select = this._INode;
                if (!isNull && item.Tag.GetType() == ((IUnknown)_INode).GetType())  // 如果选中文件夹则根据文件夹右键
                {
                    select = (INode)item.Tag;
                }
                ContextMenu popMenu = ((Path)select).ContextMenu;
                General entity = new General();
                if (!isNull)
                {
                    foreach (MenuItem mi in popMenu.MenuItems)
                    {
                        if (item.Tag.GetType() == entity.GetType())
                        {
                            entity = (General)item.Tag;
                            mi.Tag = entity;
                            if (mi.Name == CommandType.Append.ToString())
                            {
                                mi.Visible = false;
                            }
                            if (mi.Name == CommandType.Edit.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Delete.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.View.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if (mi.Name == CommandType.Cut.ToString())
                            {
                                mi.Visible = false;
                            }
                        }
                        Program.UpdateContextMenu(mi, item.Text);
                    }
                }
                if (popMenu.MenuItems.Count > 0)
                {
                    popMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Refreshes the row of the entity the editor reports; a null result is returned to the
        /// editor.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            Show((General)context.Entity);
            return null;
        }

        #endregion

        /// <summary>
        /// The field is set directly, so the label and buttons change only when the host next sets
        /// PageIndex or PageCount.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            this._PageIndex = 1;
            if (string.IsNullOrEmpty(this._Keyword))
                this.Paging(this, e);
            else
            {
                if (this.Search != null)
                    this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1: from page 1 the index drops to 0 and is reset to 1.
            _PageIndex--; if (_PageIndex < 1) _PageIndex = 1;
            if (string.IsNullOrEmpty(this._Keyword))
                this.Paging(this, e);
            else
            {
                if (this.Search != null)
                    this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at the page count: on page 5 of 5 the index stays 5.
            _PageIndex++; if (_PageIndex > _PageCount) _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(this._Keyword))
                this.Paging(this, e);
            else
            {
                if (this.Search != null)
                    this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            this._PageIndex = _PageCount;
            if (string.IsNullOrEmpty(this._Keyword))
                this.Paging(this, e);
            else
            {
                if (this.Search != null)
                    this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }
        /// <summary>
        /// Holds the last non-empty searched text; while it is empty, the paging buttons raise
        /// Paging instead of Search.
        /// </summary>
        string _Keyword = String.Empty;
        public string Keyword
        {
            get { return _Keyword; }
            // The getter returns the last searched keyword, not the box text. The setter only
            // fills, focuses and selects the box; it neither stores _Keyword nor raises Search.
            set { this.txtKeyword.Text = value.Trim(); this.txtKeyword.Focus(); txtKeyword.SelectionStart = 0; txtKeyword.SelectionLength = value.Length; }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search stays disabled while the box is empty or only whitespace.
            this.btnSearch.Enabled = (string.IsNullOrEmpty(this.txtKeyword.Text.Trim())) ? false : true;
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// The components container is disposed in Dispose along with the base control.
        /// </summary>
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar is docked at the bottom above a two-page tab control, with
        /// the list view first on pgRecent. OK and Search start disabled, and the condition and
        /// field combo boxes stay hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionPurchaseOrder));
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
            this.btnLastPage.Size = new System.Drawing.Size(23, 17);
            this.btnLastPage.Text = ">|";
            this.btnLastPage.ToolTipText = "最末页";
            // 
            // lblPage
            // 
            this.lblPage.BackColor = System.Drawing.SystemColors.Window;
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(41, 13);
            this.lblPage.Text = "1 / 100";
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.Image")));
            this.btnPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(23, 17);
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
            this.btnFirstPage.Size = new System.Drawing.Size(23, 17);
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
            this.btnCreateNew.ToolTipText = "新建";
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
            this.btnSearch.Image = global::UI.Win.Properties.Resources.search;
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
            this.cboCondition.Size = new System.Drawing.Size(50, 21);
            this.cboCondition.Text = "包含";
            this.cboCondition.Visible = false;
            // 
            // cboFields
            // 
            this.cboFields.AutoSize = false;
            this.cboFields.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cboFields.Name = "cboFields";
            this.cboFields.Size = new System.Drawing.Size(70, 21);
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
            this.ToolBar.TabIndex = 3;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(23, 17);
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
            // TransactionPurchaseOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "TransactionPurchaseOrder";
            this.Size = new System.Drawing.Size(500, 300);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pgRecent.ResumeLayout(false);
            this.tabLayout.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
