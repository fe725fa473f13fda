/*
 * A selector panel that lists the children of a data node and currency entities in a detail list,
 * and lets the user pick, create, search and page through them. The host sets DataFields first to
 * build the columns, then Node and Entities to fill rows; Show adds or updates a row by ID. A row
 * whose Tag has the same runtime type as the current node counts as a folder: double-click or OK
 * opens it through the node's List, and other tagged rows are reported through ItemSelected.
 * Search and page buttons raise Search or Paging so the host can reload, then it sets PageIndex,
 * PageCount and Entities. Entity dialogs opened by ShowEntity send edits back through
 * entityForm_Execute into Show.
 */
using System;
using Client.Interface;
using System.ComponentModel;
using Dialog = UI.Win.Forms.Entity;
using System.Windows.Forms;
using Tornetro;
using Infrastructure;
using FieldEntry = System.Entity.General.FieldEntry;
using Entity = System.Entity;
using UI.Win.Forms;
using ListView = System.Windows.Forms.ListView;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class Currency : UserControl, Client.Interface.IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// Current data node. Its runtime type also marks folder rows, and most handlers read it
        /// without a null check, so Node must be set before the list receives clicks or selections.
        /// </summary>
        private INode _INode;
        /// <summary>
        /// 是否允许选择文件夹
        /// </summary>
        public bool AllowSelectFolder = false;

        public Currency()
        {
            InitializeComponent();
            // Handlers are attached on Load, not here, because InitializeComponent wires no
            // events; until the control first loads, clicks do nothing.
            Load += new EventHandler(UserControl_Load);
        }

        #region IUnknown 成员

        /// <summary>
        /// Returns this control for panel, component and handler ids, and null for any other id.
        /// </summary>
        object Client.Interface.IUnknown.QueryInterface(InterfaceId iid)
        {
            Client.Interface.IUnknown result = null;
            switch (iid)
            {
                case InterfaceId.IPanel:
                case InterfaceId.IComponent:
                case InterfaceId.IHandler:
                    result = this;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Release throws, as do the IHandler members below, so callers must not release this panel
        /// or run it as a handler.
        /// </summary>
        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IHandler 成员

        Context IHandler.Execute(Context context)
        {
            throw new NotSupportedException();
        }

        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region IPanel 成员

        object IPanel.Parent
        {
            get { return this.Parent; }
            set
            {
                // The cast throws InvalidCastException for a value that is not a Control. After
                // reparenting, the panel fills its new parent.
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }

        #endregion

        /// <summary>
        /// 清除所有数据
        /// </summary>
        public void ClearData()
        {
            // Removes rows only; columns stay, so DataFields still ignores later field lists.
            lvwData.Items.Clear();
        }
        /// <summary>
        /// 设置视图模式的字段列表
        /// </summary>
        public System.Collections.Generic.List<FieldEntry> DataFields
        {
            set
            {
                // Columns are built once. While any column exists, later field lists are ignored.
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (FieldEntry ety in value)
                {
                    ColumnHeader ch = new ColumnHeader();
                    ch.Text = ety.Name;
                    // Show picks cell content by matching this name against fixed cases such as
                    // "Code" or "ExchangeRate", so a field ID outside those cases gives an empty
                    // column.
                    ch.Name = ety.ID;
                    // Integer division scales the stored width: 1300 gives 100 pixels, and any
                    // width under 13 gives 0.
                    ch.Width = ety.Width / 13;
                    if (!ety.Visible)
                    {
                        // Hidden fields keep a zero-width column, so column indexes and names
                        // still line up with Show.
                        ch.Width = 0;
                    }
                    if (ety.Type == "N")
                    {
                        ch.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(ch);
                }
            }
        }
        /// <summary>
        /// 数据节点
        /// </summary>
        public INode Node
        {
            get { return _INode; }
            set
            {
                // Replaces all rows with one row per child. Tag holds the child node, so a child
                // of the same type as this node becomes a folder row. A null value throws at
                // Children.
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        ListViewItem li = lvwData.Items.Add(node.Name);
                        li.Tag = node;
                        li.Name = node.ID;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 呈现实体的集合
        /// </summary>
        public System.Collections.Generic.List<System.Entity.Currency.General> Entities
        {
            set
            {
                // Does nothing until DataFields has created columns, so DataFields must be
                // assigned first.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (Entity.Currency.General entity in value)
                {
                    Show(entity);
                }
            }
        }

        /// <summary>
        /// Finds the row by ID, ignoring case, or appends one. Grouping entities never set Tag: a
        /// new row keeps a null Tag, which double-click, OK and the context menu treat as untagged.
        /// </summary>
        private void Show(Entity.Currency.General ety)
        {
            ListViewItem row = SearchListViewItem(ety.ID);
            if (row == null)
            {
                row = lvwData.Items.Add(ety.Name);
            }
            if (!ety.Grouping)
            {
                row.Tag = ety;
            }
            row.Name = ety.ID;
            row.Text = ety.Name;
            // Column 0 is the item text, so cells start at 1. Each cell is reused or created,
            // blanked, and then filled by column name.
            for (int index = 1; index < lvwData.Columns.Count; index++)
            {
                ListViewItem.ListViewSubItem subitem = null;
                if (row.SubItems.Count > index)
                {
                    subitem = row.SubItems[index];
                }
                if (subitem == null)
                {
                    subitem = new ListViewItem.ListViewSubItem();
                }
                subitem.Text = string.Empty;
                switch (lvwData.Columns[index].Name)
                {
                    #region switch
                    case "Name":
                        subitem.Text = ety.Name;
                        break;
                    case "CreateName":
                        subitem.Text = ety.CreatorName;
                        break;
                    case "Grouping":
                        subitem.Text = ety.Grouping.ToString();
                        break;
                    case "Code":
                        subitem.Text = ety.Code.ToString();
                        break;
                    case "Symbol":
                        subitem.Text = ety.Symbol.ToString();
                        break;
                    case "ExchangeRate":
                        // An exchange rate of zero leaves the cell blank.
                        if (ety.ExchangeRate != 0)
                        {
                            subitem.Text = ety.ExchangeRate.ToString();
                        }
                        break;
                    case "Local":
                        subitem.Text = ety.Local ? "✔" : "";
                        break;

                    #endregion
                }
                // A new cell is appended only when the row is short. The loop runs in order, so it
                // lands at this index: a new row with 1 subitem reaches Count 2 at index 1.
                if (row.SubItems.Count <= index) row.SubItems.Add(subitem);
            }
        }

        /// <summary>
        /// Linear scan comparing upper-cased names. The first match wins, so duplicate IDs update
        /// only the earliest row.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem row in lvwData.Items)
            {
                if (row.Name.ToUpper() == Name.ToUpper())
                {
                    return row;
                }
            }
            return null;
        }

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The default target is the current node. If exactly one folder row is selected, that
            // child node gets the New command instead.
            INode node = _INode;
            #region 选择最后选中的节点作为当前节点
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem li = lvwData.SelectedItems[0];
                if (li.Tag != null && li.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)li.Tag;
                }
            }
            #endregion
            IHandler handler = (IHandler)((Client.Interface.IUnknown)node).QueryInterface(InterfaceId.IHandler);
            #region 执行新建实体操作后，捕获新建后实体传递到表格
            if (handler == null)
            {
                return;
            }
            Context ct = new Context();
            ct.Command = CommandType.New;
            ct.Parameter = false;
            // Parameter is false for this New request. Only an OK result opens a dialog, and Data
            // that is not a currency entity reaches ShowEntity as null.
            ct = handler.Execute(ct);
            if (ct.Result == CommandResult.OK)
            {
                ShowEntity(ct.Data as Entity.Currency.General);
            }
            #endregion
        }

        /// <summary>
        /// 显示实体
        /// </summary>
        public void ShowEntity(Entity.Currency.General entity)
        {
            #region 显示实体窗体
            // Each call opens a separate non-modal dialog. Current is set after Show, and every
            // Execute it raises sends the entity through Show to update or add its row.
            EntityCurrency entity1 = new EntityCurrency();
            Dialog f1 = new Dialog(entity1);
            f1.Show();
            entity1.Current = entity;
            #endregion

            entity1.Execute += new Client.Interface.ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// Untagged rows are ignored, folder rows open through List, and any other tagged row
        /// raises ItemSelected with the whole current selection.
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
                if (ItemSelected != null)
                {
                    ItemSelected(lvwData.SelectedItems);
                }
            }
        }

        /// <summary>
        /// Search carries the trimmed keyword in SearchEventArgs, while Paging carries plain
        /// EventArgs. The host reads PageIndex to learn which page to load.
        /// </summary>
        public event System.EventHandler Search;
        public event System.EventHandler Paging;
        public event ItemSelectedHandler ItemSelected;
        /// <summary>
        /// Page buttons write the fields directly, so the pager label changes only when the host
        /// sets PageIndex or PageCount.
        /// </summary>
        private int _PageCount = 1;
        /// <summary>
        /// 总页数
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
        private int _PageIndex = 1;
        /// <summary>
        /// 当前页码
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
        private void RefreshPageInfo()
        {
            // With PageIndex 1 and PageCount 5 this shows "1 / 5", hides first and previous, and
            // shows next and last. With PageCount 1 every pager item is hidden.
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = (_PageIndex != 1);
            btnPreviousPage.Visible = (_PageIndex != 1);
            btnNextPage.Visible = (_PageIndex != _PageCount);
            btnLastPage.Visible = (_PageIndex != _PageCount);
            lblPage.Visible = (_PageCount != 1);
        }

        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            // Keeps the selection highlighted after focus moves to the toolbar, where OK acts on
            // it.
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
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Sorting starts at None, so the first click sorts descending, and each later click
            // flips the order. Assigning a new comparer re-sorts by the clicked column.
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
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same search as the button.
                btnSearch_Click(sender, e);
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A blank box returns before anything is raised and leaves the earlier keyword in
            // place, so the page buttons keep using it.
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
            // OK starts hidden and is shown only when every selected row is tagged and no selected
            // row is a folder, unless AllowSelectFolder is true.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return; ;
            }
            foreach (object o in lvwData.SelectedItems)
            {
                // An untagged row (a grouping entity) keeps OK hidden, as double-click ignores it.
                if (((ListViewItem)o).Tag == null)
                {
                    return;
                }
                if (((ListViewItem)o).Tag.GetType() == _INode.GetType() && !AllowSelectFolder)//选中内容中有文件夹则提供不可用
                {
                    return;
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Reads Tag without a null check, relying on OK being visible only when every selected
            // row is tagged. The first folder row found is opened and the rest of the selection is
            // dropped.
            if (lvwData.SelectedItems.Count == 0)
            {
                return; ;
            }
            foreach (ListViewItem li in lvwData.SelectedItems)
            {
                if (li.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)//选中内容中有文件夹则查看列表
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

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // A single list is moved between the two pages, so both tabs show the same rows. Pages
            // are matched by Name.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
            }
            else if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
            }
        }

        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem li = lvwData.HitTest(e.X, e.Y).Item;
                // root is true for a click on blank space or on an untagged row; the menu then
                // comes from the current node and its items are left unchanged.
                bool root = (li == null || li.Tag == null);//true表示选在空白区域，false指选在列表上
                INode node = _INode;
                if (!root && li.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)li.Tag;//这种是一种特殊情况，当父节点下面含有相同类型的节点时，处理复杂一些，比如科目节点下面还有科目节点
                }
                // The menu belongs to the current node, or to the clicked folder row's node, cast
                // to Path.
                System.Windows.Forms.ContextMenu rightmenu = ((Path)node).ContextMenu;
                // This new instance is only a type probe for the comparison below until the
                // clicked entity replaces it.
                Entity.Currency.General entity = new Entity.Currency.General();
                if (!root)
                {
                    foreach (MenuItem mi in rightmenu.MenuItems)
                    {
                        // For an entity row, New and Goto are hidden, Copy and Delete shown, Query
                        // enabled, and the entity is put in each item's Tag. These settings are
                        // not reset afterwards, so they stay on the node's menu.
                        if (li.Tag.GetType() == entity.GetType())//选择的内容为实体时，处理可用菜单
                        {
                            entity = (Entity.Currency.General)li.Tag;
                            mi.Tag = entity;
                            if (mi.Name == CommandType.New.ToString())
                            {
                                mi.Visible = false;
                            }
                            if (mi.Name == CommandType.Copy.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Delete.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Query.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if (mi.Name == CommandType.Goto.ToString())
                            {
                                mi.Visible = false;
                            }
                        }
                        // Every menu item is also passed to Program.UpdateContextMenu with the
                        // clicked row's text, whether the row is a folder or an entity.
                        Program.UpdateContextMenu(mi, li.Text);
                    }
                }
                if (rightmenu.MenuItems.Count > 0)
                {
                    rightmenu.Show(this, new System.Drawing.Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Raised by dialogs from ShowEntity and refreshes the edited entity's row. It returns
        /// null.
        /// </summary>
        Context entityForm_Execute(Context context)
        {
            Show((Entity.Currency.General)context.Entity);
            return null;
        }

        /// <summary>
        /// If no search has been run, Paging is raised; otherwise Search repeats the last submitted
        /// keyword, not the current text box content.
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
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // Clamped at 1: from page 1 the index goes to 0 and back to 1, and the reload request
            // is still raised.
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
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Clamped at PageCount: page 5 of 5 goes to 6 and back to 5, and the reload is still
            // raised.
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
                {
                    Search(sender, new SearchEventArgs(_Keyword));
                }
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // Jumps to PageCount and reloads in the same way as the other page buttons.
            _PageIndex = _PageCount;
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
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
        /// Last submitted search text. It is written only by btnSearch_Click with a nonblank value,
        /// so once a search runs it never becomes empty again.
        /// </summary>
        private string _Keyword = string.Empty;

        /// <summary>
        /// 关键字
        /// </summary>
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                // Only the text box changes here. The getter keeps returning the last submitted
                // keyword until a search runs.
                txtKeyword.Text = value.Trim();
                txtKeyword.Focus();
                txtKeyword.SelectionStart = 0;
                txtKeyword.SelectionLength = value.Length;
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Keeps the search button disabled while the box is blank or holds only whitespace.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the list starts on the recent page, the field and condition boxes are
        /// hidden, OK starts hidden and disabled, search starts disabled, and the page label holds
        /// placeholder text until RefreshPageInfo runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Currency));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.tabLayout = new System.Windows.Forms.TabControl();
            this.pgRecent = new System.Windows.Forms.TabPage();
            this.lvwData = new System.Windows.Forms.ListView();
            this.pgBrowse = new System.Windows.Forms.TabPage();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.cboFields = new System.Windows.Forms.ToolStripComboBox();
            this.cboCondition = new System.Windows.Forms.ToolStripComboBox();
            this.txtKeyword = new System.Windows.Forms.ToolStripTextBox();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnCreateNew = new System.Windows.Forms.ToolStripButton();
            this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.btnPreviousPage = new System.Windows.Forms.ToolStripButton();
            this.lblPage = new System.Windows.Forms.ToolStripLabel();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.pnlContent.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.pgRecent.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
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
            this.pnlContent.TabIndex = 3;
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
            // lblSearch
            // 
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(35, 22);
            this.lblSearch.Text = "搜索:";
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
            // cboCondition
            // 
            this.cboCondition.AutoSize = false;
            this.cboCondition.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(50, 21);
            this.cboCondition.Text = "包含";
            this.cboCondition.Visible = false;
            // 
            // txtKeyword
            // 
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(240, 25);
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
            // btnCreateNew
            // 
            this.btnCreateNew.BackColor = System.Drawing.SystemColors.Window;
            this.btnCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(23, 22);
            this.btnCreateNew.Text = "+";
            this.btnCreateNew.ToolTipText = "新建货币";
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
            // lblPage
            // 
            this.lblPage.BackColor = System.Drawing.SystemColors.Window;
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(41, 13);
            this.lblPage.Text = "1 / 100";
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
            // Currency
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Name = "Currency";
            this.Size = new System.Drawing.Size(500, 300);
            this.pnlContent.ResumeLayout(false);
            this.tabLayout.ResumeLayout(false);
            this.pgRecent.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.TabControl tabLayout;
        private System.Windows.Forms.TabPage pgRecent;
        /// <summary>
        /// The only list in the panel. Each data, selection and menu handler works on it, and tab
        /// changes move it between pages.
        /// </summary>
        private System.Windows.Forms.ListView lvwData;
        private System.Windows.Forms.TabPage pgBrowse;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel lblSearch;
        private System.Windows.Forms.ToolStripComboBox cboFields;
        private System.Windows.Forms.ToolStripComboBox cboCondition;
        private System.Windows.Forms.ToolStripTextBox txtKeyword;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripButton btnCreateNew;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnPreviousPage;
        private System.Windows.Forms.ToolStripLabel lblPage;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.ToolStripButton btnLastPage;
    }
}
