/*
 * A list-based selector panel that shows the children of a folder node and transaction entities in
 * one ListView, with keyword search and page navigation handled by the host through events. The
 * host sets DataFields first to build the columns, then Node to list sub-folders, then Entities to
 * add or update entity rows. Double-click, the OK button and right-click menus either navigate
 * into a child folder through the current node's List call or report the selection through
 * ItemSelected. Paging buttons only move the private page index and raise Paging, or Search when a
 * keyword is stored; the host reloads data and sets PageIndex and PageCount back, which redraws
 * the page bar.
 */
namespace UI.Win.Folders.Selectors
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using UI.Win.Resources;
    using System.Entity.Transaction.Transform;
    using System.Dynamic;
    using UI.Win.Controls;
    using UI.Win.Forms;

    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class TransactionWarehouseTransform : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, Infrastructure.IHandler
    {
        /// <summary>
        /// Only the designer layout is built here; every event handler is attached in
        /// UserControl_Load, so none of them is active before the control is first loaded.
        /// </summary>
        public TransactionWarehouseTransform()
        {
            InitializeComponent();
            this.Load += new EventHandler(UserControl_Load);
        }

        /// <summary>
        /// Current folder node; its runtime type is also the test used everywhere to tell folder
        /// rows from entity rows.
        /// </summary>
        private Client.Interface.INode _INode;
        public event EventHandler Paging;

        #region IUnknown Members

        /// <summary>
        /// Answers the panel, data-entry and handler interface ids with this control and any other
        /// id with null.
        /// </summary>
        object Client.Interface.IUnknown.QueryInterface(Client.Interface.InterfaceId iid)
        {
            Client.Interface.IUnknown rtn = null;
            switch (iid)
            {
                case Client.Interface.InterfaceId.IPanel:
                case Client.Interface.InterfaceId.IDataEntryInterface:
                case Client.Interface.InterfaceId.IHandler:
                    rtn = this;
                    break;
            }
            return rtn;
        }
        /// <summary>
        /// When false, folder rows cannot be picked through the OK button; OK instead opens the
        /// folder.
        /// </summary>
        public bool AllowSelectFolder = false;

        /// <summary>
        /// Release and the IHandler members below throw NotSupportedException, so callers must not
        /// reach this control through those members.
        /// </summary>
        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IHandler Members

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            throw new NotSupportedException();
        }

        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }

        }
        #endregion

        #region IPanel Members

        object Client.Interface.IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            // A value that is not a Control makes the cast throw; on success the panel fills its
            // new parent.
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }

        public void ClearData()
        {
            this.lvwData.Items.Clear();
        }

        /// <summary>
        /// Builds the columns only once: any later assignment is ignored while columns exist. Each
        /// column is keyed by field ID, and Show matches those keys to entity properties.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {

                if (this.lvwData.Columns.Count > 0) return;
                foreach (var field in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = field.Name;

                    ch.Name = field.ID;
                    // Integer division, so a width of 1300 gives 100 pixels and anything below 13
                    // gives 0.
                    ch.Width = field.Width / 13;
                    if (!field.Visible)
                        ch.Width = 0;
                    // Fields of type "N" are right-aligned.
                    if (field.Type == "N")
                        ch.TextAlign = HorizontalAlignment.Right;
                    this.lvwData.Columns.Add(ch);
                }
            }
        }

        public Client.Interface.INode Node
        {
            get
            {
                return _INode;
            }
            // Replaces all rows with the node's children, each tagged with the child node and
            // keyed by its ID. A null value throws on Children, and a failure on one child only
            // skips that child.
            set
            {
                this._INode = value;
                this.lvwData.Items.Clear();
                foreach (Client.Interface.INode node in _INode.Children)
                {
                    try
                    {
                        ListViewItem lvi = this.lvwData.Items.Add(node.Name);
                        lvi.Tag = node;
                        lvi.Name = node.ID;
                    }
                    catch
                    {
                    }
                }

            }
        }

        /// <summary>
        /// Ignored until DataFields has created columns, so the column setup must come first;
        /// existing rows with the same ID are updated rather than duplicated.
        /// </summary>
        public List<General> Entities
        {
            set
            {
                if (this.lvwData.Columns.Count == 0) return;
                foreach (var data in value)
                    Show(data);
            }
        }
        /// <summary>
        /// Adds or updates one entity row, matching on ID without regard to case.
        /// </summary>
        private void Show(General ety)
        {
            ListViewItem lvi = SearchListViewItem(ety.ID);
            if (lvi == null)
                lvi = this.lvwData.Items.Add(ety.Name);
            // Grouping entities keep whatever Tag the row had, null on a new row, so double-click
            // and OK ignore them.
            if (!ety.Grouping)
                lvi.Tag = ety;
            lvi.Name = ety.ID;
            lvi.Text = ety.Name;


            if (ety.Posting)
                lvi.ImageIndex = 81;
            else
                lvi.ImageIndex = 19;

            // Column 0 is the item text, so sub-items start at index 1 and are matched by column
            // name. Existing sub-items are edited in place; missing ones are appended, including a
            // blank one for an unknown column name, which keeps later columns aligned.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                if (lvi.SubItems.Count > i) subItem = lvi.SubItems[i];
                if (subItem == null) subItem = new ListViewItem.ListViewSubItem();

                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        subItem.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":

                        // The format pads to at least three digits: 7 gives "007", 42 gives "042",
                        // and 1234 stays "1234".
                        subItem.Text = ety.SN.ToString("00#");
                        break;
                    case "CreatorName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        subItem.Text = ety.EmployeeName;
                        break;
                    case "Amount":
                        subItem.Text = ety.Amount.ToString();
                        break;
                    case "AuditorName":
                        subItem.Text = ety.AuditorName;
                        break;
                    case "RepertoryName":
                        subItem.Text = ety.RepertoryName;
                        break;
                    case "OrganizationName":
                        subItem.Text = ety.OrganizationName;
                        break;
                    
                    case "Comment":
                        subItem.Text = ety.Comment;
                        break;

                    case "Approved":
                        subItem.Text = (ety.Approved) ? "✔" : "";
                        break;
                }
                if (lvi.SubItems.Count <= i) lvi.SubItems.Add(subItem);
            }

        }
        /// <summary>
        /// Linear scan that compares upper-cased names; it returns the first match or null.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem lvi in this.lvwData.Items)
            {
                if (lvi.Name.ToUpper() == Name.ToUpper())
                {
                    return lvi;
                }
            }

            return null;
        }
        /// <summary>
        /// Creates under the current folder, or under the selected row when exactly one row is
        /// selected and it holds a folder node.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            Client.Interface.INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem lvi = this.lvwData.SelectedItems[0];
                if (lvi.Tag != null && lvi.Tag.GetType() == _INode.GetType())
                {
                    node = (Client.Interface.INode)lvi.Tag;
                }
            }

            // The node must implement IUnknown or the cast throws; a node without a data-entry
            // handler makes the click do nothing.
            Infrastructure.IHandler handlerChild = 
               (Infrastructure.IHandler)((Client.Interface.IUnknown)node)
                .QueryInterface(Client.Interface.InterfaceId.IDataEntryInterface);
            if (handlerChild == null) return;

            
            Infrastructure.Context parameter = new Infrastructure.Context();
            parameter.Command = Infrastructure.CommandType.Created;
            parameter.Parameter = false;
            parameter = handlerChild.Execute(parameter);
            // The editor opens only on success; Data that is not a General reaches ShowEntity as
            // null.
            if (parameter.Result == Infrastructure.CommandResult.Success)
                ShowEntity(parameter.Data as General);

        }
   
        /// <summary>
        /// Opens the entity editor inside an Entity frame, then sets the entity and subscribes so
        /// that each Execute from the editor updates the matching row here.
        /// </summary>
        public void ShowEntity(General entity)
        {
            UI.Win.Forms.EntityTransactionTransform frmEntity = new UI.Win.Forms.EntityTransactionTransform();

            UI.Win.Forms.Entity frmFrame = new UI.Win.Forms.Entity(frmEntity);
            frmFrame.Show();

            frmEntity.Current = entity;
            frmEntity.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }
        /// <summary>
        /// Only the first selected row decides: a folder row opens that folder, an untagged row
        /// does nothing, and any other row raises ItemSelected with the whole selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            ListViewItem lvi = lvwData.SelectedItems[0];
            if (lvi.Tag == null)
                return;
            if (lvi.Tag.GetType() == _INode.GetType())
            {
                _INode.List((Client.Interface.INode)lvi.Tag);
                return;
            }
            if (ItemSelected != null)
                ItemSelected(this.lvwData.SelectedItems);
        }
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
        /// The order flips on every header click, whichever column is clicked, and the comparer
        /// sorts by the clicked column's index.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lvwData.Sorting == SortOrder.Descending)
                lvwData.Sorting = SortOrder.Ascending;
            else
                lvwData.Sorting = SortOrder.Descending;
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnSearch_Click(sender, e);
        }
        /// <summary>
        /// The trimmed keyword is stored even when empty, so clearing the box and searching sends
        /// later page clicks to Paging instead of Search.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword)) return;

            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// OK is hidden first and shown only when every selected row has a Tag, and folder rows are
        /// allowed only if AllowSelectFolder is set.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (var lvi in lvwData.SelectedItems)
                if (((ListViewItem)lvi).Tag == null || (((ListViewItem)lvi).Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                    return;
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// Relies on the selection rule above, which only enables OK when every selected row has a
        /// Tag; the first folder row found, when folders are not selectable, is opened instead of
        /// reporting the selection.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem lvi in lvwData.SelectedItems)
                if (lvi.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((Client.Interface.INode)lvi.Tag);
                    return;
                }
            if (ItemSelected != null)
                ItemSelected(this.lvwData.SelectedItems);
        }
        /// <summary>
        /// One ListView is moved between the two tab pages, so both tabs show the same rows.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
                return;
            }
            if (e.TabPage.Name == pgRecent.Name)
                lvwData.Parent = pgRecent;
        }
        /// <summary>
        /// 激活鼠标右键快捷菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The clicked row may be null when the click lands on empty space.
                ListViewItem lvi = lvwData.HitTest(e.X, e.Y).Item;

                bool isNull = lvi == null || lvi.Tag == null;

                Client.Interface.INode node = _INode;
                if (!isNull && lvi.Tag.GetType()==_INode.GetType())
                {
                    node = (Client.Interface.INode)lvi.Tag;
                }
                // The folder's menu is used, so the node must be a Path or the cast throws.
                ContextMenu menu = ((Path)node).ContextMenu;
               
                // This instance is only used for its type, which identifies entity rows.
                General ety = new General();
                if (!isNull)
                {
                    foreach (MenuItem mItem in menu.MenuItems)
                    {
                        // For an entity row, each menu item carries that entity, create and
                        // unapprove are hidden, and modify, delete and approve are made available.
                        if (lvi.Tag.GetType() == ety.GetType())
                        {
                            ety = (General)lvi.Tag;
                            mItem.Tag =ety;

                            if (mItem.Name == Infrastructure.CommandType.Created.ToString())
                                mItem.Visible = false;

                            if(mItem.Name == Infrastructure.CommandType.Modified.ToString())
                                mItem.Visible = true;

                            if(mItem.Name == Infrastructure.CommandType.Deleted.ToString())
                                mItem.Visible = true;

                            if(mItem.Name == Infrastructure.CommandType.Approved.ToString())
                                mItem.Enabled = true;

                            if (mItem.Name == Infrastructure.CommandType.NotApproved.ToString())
                                mItem.Visible = false;

                        }
                        // Runs for every menu item of any tagged row, folder rows included,
                        // passing the row's text.
                        Program.UpdateContextMenu(mItem, lvi.Text);
                    }
                }
                if (menu.MenuItems.Count > 0)
                    menu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Upserts the edited entity into the list; the return value is always null.
        /// </summary>
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            Show((General)context.Entity);
            return null;
        }

        #endregion
        #region PagingValiable
        /// <summary>
        /// Page bar state: both counters are 1-based and start at 1, with 200 rows per page by
        /// default.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;
        private string _Keyword = string.Empty;
        private int _PageSize = 200;

        /// <summary>
        /// Only stored here, for the host to read when loading a page.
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
        /// Setting PageCount or PageIndex redraws the page bar, unlike the buttons below, which
        /// change only the field.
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
        /// With PageIndex 3 and PageCount 10 the label reads "3 / 10" and all four buttons show; on
        /// page 1 the first and previous buttons hide, on the last page next and last hide, and a
        /// single page hides the label too.
        /// </summary>
        private void RefreshPageInfo()
        {
            this.lblPage.Text = PageIndex + " / " + PageCount;

            this.btnFirstPage.Visible = (PageIndex != 1);
            this.btnPreviousPage.Visible = (PageIndex != 1);

            this.btnNextPage.Visible = (PageIndex != PageCount);
            this.btnLastPage.Visible = (PageIndex != PageCount);

            this.lblPage.Visible = (PageCount != 1);

        }
        /// <summary>
        /// Raised with a SearchEventArgs carrying the stored keyword, from the search button, Enter
        /// in the box, or a page button while a keyword is stored.
        /// </summary>
        public event EventHandler Search;
        public event ItemSelectedHandler ItemSelected;

        /// <summary>
        /// Each page button sets the index, then asks the host to reload: by Paging when no keyword
        /// is stored, otherwise by Search with that keyword.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e)
        {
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
            // Clamped so page 1 stays page 1.
            _PageIndex--;
            if (_PageIndex < 1) _PageIndex = 1;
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
            // Clamped at the page count, so on page 10 of 10 the index stays 10.
            if (_PageIndex > _PageCount) _PageIndex = _PageCount;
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
        /// The getter returns the keyword of the last search; the setter only fills, focuses and
        /// selects the text box, and the keyword is stored once a search runs.
        /// </summary>
        public string Keyword
        {
            get
            {
                return _Keyword;
            }
            set
            {
                this.txtKeyword.Text = value.Trim();
                this.txtKeyword.Focus();
                this.txtKeyword.SelectionStart = 0;
                this.txtKeyword.SelectionLength = value.Length;
            }
        }
        /// <summary>
        /// Keeps the search button disabled while the box is blank or holds only spaces.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            this.btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
        #endregion
    }
}
