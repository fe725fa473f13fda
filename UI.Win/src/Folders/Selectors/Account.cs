/*
 * A WinForms control that shows chart-of-account entries and a navigation node's child folders in
 * one ListView, and reports search, paging and selection to its host through events. The host
 * first assigns DataFields to build the columns, then Entities to fill rows; Node replaces the
 * rows with the node's children instead. Rows whose Tag has the same runtime type as the current
 * node are treated as folders: double-click, OK and context menus drill into them through
 * INode.List, while other rows are passed out through ItemSelected. The paging buttons only move
 * the stored page index and raise Paging or Search; the control never fetches data itself. All
 * event handlers are wired in the Load handler, not in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infrastructure;
using UI.Win.Resources;
using Tornetro;
using System.Entity;
using System.Entity.ChartOfAccount;
using UI.Win.Forms;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class Account : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, IHandler
    {

        /// <summary>
        /// Current folder node. Handlers compare row tags with its runtime type to tell folders
        /// from accounts, and they call GetType on it, so Node has to be assigned before tagged
        /// rows are clicked.
        /// </summary>
        Client.Interface.INode _INode;

        #region IUnknown

        /// <summary>
        /// Returns this control for the IPanel, IHandler and Selector ids, and null for any other
        /// id.
        /// </summary>
        System.Object Client.Interface.IUnknown.QueryInterface(Client.Interface.InterfaceId iid)
        {
            Client.Interface.IUnknown result = null;

            switch (iid)
            {
                case Client.Interface.InterfaceId.IPanel:
                case Client.Interface.InterfaceId.IHandler:
                case Client.Interface.InterfaceId.Selector:
                    result = this;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Ignores Cancel and always reports that release may proceed.
        /// </summary>
        Boolean Client.Interface.IUnknown.Release(ref Boolean Cancel)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Returns null for every context, so this control performs no commands when used as a
        /// handler.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            return null;
        }

        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The setter casts the value to Control, so a non-Control object throws
        /// InvalidCastException. After re-parenting, the control is docked to fill the new
        /// container.
        /// </summary>
        Object Client.Interface.IPanel.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Search carries a SearchEventArgs with the trimmed keyword. Paging carries the click's
        /// EventArgs, and the host reads PageIndex to know which page to load.
        /// </summary>
        public event EventHandler Search;
        public event EventHandler Paging;
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        /// Both values are 1-based. The paging buttons change _PageIndex directly without calling
        /// RefreshPageInfo, so the label and button visibility change only when the host assigns
        /// PageIndex or PageCount.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;


        public int PageCount
        {
            get
            {
                return _PageCount;
            }
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
        }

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
        /// Example: index 1 of 5 shows "1 / 5" and hides first/previous while showing next/last; at
        /// 5 of 5 next/last are hidden. With PageCount 1 and index 1, the label and all four
        /// buttons are hidden.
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

        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Columns are built only once; if any columns exist, later assignments are ignored. Width
        /// is divided by 13 using integer division, so 1300 gives 100 pixels and 12 gives 0. Hidden
        /// fields still get a zero-width column, so Show can match them by Name (the field ID).
        /// Fields of type "N" are right-aligned.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                    return;
                foreach (System.Entity.General.FieldEntry item in value)
                {
                    ColumnHeader header = new ColumnHeader();
                    header.Text = item.Name;
                    header.Name = item.ID;
                    header.Width = item.Width/13;
                    if (!item.Visible)
                    {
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
        /// Replaces every row with one row per child, tagged with the child node and named by its
        /// ID. An exception while adding a child is swallowed, which skips only that row. The value
        /// must not be null because its Children are read.
        /// </summary>
        public Client.Interface.INode Node
        {
            get
            {
                return _INode;
            }
            set
            {
                _INode = value;

                lvwData.Items.Clear();

                foreach (Client.Interface.INode child in _INode.Children)
                {
                    try
                    {
                        ListViewItem item = lvwData.Items.Add(child.Name);
                        item.Tag = child;
                        item.Name = child.ID;
                    }
                    catch { }

                }
            }
        }

        /// <summary>
        /// Ignored until DataFields has created columns. Each entity is inserted or updated through
        /// Show, so rows already present but missing from the list are kept.
        /// </summary>
        public List<System.Entity.ChartOfAccount.Account.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0)
                    return;
                foreach (System.Entity.ChartOfAccount.Account.General ety in value)
                {
                    Show(ety);
                }
            }
        }

        /// <summary>
        /// Looks up the row by entity ID without regard to case and creates the row if it is
        /// absent. Only non-grouping entities receive the entity as Tag and image index 44; a
        /// grouping entry keeps any existing tag or stays untagged, which makes it ignored by
        /// double-click and blocks the OK button.
        /// </summary>
        private void Show(System.Entity.ChartOfAccount.Account.General ety)
        {
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            if (!ety.Grouping)
            {
                item.Tag = ety;
                item.ImageIndex = 44;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            // Starts at 1 because column 0 is the item's own text, the entity name. Existing
            // subitems are reused; columns whose names are not listed below get an empty new
            // subitem.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {

                ListViewItem.ListViewSubItem subItem = null;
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
                    case "CreateName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "Debit":
                        // A zero amount shows blank rather than "0".
                        if (ety.Debit != 0)
                        {
                            subItem.Text = ety.Debit.ToString();
                        }
                        else
                        {
                            subItem.Text = string.Empty;
                        }
                        break;
                    case "Credit":
                        if (ety.Credit != 0)
                        {
                            subItem.Text = ety.Credit.ToString();
                        }
                        else
                        {
                            subItem.Text = string.Empty;
                        }
                        break;
                    case "Balance":
                        if (ety.Balance != 0)
                        {
                            subItem.Text = ety.Balance.ToString();
                        }
                        else
                        {
                            subItem.Text = string.Empty;
                        }
                        break;
                    case "Bank":
                        subItem.Text = ety.Bank;
                        break;
                    case "No":
                        subItem.Text = ety.No;
                        break;
                }

                // A new item starts with one subitem, and each pass adds at most one, so a subitem
                // appended here always lands at index i. For example, at i = 1 the count goes from
                // 1 to 2.
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }
        }
        /// <summary>
        /// Linear scan that upper-cases both names, so "a01" matches "A01". It returns the first
        /// match, or null when no row matches.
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
        /// <summary>
        /// When false, folder rows cannot be confirmed with OK; clicking OK on them navigates into
        /// the folder instead.
        /// </summary>
        public bool AllowSelectFolder;


        /// <summary>
        /// The target is the current node, or the selected row's folder node when exactly one
        /// folder row is selected. If that node exposes no IHandler, nothing happens. Otherwise a
        /// FastCreate command is sent with Parameter false, and on Ok the returned data is opened
        /// as an account, or null is passed if the data is of another type.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            Client.Interface.INode node = _INode;
            IHandler handler;
            Context context;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem listItem = lvwData.SelectedItems[0];
                if (listItem.Tag != null && listItem.Tag.GetType() == _INode.GetType())
                {
                    node = (Client.Interface.INode)listItem.Tag;
                }
            }
            handler = (IHandler)node.QueryInterface(Client.Interface.InterfaceId.IHandler);
            if (handler == null)
                return;
            context = new Context();
            context.Command = CommandType.FastCreate;
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.Ok)
            {
                ShowEntity(context.Data as System.Entity.ChartOfAccount.Account.General);
            }
        }

        /// <summary>
        /// Opens an account form inside an Entity window, assigns the entity after showing the
        /// window, and subscribes to the form's Execute event. Each time that event is raised,
        /// entityForm_Execute inserts or updates the row.
        /// </summary>
        public void ShowEntity(System.Entity.ChartOfAccount.Account.General entity)
        {
            EntityAccount entityForm = new EntityAccount();
            new Entity(entityForm).Show();
            entityForm.Current = entity;
            entityForm.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// Only the first selected row is examined, and untagged rows are ignored. A folder row
        /// navigates through _INode.List; any other row raises ItemSelected with the whole
        /// selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
                return;
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((Client.Interface.INode)item.Tag);
            }
            else
            {
                if (ItemSelected != null)
                {
                    ItemSelected(lvwData.SelectedItems);
                }
            }
        }

        /// <summary>
        /// Configures the list for detail view with full-row selection, and wires every handler at
        /// load time.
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
            lvwData.SmallImageList = IconResources.ImageList;
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        /// <summary>
        /// The direction toggles globally, not per column, so clicking a different column still
        /// flips it. Because Sorting starts as None, the first click sorts in descending order.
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
        /// Enter in the keyword box follows the same path as the search button.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnSearch_Click(sender, e);
        }

        /// <summary>
        /// _Keyword is assigned before the empty check, so searching with blank text clears it
        /// without raising Search, and paging then falls back to the Paging event. The page index
        /// is not reset here.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
                return;
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// OK is hidden first and shown again only if every selected row is tagged and, unless
        /// AllowSelectFolder is set, none is a folder row. The first untagged or disallowed row
        /// exits early and leaves OK hidden.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag == null)
                    return;
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                    return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// If folders are not allowed, the first selected folder row is opened and ItemSelected is
        /// not raised; otherwise the whole selection is passed out.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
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
        /// A single ListView is moved between the two pages, so both tabs show the same rows;
        /// switching tabs does not reload data.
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
        /// A right-click on blank space or an untagged row uses the current node's menu, and a
        /// folder row uses that folder's menu; the node is cast to Path to obtain the menu. For an
        /// account row, each menu item is tagged with the entity: FastCreate and MarkedDeleted are
        /// hidden, Edit and Delete are shown, and Click is enabled. UpdateContextMenu runs for
        /// every item whenever the row is tagged. The menu opens only if it has items.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool IsRegionBlank = (item == null || item.Tag == null);
                Client.Interface.INode node = _INode;
                if (!IsRegionBlank)
                {
                    if (item.Tag.GetType() == _INode.GetType())
                    {
                        node = (Client.Interface.INode)item.Tag;
                    }
                }
                ContextMenu menu = ((Path)node).ContextMenu;
                // This instance serves only as the type to compare row tags against, until a
                // matching tag replaces it.
                System.Entity.ChartOfAccount.Account.General ety = new System.Entity.ChartOfAccount.Account.General();
                if (!IsRegionBlank)
                {
                    foreach (MenuItem menuItem in menu.MenuItems)
                    {
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.ChartOfAccount.Account.General)item.Tag;
                            menuItem.Tag = ety;
                            if (menuItem.Name == CommandType.FastCreate.ToString())
                            {
                                menuItem.Visible = false;
                            }
                            if (menuItem.Name == CommandType.Edit.ToString())
                            {
                                menuItem.Visible = true;
                            }
                            if (menuItem.Name == CommandType.Delete.ToString())
                            {
                                menuItem.Visible = true;
                            }
                            if (menuItem.Name == CommandType.Click.ToString())
                            {
                                menuItem.Enabled = true;
                            }
                            if (menuItem.Name == CommandType.MarkedDeleted.ToString())
                            {
                                menuItem.Visible = false;
                            }
                        }
                        Program.UpdateContextMenu(menuItem, item.Text);
                    }
                }
                if (menu.MenuItems.Count > 0)
                {
                    menu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Called through the form's Execute event; it inserts or updates the entity's row and
        /// returns null.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            Show((System.Entity.ChartOfAccount.Account.General)context.Entity);
            return null;
        }

        /// <summary>
        /// Each paging button sets the index and then re-queries: with no stored keyword it raises
        /// Paging, otherwise it repeats Search with the stored keyword so that search results are
        /// paged.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                    Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// Clamped at 1, so clicking at page 1 gives 0, which is reset to 1, and the event is still
        /// raised.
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
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                    Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// Clamped at PageCount: at 5 of 5 the index becomes 6, is reset to 5, and the event is
        /// still raised.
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
                Paging(this, e);
            }
            else
            {
                if (Search != null)
                    Search(sender, new SearchEventArgs(_Keyword));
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
                    Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// Updated only when a search runs. The Keyword setter writes to the text box, focuses it
        /// and selects from the start, but does not change _Keyword until Search is clicked or
        /// Enter is pressed.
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
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
        }

        /// <summary>
        /// Keeps Search disabled while the text is empty or whitespace; the button also starts out
        /// disabled.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        /// <summary>
        /// Handler wiring is deferred to Load, so controls respond only after the control has
        /// loaded.
        /// </summary>
        public Account()
        {
            InitializeComponent();
            this.Load += new EventHandler(UserControl_Load);
        }
    }
}
