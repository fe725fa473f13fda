/*
 * A WinForms panel that shows the children of a folder node and trade transaction entities as rows
 * of one ListView. A bottom toolbar handles keyword search, paging, creating entries and
 * confirming a selection. The host sets DataFields first to build the columns, then Node to list
 * folder children, then Entities to add or update entity rows. Entities does nothing until columns
 * exist. The paging and search buttons only move _PageIndex and raise Paging or Search; the host
 * reloads the rows and sets PageIndex and PageCount. Double-click or OK either opens a folder
 * through _INode.List or raises ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Entity.Transaction.Trade;
using Infrastructure;
using Commands = Infrastructure.CommandType;
using Client.Interface;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class TransactionPurchaseDoc : UserControl, Client.Interface.IUnknown, IPanel, Infrastructure.IHandler
    {
        /// <summary>
        /// Current folder node. Its runtime type is what separates folder rows from entity rows: a
        /// row whose Tag has this exact type counts as a folder. Most handlers call
        /// _INode.GetType(), so Node must be set before the user interacts with the list.
        /// </summary>
        private INode _INode ;
        /// <summary>
        /// When false, a selection that includes a folder row keeps OK hidden, and clicking OK
        /// opens that folder instead of raising ItemSelected.
        /// </summary>
        public bool AllowSelectFolder;
        private System.ComponentModel.IContainer components;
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
        /// Raised by the paging buttons when no keyword is stored; the handler reads PageIndex to
        /// know which page to load.
        /// </summary>
        public event EventHandler Paging;
        /// <summary>
        /// Raised by the search button, the Enter key, and by paging while a keyword is stored; the
        /// args carry the trimmed keyword.
        /// </summary>
        public event EventHandler Search;
        public event ItemSelectedHandler ItemSelected;

        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        /// <summary>
        /// Setting this or PageIndex redraws the pager. The paging buttons write _PageIndex
        /// directly, so the label changes only when the host sets these properties.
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
        /// Example: index 1 of 5 shows "1 / 5" and hides first and previous, leaving next and last
        /// visible. With PageCount 1, every navigation button and the label are hidden.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = !(_PageIndex == 1);
            btnPreviousPage.Visible = !(_PageIndex == 1);
            btnNextPage.Visible = !(_PageIndex == _PageCount);
            btnLastPage.Visible = !(_PageIndex == _PageCount);
            lblPage.Visible = !(_PageCount==1);
        }
        private int _PageCount = 1;
        private int _PageIndex = 1;
        private string _Keyword = string.Empty;
        private int _PageSize = 200;

        public TransactionPurchaseDoc()
        {
            InitializeComponent();

            Load += new System.EventHandler(UserControl_Load);
        }

        /// <summary>
        /// Returns this control for the IUnknown, IHandler and IPanel ids and null for any other
        /// id.
        /// </summary>
        object Client.Interface.IUnknown.QueryInterface(InterfaceId iid)
        {
            Client.Interface.IUnknown panel = null;
            switch (iid)
            {
                case InterfaceId.IUnknown:
                    panel = this;
                    break;
                case InterfaceId.IHandler:
                    panel = this;
                    break;
                case InterfaceId.IPanel:
                    panel = this;
                    break;
            }
            return panel;
        }

        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            throw new System.NotSupportedException();
        }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            throw new System.NotSupportedException();
        }
        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw new System.NotSupportedException(); }
        }
        /// <summary>
        /// The setter casts to Control, so a non-Control value throws InvalidCastException. It then
        /// docks the panel to fill its new parent.
        /// </summary>
        object Client.Interface.IPanel.Parent
        {
            get { return this.Parent; }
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
        /// Builds the columns only once; later assignments are ignored while any column exists.
        /// Each column's Name is the field ID, which Show matches to pick a value. The first column
        /// carries the item text. Widths use integer division: a width of 1300 gives 100 pixels,
        /// and 12 gives 0. Hidden fields also get width 0, and type "N" is right-aligned.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if(lvwData.Columns.Count>0)
                {
                    return;
                } 
                foreach(System.Entity.General.FieldEntry f in value)
                {
                    System.Windows.Forms.ColumnHeader c = new ColumnHeader();
                    c.Text = f.Name;
                    c.Name = f.ID;
                    c.Width = f.Width/13;
                    if(!f.Visible)
                    {
                        c.Width = 0;
                    }
                    if (f.Type == "N")
                        c.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    lvwData.Columns.Add(c);
               }
            }
        }
  
        /// <summary>
        /// The setter replaces every row with one item per child. Each item's Tag is the child node
        /// and its Name is the child ID. An exception while adding a child is swallowed, so only
        /// that child is skipped.
        /// </summary>
        public INode Node
        {
            get
            {
                return _INode;
            }
            set
            {
                _INode = value; //文件夹       
                lvwData.Items.Clear();
                foreach(INode n in _INode.Children)
                {
                    try
                    {
                        ListViewItem i = lvwData.Items.Add(n.Name);
                        i.Tag = n;
                        i.Name = n.ID;
                    }
                    catch
                    { }
                }
             }
        }

        /// <summary>
        /// Rows are not cleared first: an entity whose ID already has a row updates that row, and
        /// any other entity is appended. Call ClearData to start over.
        /// </summary>
        public List<System.Entity.Transaction.Trade.General> Entities
        {            
            set
            {
                if (lvwData.Columns.Count==0)
                {
                    return ;
                }                
                foreach(System.Entity.Transaction.Trade.General ety in value) //写入Entity数据
                {
                    Show(ety);
                    
                }
            }
        }

        /// <summary>
        /// Finds the row by entity ID or adds a new one, then rewrites its text, icon and subitems.
        /// </summary>
        private void Show(System.Entity.Transaction.Trade.General ety)
        {            
            ListViewItem li = SearchListViewItem(ety.ID);
            if(li==null)
            {
                li = lvwData.Items.Add(ety.Name);
            }
            // Grouping entities get no Tag, so a new row for one keeps a null Tag. Double-click
            // ignores it and it keeps OK disabled.
            if(!ety.Grouping)
            {                
                li.Tag = ety;
            }
            li.Name = ety.ID;
            li.Text = ety.Name;
            // The image index comes from the Posting flag; the indexes refer to
            // IconResources.ImageList set in Load.
            if (ety.Posting)
            {
                li.ImageIndex = 81;
            }
            else
            {
                li.ImageIndex = 19;
            }
            // Starts at column 1 because column 0 shows the item text. Existing subitems are
            // reused, and missing ones are created and appended only when index i does not exist
            // yet, so subitem positions stay aligned with columns. Example: a new row with three
            // columns has one subitem, so i=1 appends one and i=2 appends another. Column names
            // not handled below give an empty subitem.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvs = null;
                if (li.SubItems.Count > i)
                {
                    lvs = li.SubItems[i];
                }
                if (lvs == null)
                {
                    lvs = new ListViewItem.ListViewSubItem();
                }

                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        lvs.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // "00#" pads to at least three digits: 7 becomes "007", while 1234 stays
                        // "1234".
                        lvs.Text = ety.SN.ToString("00#");
                        break;
                    case "CreatorName":
                        lvs.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        lvs.Text = ety.EmployeeName;
                        break;
                    case "Amount":
                        lvs.Text = ety.Amount.ToString();
                        break;
                    case "AuditorName":
                        lvs.Text = ety.AuditorName;
                        break;
                    case "CompanyName":
                        lvs.Text = ety.CompanyName;
                        break;
                    case "OrganizationName":
                        lvs.Text = ety.OrganizationName;
                        break;
                    case "Approved":
                        lvs.Text = ety.Approved ? "✔" : "";
                        break;
                }
                if (li.SubItems.Count <= i) li.SubItems.Add(lvs);
            }
        }

        /// <summary>
        /// Linear scan with a case-insensitive compare through ToUpper; the first matching row
        /// wins.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem i in lvwData.Items)
            {
                if (i.Name.ToUpper() == Name.ToUpper())
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates under the current folder, or under the selected row when exactly one row is
        /// selected and it is a folder. The node's IHandler runs the New command, and a successful
        /// result opens the returned entity in an edit form.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            INode Node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem li = lvwData.SelectedItems[0];
                if(li.Tag!=null && li.Tag.GetType()==_INode.GetType())
                {
                    Node = (INode)li.Tag;
                }
            }
            Infrastructure.IHandler handler = ((Client.Interface.IUnknown)Node).QueryInterface(InterfaceId.IHandler) as Infrastructure.IHandler;
            if (handler == null)
                return;
            Infrastructure.Context ctx = new Infrastructure.Context();
            ctx.Command = Commands.New;
            ctx.Parameter = false;
            ctx = handler.Execute(ctx);
            if (ctx.Result == CommandResult.Succeeded)
                ShowEntity(ctx.Data as System.Entity.Transaction.Trade.General);
        }

        /// <summary>
        /// Opens the trade entity form and loads the entity. It subscribes to the form's Execute
        /// event so that rows edited in the form are written back into this list through Show.
        /// </summary>
        public void ShowEntity(System.Entity.Transaction.Trade.General entity)
        {
            UI.Win.Forms.EntityTransactionTrade entityForm = new UI.Win.Forms.EntityTransactionTrade();
            var entry = new UI.Win.Forms.Entity(entityForm);
            entry.Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }
        /// <summary>
        /// Only the first selected row decides the action. A folder row opens through _INode.List;
        /// any other tagged row raises ItemSelected with the whole selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem li = lvwData.SelectedItems[0];
            if (li.Tag == null)
            {
                return;
            }
            if (li.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)li.Tag);
            }
            else
            {
                if(ItemSelected!=null)
                {
                    ItemSelected(lvwData.SelectedItems);
                }
            }
        }

        /// <summary>
        /// The handlers are attached here rather than in the constructor, so toolbar and list
        /// events are live only after the control has loaded.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lvwData.HideSelection = false; //当焦点丢失时,不要隐藏选中的引聘
            lvwData.FullRowSelect = true;
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new System.EventHandler(lvwData_DoubleClick);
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
            lvwData.ItemSelectionChanged +=new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);

            lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        /// <summary>
        /// Flips the order on each header click. The first click gives Descending because the list
        /// starts with no sorting. Assigning a new comparer re-sorts by the clicked column.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if(lvwData.Sorting == SortOrder.Descending)
            {
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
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
            // The trimmed text is stored before the empty check. Searching with an empty box
            // therefore clears the stored keyword, and later page clicks raise Paging instead of
            // Search.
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

        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is hidden first, then shown again only if every selected row has a Tag and none
            // is a folder, unless AllowSelectFolder permits folders.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach(ListViewItem li in lvwData.SelectedItems)
            {
                if(li.Tag == null || (li.Tag.GetType()== _INode.GetType()&& !AllowSelectFolder))
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        /// <summary>
        /// Every selected row has a non-null Tag here, because OK is enabled only in that state.
        /// The first folder row found opens that folder and stops, so ItemSelected is not raised.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if(lvwData.SelectedItems.Count==0)
            {
                return;
            }
            foreach (ListViewItem li in lvwData.SelectedItems)
            {
                if (li.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((INode)li.Tag);
                    return;
                }
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// A single ListView is shared by both tabs: it is moved into whichever page is selected,
        /// matched by page Name.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if(e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
            }
            else if(e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }

        /// <summary>
        /// On right-click, the menu comes from the folder under the cursor, or from the current
        /// folder for an entity row or empty space. The node is cast to Path, so a node of another
        /// type throws InvalidCastException.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            //菜单项的状态一定要注意同步到INode派生类中
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewItem li = lvwData.HitTest(e.X, e.Y).Item;
                bool IsEmptyArea = (li == null || li.Tag==null);
                INode node = _INode;
                if(!IsEmptyArea)
                {
                    if(li.Tag.GetType()==_INode.GetType())
                    {
                        node = (INode)li.Tag;
                    }
                }
                ContextMenu cm = ((Path)node).ContextMenu;
                // The fresh instance is used only for its type in the comparison below and is then
                // replaced by the row's entity.
                System.Entity.Transaction.Trade.General entity = new System.Entity.Transaction.Trade.General();
                // For an entity row, each menu item gets the entity as its Tag. New and CreateSame
                // are hidden, Modify and Delete are shown, and Duplicate is enabled. Every item,
                // including those on a folder row, is then passed to Program.UpdateContextMenu
                // with the row text.
                if (!IsEmptyArea)
                {
                    foreach (MenuItem mi in cm.MenuItems)
                    {
                        if (li.Tag.GetType() == entity.GetType())
                        {
                            entity = (System.Entity.Transaction.Trade.General)li.Tag;
                            mi.Tag = entity;
                            if (mi.Name == Commands.New.ToString())
                            {
                                mi.Visible = false; 
                            }
                            if (mi.Name == Commands.Modify.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == Commands.Delete.ToString())
                            {
                                mi.Visible = true;
                            }
                            if(mi.Name == Commands.Duplicate.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if(mi.Name == Commands.CreateSame.ToString())
                            {
                                mi.Visible = false;
                            }

                        }
                        Program.UpdateContextMenu(mi, li.Text);//按实体状态更新菜单
                    }
                }
                if(cm.MenuItems.Count > 0)
                {
                    cm.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
                
            }
        }

        /// <summary>
        /// Called by an edit form opened through ShowEntity; it writes the form's entity back into
        /// the list by ID.
        /// </summary>
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            Show((System.Entity.Transaction.Trade.General)context.Entity);
            return null;
        }

        /// <summary>
        /// Each paging handler changes _PageIndex first, then asks the host to reload. It raises
        /// Paging when no keyword is stored, or Search with the stored keyword so that paging stays
        /// within search results.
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
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1, so on page 1 this reloads page 1.
            _PageIndex--;
            if (_PageIndex < 1)
            {
                _PageIndex = 1;
            }
            if(string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null) Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            _PageIndex++;
            // Clamped to PageCount. Example: on page 5 of 5, _PageIndex becomes 6 and then 5
            // again, so page 5 reloads.
            if (_PageIndex > _PageCount)
            {
                _PageIndex = _PageCount;
            }
            if(string.IsNullOrEmpty(_Keyword))
            {
                if (Paging != null) Paging(this, e);
            }
            else
            {
                if (Search != null)
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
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
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        /// <summary>
        /// The getter returns the keyword stored by the last search, not the box text. The setter
        /// only fills, focuses and selects the box; it neither stores the keyword nor starts a
        /// search.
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

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search is enabled only when the box holds non-whitespace text.
            btnSearch.Enabled = ! string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. lvwData starts inside pgRecent, the first and initially selected tab.
        /// The toolbar docks at the bottom, and the field and condition combo boxes start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransactionPurchaseDoc));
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
            // TransactionPurchaseDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "TransactionPurchaseDoc";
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
