/*
 * Shows a paged, searchable list of warehouse transfer transactions for picking or opening one.
 * The control fetches nothing itself. The host supplies columns through DataFields, folder rows
 * through Node and transaction rows through Entities, and DataFields must come before Entities.
 * The page buttons and the search box only move PageIndex and raise Paging or Search, so the host
 * reloads the rows. Choosing rows raises ItemSelected, choosing a folder calls List on the current
 * node, and new or edited transactions come back through an entity form's Execute callback into
 * the same row-update path.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Entity;
using Infrastructure;
using Client.Interface;
using UI.Win.Controllers;
using UI.Win.Forms;

namespace UI.Win.Folders.Selectors
{
    [System.ComponentModel.DesignTimeVisible(false), System.ComponentModel.ToolboxItem(false)]
    public partial class TransactionWarehouseTransfer : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Current folder node. Its runtime type is the folder test used throughout: any row whose
        /// Tag has the same type is treated as a folder.
        /// </summary>
        INode _INode;
        /// <summary>
        /// When false, selected folder rows keep OK hidden, and OK opens the folder instead of
        /// raising ItemSelected.
        /// </summary>
        public bool AllowSelectFolder;

        public TransactionWarehouseTransfer()
        {
            InitializeComponent();
            // Every other handler is attached in UserControl_Load, so buttons and list events do
            // nothing until the control has loaded.
            Load += new EventHandler(UserControl_Load);
        }

        #region 工具
        #region 分页
        /// <summary>
        /// Raised by the page buttons when no keyword is committed. It carries no page number, so a
        /// handler has to read PageIndex.
        /// </summary>
        public event EventHandler Paging;

        /// <summary>
        /// Both are 1-based. The page buttons write the fields directly, so the label and button
        /// visibility change only when the host sets PageIndex or PageCount.
        /// </summary>
        int _PageCount = 1;
        int _PageIndex = 1;

        /// <summary>
        /// 每页行数
        /// </summary>
        public int PageSize
        {
            get
            {
                return _PageSize;
            }

            set
            {
                _PageSize = value;
            }
        }
        /// <summary>
        /// 总页码
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            set { _PageCount = value; RefreshPageInfo(); }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; RefreshPageInfo(); }
        }

        /// <summary>
        /// With PageIndex 1 and PageCount 5, the label reads "1 / 5", first and previous are
        /// hidden, and next and last are shown. With PageCount 1 the label is also hidden.
        /// </summary>
        void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = _PageIndex != (1);
            btnPreviousPage.Visible = _PageIndex != (1);
            btnNextPage.Visible = _PageIndex != (_PageCount);
            btnLastPage.Visible = _PageIndex != (_PageCount);
            lblPage.Visible = _PageCount != (1);
        }
        #endregion
        #endregion

        #region IUnknown 成员
        /// <summary>
        /// Returns the control itself for Handler, Node and Frame, and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)   //外部访问窗口的接口
        {
            IUnknown entity = null;
            switch (iid)
            {
                case InterfaceId.Handler:
                case InterfaceId.Node:
                case InterfaceId.Frame:
                    entity = this;
                    break;
            }
            return entity;
        }
        /// <summary>
        /// Release, Execute and IHandlerCollection all throw NotSupportedException, so this panel
        /// cannot be closed or given commands through those interfaces.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }


        Context IHandler.Execute(Context context)   //处理串操作命令
        {
            throw new NotSupportedException();
        }
        List<IHandler> IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Setting the parent through IPanel also docks the control to fill it. The value must be a
        /// Control, or the cast throws.
        /// </summary>
        object IPanel.Parent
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
        #endregion

        /// <summary>
        /// Only rows are removed and the columns stay, so a later DataFields set is still ignored.
        /// </summary>
        public void ClearData()
        {
            this.lvwData.Items.Clear();
        }

        /// <summary>
        /// Last committed search text, written only when a search runs. While it is non-empty, the
        /// page buttons raise Search instead of Paging. Pressing Enter on an empty box resets it to
        /// empty.
        /// </summary>
        string _Keyword = string.Empty;
        /// <summary>
        /// Builds the columns once and ignores later sets while any column exists. Width is divided
        /// by 13, so 1300 gives 100 pixels. Hidden fields still get a column of width 0, which Show
        /// fills. Column Name is the field ID, which Show matches against transaction property
        /// names.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0) return;

                foreach (System.Entity.General.FieldEntry field in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = field.Name;
                    ch.Name = field.ID;
                    ch.Width = field.Width / 13;
                    if (!field.Visible)
                        ch.Width = 0;
                    if (field.Type == "N")
                        ch.TextAlign = HorizontalAlignment.Right;

                    lvwData.Columns.Add(ch);
                }
            }
        }

        /// <summary>
        /// Replaces every row with the node's children as folder rows, keyed by ID and tagged with
        /// the child node. The rows have no subitems. An exception on one child is swallowed and
        /// the loop goes on.
        /// </summary>
        public INode Node
        {
            get { return _INode; }
            set
            {
                _INode = value;

                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        ListViewItem item = lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Backs PageSize. The control only stores and returns it; it never uses it.
        /// </summary>
        int _PageSize = 200;

        /// <summary>
        /// Does nothing until columns exist. Rows are added or updated by ID and never removed, so
        /// replacing a page needs ClearData first.
        /// </summary>
        public List<System.Entity.Transaction.Transfer.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0) return;

                foreach (System.Entity.Transaction.Transfer.General item in value)
                {
                    Show(item);
                }
            }
        }
        /// <summary>
        /// Looks for an existing row by ID and otherwise adds one. Grouping entities keep the old
        /// Tag, which is null on a new row, so they can be neither double-clicked nor confirmed
        /// with OK. Column 0 holds Name. Each later column is filled by its Name, and unknown names
        /// leave the cell blank. SN 7 shows as "007" and 1234 as "1234".
        /// </summary>
        void Show(System.Entity.Transaction.Transfer.General ety)
        {
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
                item = lvwData.Items.Add(ety.Name);
            if (!ety.Grouping)
                item.Tag = ety;
            item.Name = ety.ID;
            item.Text = ety.Name;
            // The image indexes point into the shared IconResources list, which is assigned on
            // load.
            if (ety.Posting)
                item.ImageIndex = 81;
            else
                item.ImageIndex = 19;

            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                // An update reuses the existing cell. A new cell is appended, and because i rises
                // by one each pass, it lands at index i.
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                if (subItem == null)
                    subItem = new ListViewItem.ListViewSubItem();
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime": subItem.Text = ety.Datetime.ToLongDateString(); break;
                    case "SN": subItem.Text = ety.SN.ToString("00#"); break;
                    case "CreatorName": subItem.Text = ety.CreatorName; break;
                    case "EmployeeName": subItem.Text = ety.EmployeeName; break;
                    case "Amount": subItem.Text = ety.Amount.ToString(); break;
                    case "AuditorName": subItem.Text = ety.AuditorName; break;
                    case "SourceRepertoryName": subItem.Text = ety.SourceRepertoryName; break;
                    case "TargetRepertoryName": subItem.Text = ety.TargetRepertoryName; break;
                    case "OrganizationName": subItem.Text = ety.OrganizationName; break;
                    case "Approved": subItem.Text = ety.Approved ? "✔" : ""; break;
                }
                if (item.SubItems.Count <= i)
                    item.SubItems.Add(subItem);
            }
        }
        /// <summary>
        /// Case-insensitive linear scan returning the first match. Folder rows from Node use the
        /// same keys, so an entity whose ID equals a child node's ID overwrites that row.
        /// </summary>
        ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper()) return item;
            }
            return null;
        }
        #region 工具栏
        /// <summary>
        /// Targets the current folder, or a single selected folder row. It sends New, with
        /// Parameter false, to that node's Handler, and opens the result in a form only when the
        /// command returns OK.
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
            IHandler handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.Handler);

            if (handler == null) return;

            Context context = new Context();
            context.Command = CommandType.New;
            context.Parameter = false;
            context = handler.Execute(context);
            if (context.Result == CommandResult.OK)
                ShowEntity(context.Data as System.Entity.Transaction.Transfer.General);
        }
        /// <summary>
        /// The form is shown before Current is set. Each Execute the form raises is handled by
        /// entityForm_Execute, which pushes the entity back into the list.
        /// </summary>
        public void ShowEntity(System.Entity.Transaction.Transfer.General entity)
        {
            EntityTransactionTransfer entityForm = new EntityTransactionTransfer();
            Entity winEntity = new Entity(entityForm); winEntity.Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(this.entityForm_Execute);
        }
        #endregion
        #region 列表框
        /// <summary>
        /// Only the first selected row decides. A folder is opened through the current node, an
        /// untagged row is ignored, and otherwise the whole selection goes to ItemSelected.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null) return;

            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
            }
            else
            {
                if (ItemSelected != null)
                    ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// Detail view with full-row selection, plus every event hookup the control uses. The list
        /// shares the application-wide icon list.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            this.lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;

            this.lvwData.MouseUp += new MouseEventHandler(this.lvwData_MouseUp);
            this.lvwData.DoubleClick += new EventHandler(this.lvwData_DoubleClick);
            this.lvwData.ColumnClick += new ColumnClickEventHandler(LvwData_ColumnClick);
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            this.txtKeyword.TextChanged += new EventHandler(txtKeyword_TextChanged);
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            this.btnFirstPage.Click += new EventHandler(this.btnFirstPage_Click);
            this.btnPreviousPage.Click += new EventHandler(this.btnPreviousPage_Click);
            this.btnNextPage.Click += new EventHandler(this.btnNextPage_Click);
            this.btnLastPage.Click += new EventHandler(this.btnLastPage_Click);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);

            this.lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            this.lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;
            this.txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        /// <summary>
        /// The order flips on every click whatever the column. It starts unsorted, so the first
        /// click sorts descending. Clicking a different column keeps flipping instead of starting
        /// over.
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
        /// Enter runs the search even while the search button is disabled. That is how an emptied
        /// box clears the committed keyword.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnSearch_Click(sender, e);
        }
        #endregion
        /// <summary>
        /// Receives the list's live SelectedItems collection, not a copy.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;
        public event EventHandler Search;
        /// <summary>
        /// Searching leaves PageIndex unchanged, so a new keyword is requested at the current page,
        /// not page 1.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            _Keyword = txtKeyword.Text.Trim();
            if (_Keyword == string.Empty) return;

            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK starts hidden, so every early return leaves it hidden. It reappears only when
            // something is selected and no untagged row is among the selection, nor any folder
            // unless AllowSelectFolder is set.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0) return;
            foreach (var item in lvwData.SelectedItems)
            {
                if (((ListViewItem)item).Tag == null) return;
                if (((ListViewItem)item).Tag.GetType() == _INode.GetType())
                    if (!AllowSelectFolder) return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// The OK button is shown only when every selected row has a Tag, so Tag is not checked for
        /// null here. The first folder row found while folders are disallowed is opened, and
        /// ItemSelected is not raised.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType())
                    if (!AllowSelectFolder)
                    {
                        _INode.List((INode)item.Tag);
                        return;
                    }
            }

            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        /// <summary>
        /// One ListView is moved between the two tabs, so both tabs show the same rows.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == pgBrowse.Name)
                lvwData.Parent = pgBrowse;
            else if (e.TabPage.Name == pgRecent.Name)
                lvwData.Parent = pgRecent;
        }

        /// <summary>
        /// A right-click opens the context menu of the folder under the cursor, or of the current
        /// folder. That node must be a Path. For a transaction row, every item gets the transaction
        /// as Tag, New and CancelApprove are hidden, Open and Delete are shown, and Approve is
        /// enabled. Each item is then passed to Program.UpdateContextMenu with the row text.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;

                bool noItem = item == null || item.Tag == null;

                INode node = _INode;
                if (!noItem && item.Tag.GetType() == _INode.GetType())
                    node = (INode)item.Tag;

                ContextMenu contextMenu = ((Path)node).ContextMenu;

                // This instance only supplies the type for the comparison below, and is replaced
                // when the row matches.
                System.Entity.Transaction.Transfer.General ety = new System.Entity.Transaction.Transfer.General();

                if (!noItem)
                    foreach (MenuItem menuItem in contextMenu.MenuItems)
                    {
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Transaction.Transfer.General)item.Tag;
                            menuItem.Tag = ety;

                            if (menuItem.Name == CommandType.New.ToString())
                                menuItem.Visible = false;
                            if (menuItem.Name == CommandType.Open.ToString())
                                menuItem.Visible = true;
                            if (menuItem.Name == CommandType.Delete.ToString())
                                menuItem.Visible = true;
                            if (menuItem.Name == CommandType.Approve.ToString())
                                menuItem.Enabled = true;
                            if (menuItem.Name == CommandType.CancelApprove.ToString())
                                menuItem.Visible = false;
                        }
                        Program.UpdateContextMenu(menuItem, item.Text);
                    }
                if (contextMenu.MenuItems.Count > 0)
                    contextMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Called back by an entity form. It updates or adds that transaction's row and returns
        /// null.
        /// </summary>
        Context entityForm_Execute(Context context)
        {
            System.Entity.Transaction.Transfer.General ety = context.Entity as System.Entity.Transaction.Transfer.General;

            Show(ety);
            return null;
        }

        /// <summary>
        /// Each page button moves _PageIndex and then reloads, through Paging when no keyword is
        /// committed or through Search otherwise. The event fires even when the index did not
        /// change.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            _PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null) Paging(this, e);
            }
            else
            {
                if (Search != null)
                    Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            _PageIndex--;
            // Clamped: on page 1, Previous stays at 1 and still requests page 1.
            if (_PageIndex < 1) _PageIndex = 1;

            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null) Paging(this, e);
            }
            else
            {
                if (Search != null)
                    Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            _PageIndex++;
            // Clamped: with PageCount 5, Next on page 5 stays at 5.
            if (_PageIndex > _PageCount) _PageIndex = _PageCount;

            if (string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null) Paging(this, e);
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
                if (Paging != null) Paging(this, e);
            }
            else
            {
                if (Search != null)
                    Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// The getter returns the committed keyword. The setter only fills, focuses and selects the
        /// text box, and neither commits nor runs a search.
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
        /// Whitespace-only text keeps the search button disabled.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
    }
}
