/*
 * Shows trade documents as a paged, searchable list inside a two-tab panel, with a tree node's
 * children able to fill the same list. The host sets DataFields first to build the columns, then
 * Entities to add or update one row per document by ID; Node instead fills rows from a node's
 * children. The paging buttons move _PageIndex, then raise Paging when no keyword is stored or
 * Search with the stored keyword. Selecting rows shows the OK button, and double-clicking or OK
 * either raises ItemSelected or hands a folder-typed item to the node's List. The Load handler
 * wires up all events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client;
using Tornetro;
using Infrastructure;
using Client.Interface;
using System.Entity.Transaction.Trade;
using UI.Win.Forms;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public partial class TransactionSaleDoc : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Current folder node. Its runtime type is the test used throughout: a row whose Tag has
        /// the same type is treated as a folder, and any other Tag as a document.
        /// </summary>
        INode _INode;
        /// <summary>
        /// When false, folder-typed rows keep OK hidden, and clicking OK opens the folder instead
        /// of reporting a selection.
        /// </summary>
        public bool AllowSelectFolder;

        public event EventHandler Paging;
        public event EventHandler Search;
        public event ItemSelectedHandler ItemSelected;

        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        /// <summary>
        /// Setting through this property redraws the pager; the button handlers write _PageIndex
        /// directly and skip that redraw.
        /// </summary>
        public int PageCount { get { return _PageCount; } set { _PageCount = value; RefreshPageInfo(); } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; RefreshPageInfo(); } }
        

        /// <summary>
        /// Page numbers are 1-based; the buttons keep _PageIndex within 1 to _PageCount.
        /// </summary>
        int _PageCount = 1, _PageIndex = 1;
        /// <summary>
        /// Last trimmed keyword a search ran with. Empty means the paging buttons raise Paging
        /// rather than Search.
        /// </summary>
        string _Keyword = string.Empty;
        int _PageSize = 200;//默认为200条

        public TransactionSaleDoc()
        {
            InitializeComponent();
            // Event handlers are attached in Load rather than here, so they exist only once the
            // control has loaded.
            this.Load += new EventHandler(UserControl_Load);
        }

        #region IUnknown 成员

        /// <summary>
        /// Returns this panel for the three supported ids and null for any other id.
        /// </summary>
        Object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown piunk = null;
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                case InterfaceId.IPanel:
                    piunk = this;
                    break;
            }
            return piunk;
        }

        /// <summary>
        /// Not supported here; only QueryInterface and the IPanel parent are usable.
        /// </summary>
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

        /// <summary>
        /// Assigning a parent requires a Control, or the cast throws. The panel then fills that
        /// parent.
        /// </summary>
        Object IPanel.Parent
        {
            set
            {
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
            get { return this.Parent; }
        }

        #endregion

        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Builds the columns only once: later assignments are ignored while columns exist. Each
        /// column Name is the field ID, which Show matches on.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (System.Entity.General.FieldEntry fld in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = fld.Name;
                    ch.Name = fld.ID;
                    // Stored widths are scaled down by 13, e.g. 1300 gives 100 pixels. Hidden
                    // fields keep a zero-width column so that subitem positions still line up with
                    // the columns.
                    ch.Width = fld.Width / 13;
                    if (!fld.Visible)
                    {
                        ch.Width = 0;
                    }
                    // Type "N" fields are right-aligned.
                    if (fld.Type == "N")
                    {
                        ch.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(ch);
                }
            }
        }

        /// <summary>
        /// Replaces all rows with the node's children, each tagged with its child and named by its
        /// ID. A child that throws while being added is skipped, and the loop goes on with the
        /// rest.
        /// </summary>
        public INode Node
        {
            set
            {
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode n in _INode.Children)
                {
                    try
                    {
                        ListViewItem i = lvwData.Items.Add(n.Name);
                        i.Tag = n;
                        i.Name = n.ID;
                    }
                    catch { }
                }
            }
            get { return _INode; }
        }

        /// <summary>
        /// Needs DataFields set first, otherwise nothing is added. Existing rows are not cleared;
        /// Show updates a row whose ID matches, or appends a new one.
        /// </summary>
        public List<System.Entity.Transaction.Trade.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (System.Entity.Transaction.Trade.General ety in value)
                {
                    Show(ety);
                }
            }
        }
        /// <summary>
        /// Inserts or updates one row keyed by ID. Grouping entities never get a Tag, so a new
        /// grouping row keeps a null Tag, and the selection, OK and double-click handlers ignore
        /// it. The image index depends on Posting.
        /// </summary>
        private void Show(System.Entity.Transaction.Trade.General ety)
        {
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            if (!ety.Grouping)
            {
                item.Tag = ety;
            }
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
            // Starts at 1 because column 0 is the item text. Existing subitems are reused; missing
            // ones are created and appended, so a column matching no case still gets an empty cell
            // that keeps the later columns aligned.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvsi = null;
                if (item.SubItems.Count > i)
                {
                    lvsi = item.SubItems[i];
                }
                if (lvsi == null)
                {
                    lvsi = new ListViewItem.ListViewSubItem();
                }
                switch (lvwData.Columns[i].Name)  //这里是比较列头的内部字段ID，不是列头显示的文字
                {
                    case "Datetime":
                        lvsi.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // "00#" pads to at least three digits, e.g. SN 7 gives "007" and SN 1234
                        // gives "1234".
                        lvsi.Text = ety.SN.ToString("00#");
                        break;
                    case "CreatorName":
                        lvsi.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        lvsi.Text = ety.EmployeeName;
                        break;
                    case "Amount":
                        lvsi.Text = ety.Amount.ToString();
                        break;
                    case "AuditorName":
                        lvsi.Text = ety.AuditorName;
                        break;
                    case "CompanyName":
                        lvsi.Text = ety.CompanyName;
                        break;
                    case "OrganizationName":
                        lvsi.Text = ety.OrganizationName;
                        break;
                    case "Approved":
                        lvsi.Text = ety.Approved ? "✔" : "";
                        break;
                }
                if (item.SubItems.Count <= i) item.SubItems.Add(lvsi);
            }
        }
        /// <summary>
        /// Case-insensitive linear scan by Name, returning the first match or null. Show calls it
        /// once per entity, so filling n rows costs about n squared comparisons.
        /// </summary>
        ListViewItem SearchListViewItem(String Name)
        {
            foreach (ListViewItem lvi in lvwData.Items)
            {
                if (lvi.Name.ToUpper() == Name.ToUpper())
                {
                    return lvi;
                }
            }
            return null;
        }

        #region 事件处理
        /// <summary>
        /// If exactly one folder-typed row is selected, the new item is created under that folder;
        /// otherwise it is created under the current node.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            INode n = this._INode;//这个句话确保即使当前的Node节点的类型与INode类型不一致时，控制权也会返回到UI.Win.Forms.Entity类中去进行处理，仅当选择的ListView中对应的对象类型是相同的时，才由对应的实体类来执行创建新事件

            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem lvi = lvwData.SelectedItems[0];
                if (lvi.Tag != null && lvi.Tag.GetType() == this._INode.GetType())
                {
                    n = lvi.Tag as INode;
                }
            }
            // The chosen node must answer QueryInterface; if it has no handler, nothing happens.
            IHandler iHandler = (IHandler)((IUnknown)n).QueryInterface(InterfaceId.IHandler);
            if (iHandler == null)
            {
                return;
            }
            Context context = new Context();
            context.Command = CommandType.New;
            context.Parameter = false;
            context = iHandler.Execute(context);
            // Only a successful New opens the editor, with the data the handler returned.
            if (context.Result == CommandResult.Success)
            {
                ShowEntity(context.Data as System.Entity.Transaction.Trade.General);
            }
        }
        #endregion

        #region Entity
        /// <summary>
        /// Opens the trade editor through an Entity wrapper and subscribes to its Execute event, so
        /// every entity the form reports is written back into this list through Show.
        /// </summary>
        public void ShowEntity(System.Entity.Transaction.Trade.General entity)
        {
            EntityTransactionTrade entityForm = new EntityTransactionTrade();
            Entity entityWrapper = new Entity(entityForm);
            entityWrapper.Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }
        private Context entityForm_Execute(Context context)
        {
            Show((System.Entity.Transaction.Trade.General)(object)context.Entity);
            return null;
        }
        #endregion

        /// <summary>
        /// Acts on the first selected row only. A null Tag does nothing, a folder is opened through
        /// the node's List, and anything else raises ItemSelected with the whole selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem lvi = lvwData.SelectedItems[0];
            if (lvi.Tag == null)
            {
                return;
            }
            if (lvi.Tag.GetType() == this._INode.GetType())
            {
                this._INode.List(lvi.Tag as INode);
                return;
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }

        #region UserControl_Load
        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            // Clicking a column header sorts by that column.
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
            // The same image list serves both views, so the image indexes set in Show resolve in
            // either view.
            lvwData.SmallImageList = IconResources.ImageList;
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);//在输入框中使用回车键的时候自动搜索 
        }

        /// <summary>
        /// Flips the direction on every click, whatever the column. Sorting starts as None, so the
        /// first click sorts descending and the next one ascending.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to a new ListViewItemComparer 
            // object. Setting this property immediately sorts the 
            // ListView using the ListViewItemComparer object.
            if (this.lvwData.Sorting == SortOrder.Descending)
            {
                this.lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                this.lvwData.Sorting = SortOrder.Descending;
            }
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column,
                                                              lvwData.Sorting);
        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter runs the same path as the search button.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The keyword is stored before the empty check. A blank search raises nothing but
            // still clears the stored keyword, so later page clicks go back to raising Paging.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
            {
                return;
            }
            if (Search != null)
            {
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// OK appears only if every selected row has a Tag and, unless AllowSelectFolder is set,
        /// none of them is a folder.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem lvi in lvwData.SelectedItems)
            {
                if (lvi.Tag == null)
                {
                    return;
                }
                if (lvi.Tag.GetType() == this._INode.GetType() && !AllowSelectFolder)
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            //如果选择的是目录的话，让控制器切到目录
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            // The first folder-typed row in the selection wins: it is opened and ItemSelected is
            // not raised.
            foreach (ListViewItem lvi in lvwData.SelectedItems)
            {
                if (lvi.Tag.GetType() == this._INode.GetType() && !AllowSelectFolder)//如果是目录，转到目录树
                {
                    this._INode.List(lvi.Tag as INode);
                    return;
                }
            }

            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }
        #endregion

        /// <summary>
        /// A single ListView is shared by both tabs. It is moved onto whichever tab page is
        /// selected, so both tabs show the same rows.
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
        /// Right click builds the menu from a node: the clicked folder row's node, otherwise the
        /// current node. The menu object comes from that node cast to Path.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //隐藏跟当前点击对象无关的菜单，显示跟当前对象相关的菜单
                ListViewHitTestInfo hi = lvwData.HitTest(e.X, e.Y);
                // True when the click hit empty space or a row with no Tag; the menu is then shown
                // without any per-item changes.
                bool isOpenContextMenu = hi.Item == null || hi.Item.Tag == null;
                INode node = this.Node;
                if (!isOpenContextMenu && hi.Item.Tag.GetType() == this.Node.GetType())
                {
                    node = hi.Item.Tag as INode;
                }
                ContextMenu context = ((Path)(object)node).ContextMenu;
                System.Entity.Transaction.Trade.General ety = new System.Entity.Transaction.Trade.General();
                if (!isOpenContextMenu)
                {
                    foreach (MenuItem mi in context.MenuItems)
                    {
                        // For a document row, each menu item carries the entity as its Tag.
                        // Visibility is set for New, Edit, Delete and FirstOpen, and Approve is
                        // enabled. These changes stay on the menu object afterwards.
                        if (hi.Item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Transaction.Trade.General)hi.Item.Tag;
                            mi.Tag = ety;
                            if (mi.Name == CommandType.New.ToString())
                            {
                                mi.Visible = false;//具体业务通用的菜单：添加
                            }
                            if (mi.Name == CommandType.Edit.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Delete.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Approve.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if (mi.Name == CommandType.FirstOpen.ToString())
                            {
                                mi.Visible = false;
                            }
                        }
                        Program.UpdateContextMenu(mi, hi.Item.Text);
                    }
                }
                // An empty menu is not shown.
                if (!(context.MenuItems.Count > 0))
                {
                    return;
                }
                context.Show(this, new Point(e.X, e.Y));
            }
        }
        /// <summary>
        /// Each page button sets the index first, then raises Search when a keyword is stored and
        /// Paging when none is.
        /// </summary>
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
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1, so Previous on page 1 stays on page 1.
            _PageIndex = _PageIndex - 1;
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
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at the page count, e.g. index 5 of 5 becomes 6, then back to 5.
            _PageIndex = _PageIndex + 1;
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
                Search(sender, new SearchEventArgs(_Keyword));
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
                Search(sender, new SearchEventArgs(_Keyword));
            }
        }

        /// <summary>
        /// The setter fills and selects the text box only; _Keyword changes when a search actually
        /// runs. The getter returns the last searched keyword.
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
            // Search is enabled only while the trimmed text is non-empty.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        private void RefreshPageInfo()
        {
            // Page 1 hides the first and previous buttons, and the last page hides next and last.
            // With a count of 1 all four buttons and the label are hidden, e.g. "1 / 1".
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = (_PageIndex == 1) ? false : true;
            btnPreviousPage.Visible = (_PageIndex == 1) ? false : true;
            btnNextPage.Visible = (_PageIndex == _PageCount) ? false : true;
            btnLastPage.Visible = (_PageIndex == _PageCount) ? false : true;
            lblPage.Visible = (_PageCount == 1) ? false : true;
        }

    }
}
