/*
 * Shows a paged, searchable list of invoice entities and child folder nodes in one ListView, and
 * hands paging, searching and selection back to the host through events. The host sets DataFields
 * first to build the columns, then Node to list child nodes and Entities to add or update entity
 * rows. Each row's Tag holds its source object: a Tag of the same type as the current node marks a
 * folder, which is opened through _INode.List, while other tagged rows are passed on by
 * ItemSelected. All event wiring happens in UserControl_Load, so buttons and the list do nothing
 * before the control is loaded.
 */
using Client.Interface;
using System;
using static System.Entity.General;
using System.Entity.Transaction.Invoice;
using System.Collections.Generic;
using System.Windows.Forms;
using UI.Win.Forms;
using Commands = Infrastructure.CommandType;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// 应收明细实体列表选择窗口 - 一般是一个文件夹内资料
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class TransactionFinanceInvoice : UserControl, Client.Interface.IUnknown, Client.Interface.IPanel, Infrastructure.IHandler
    {
        /// <summary>
        /// When false, the OK button stays hidden while any selected row is a folder node, and OK
        /// on a folder opens it instead of returning it.
        /// </summary>
        public bool AllowSelectFolder;    //允许选择文件夹
        #region Properties

        /// <summary>
        /// 页数
        /// </summary>
        private int _PageCount = 1;
        /// <summary>
        /// Only stored here; the host reads it when it fetches a page. Its default of 200 is set on
        /// _PageSize.
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        /// <summary>
        /// Assigning it redraws the page label and buttons. The paging buttons write _PageIndex
        /// directly, so the display changes only when the host assigns PageIndex or PageCount.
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
        /// <summary>
        /// 页码
        /// </summary>
        private int _PageIndex = 1;
        /// <summary>
        /// 关键词
        /// </summary>
        private string _Keyword = string.Empty;
     
        /// <summary>
        /// The host is expected to read this in its Paging or Search handler to know which page to
        /// load, and to assign it afterwards so RefreshPageInfo runs.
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
        /// 刷新页码信息
        /// </summary>
        private void RefreshPageInfo()
        {
            // For example, page 3 of 5 shows "3 / 5" with all four buttons; page 1 of 1 hides the
            // label and every button. First and previous hide on page 1, next and last hide on the
            // final page.
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = _PageIndex != 1;
            btnPreviousPage.Visible = _PageIndex != 1;
            btnNextPage.Visible = _PageIndex != _PageCount;
            btnLastPage.Visible = _PageIndex != _PageCount;
            lblPage.Visible = _PageCount != 1;
        }

        private int _PageSize = 200;
        #endregion

        #region Event

         #region 分页时，调用方法

         /// <summary>
        /// 分页事件，回调外部方法
        /// <para>用于解决数据量已否，直接使用本地SQLite数据库分页，可以大幅提高效率</para>
        /// </summary>
        public event EventHandler Paging;

        /// <summary>
        /// 表示有关搜索功能所用事件数据的信息
        /// </summary>
        public event EventHandler Search;
        /// <summary>
        /// Raised with every selected row, on double-click of a non-folder row or on OK.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;

        #endregion

        #endregion

        #region Constructors

        public TransactionFinanceInvoice()
        {
            InitializeComponent();
        }

        #endregion

        #region Common Control

        #region IUnknown Members

        /// <summary>
        /// Returns this control for the three supported interface ids and null for any other id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown result = null;
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IPanel:
                case InterfaceId.IHandler:
                    result = this;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Release and the IHandler members throw NotSupportedException, so callers must not use
        /// them on this control.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }

        #endregion

        

        #endregion

        #region IPannel

        object IPanel.Parent
        {
            get { return Parent; }
            // Assigning a parent through IPanel also docks the control to fill it.
            set
            {
                Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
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

        #region Methods

        /// <summary>
        /// 清除数据
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }
        /// <summary>
        /// 设置列的信息 - 当结点的数据作用到着里的时候自动指定列进来
        /// </summary>
        public List<FieldEntry> DataFields
        {
            set
            {
                // Columns are built only once; later assignments are ignored while any column
                // exists.
                if (lvwData.Columns.Count > 0) return;
                foreach (FieldEntry item in value)
                {
                    var col = new ColumnHeader();
                    col.Text = item.Name;
                    col.Name = item.ID;
                    // For example, a field width of 130 gives a column 10 pixels wide.
                    col.Width = item.Width / 13;//13倍数表示2个字符(传递过来的值基本上都是13的倍数)
                    // Hidden fields still get a zero-width column so column indexes stay in step
                    // with the field list and with Show.
                    if (!item.Visible) col.Width = 0;
                    // Fields of type "N" are right-aligned.
                    if (item.Type == "N") col.TextAlign = HorizontalAlignment.Right;
                    lvwData.Columns.Add(col);
                }
            }
        }
        /// <summary>
        /// 节点
        /// </summary>
        private INode _INode;
        public INode Node
        {
            get { return _INode; }
            set
            {
                _INode = value;
                // Replaces all rows, entity rows included, with one row per child node.
                lvwData.Items.Clear();
                foreach (INode item in _INode.Children)
                {
                    // A failure on one child is swallowed so the remaining children are still
                    // listed.
                    try
                    {
                        var newItem = lvwData.Items.Add(item.Name);
                        newItem.Tag = item;
                        newItem.Name = item.ID;
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// 实体对象
        /// </summary>
        public List<General> Entities
        {
            set
            {
                // Entities assigned before DataFields are dropped, because Show fills sub-items by
                // column.
                if (lvwData.Columns.Count == 0) return;
                foreach (var item in value)
                {
                    Show(item);
                }
            }
        }
        /// <summary>
        /// 显示实体
        /// </summary>
        /// <param name="ety"></param>
        private void Show(General ety)
        {
            // An existing row whose name matches the entity ID is updated in place instead of
            // being added twice.
            var item = SearchListViewItem(ety.ID);
            if (item == null)
                item = lvwData.Items.Add(ety.Name);
            // Grouping entities get no Tag on a new row, so double-click and OK ignore them.
            if (!ety.Grouping) item.Tag = ety;
            item.Name = ety.ID;
            item.Text = ety.Name;
            
          
            if (ety.Posting)
                item.ImageIndex = 81;
            else
                item.ImageIndex = 19;
            // Starts at 1 because column 0 shows the item text; sub-item i holds the text of
            // column i.
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                // Missing sub-items are created and appended below; a column whose name is not in
                // the switch gets an empty sub-item.
                if (subItem == null) subItem = new ListViewItem.ListViewSubItem();
                switch (lvwData.Columns[i].Name)
                {
                    case "Datetime":
                        subItem.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // Pads to at least three digits: 7 becomes "007", 1234 stays "1234".
                        subItem.Text = ety.SN.ToString("00#");
                        break;
                    case "CreateName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "EmployeeName":
                        subItem.Text = ety.EmployeeName;
                        break;
                    case "CompanyName":
                        subItem.Text = ety.CompanyName;
                        break;
                    case "Amount":
                        subItem.Text = ety.Amount.ToString(); 
                        break;
                    case "Approved":
                        subItem.Text = (ety.Approved ? "✔" : "");
                        break;
                }
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }
        }

        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                // Compares names case-insensitively and returns the first match by linear scan, or
                // null.
                if (item.Name.ToUpper() == Name.ToUpper())
                    return item;
            }
            return null;
        }
        #endregion

        #region Event Functions

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            //当选择结点时，调用字结点的新建功能
            var node = _INode;
            // With exactly one folder row selected, the new item is created under that folder;
            // otherwise under the current node.
            if (lvwData.SelectedItems.Count == 1)
            {
                var item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == _INode.GetType())
                    node = (INode)item.Tag;
            }
            //如果没有数据交互接口的话，就不执行任何功能
            var handler = (Infrastructure.IHandler)node.QueryInterface(InterfaceId.IHandler);
            // Nodes that do not expose a handler make the button do nothing.
            if (handler == null) return;
            //
            var cxt = new Infrastructure.Context();
            cxt.Command = Commands.AddNew;
            cxt.Parameter = false;
            cxt = handler.Execute(cxt);
            // On success the new entity opens in an entity window; cxt.Data may be null if it is
            // not a General.
            if (cxt.Result == Infrastructure.CommandResult.Success)
                //成功了，写入当前选择对象，表示操作成功
                ShowEntity(cxt.Data as General);

        }


        /// <summary>
        /// Opens the entity in an editing window and subscribes to its Execute event, so each save
        /// passes through entityForm_Execute and adds or updates the row in this list.
        /// </summary>
        public void ShowEntity(General entity)
        {
            var childForm = new EntityTransactionInvoice();
            var frmChild = new Entity(childForm);
            frmChild.Show();
            childForm.Current = entity;
            childForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0) return;
            var item = lvwData.SelectedItems[0];
            if (item.Tag == null) return;
            // A folder row is opened through the current node; any other tagged row is returned to
            // the host.
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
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
        /// 设置控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Load(object sender, EventArgs e)
        {
            //设置增强的列表框，自由选择行
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;
            // Handlers are attached here because the designer wires only Load; attaching them
            // again would duplicate every event.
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
            /*
             * * 27/04/2018 修正选择后默认打开文件夹的问题
             */
            lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);
            
            // Both image lists are the shared icon list that the ImageIndex values in Show refer
            // to.
            lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;

            txtKeyword.KeyUp += txtKeyword_KeyUp;
        }

        #region ExtendedListViewColumnSorter
       
        /// <summary>
        /// click the column header, sorted item 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // switch sorter's Order between Descending and Ascending
            if (lvwData.Sorting == SortOrder.Descending)
            {
                // Toggles the order; the first click on an unsorted list gives Descending because
                // only Descending switches to Ascending.
                lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                lvwData.Sorting = SortOrder.Descending;
            }
            // Assigning a new sorter sorts the rows at once by the clicked column.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }
        #endregion


        /// <summary>
        /// 按下Enter键，触发提交按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            // Enter runs the same path as the search button, including the blank-keyword check.
            btnSearch_Click(sender, e);
        }
        /// <summary>
        /// 引发搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // _Keyword is stored before the empty check, so searching with a blank box clears it
            // and paging then raises Paging instead of Search.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword)) return;
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }
        /// <summary>
        /// 选择项索引变化时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK starts hidden and shows only when every selected row has a Tag and, unless
            // folders are allowed, none is a folder node.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem itm in lvwData.SelectedItems)
            {
                if (itm.Tag == null || (itm.Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                    return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }
        /// <summary>
        /// 一般是返回所选择的节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {

            if (lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem itm in lvwData.SelectedItems)
            {
                // With folders disallowed, the first selected folder is opened and the selection
                // is not returned.
                if (itm.Tag != null && itm.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((INode)itm.Tag);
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
            // Both tabs share a single ListView, which is moved onto whichever tab is selected.
            if (e.TabPage.Name == pgBrowse.Name)
                lvwData.Parent = pgBrowse;

            if (e.TabPage.Name == pgRecent.Name)
                lvwData.Parent = pgRecent;
        }

        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-click finds the row under the cursor; empty space or an untagged row
                // leaves the current node's menu unchanged.
                var itm = lvwData.HitTest(e.X, e.Y).Item;
                bool isNull = (itm == null || itm.Tag == null);
                //设置ContextMenu
                var node = _INode;
                if (!isNull && itm.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)itm.Tag;
                }
                // The menu comes from the clicked folder node, or from the current node for entity
                // rows and empty space.
                var menu = ((Path)node).ContextMenu;

                var entity = new General();
                if (!isNull)
                {
                    foreach (MenuItem item in menu.MenuItems)
                    {
                        // Exact type match: only rows whose Tag is exactly a General get the
                        // entity attached and the edit, delete and print items enabled.
                        if (itm.Tag.GetType() == entity.GetType())
                        {
                            entity = (General)itm.Tag;
                            item.Tag = entity;
                            //设置状态
                            if (item.Name == Commands.AddNew.ToString()) item.Visible = false;
                            if (item.Name == Commands.Edit.ToString()) item.Visible = true;
                            if (item.Name == Commands.Delete.ToString()) item.Visible = true;
                            if (item.Name == Commands.Print.ToString()) item.Enabled = true;
                            if (item.Name == Commands.Approval.ToString()) item.Visible = false;  //单据的审核在详情页面进行操作

                        }
                        // Called for every menu item once a row was hit, whether or not it holds
                        // an entity.
                        Program.UpdateContextMenu(item, itm.Text);
                    }
                }
                //打开右键菜单
                if (menu.MenuItems.Count > 0)
                    menu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// 在对话框中进行保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            //如果成功保存，添加至最近选择中
            Show((General)context.Entity);
            // The null result is returned to the entity window's Execute caller.
            return null;
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            //调用分页功能
            _PageIndex = 1;
            //执行委托- 如果关键词为空的话
            if (string.IsNullOrEmpty(_Keyword))
            {
                // A blank keyword means plain browsing, so the host reloads the page through
                // Paging; otherwise the last searched keyword is searched again at the new page.
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }
     
        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            //调用分页功能
            _PageIndex--;
            // Clamped so stepping back from page 1 stays on page 1.
            if (_PageIndex < 1) _PageIndex = 1;
            //执行委托- 如果关键词为空的话
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// 向前翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            //调用分页功能
            _PageIndex++;
            // Clamped: on page 5 of 5 the index becomes 6 and returns to 5.
            if (_PageIndex > _PageCount) _PageIndex = _PageCount;
            //执行委托- 如果关键词为空的话
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// Jumps to the current _PageCount, so the host must have set PageCount for this to reach
        /// the real last page.
        /// </summary>
        private void btnLastPage_Click(object sender, EventArgs e)
        {
            //调用分页功能
            _PageIndex = _PageCount;
            //执行委托- 如果关键词为空的话
            if (string.IsNullOrEmpty(_Keyword))
            {
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }

        #endregion

        #region Properties
        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword
        {
            get { return _Keyword; }
            set
            {
                // Only fills the text box; _Keyword itself changes only when a search runs.
                txtKeyword.Text = value.Trim();
                //对搜索条件输入框对焦点
                this.txtKeyword.Focus();
                //将文本框的内容全部选中
                this.txtKeyword.SelectionStart = 0;
                // Selecting the whole text lets typing replace the preset keyword.
                this.txtKeyword.SelectionLength = value.Length;
            }
        }
        #endregion

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text keeps the search button disabled.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }


    }
}
