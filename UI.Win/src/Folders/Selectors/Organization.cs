/*
 * A user control that lists organization entries and folder nodes in one ListView, with a bottom
 * toolbar for keyword search and paging. A host sets columns through DataFields, fills rows
 * through Node or Entities, and listens to Paging, Search and ItemSelected. Paging and searching
 * load nothing themselves: they adjust page state or the stored keyword and raise an event, and
 * the host pushes results back through Entities, PageIndex and PageCount. Folder rows are
 * recognized by having a Tag of the same runtime type as Node, so Node must be set before rows are
 * clicked, selected or right-clicked. All control events are wired in the Load handler, not the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Entity;
using System.Windows.Forms;
using Infrastructure;
using Client.Interface;
using UI.Win.Forms;
using UI.Win.Resources;
using System.Entity.Organization;

namespace UI.Win.Folders.Selectors
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class Organization : UserControl, IUnknown, IPanel, IHandler
    {
        #region PageCount
        /// <summary>
        /// Setting this redraws the page label and buttons at once; there is no range check, so the
        /// host keeps 1 ≤ PageIndex ≤ PageCount.
        /// </summary>
        public int PageCount
        {
            get { return _PageCount; }
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
        }

        #endregion

        #region PageIndex

        /// <summary>
        /// The page buttons write _PageIndex directly and never call RefreshPageInfo, so the label
        /// changes only when the host assigns PageIndex or PageCount back.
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
        /// Example: PageIndex 1 and PageCount 5 give "1 / 5" with first and previous hidden and
        /// next and last shown; with PageCount 1, all four buttons and the label are hidden.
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

        #region Events

        /// <summary>
        /// The page buttons invoke Paging without a null check, so a host must subscribe before
        /// paging through an unfiltered list.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Carries the trimmed keyword in SearchEventArgs; raised by the search button, by Enter in
        /// the keyword box, and by the page buttons while a keyword is stored.
        /// </summary>
        public event EventHandler Search;
        /// <summary>
        /// Receives the ListView's SelectedItems collection itself, not a copy made here.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        #endregion

        #region Fields

        private int _PageCount = 1;
        private int _PageIndex = 1;

        /// <summary>
        /// Holds the last keyword accepted by btnSearch_Click; the page buttons use it to choose
        /// between raising Paging and raising Search.
        /// </summary>
        private string _Keyword = string.Empty;
        /// <summary>
        /// When true, folder rows can be confirmed with OK instead of being opened.
        /// </summary>
        public bool AllowSelectFolder;
        #endregion

        #region Constructors

        public Organization()
        {
            InitializeComponent();
            this.Load += UserControl_Load;
        }

        #endregion

        #region Interface

        #region IUnknown

        /// <summary>
        /// Returns this for the three listed ids and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown Result = null;

            switch (iid)
            {
                case InterfaceId.IClient:
                case InterfaceId.IPanel:
                case InterfaceId.IUI:
                    Result = this;
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Always agrees to release and leaves Cancel unchanged.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        #endregion

        #region IHandle

        /// <summary>
        /// Does nothing with the context and returns null, as the collection getter below does.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            return null;
        }

        List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }

        #endregion

        #region IPanel

        /// <summary>
        /// The value must be a Control or the cast throws; docking fills the new parent.
        /// </summary>
        object IPanel.Parent
        {
            get { return this.Parent; }
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Only rows are removed; columns stay, so a later DataFields assignment is still ignored.
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        #endregion

        #region Propeties
        /// <summary>
        /// Width is divided by 13 with integer division, e.g. 1300 → 100 pixels and 12 → 0. Hidden
        /// fields remain as zero-width columns so column positions stay aligned with sub-item
        /// indices. Column Name takes the field ID, which Show matches against names such as "AR".
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // Only the first assignment made while there are no columns takes effect.
                if (lvwData.Columns.Count > 0) return;
                foreach (System.Entity.General.FieldEntry item in value)
                {
                    ColumnHeader n = new ColumnHeader();
                    n.Text = item.Name;
                    n.Name = item.ID;
                    n.Width = item.Width / 13;

                    if (!item.Visible) n.Width = 0;

                    if ((item.Type == "N")) n.TextAlign = HorizontalAlignment.Right;

                    this.lvwData.Columns.Add(n);
                }
            }
        }

        /// <summary>
        /// The current folder node; its runtime type is what the handlers compare row Tags against
        /// to tell folders apart.
        /// </summary>
        private INode _INode;
        // 客户端数据节点
        public INode Node
        {
            set
            {
                // Replaces every row with the node's children; a null value makes the loop below
                // throw.
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    // An exception while adding one child is swallowed, so that child gets no row
                    // and the rest still load.
                    try
                    {
                        ListViewItem n = lvwData.Items.Add(node.Name);
                        n.Tag = node;
                        n.Name = node.ID;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            get { return _INode; }
        }

        /// <summary>
        /// Merges rows by ID without clearing, so the host calls ClearData between pages; with no
        /// columns yet nothing is shown, so DataFields has to come first.
        /// </summary>
        public List<System.Entity.Organization.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0) return;

                foreach (System.Entity.Organization.General item in value)
                {
                    Show(item);
                }
            }
        }

        /// <summary>
        /// Inserts or updates the row whose Name matches the entity ID. Grouping entities do not
        /// set Tag, so a new grouping row stays untagged: double-click ignores it and OK stays
        /// hidden.
        /// </summary>
        private void Show(System.Entity.Organization.General ety)
        {
            ListViewItem item = SearchListViewItem(ety.ID);

            if (item == null)
            {
                item = this.lvwData.Items.Add(ety.Name);
            }

            if (!ety.Grouping)
            {
                item.Tag = ety;
                // An index into IconResources.ImageList, assigned to the list in the Load handler.
                item.ImageIndex = 33;
            }

            item.Name = ety.ID;
            item.Text = ety.Name;
            // Column 0 is the item text, so sub-items start at 1. Zero amounts and unknown column
            // names leave the cell blank.
            for (int i = 1; i < this.lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                // SubItems includes the item's own text at index 0, so Count > i means a sub-item
                // already exists for column i and is reused.
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                if (subItem == null)
                {
                    subItem = new ListViewItem.ListViewSubItem();
                }
                subItem.Text = string.Empty;

                switch (this.lvwData.Columns[i].Name)
                {
                    case "CreateName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "Inventory":
                        if (ety.Inventory != 0) subItem.Text = ety.Inventory.ToString();
                        break;
                    case "AR":
                        if (ety.AR != 0) subItem.Text = ety.AR.ToString();
                        break;
                    case "AP":
                        if (ety.AP != 0) subItem.Text = ety.AP.ToString();
                        break;
                }

                // A reused sub-item is already attached and is only updated; a new row with four
                // columns appends three sub-items here, for i = 1 to 3.
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }
        }

        /// <summary>
        /// Matches on Name, which holds the ID, ignoring case through ToUpper; returns the first
        /// match, or null when there is none.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper()) return item;
            }
            return null;
        }
        #endregion

        #region Events

        #region btnCreateNew_Click

        /// <summary>
        /// Creates under the selected row when exactly one row is selected and it is a folder,
        /// otherwise under the current Node.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            INode f = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                if (item.Tag != null)
                {
                    if (item.Tag.GetType() == this._INode.GetType())
                    {
                        f = (INode)item.Tag;
                    }
                }
            }

            // The IPanel object the node returns must also be an IHandler or this cast throws; a
            // null result stops the command quietly.
            IHandler target = (IHandler)((IUnknown)f).QueryInterface(InterfaceId.IPanel);
            if (target == null) return;

            Context context = new Context();
            context.Command = CommandType.New;
            context.Parameter = false;
            context = target.Execute(context);
            // Only a successful New command opens the entity form, with the returned data as its
            // current entity.
            if (context.Result == CommandResult.Success)
            {
                this.ShowEntity(context.Data as System.Entity.Organization.General);
            }
        }

        /// <summary>
        /// Opens a non-modal form. Its Execute callback routes saved entities through
        /// entityForm_Execute into Show, so the list gains or updates the row.
        /// </summary>
        public void ShowEntity(System.Entity.Organization.General entity)
        {
            EntityOrganization ety = new EntityOrganization();
            Entity entityForm = new Entity(ety);
            entityForm.Show();
            ety.Current = entity;
            ety.Execute += new ExecuteEventHandler(entityForm_Execute);
        }
        #endregion

        #region lvwData_DoubleClick

        /// <summary>
        /// Uses the first selected row: a folder is opened through the current node's List, another
        /// tagged row raises ItemSelected, and an untagged row is ignored.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null) return;
            if (item.Tag.GetType() == this._INode.GetType())
            {
                _INode.List((INode)item.Tag);
            }
            else
            {
                if (ItemSelected != null) ItemSelected(lvwData.SelectedItems);
            }
        }
        #endregion

        private void UserControl_Load(object sender, EventArgs e)
        {
            // HideSelection false keeps the selection visible while focus is on the toolbar.
            this.lvwData.View = View.Details;
            this.lvwData.BorderStyle = BorderStyle.None;
            this.lvwData.HideSelection = false;
            this.lvwData.FullRowSelect = true;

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
        #region LvwData_ColumnClick
        /// <summary>
        /// The sort direction is shared by all columns, so clicking a different column still flips
        /// it; the first click on an unsorted list (None) gives Descending.
        /// </summary>
        private void LvwData_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (lvwData.Sorting == System.Windows.Forms.SortOrder.Descending)
                lvwData.Sorting = System.Windows.Forms.SortOrder.Ascending;
            else
                lvwData.Sorting = System.Windows.Forms.SortOrder.Descending;

            // Create an instance of the ListView column sorter and assign
            // it to the ListView control.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }
        #endregion

        /// <summary>
        /// Enter runs the same path as the search button, with the text box as sender.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        #region btnSearch_Click

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the empty check, so searching with a blank box clears
            // it without raising Search, and later page clicks raise Paging again.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword)) return;

            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }
        #endregion

        #region lvwData_ItemSelectionChanged
        // 选择对象项发生改变。
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Reset first so every early return leaves OK hidden and disabled.
            btnOK.Visible = false;
            btnOK.Enabled = false;

            if (lvwData.SelectedItems.Count == 0) return;
            foreach (object item in lvwData.SelectedItems)
            {
                // OK shows only for a non-empty selection that holds no untagged row and no
                // folder, unless AllowSelectFolder is set.
                if (((ListViewItem)item).Tag == null || (((ListViewItem)item).Tag.GetType() == _INode.GetType()
                    && !this.AllowSelectFolder)) return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }
        #endregion

        #region btnOK_Click
        // 完成选择
        private void btnOK_Click(object sender, EventArgs e)
        {
            // If any selected row is a folder and folders are not allowed, that folder is opened
            // and nothing is selected. Each selected row is expected to have a Tag, which holds
            // whenever OK is shown.
            if (lvwData.SelectedItems.Count == 0) return;

            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((INode)item.Tag);
                    return;
                }
            }

            if (ItemSelected != null) ItemSelected(lvwData.SelectedItems);
        }

        #endregion

        #region tabLayout_Selected
        /// <summary>
        /// The same ListView is moved between the two pages, so both tabs show the same rows; which
        /// rows appear is up to the host.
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
        #endregion

        //鼠标单击
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button acts. Over an entity row or blank space the menu comes from
            // the current Node; over a folder row it comes from that folder. The chosen node is
            // cast to Path, so it must be one.
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool noRow = item == null || item.Tag == null;
                INode n = _INode;
                if (!noRow && item.Tag.GetType() == this._INode.GetType())
                {
                    n = (INode)item.Tag;
                }

                ContextMenu contentMenu = ((Path)n).ContextMenu;
                // A fresh instance used only for its type in the comparison below until an entity
                // row replaces it.
                System.Entity.Organization.General tag = new System.Entity.Organization.General();
                if (!noRow) // 如果非默认列表
                {
                    // For an entity row each menu item gets the entity as Tag, New and Delete are
                    // hidden, Edit and Open shown and Import enabled; every item of any tagged row
                    // is also passed to UpdateContextMenu with the row text.
                    foreach (MenuItem item1 in contentMenu.MenuItems)
                    {
                        if (item.Tag.GetType() == tag.GetType())
                        {
                            tag = (System.Entity.Organization.General)item.Tag;
                            item1.Tag = tag;
                            if (item1.Name == CommandType.New.ToString())
                            {
                                item1.Visible = false;
                            }
                            if (item1.Name == CommandType.Edit.ToString())
                            {
                                item1.Visible = true;
                            }
                            // 查看选定对象时允许显示“查看”菜单项
                            if (item1.Name == CommandType.Open.ToString())
                            {
                                item1.Visible = true;
                            }
                            // 组织机构查看原始资料
                            if (item1.Name == CommandType.Import.ToString())
                            {
                                item1.Enabled = true;
                            }
                            if (item1.Name == CommandType.Delete.ToString())
                            {
                                item1.Visible = false;
                            }
                        }

                        // 更新菜单项
                        Program.UpdateContextMenu(item1, item.Text);
                    }
                }

                // An empty menu is not shown at all.
                if (contentMenu.MenuItems.Count > 0)
                {
                    contentMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// context.Entity must be an organization General or the cast throws; Show updates the row
        /// with that ID or adds one.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            Show((System.Entity.Organization.General)(context.Entity));
            return null;
        }

        /// <summary>
        /// Each page button sets _PageIndex directly, then asks the host for data with Paging, or
        /// with Search when a keyword is stored.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            this._PageIndex = 1;

            if (string.IsNullOrEmpty(_Keyword))
            {
                this.Paging(this, e);
            }
            else
            {
                if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1, so Previous on page 1 stays on page 1 but still raises the event.
            this._PageIndex -= 1;
            if (_PageIndex < 1) _PageIndex = 1;

            if (string.IsNullOrEmpty(_Keyword))
            {
                this.Paging(this, e);
            }
            else
            {
                if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at PageCount: on page 3 of 3, Next gives 4, which is set back to 3, and the
            // event is still raised.
            this._PageIndex += 1;
            if (_PageIndex > _PageCount) _PageIndex = _PageCount;

            if (string.IsNullOrEmpty(_Keyword))
            {
                this.Paging(this, e);
            }
            else
            {
                if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            this._PageIndex = _PageCount;

            if (string.IsNullOrEmpty(_Keyword))
            {
                this.Paging(this, e);
            }
            else
            {
                if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        #region Keyword

        /// <summary>
        /// The getter returns the stored keyword, not the box text, so a value set here is seen
        /// through the getter only after a search runs.
        /// </summary>
        public string Keyword
        {
            set
            {
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
            get { return _Keyword; }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search stays disabled while the box is blank or whitespace, matching its disabled
            // start state.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        #endregion

        #endregion
    }
}
