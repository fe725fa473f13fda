/*
 * Shows companies and child folders in one ListView and plugs into the client as a panel through
 * the IUnknown and IPanel interfaces. Callers set DataFields first to build the columns, then fill
 * rows through Node (child folders) or Entities (companies); Entities does nothing until columns
 * exist. Search and paging do not load data here: they update _Keyword and _PageIndex and raise
 * Search or Paging, and the subscriber reloads the rows and sets PageIndex and PageCount. Rows
 * whose Tag has the same runtime type as the current node count as folders: double-click or OK on
 * them calls the node's List, while company rows raise ItemSelected.
 */
using Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UI.Win.Folders.Selectors
{
    [System.ComponentModel.DesignTimeVisible(false), System.ComponentModel.ToolboxItem(false)]
    public partial class Company : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, IHandler
    {
        /// <summary>
        /// Event handlers are attached in UserControl_Load rather than here, so the toolbar and
        /// list do not react until the control has loaded.
        /// </summary>
        public Company()
        {
            InitializeComponent();
            this.Load += UserControl_Load;
        }

        /// <summary>
        /// When false, a selection that holds a folder row keeps OK hidden, and OK on a folder row
        /// opens that folder instead of raising ItemSelected.
        /// </summary>
        public bool AllowSelectFolder;

        #region Client.Interface.IUnknown Members

        /// <summary>
        /// Returns this for IUnknown, IExecute and IPanel, and null for any other id; the IExecute
        /// answer is the IHandler implementation below, whose Execute returns null.
        /// </summary>
        object Client.Interface.IUnknown.QueryInterface(Client.Interface.InterfaceId iid)
        {
            switch (iid)
            {
                case Client.Interface.InterfaceId.IUnknown:
                case Client.Interface.InterfaceId.IExecute:
                case Client.Interface.InterfaceId.IPanel:
                    return this;
            }
            return null;
        }

        /// <summary>
        /// Always reports success and leaves Cancel untouched.
        /// </summary>
        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        #endregion
        #region Client.Interface.IPanel Members

        object Client.Interface.IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                // The cast throws InvalidCastException for a value that is not a Control; docking
                // to Fill makes the selector take up its new host completely.
                this.Parent = (System.Windows.Forms.Control)value;
                this.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }
        #endregion
        #region IHandler Members

        Context IHandler.Execute(Context context)
        {
            return null;
        }

        /// <summary>
        /// Each get builds a new empty list, so items added to the returned list are not kept.
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get { return new List<IHandler>(); }
        }

        #endregion
        /// <summary>
        /// Only rows are removed; columns stay, so DataFields does not need to be set again.
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // Columns are built only once; later assignments are ignored while any column
                // exists.
                if (lvwData.Columns.Count > 0)
                    return;
                foreach (System.Entity.General.FieldEntry field in value)
                {
                    System.Windows.Forms.ColumnHeader Column = new System.Windows.Forms.ColumnHeader();
                    Column.Text = field.Name;
                    Column.Name = field.ID;
                    // Integer division: a stored width of 1300 gives 100 pixels, and anything
                    // below 13 gives 0.
                    Column.Width = field.Width / 13;
                    // Hidden fields still get a zero-width column, so Show can keep filling them
                    // by column name.
                    if (!field.Visible)
                        Column.Width = 0;
                    if (field.Type == "N")
                    {
                        Column.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(Column);
                }
            }
        }

        private Client.Interface.INode _INode;
        public Client.Interface.INode Node
        {
            set
            {
                // Replaces all rows with one row per child node, tagged with the node itself so
                // later handlers treat it as a folder; a child that throws while being added is
                // skipped.
                _INode = value;
                lvwData.Items.Clear();
                foreach (Client.Interface.INode Child in _INode.Children)
                {
                    try
                    {
                        System.Windows.Forms.ListViewItem Item = lvwData.Items.Add(Child.Name);
                        Item.Tag = Child;
                        Item.Name = Child.ID;
                    }
                    catch
                    {
                    }
                }
            }
            get
            {
                return _INode;
            }
        }

        public List<System.Entity.Company.General> Entities
        {
            set
            {
                // Without columns no rows are added, so DataFields must be set before Entities.
                if (lvwData.Columns.Count == 0)
                    return;
                foreach (System.Entity.Company.General dataEntity in value)
                {
                    Show(dataEntity);
                }
                txtKeyword.Focus();
            }
        }

        /// <summary>
        /// Adds or updates the row for one company, matched by ID, so a company saved again
        /// replaces its row instead of duplicating it.
        /// </summary>
        private void Show(System.Entity.Company.General ety)
        {
            System.Windows.Forms.ListViewItem Item = SearchListViewItem(ety.ID);
            if (Item == null)
            {
                Item = lvwData.Items.Add(ety.Name);
            }
            // Grouping entries get no Tag, so a newly added grouping row stays untagged and is
            // ignored by double-click, OK and the right-click entity handling.
            if (!ety.Grouping)
            {
                Item.Tag = ety;
                Item.ImageIndex = 89;
            }
            Item.Name = ety.ID;
            Item.Text = ety.Name;
            // Column 0 is the item text itself, so sub-items start at index 1.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                System.Windows.Forms.ListViewItem.ListViewSubItem SubItem = null;
                if (Item.SubItems.Count > i)
                {
                    SubItem = Item.SubItems[i];
                }
                if (SubItem == null)
                    SubItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                // Cleared first, so unknown column names and zero values show as blank cells.
                SubItem.Text = string.Empty;

                switch (lvwData.Columns[i].Name)
                {
                    case "CreateName":
                        SubItem.Text = ety.CreatorName;
                        break;
                    case "AR":
                        // A zero amount shows as an empty cell instead of "0"; the same applies to
                        // AP, AFC, PTS, Stock and CommercialNo.
                        if (ety.AR == 0)
                            break;
                        SubItem.Text = ety.AR.ToString();
                        break;
                    case "AP":
                        if (ety.AP == 0)
                            break;
                        SubItem.Text = ety.AP.ToString();
                        break;
                    case "AFC":
                        if (ety.AFC == 0)
                            break;
                        SubItem.Text = ety.AFC.ToString();
                        break;
                    case "PTS":
                        if (ety.PTS == 0)
                            break;
                        SubItem.Text = ety.PTS.ToString();
                        break;
                    case "LTP":
                        SubItem.Text = ety.LTP.ToLongDateString();
                        break;
                    case "LTS":
                        SubItem.Text = ety.LTS.ToLongDateString();
                        break;
                    case "Stock":
                        if (ety.Stock == 0)
                            break;
                        SubItem.Text = ety.Stock.ToString();
                        break;
                    case "CommercialNo":
                        if (ety.CommercialNO == 0)
                            break;
                        SubItem.Text = ety.CommercialNO.ToString();
                        break;
                    case "Contact":
                        SubItem.Text = ety.Contact;
                        break;
                    case "Address":
                        SubItem.Text = ety.Address;
                        break;
                    case "Phone":
                        SubItem.Text = ety.Phone;
                        break;

                }
                // Appending works because i rises by one each pass: a new item starts with one
                // sub-item, so at i = 1 the count is 1, the cell is added and the count becomes 2
                // for i = 2.
                if (Item.SubItems.Count <= i) Item.SubItems.Add(SubItem);
            }
        }

        /// <summary>
        /// Linear scan returning the first row whose Name equals the ID ignoring case, or null when
        /// none matches.
        /// </summary>
        private System.Windows.Forms.ListViewItem SearchListViewItem(string Name)
        {
            foreach (System.Windows.Forms.ListViewItem item in lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper())
                    return item;
            }
            return null;
        }

        #region 事件
        public event System.EventHandler Paging;
        public event System.EventHandler Search;
        public delegate void ItemSelectedHandler(System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems);
        public event ItemSelectedHandler ItemSelected;
        private void btnCreateNew_Click(object sender, EventArgs e)
        {

            // The new company goes into the current node unless exactly one row is selected and
            // that row is a folder.
            Client.Interface.INode currentFolder = _INode;

            if (lvwData.SelectedItems.Count == 1)
            {
                var item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType())
                {
                    currentFolder = (Client.Interface.INode)item.Tag;
                }
            }
            // The folder is asked for its IExecute handler; a folder that returns null leaves the
            // button without effect.
            IHandler handler = (IHandler)((Client.Interface.IUnknown)currentFolder).QueryInterface(Client.Interface.InterfaceId.IExecute);
            if (handler == null)
                return;
            Context context = new Context();
            context.Command = CommandType.AddNew;
            context.Parameter = false;
            context = handler.Execute(context);
            // Only a successful AddNew opens the entity form, with whatever data the handler
            // returned.
            if (context.Result == CommandResult.Success)
            {
                ShowEntity(context.Data as System.Entity.Company.General);
            }
        }

        /// <summary>
        /// Opens a company form in an Entity container; subscribing to Execute lets a save in the
        /// form refresh or add the matching row through Show.
        /// </summary>
        public void ShowEntity(System.Entity.Company.General entity)
        {
            Forms.EntityCompany EntityForm = new Forms.EntityCompany();
            Forms.Entity EntityContainer = new Forms.Entity(EntityForm);
            EntityContainer.Show();
            EntityForm.Current = entity;
            EntityForm.Execute += entityForm_Execute;
        }

        private void lvwData_DoubleClick(object sender, System.EventArgs e)
        {
            // Untagged rows such as grouping entries do nothing on double-click.
            if (lvwData.SelectedItems.Count == 0)
                return;
            System.Windows.Forms.ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
                return;
            // Folder rows navigate into the folder; any other tagged row reports the whole
            // selection through ItemSelected.
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((Client.Interface.INode)item.Tag);
                return;
            }
            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        private void UserControl_Load(object sender, EventArgs e)
        {
            // Details view is needed for the columns and sub-items built by DataFields and Show to
            // appear.
            lvwData.View = System.Windows.Forms.View.Details;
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
            //添加列表项目选择事件
            this.lvwData.ItemSelectionChanged += lvwData_ItemSelectionChanged;
            lvwData.SmallImageList = Resources.IconResources.ImageList;
            lvwData.LargeImageList = Resources.IconResources.ImageList;
            txtKeyword.KeyUp += txtKeyword_KeyUp;
        }

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // The first click on any column sorts descending, because the starting order is not
            // Descending; later clicks alternate, whichever column is clicked.
            if (lvwData.Sorting == SortOrder.Descending)
                lvwData.Sorting = SortOrder.Ascending;
            else
                lvwData.Sorting = SortOrder.Descending;
            // Assigning a new comparer makes the ListView re-sort at once by the clicked column.
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box runs the same path as the search button.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the empty check, so searching with a blank box clears
            // _Keyword and later page buttons go back to raising Paging.
            _Keyword = txtKeyword.Text.Trim();
            if (String.IsNullOrEmpty(_Keyword))
                return;
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// 选择项目发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Hidden first so each early return below leaves OK hidden and disabled.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (var item in lvwData.SelectedItems)
            {
                // If any selected row is untagged, or is a folder and folders may not be chosen,
                // OK stays hidden.
                if (((System.Windows.Forms.ListViewItem)item).Tag == null || (((System.Windows.Forms.ListViewItem)item).Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                    return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            // The first folder row found, when folders may not be chosen, opens that folder and
            // nothing is reported as selected.
            foreach (System.Windows.Forms.ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((Client.Interface.INode)item.Tag);
                    return;
                }
            }
            if (ItemSelected != null)
                ItemSelected(lvwData.SelectedItems);
        }

        /// <summary>
        /// 将之前的View（Listview）切换到当前的TabPage页上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // The single ListView is moved between the two tabs, so both tabs show the same rows.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
                return;
            }
            if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }

        /// <summary>
        /// 鼠标右键事件(生成右键菜单)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu belongs to the clicked folder row if there is one, otherwise to the
                // current node.
                System.Windows.Forms.ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
                bool isNull = item == null || item.Tag == null;

                Client.Interface.INode folder = _INode;
                if (!isNull && item.Tag.GetType() == _INode.GetType())
                {
                    folder = (Client.Interface.INode)item.Tag;
                }
                System.Windows.Forms.ContextMenu Menu = ((Path)folder).ContextMenu;

                // The empty instance is used only to compare runtime types with the row's Tag.
                System.Entity.Company.General entity = new System.Entity.Company.General();
                if (!isNull)
                {
                    foreach (System.Windows.Forms.MenuItem Cmd in Menu.MenuItems)
                    {
                        // For a company row each command carries the company in its Tag, adding is
                        // hidden, property and edit commands are shown and OpenIt is enabled.
                        if (item.Tag.GetType() == entity.GetType())
                        {
                            entity = (System.Entity.Company.General)item.Tag;
                            Cmd.Tag = entity;
                            if (Cmd.Name == CommandType.AddNew.ToString())
                            {
                                Cmd.Visible = false;
                            }
                            if (Cmd.Name == CommandType.PropGrid.ToString())
                            {
                                Cmd.Visible = true;
                            }
                            if (Cmd.Name == CommandType.Edit.ToString())
                            {
                                Cmd.Visible = true;
                            }

                            //增加必须在选定列表时才允许执行操作
                            if (Cmd.Name == CommandType.OpenIt.ToString())
                            {
                                Cmd.Enabled = true;
                            }
                            if (Cmd.Name == CommandType.Caption.ToString())
                            {
                                Cmd.Visible = false;
                            }
                        }
                        // Runs for every command whenever a tagged row was clicked, passing the
                        // row text.
                        Program.UpdateContextMenu(Cmd, item.Text);
                    }
                }
                // An empty menu is not shown.
                if (Menu.MenuItems.Count > 0) 
                    Menu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// 执行实体表单事件
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private Context entityForm_Execute(Context context)
        {
            // Refreshes or adds the row for the entity the form worked on; the cast throws if the
            // context holds a different entity type.
            Show((System.Entity.Company.General)context.Entity);
            return null;
        }

        void btnFirstPage_Click(object sender, EventArgs e)
        {
            // The index is written to the field, not through PageIndex, so the label and buttons
            // change only when the subscriber sets PageIndex or PageCount.
            _PageIndex = 1;
            // With no stored keyword the page change is a plain browse; otherwise the last search
            // is repeated for the new page.
            if (String.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        void btnPreviousPage_Click(object sender, EventArgs e)
        {
            _PageIndex--;
            // Clamped at 1: on page 1 the index goes to 0 and back to 1.
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            if (String.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        void btnNextPage_Click(object sender, EventArgs e)
        {
            _PageIndex++;
            // Clamped at the page count: with 3 pages, page 3 goes to 4 and back to 3.
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            if (String.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        void btnLastPage_Click(object sender, EventArgs e)
        {
            _PageIndex = _PageCount;
            if (String.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        string _Keyword = string.Empty;
        ///<summary>
        ///关键字
        ///</summary>
        public string Keyword
        {
            // Setting only fills and selects the text box; the getter returns the keyword of the
            // last search, which changes on the next search.
            set
            {
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
            get { return _Keyword; }
        }

        void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text keeps the search button disabled.
            btnSearch.Enabled = !String.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
        #endregion

        /// <summary>
        /// Pages are counted from 1; both values start at 1, so all paging controls start hidden.
        /// </summary>
        private int _PageCount = 1;
        public int PageCount
        {
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
            get
            {
                return _PageCount;
            }
        }

        private int _PageIndex = 1;
        public int PageIndex
        {
            set
            {
                _PageIndex = value;
                RefreshPageInfo();
            }
            get
            {
                return _PageIndex;
            }
        }

        /// <summary>
        /// For page 1 of 5 the label reads "1 / 5", first and previous are hidden and next and last
        /// are shown; with one page the label and all four buttons are hidden.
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
    }
}
