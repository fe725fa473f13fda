/*
 * Shows folder nodes and expense entities as rows in a ListView, with a search box, paging
 * buttons, a create button and an OK button, and leaves the actual loading to the host through
 * events. The host sets DataFields first to build the columns, then fills rows through Node or
 * Entities. Search, Paging and ItemSelected tell it what the user asked for. _INode is the current
 * folder, and rows whose Tag has the same runtime type as _INode count as folders everywhere.
 * _PageIndex, _PageCount and _Keyword are shared by the search and paging handlers, and the host
 * reports results back through PageIndex and PageCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Entity.ChartOfAccount.Expense;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using UI.Win.Forms;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class Expense : UserControl, IUnknown, IPanel, IHandler
    {
        public Expense()
        {
            // Only Load is hooked here; every other handler is attached in UserControl_Load, so
            // events raised before the control first loads reach none of them.
            InitializeComponent();
            Load += UserControl_Load;
        }

        #region "定义"

        /// <summary>
        /// Pages are 1-based. Both counters start at 1, so the paging buttons treat a fresh control
        /// as being on its only page.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;
        /// <summary>
        /// Current folder. Its runtime type is compared with row tags to tell folder rows from
        /// entity rows.
        /// </summary>
        private INode _INode;

        /// <summary>
        /// When false, folder rows keep the OK button hidden, and OK or double-click opens the
        /// folder instead of selecting it.
        /// </summary>
        public bool AllowSelectFolder;

        /// <summary>
        /// 显示内容
        /// </summary>

        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                // Columns are built only once; any later assignment is ignored while columns
                // exist.
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (System.Entity.General.FieldEntry entry in value)
                {
                    var item = new ColumnHeader
                    {
                        Text = entry.Name,
                        Name = entry.ID,
                        Width = entry.Width/13
                    };

                    // Hidden fields still get a zero-width column, so column indices and the name
                    // lookup in Show stay aligned with the field list.
                    if (entry.Visible == false)
                    {
                        item.Width = 0;
                    }
                    // Fields of type "N" are right-aligned.
                    if (entry.Type == "N")
                    {
                        item.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(item);
                }
            }
        }

        public INode Node
        {
            get
            {
                return _INode;
            }
            set
            {
                _INode = value;
                // Replaces every row with one row per child. The ID goes into Name so
                // SearchListViewItem can find the row later.
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    // An exception for one child is swallowed and that child is skipped; the rest
                    // still load.
                    try
                    {
                        ListViewItem item = lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
                    }
                    catch
                    {
                    }
                }
            }
        }

        public List<General> Entities
        {
            set
            {
                // Entities are dropped entirely until DataFields has created columns, so the host
                // must set DataFields first.
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (General entity in value)
                {
                    // Each entity goes through Show, so an entity whose ID is already listed
                    // updates its row instead of adding a duplicate.
                    Show(entity);
                }
            }
        }


        private void Show(General ety)
        {
            // Upsert: reuse the row with this ID, matched ignoring case, or append a new one.
            ListViewItem item = SearchListViewItem(ety.ID);
            if (item == null)
            {
                item = lvwData.Items.Add(ety.Name);
            }
            // Grouping entities do not overwrite Tag. A new grouping row keeps a null Tag, so
            // double-click and OK ignore it.
            if (!ety.Grouping)
            {
                item.Tag = ety;
                item.ImageIndex = 44;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            //逐列赋值
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                // Column 0 is the item text, so the loop starts at 1. An existing subitem is
                // reused, otherwise a new one is created.
                ListViewItem.ListViewSubItem subItem = null;
                if (item.SubItems.Count > i)
                {
                    subItem = item.SubItems[i];
                }
                if (subItem == null)
                {
                    subItem = new ListViewItem.ListViewSubItem();
                }

                // Cleared first so a zero amount or an unrecognised column name shows blank: Debit
                // 0 gives "", Debit 12.5 gives "12.5".
                subItem.Text = string.Empty;
                switch (lvwData.Columns[i].Name)
                {
                    case "CreateName":
                        subItem.Text = ety.CreatorName;
                        break;
                    case "Debit":
                        if (ety.Debit != 0)
                        {
                            subItem.Text = ety.Debit.ToString();
                        }
                        break;
                    case "Credit":
                        if (ety.Credit != 0)
                        {
                            subItem.Text = ety.Credit.ToString();
                        }
                        break;
                    case "Balance":
                        if (ety.Balance != 0)
                        {
                            subItem.Text = ety.Balance.ToString();
                        }
                        break;

                    case "No":
                        subItem.Text = ety.No;
                        break;
                }
                // A new subitem is appended only when the row has no cell at this index yet. Since
                // i grows by one, a new row gains its cells in column order.
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);

            }
        }

        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                // Linear scan. The first row whose Name equals the ID ignoring case wins; null if
                // none.
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 可以查询的第几页
        /// </summary>
        public int PageIndex
        {
            set
            {
                // Refreshes the label and buttons. The paging handlers change _PageIndex directly,
                // so the toolbar updates only when the host assigns PageIndex or PageCount.
                _PageIndex = value;
                RefreshPageInfo();
            }
            get { return _PageIndex; }
        }


        /// <summary>
        /// 可供查询的总页数
        /// </summary>
        public int PageCount
        {
            set
            {
                _PageCount = value;
                RefreshPageInfo();
            }
            get { return _PageCount; }
        }

        #endregion

        #region "接口"

        object IUnknown.QueryInterface(InterfaceId iid)
        {
            // Answers with itself for these three interface ids and null for any other.
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IHandler:
                case InterfaceId.IPanel:
                    return this;
            }
            return null;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            // Returns false and never touches Cancel.
            return false;
        }

        Context IHandler.Execute(Context context)
        {
            // Hands the context back unchanged.
            return context;
        }

        List<IHandler> IHandler.IHandlerCollection
        {
            get { return null; }
        }

        object IPanel.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                // A value that is not a Control throws InvalidCastException from the cast. Once
                // attached, the control fills its new parent.
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
        }

        #endregion


        #region "方法"

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // Creates under the current folder by default, or under the selected row when exactly
            // one row is selected and its tag is a node of the same type.
            INode node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                ListViewItem item = lvwData.SelectedItems[0];
                if (item.Tag != null && item.Tag.GetType() == node.GetType())
                {
                    node = (INode)item.Tag;
                }
            }
            // The target must expose IHandler through QueryInterface; otherwise the click does
            // nothing.
            IHandler handler = (IHandler) ((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if (handler == null)
            {
                return;
            }
            var ctx = new Context { Command = CommandType.New, Parameter = false };

            ctx = handler.Execute(ctx);
            // Only a Success result opens the created entity; any other result is dropped
            // silently.
            if (ctx.Result == CommandResult.Success)
            {
                ShowEntity(ctx.Data as General);
            }
        }

        /// <summary>
        /// 显示实体
        /// </summary>
        /// <param name="entity"></param>
        public void ShowEntity(General entity)
        {
            // Opens a non-modal entity form. Subscribing to Execute routes saves from that form
            // back into entityForm_Execute, which refreshes the matching row.
            var entityForm = new EntityExpense();
            var form = new Forms.Entity(entityForm);
            form.Show();
            entityForm.Current = entity;
            entityForm.Execute += entityForm_Execute;
        }

        private void lvwData_DoubleClick(object sender, EventArgs e)
        {

            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            // Uses only the first selected row to decide. Untagged rows are ignored, folder rows
            // are opened through _INode.List, and anything else raises ItemSelected with the whole
            // selection.
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
            {
                return;
            }

            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
                return;
            }
            if (ItemSelected != null)
            {
                ItemSelected(lvwData.SelectedItems);
            }
        }
        #endregion

        #region "加载"

        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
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
            lvwData.ItemSelectionChanged += lvwData_ItemSelectionChanged;
            // Both views use the shared icon list, which holds the image index set in Show.
            lvwData.SmallImageList = IconResources.ImageList;
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += txtKeyword_KeyUp;
        }

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // One sort order is shared by all columns, so the first click on any header sorts
            // descending, and later clicks toggle from whatever order the last click left.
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
            // Enter runs the search handler directly, even while the search button is disabled; an
            // empty keyword still stops it there.
            if (e.KeyCode == Keys.Return)
            {
                btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Stored before the empty check, so clearing the box and searching resets _Keyword to
            // empty. The paging buttons then fall back to raising Paging.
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
            // The OK button stays hidden unless every selected row is a tagged non-folder, or
            // AllowSelectFolder is set and every selected row is tagged.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                // The null check comes first, so GetType is never called on an untagged row.
                if (item.Tag == null || (item.Tag.GetType() == _INode.GetType() && AllowSelectFolder == false))
                {
                    return;
                }
            }

            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
            {
                return;
            }

            // Relies on OK being shown only when every selected row is tagged. If a folder row is
            // present and folders are not allowed, it opens the first such folder and raises
            // nothing.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType() && AllowSelectFolder == false)
                {
                    _INode.List((INode)item.Tag);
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
            // A single ListView serves both tabs. It is moved to whichever tab is selected, so
            // both tabs show the same rows.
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

        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;

                // temp is true when the click hits no row or an untagged one; the current folder's
                // menu is then used unchanged.
                bool temp = (item == null || item.Tag == null);
                INode pNode = _INode;
                if (!temp && item.Tag.GetType() == _INode.GetType())
                {
                    pNode = (INode)item.Tag;
                }
                // A folder row shows its own node's menu, and anything else shows the current
                // folder's menu. Either node is cast to Path to reach its menu.
                ContextMenu ctm = ((Path)pNode).ContextMenu;
                var entity = new General();
                if (temp == false)
                {
                    foreach (MenuItem menu in ctm.MenuItems)
                    {
                        // For an entity row, every menu item carries that entity in its Tag. New
                        // and Folder are hidden, Remove and Modify shown, and CreateCategory
                        // enabled.
                        if (item.Tag.GetType() == entity.GetType())
                        {

                            entity = (General)item.Tag;
                            menu.Tag = entity;

                            if (menu.Name == CommandType.New.ToString())
                            {
                                menu.Visible = false;
                            }
                            if (menu.Name == CommandType.Remove.ToString())
                            {
                                menu.Visible = true;
                            }
                            if (menu.Name == CommandType.Modify.ToString())
                            {
                                menu.Visible = true;
                            }
                            if (menu.Name == CommandType.CreateCategory.ToString())
                            {
                                menu.Enabled = true;
                            }
                            if (menu.Name == CommandType.Folder.ToString())
                            {
                                menu.Visible = false;
                            }

                        }
                        // Runs for every menu item with the row text, whenever the click hits a
                        // tagged row.
                        Program.UpdateContextMenu(menu, item.Text);
                    }
                }
                // A menu with no items is not shown.
                if (ctm.MenuItems.Count > 0)
                {
                    ctm.Show(this, new Point(e.X, e.Y));
                }
            }
        }
        #endregion

        #region "回传"

        private Context entityForm_Execute(Context context)
        {
            // Called when the entity form saves: the edited entity is upserted into the list.
            Show((General)context.Entity);
            return null;
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // With no keyword, each paging button raises Paging. Otherwise it raises Search again
            // with the stored keyword, so the host repeats the search for the new _PageIndex.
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

            _PageIndex = _PageIndex - 1;
            // Clamped at 1: on page 1 this stays 1.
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
            _PageIndex = _PageIndex + 1;
            // Clamped at _PageCount: page 3 of 3 stays 3.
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

        //指向最后一页
        private void btnLastPage_Click(object sender, EventArgs e)
        {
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

        #endregion

        #region "事件"

        /// <summary>
        /// Raised with the button or text box as sender and the trimmed keyword in the arguments.
        /// </summary>
        public event EventHandler Search;

        /// <summary>
        /// 当前搜索关键词
        /// </summary>
        private string _Keyword = string.Empty;

        /// <summary>
        /// 当前搜索关键词
        /// </summary>
        public string Keyword
        {
            set
            {
                // Only the text box is changed; _Keyword itself changes on the next search.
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

        public event EventHandler Paging;

        public event ItemSelectedHandler ItemSelected;

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // The search button is enabled only while the box holds non-whitespace text.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }

        /// <summary>
        /// 根据条件刷新页码信息
        /// </summary>
        private void RefreshPageInfo()
        {
            // Page 2 of 5 shows "2 / 5" with all four buttons visible. First and previous hide on
            // page 1, next and last hide on the last page, and page 1 of 1 hides the label and all
            // four buttons.
            lblPage.Text = PageIndex + " / " + PageCount;
            btnFirstPage.Visible = (PageIndex != 1);
            btnPreviousPage.Visible = (PageIndex != 1);
            btnNextPage.Visible = (!(PageIndex == PageCount));
            btnLastPage.Visible = PageIndex != PageCount;
            lblPage.Visible = (PageCount != 1);
        }

        #endregion

        public void ClearData()
        {
            // Removes rows but keeps the columns, so DataFields stays locked and Entities keeps
            // working.
            lvwData.Items.Clear();
        }
    }
}
