/*
 * A WinForms panel that lists the children of a folder node and a page of payments in one
 * ListView. It also lets the user open folders, pick payments, search, page, create and edit.
 * Callers feed it in order: DataFields builds the columns once, and Node and Entities then fill
 * rows through Show. Entities are dropped until columns exist. The page buttons and the search box
 * only move _PageIndex and _Keyword and raise Paging or Search, leaving the reload to the event's
 * handler. Most handlers tell folder rows from payment rows by comparing each row's Tag type with
 * _INode's, so _INode must be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Payment = System.Entity.Transaction.Payment;
using UI.Win.Folders.Masters;
using Client.Interface;
using FieldEntry = System.Entity.General.FieldEntry;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// Kept out of the designer and toolbox; the panel is created in code.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class TransactionFinancePayment : UserControl, IUnknown, IPanel, Infrastructure.IHandler
    {
        /// <summary>
        /// Raised by the four page buttons when no keyword is active, after _PageIndex has been
        /// moved, so PageIndex already holds the requested page.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Raised with the trimmed keyword, both by the search button or Return key and by the page
        /// buttons while a keyword is active.
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// Handlers receive the ListView's live SelectedItems collection, not a copy.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize
        {
            // The panel itself never reads this value; it is only kept for whoever handles Paging
            // or Search.
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            set
            {
                // Each setter refreshes with both current values, so setting PageIndex and
                // PageCount in either order leaves a consistent toolbar.
                _PageCount = value;
                RefreshPageInfo();
            }
        }
        /// <summary>
        /// 页索引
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
        /// 刷新页索引信息
        /// </summary>
        private void RefreshPageInfo()
        {
            // Example: page 1 of 5 gives "1 / 5" with first and previous hidden and next and last
            // shown; page 1 of 1 hides all four buttons and the label. Out-of-range values are not
            // clamped here.
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = _PageIndex != 1;
            btnPreviousPage.Visible = _PageIndex != 1;
            btnNextPage.Visible = _PageIndex != _PageCount;
            btnLastPage.Visible = _PageIndex != _PageCount;
            lblPage.Visible = _PageCount != 1;
        }
        /// <summary>
        /// RefreshPageInfo is not run until PageIndex or PageCount is set, so until then the
        /// toolbar shows its designer text and all page buttons.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;
        /// <summary>
        /// Empty means no search is active; the page buttons test it to choose between Paging and
        /// Search.
        /// </summary>
        private string _Keyword = string.Empty;
        /// <summary>
        /// Default page size, used until a caller sets PageSize.
        /// </summary>
        private int _PageSize = 200;

        /// <summary>
        /// The folder being shown. Its runtime type is the test used across the handlers to mark a
        /// row as a folder.
        /// </summary>
        private Client.Interface.INode _INode;
        /// <summary>
        /// When false, folder rows can be opened but never returned through ItemSelected; read by
        /// the selection-changed and OK handlers.
        /// </summary>
        public bool AllowSelectFolder;

        public TransactionFinancePayment()
        {
            InitializeComponent();
            // Handlers are wired on Load, so clicks and key presses before the control loads are
            // not handled.
            Load += new EventHandler(UserControl_Load);
        }

        #region IUnknown
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown ret = null;
            // Any other interface id returns null.
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IPanel:
                case InterfaceId.IHandler:
                    ret = this;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Releasing through IUnknown always throws, so callers cannot release this panel that way.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IHandler 成员
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            throw new NotSupportedException();
        }
        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }
        #endregion

        #region IPanel 成员
        object IPanel.Parent
        {
            get { return this.Parent; }
            // The value must be a Control, or the cast throws; the panel then fills its new
            // parent.
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }
        #endregion

        /// <summary>
        /// Only rows are removed; the columns stay, so DataFields still cannot be applied again.
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// 数据字段集合
        /// </summary>
        public List<FieldEntry> DataFields
        {
            set
            {
                // Columns are built only once. Later field lists are ignored, so the column set
                // cannot change after the first assignment.
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (FieldEntry field in value)
                {

                    // Name holds the field ID, which Show switches on to pick each cell's text;
                    // Text is the visible header.
                    ColumnHeader header = new ColumnHeader();
                    header.Text = field.Name;
                    header.Name = field.ID;
                    // Integer division: a stored width of 1300 gives 100 pixels, and anything
                    // under 13 gives 0, which hides the column like Visible = false.
                    header.Width = field.Width / 13;
                    if (!field.Visible)
                    {
                        header.Width = 0;
                    }
                    // Fields of type "N" are right-aligned.
                    if (field.Type == "N")
                    {
                        header.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(header);
                }
            }
        }
        /// <summary>
        /// 当前文件夹
        /// </summary>
        public new Client.Interface.INode Node
        {
            get { return _INode; }
            set
            {
                // All rows are replaced, including payment rows already shown, and the child rows
                // get only their Text with no sub-items.
                _INode = value;
                lvwData.Items.Clear();
                // A null node throws here. An exception while adding one child is swallowed, so
                // the remaining children are still listed.
                foreach (Client.Interface.INode child in _INode.Children)
                {
                    try
                    {
                        ListViewItem item = lvwData.Items.Add(child.Name);
                        // Elsewhere this row counts as a folder only when this Tag has the same
                        // runtime type as _INode.
                        item.Tag = child;
                        // Show looks rows up by this Name, so a payment whose ID matched a child's
                        // ID would overwrite this row.
                        item.Name = child.ID;
                    }
                    catch { }
                }
            }
        }
        public List<Payment.General> Entities
        {
            set
            {
                // Entities are ignored until DataFields has built the columns, because Show fills
                // cells by column Name.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                // Existing rows are kept: rows from an earlier page stay listed unless ClearData
                // runs first.
                foreach (Payment.General ety in value)
                {
                    Show(ety);
                }
            }
        }

        private void Show(Payment.General ety)
        {


            // Rows are found by ID, so showing a payment that is already listed (for example after
            // the entity form saves it) updates its row instead of adding a second one.
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            // Grouping rows keep no Tag. Double-click ignores them, and the context menu treats
            // them like a click on empty space.
            if (!ety.Grouping)
            {
                item.Tag = ety;
            }
            // Name and Text are reassigned on an existing row too, so a renamed payment shows its
            // new name.
            item.Name = ety.ID;
            item.Text = ety.Name;
            if (ety.Posting)
            {
                // Index into the shared IconResources image list; posted payments get a different
                // icon from unposted ones.
                item.ImageIndex = 81;
            }
            else
            {
                item.ImageIndex = 19;
            }

            // Sub-item i lines up with column i, and column 0 is the item Text, so the loop starts
            // at 1. A column whose Name matches no case still gets an empty cell, which keeps
            // later columns in place.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                // On an update the row already has its sub-items, which are rewritten in place; on
                // a new row only the Text exists, so each cell is created here and appended at the
                // end of the loop.
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                if (subItem == null)
                {
                    subItem = new ListViewItem.ListViewSubItem();
                }
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        // Uses the current culture's long date format.
                        subItem.Text = ety.Datetime.ToLongDateString(); break;
                    case "SN":
                        // "00#" pads to at least three digits: 7 becomes "007", and 1234 stays
                        // "1234".
                        subItem.Text = ety.SN.ToString("00#"); break;
                    case "CreateName":
                        subItem.Text = ety.CreatorName; ; break;
                    case "EmployeeName":
                        subItem.Text = ety.EmployeeName; break;
                    case "Amount":
                        // Default ToString of the amount under the current culture, with no fixed
                        // number of decimals.
                        subItem.Text = ety.Amount.ToString(); break;
                    case "Approved":
                        // The empty branch also clears a mark left by an earlier Show of the same
                        // row.
                        subItem.Text = ety.Approved ? "✔" : ""; break;
                }
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }
        }

        /// <summary>
        /// 搜索ListView控件对象
        /// </summary>
        /// <param name="Name">搜索关键字</param>
        private ListViewItem SearchListViewItem(string Name)
        {
            // A linear scan on every Show: loading a page of 200 payments can take up to 200
            // comparisons per payment.
            foreach (ListViewItem item in lvwData.Items)
            {
                // IDs compare case-insensitively, and the first match wins.
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // Starts from the current folder and switches only when the single selected row is a
            // folder.
            Client.Interface.INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                if (item.Tag != null)
                {
                    // With exactly one folder selected, the new payment is created in that folder;
                    // otherwise it goes to the current node.
                    if (item.Tag.GetType() == _INode.GetType())
                    {
                        node = (Client.Interface.INode)item.Tag;
                    }
                }
            }
            // The cast to IUnknown throws if the chosen node does not implement it.
            Infrastructure.IHandler iHandle =
                (Infrastructure.IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            // Nodes that do not expose IHandler make the create button do nothing.
            if (iHandle == null)
            {
                return;
            }
            // The handler's returned context replaces this one, and its Result and Data decide
            // what happens next.
            Infrastructure.Context context = new Infrastructure.Context();
            context.Command = Infrastructure.CommandType.New;
            context.Parameter = false;
            context = iHandle.Execute(context);
            // Only a successful New opens the form; any other result is dropped silently.
            if (context.Result == Infrastructure.CommandResult.Successfully)
            {
                // Data that is not a Payment.General reaches ShowEntity as null.
                ShowEntity(context.Data as Payment.General);
            }
        }
        public void ShowEntity(Payment.General entity)
        {
            // Each call opens a new form with its own subscription. The form is shown and Current
            // set before Execute is hooked, so anything it raises during those steps is not
            // received here.
            Forms.EntityTransactionPayment entityForm = new Forms.EntityTransactionPayment();
            Forms.Entity f = new Forms.Entity(entityForm);
            f.Show();
            entityForm.Current = entity;
            // Results from the form come back through entityForm_Execute, which refreshes the
            // payment's row.
            entityForm.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row decides what the double-click does.
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }
            // Double-clicking a folder opens it through the current node; any other tagged row
            // raises ItemSelected with the whole selection.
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

        private void UserControl_Load(object sender, EventArgs e)
        {
            // Details view is needed for the columns and sub-items built by DataFields and Show to
            // appear.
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
            // Icon indices 19 and 81 used by Show refer to this shared list.
            lvwData.SmallImageList = Resources.IconResources.ImageList;
            lvwData.LargeImageList = Resources.IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The order flips on every header click, even when a different column is clicked than
            // last time.
            if (lvwData.Sorting == SortOrder.Descending)
            {
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            // Assigning a new comparer re-sorts the existing rows right away by the clicked
            // column.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // Return runs the same code as the button, including its early return on blank text.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A blank box returns before raising Search, but only after clearing _Keyword. Later
            // paging then goes back to plain Paging.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
            {
                return;
            }
            if (Search != null)
            {
                // _PageIndex is not reset, so a new search is raised with whatever page was
                // current.
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is hidden first, so every early return below leaves it hidden and disabled.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            // A row counts as a folder when its Tag has exactly the current node's runtime type.
            // Folders block OK unless AllowSelectFolder is set.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag == null)
                {
                    // A single row without Tag, such as a grouping row, hides OK for the whole
                    // selection.
                    return;
                }
                if (item.Tag.GetType() == _INode.GetType())
                {
                    if (!AllowSelectFolder)
                    {
                        return;
                    }
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The loop below reads each row's Tag type, so it relies on OK only being enabled when
            // every selected row has a Tag.
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            // With AllowSelectFolder off, the first selected folder is opened instead, and no
            // selection is raised.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType())
                {
                    if (!AllowSelectFolder)
                    {
                        _INode.List((Client.Interface.INode)item.Tag);
                        return;
                    }
                }
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }
        void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // Tabs are matched by Name; any other tab leaves the ListView where it is.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                // There is only one ListView; switching tabs moves it, so both tabs show the same
                // rows.
                lvwData.Parent = pgBrowse;
                return;
            }
            if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu; other buttons do nothing here.
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                // True when the click hit empty space or a row without Tag. Then the current
                // node's menu is shown unchanged.
                bool Visible = item == null || item.Tag == null;
                Client.Interface.INode root = _INode;
                // Right-clicking a folder row uses that folder's menu instead of the current
                // node's.
                if (!Visible && (item.Tag.GetType() == _INode.GetType()))
                {
                    root = (Client.Interface.INode)item.Tag;
                }
                // The chosen node must be a Path, or the cast throws.
                ContextMenu ContextMenu = ((Path)root).ContextMenu;
                // A default payment used only for its runtime type in the test inside the loop.
                Payment.General ety = new Payment.General();
                if (!Visible)
                {
                    // Menu items belong to the node and are changed in place. The payment is
                    // stored in each item's Tag, and visibility stays as set until the next
                    // right-click on a payment changes it.
                    foreach (MenuItem menu in ContextMenu.MenuItems)
                    {
                        // For a folder row this test fails, so its menu items keep their current
                        // state and only pass through Program.UpdateContextMenu.
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (Payment.General)item.Tag;
                            menu.Tag = ety;
                            if (menu.Name == Infrastructure.CommandType.New.ToString())
                            {
                                menu.Visible = false;
                            }
                            if (menu.Name == Infrastructure.CommandType.Edit.ToString())
                            {
                                menu.Visible = true;
                            }
                            if (menu.Name == Infrastructure.CommandType.Delete.ToString())
                            {
                                menu.Visible = true;
                            }
                            if (menu.Name == Infrastructure.CommandType.Setting.ToString())
                            {
                                menu.Enabled = true;
                            }
                            if (menu.Name == Infrastructure.CommandType.Reset.ToString())
                            {
                                menu.Visible = false;
                            }
                        }
                       // Runs for every menu item of any row with a Tag, payment or folder, with
                       // that row's text.
                       Program.UpdateContextMenu(menu, item.Text);
                    }
                }
                // A node with an empty menu shows nothing.
                if (ContextMenu.MenuItems.Count > 0)
                {
                    ContextMenu.Show(this, new Point(e.X, e.Y));
                }
            }
        }
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            // Show finds the row by ID, so an edited payment updates its row and a newly created
            // one is appended. The cast throws if Entity is not a Payment.General; null is
            // returned to the form.
            Show((Payment.General)context.Entity);
            return null;
        }

        /// <summary>
        /// These handlers write the field, not PageIndex, so the label and buttons are not
        /// refreshed here. With no keyword they raise Paging; after a search they raise Search
        /// again, so paging stays inside the search results.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // Always resets to page 1 before raising the event.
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
            // Clamped at 1: on page 1 this reloads page 1.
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
            _PageIndex++;
            // Clamped at _PageCount: on the last page this reloads it.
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
            // Jumps straight to _PageCount, which is still 1 if PageCount was never set.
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

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string Keyword
        {
            // Setting the text only fills and selects the box. The getter returns the last
            // searched keyword, which changes only when a search runs.
            set
            {
                // Filling the box enables btnSearch through TextChanged when the text is not
                // blank, but no search is raised.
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
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search is possible only for non-blank text; Enter in the box still goes through
            // btnSearch_Click.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose only reaches the
        /// base call.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The child controls are disposed by the base call as children of this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionFinancePayment));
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
            // TransactionFinancePayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "TransactionFinancePayment";
            this.Size = new System.Drawing.Size(500, 300);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pgRecent.ResumeLayout(false);
            this.tabLayout.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Toolbar items appear in the AddRange order: search box and button, OK, create, then the
        /// paging controls.
        /// </summary>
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
        /// <summary>
        /// Starts inside pgRecent; tabLayout_Selected moves this single ListView between the two
        /// pages.
        /// </summary>
        private System.Windows.Forms.ListView lvwData;
        private System.Windows.Forms.TabPage pgRecent;
        /// <summary>
        /// Holds pgRecent then pgBrowse, with index 0 selected, so the recent page shows first.
        /// </summary>
        private System.Windows.Forms.TabControl tabLayout;
        private System.Windows.Forms.Panel pnlContent;
    }
}
