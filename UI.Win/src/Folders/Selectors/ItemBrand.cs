/*
 * Shows a folder node's children and brand entities in one list view, with a keyword box and a
 * paging bar; searching and paging are not done here but handed to the host through the Search and
 * Paging events. The host builds columns through DataFields before Entities can add rows, and sets
 * Node, whose runtime type is the test for which rows are folders. Double-click and the OK button
 * either descend into a folder through INode.List or raise ItemSelected with the selected rows.
 * All control events are wired in the Load handler, so nothing responds until the control has
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Entity;
using static System.Entity.General;
using System.Entity.Item;
using Client;
using Client.Interface;
using Tornetro;
using Infrastructure;
using UI.Win.Forms;

namespace UI.Win.Folders.Selectors {
    public partial class ItemBrand : UserControl, IUnknown, IPanel, IHandler {
        /// <summary>
        /// The setter stores the value and redraws the page label and navigation buttons; no range
        /// check is made against PageIndex.
        /// </summary>
        public int PageCount {
            set {
                this._PageCount = value;
                this.RefreshPageInfo();
            }
            get {
                return this._PageCount;
            }
        }

        public int PageIndex {
            set {
                this._PageIndex = value;
                this.RefreshPageInfo();
            }
            get {
                return this._PageIndex;
            }
        }

        /// <summary>
        /// Example: index 1 of 3 gives "1 / 3" with first/previous hidden and next/last shown; with
        /// a count of 1 the label and all four buttons are hidden.
        /// </summary>
        private void RefreshPageInfo() {
            this.lblPage.Text = this._PageIndex + " / " + this._PageCount;

            this.btnFirstPage.Visible = (this._PageIndex !=1);
            this.btnPreviousPage.Visible = (this._PageIndex !=1);
            this.btnNextPage.Visible = (this._PageIndex != this._PageCount);
            this.btnLastPage.Visible = (this._PageIndex != this._PageCount);
            this.lblPage.Visible = (this._PageCount != 1);
        }

        /// <summary>
        /// Both start at 1. The page buttons write these fields directly, so the label changes only
        /// when the host assigns PageIndex or PageCount.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;

        /// <summary>
        /// Current folder node; rows whose Tag has exactly this runtime type count as folders in
        /// the double-click, selection, OK and menu handlers.
        /// </summary>
        INode _INode;
        /// <summary>
        /// Last keyword submitted by a search; while empty, the page buttons raise Paging instead
        /// of Search.
        /// </summary>
        string _Keyword = string.Empty;
        public event EventHandler Search;
        public event EventHandler Paging;
        public event ItemSelectedHandler ItemSelected;
        /// <summary>
        /// When false, a selected folder row keeps OK hidden, and OK navigates into the folder
        /// instead of selecting.
        /// </summary>
        public bool AllowSelectFolder;

        /// <summary>
        /// Handlers are attached in UserControl_Load rather than here, after the designer has
        /// created the child controls.
        /// </summary>
        public ItemBrand() {
            this.InitializeComponent();
            this.Load += new EventHandler(this.UserControl_Load);
        }

        #region IUnknown 成员
        /// <summary>
        /// Returns this control for the IUnknown, IPanel and IHandler ids and null for any other
        /// id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid) {
            IUnknown result = null;
            switch(iid) {
                case InterfaceId.IUnknown:
                case InterfaceId.IPanel:
                case InterfaceId.IHandler:
                    result = this;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Release and the IHandler members are not supported by this control and throw
        /// NotSupportedException.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel) {
            throw new NotSupportedException();
        }
        #endregion

        #region IHandler 成员

        Context IHandler.Execute(Context context) {
            throw new NotSupportedException();
        }

        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection {
            get {
                throw new System.NotSupportedException();
            }
        }
        #endregion

        #region IPanel 成员
        /// <summary>
        /// The setter casts to Control, so a non-Control value throws InvalidCastException; the
        /// control then fills its new parent.
        /// </summary>
        object IPanel.Parent {
            get {
                return this.Parent;
            }
            set {
                this.Parent = (Control)value;
                this.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }
        #endregion

        #region 公共事件接口
        public void ClearData() {
            this.lvwData.Items.Clear();
        }

        /// <summary>
        /// Only the first non-empty assignment builds columns; later ones return at once. Each
        /// column's Name is the field ID, which Show matches against "Name", "CreateName",
        /// "Grouping" and "Code". Width is the field width divided by 13 (1300 gives 100), hidden
        /// fields get width 0, and type "N" is right-aligned.
        /// </summary>
        public List<FieldEntry> DataFields {
            set {
                if(this.lvwData.Columns.Count > 0) {
                    return;
                }
                List<FieldEntry> FieldEntryArray = value;
                foreach(FieldEntry fet in FieldEntryArray) {
                    ColumnHeader lvch = new ColumnHeader();
                    lvch.Text = fet.Name;
                    lvch.Name = fet.ID;
                    lvch.Width = fet.Width/13;
                    if(!fet.Visible) {
                        lvch.Width = 0;
                    }
                    if(fet.Type == "N") {
                        lvch.TextAlign = HorizontalAlignment.Right;
                    }
                    this.lvwData.Columns.Add(lvch);
                }
            }
        }

        /// <summary>
        /// The setter clears the list and adds one row per child, tagged with the child node and
        /// named by its ID; an exception for one child is swallowed so the others are still added.
        /// </summary>
        public INode Node {
            get {
                return this._INode;
            }
            set {
                this._INode = value;
                this.lvwData.Items.Clear();

                foreach(INode node in this._INode.Children) {
                    try {
                        ListViewItem lvi = this.lvwData.Items.Add(node.Name);
                        lvi.Tag = node;
                        lvi.Name = node.ID;
                    }
                    catch { }
                }
            }
        }


        /// <summary>
        /// Ignored until DataFields has created columns; rows are merged through Show, so existing
        /// rows are updated rather than the list being cleared.
        /// </summary>
        public List<Brand> Entities {
            set {
                if(this.lvwData.Columns.Count == 0) {
                    return;
                }

                List<Brand> entityCollection = value;
                foreach(Brand ety in entityCollection) {
                    this.Show(ety);
                }
            }
        }
        #endregion

        #region 私有方法：I——III级结构列表
        /// <summary>
        /// Updates the row whose Name matches the brand ID, or appends one. Grouping brands get no
        /// Tag or image, so a new row for them has no Tag and is ignored by double-click and keeps
        /// OK hidden; an existing row keeps its old Tag.
        /// </summary>
        private void Show(Brand ety) {
            ListViewItem lvi = this.SearchListViewItem(ety.ID);
            if(lvi == null) {
                lvi = this.lvwData.Items.Add(ety.Name);
            }
            if(!ety.Grouping) {
                lvi.Tag = ety;
                lvi.ImageIndex = 78;
            }
            lvi.Name = ety.ID;
            lvi.Text = ety.Name;
            // Starts at 1 because column 0 is the item text. Existing subitems are reused; a
            // column with an unmatched name still gets an empty subitem so later columns stay
            // aligned.
            for(int i = 1; i < this.lvwData.Columns.Count; i ++) {
                ListViewItem.ListViewSubItem lvsi = null;
                if(lvi.SubItems.Count > i) {
                    lvsi = lvi.SubItems[i];
                }
                if(lvsi == null) {
                    lvsi = new ListViewItem.ListViewSubItem();
                }
                switch(this.lvwData.Columns[i].Name) {
                    case "Name":
                        lvsi.Text = ety.Name;
                        break;
                    case "CreateName":
                        lvsi.Text = ety.CreatorName;
                        break;
                    case "Grouping":
                        lvsi.Text = ety.Grouping.ToString();
                        break;
                    case "Code":
                        lvsi.Text = ety.Code.ToString();
                        break;
                }
                if(lvi.SubItems.Count <= i) {
                    lvi.SubItems.Add(lvsi);
                }
            }
        }

        /// <summary>
        /// Linear scan comparing names in upper case, so "ab" matches "AB"; returns the first match
        /// or null.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name) {
            foreach(ListViewItem item in lvwData.Items) {
                if(item.Name.ToUpper() == Name.ToUpper()) {
                    return item;
                }
            }
            return null;
        }
        #endregion

        #region 私有事件接口
        /// <summary>
        /// Uses the single selected row when it is a folder, otherwise the current node. That
        /// node's IHandler runs an Open command with Parameter false, and on Success the returned
        /// Brand opens in the editor form.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e) {
            INode node = this._INode;
            if(this.lvwData.SelectedItems.Count == 1) {
                ListViewItem lvi = this.lvwData.SelectedItems[0];
                if(lvi.Tag != null && lvi.Tag.GetType() == _INode.GetType()) {
                    node = (INode)lvi.Tag;
                }
            }
            IHandler ihandler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);

            if(ihandler == null) {
                return;
            }
            //构造参数
            Context context = new Context();
            context.Command = CommandType.Open;
            context.Parameter = false;

            context = ihandler.Execute(context);
            if(context.Result == CommandResult.Success) {
                this.ShowEntity(context.Data as Brand);
            }
        }

        /// <summary>
        /// Opens the editor form, then assigns the entity and subscribes to its Execute event so
        /// saved brands are written back into the list.
        /// </summary>
        public void ShowEntity(Brand entity) {
            //打开新建窗口
            EntityItemBrand entityForm = new EntityItemBrand();
            new UI.Win.Forms.Entity(entityForm).Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

        /// <summary>
        /// Folder rows are opened through the current node's List; any other tagged row raises
        /// ItemSelected with all selected rows.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e) {
            if(this.lvwData.SelectedItems.Count == 0) {
                return;
            }

            ListViewItem lvi = this.lvwData.SelectedItems[0];
            if(lvi.Tag == null) {
                return;
            }

            if(lvi.Tag.GetType() == this._INode.GetType()) {
                this._INode.List((INode)lvi.Tag);
            }
            else {
                if(ItemSelected != null) {
                    this.ItemSelected(this.lvwData.SelectedItems);
                }
            }
        }

        /// <summary>
        /// Sets the list to details view with full-row selection and attaches every list, toolbar
        /// and tab handler this control uses.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e) {
            this.lvwData.View = View.Details;
            this.lvwData.BorderStyle = BorderStyle.None;
            this.lvwData.HideSelection = false;
            this.lvwData.FullRowSelect = true;
            this.lvwData.MouseUp += new MouseEventHandler(this.lvwData_MouseUp);
            this.lvwData.DoubleClick += new EventHandler(this.lvwData_DoubleClick);
            this.lvwData.ColumnClick += new ColumnClickEventHandler(this.LvwData_ColumnClick);

            this.btnCreateNew.Click += new EventHandler(this.btnCreateNew_Click);
            this.txtKeyword.TextChanged += new EventHandler(this.txtKeyword_TextChanged);
            this.tabLayout.Selected += new TabControlEventHandler(this.tabLayout_Selected);

            this.btnFirstPage.Click += new EventHandler(this.btnFirstPage_Click);
            this.btnPreviousPage.Click += new EventHandler(this.btnPreviousPage_Click);
            this.btnNextPage.Click += new EventHandler(this.btnNextPage_Click);
            this.btnLastPage.Click += new EventHandler(this.btnLastPage_Click);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.lvwData_ItemSelectionChanged);
            this.txtKeyword.KeyUp += new KeyEventHandler(this.txtKeyword_KeyUp);

            this.lvwData.SmallImageList = UI.Win.Resources.IconResources.ImageList;
            this.lvwData.LargeImageList = UI.Win.Resources.IconResources.ImageList;
        }

        

        /// <summary>
        /// Toggles between descending and ascending on each click, so the first click after load,
        /// when Sorting starts as None, sorts descending; the comparer receives the clicked column
        /// index and that order.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e) {
            if(this.lvwData.Sorting == SortOrder.Descending) {
                this.lvwData.Sorting = SortOrder.Ascending;
            }
            else {
                this.lvwData.Sorting = SortOrder.Descending;
            }
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }

        /// <summary>
        /// Enter in the keyword box runs the same path as the search button.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.Return) {
                this.btnSearch_Click(sender,e);
            }
        }

        /// <summary>
        /// _Keyword is stored before the empty check, so submitting a blank box clears it and
        /// switches the page buttons back to Paging.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            this._Keyword = this.txtKeyword.Text.Trim();
            if(string.IsNullOrEmpty(this._Keyword)) {
                return;
            }
            if(this.Search != null) 
            {
                this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        /// <summary>
        /// OK is hidden first and shown only if every selected row has a Tag and is not a
        /// disallowed folder.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            this.btnOK.Visible = false;
            this.btnOK.Enabled = false;

            if(this.lvwData.SelectedItems.Count == 0) {
                return;
            }
            else {
                foreach(object item in this.lvwData.SelectedItems) {
                    // OK stays hidden if any selected row has no Tag, or is a folder while
                    // AllowSelectFolder is false.
                    if( ((ListViewItem)item).Tag == null || (((ListViewItem)item).Tag.GetType() == this._INode.GetType() && !this.AllowSelectFolder) ) {
                        return;
                    }
                }
            }

            this.btnOK.Enabled = true;
            this.btnOK.Visible = true;
        }

        /// <summary>
        /// If any selected row is a folder and folders are not allowed, the first such folder is
        /// opened and nothing is selected.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if(this.lvwData.SelectedItems.Count == 0) { 
                return;
            }
            foreach(ListViewItem lvi in this.lvwData.SelectedItems) {
                if(lvi.Tag.GetType() == this._INode.GetType() && !this.AllowSelectFolder) {
                    this._INode.List((INode)lvi.Tag);
                    return;
                }
            }
            if(ItemSelected != null) {
                this.ItemSelected(this.lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// A single list view is moved between the two tab pages, so both tabs show the same rows.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e) {
            if(e.TabPage.Name == this.pgBrowse.Name) {
                this.lvwData.Parent = this.pgBrowse;
            }
            else if(e.TabPage.Name == this.pgRecent.Name) {
                this.lvwData.Parent = this.pgRecent;
            }
        }

        /// <summary>
        /// Right-click picks the folder under the cursor, or else the current node, and shows that
        /// node's menu through its Path cast. On a Brand row every menu item is tagged with the
        /// brand, Open and Audit are hidden, Delete and Rename shown, and Print enabled; each item
        /// is then passed to Program.UpdateContextMenu with the row text. Clicking empty space
        /// shows the menu unchanged.
        /// </summary>
        private void lvwData_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ListViewItem lvi = this.lvwData.HitTest(e.X, e.Y).Item;
                bool isNull = lvi == null || lvi.Tag == null;
                INode node = this._INode;
                if(!isNull && lvi.Tag.GetType() == this._INode.GetType()) {
                    node = (INode)(lvi.Tag);
                }
                ContextMenu ctxMenu = ((Path)node).ContextMenu;
                Brand brand = new Brand();
                if(!isNull) {
                    foreach(MenuItem menuItem in ctxMenu.MenuItems) {
                        if(lvi.Tag.GetType() == brand.GetType()) {
                            brand = (Brand)lvi.Tag;
                            menuItem.Tag = brand;
                            if(menuItem.Name == CommandType.Open.ToString()) {
                                menuItem.Visible = false;
                            }
                            if(menuItem.Name == CommandType.Delete.ToString()) {
                                menuItem.Visible = true;
                            }
                            if(menuItem.Name == CommandType.Rename.ToString()) {
                                menuItem.Visible = true;
                            }
                            if(menuItem.Name == CommandType.Print.ToString()) {
                                menuItem.Enabled = true;
                            }
                            if(menuItem.Name == CommandType.Audit.ToString()) {
                                menuItem.Visible = false;
                            }
                        }
                        Program.UpdateContextMenu(menuItem, lvi.Text);
                    }
                }
                if(ctxMenu.MenuItems.Count > 0) {
                    ctxMenu.Show(this, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Refreshes or appends the saved brand's row; the returned context is always null.
        /// </summary>
        private Context entityForm_Execute(Context context) {
            this.Show((Brand)context.Entity);
            return null;
        }
        #endregion

        #region 分页及搜索区
        /// <summary>
        /// Each page button sets _PageIndex, then raises Paging if there is no keyword, otherwise
        /// Search with that keyword; the host reads PageIndex to fetch the page.
        /// </summary>
        private void btnFirstPage_Click(object sender, EventArgs e) {
            this._PageIndex = 1;

            if(string.IsNullOrEmpty(this._Keyword)) {
                if(this.Paging != null) {
                    this.Paging(this, e);
                }
                return;
            }
            if(this.Search != null) {
                this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        /// <summary>
        /// Clamped at 1: from page 1 the index goes to 0 and back to 1, and the event still fires.
        /// </summary>
        private void btnPreviousPage_Click(object sender, EventArgs e) {
            this._PageIndex--;
            if(this._PageIndex < 1) {
                this._PageIndex = 1;
            }
            if(string.IsNullOrEmpty(this._Keyword)) {
                if(this.Paging != null) {
                    this.Paging(this, e);
                }
                return;
            }
            if(this.Search != null) {
                this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        /// <summary>
        /// Clamped at _PageCount: from page 3 of 3 the index goes to 4 and back to 3, and the event
        /// still fires.
        /// </summary>
        private void btnNextPage_Click(object sender, EventArgs e) {
            this._PageIndex++;
            if(this._PageIndex > this._PageCount) {
                this._PageIndex = this._PageCount;
            }
            if(string.IsNullOrEmpty(this._Keyword)) {
                if(this.Paging != null) {
                    this.Paging(this, e);
                }
                return;
            }
            if(this.Search != null) {
                this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e) {
            this._PageIndex = this._PageCount;

            if(string.IsNullOrEmpty(this._Keyword)) {
                if(this.Paging != null) {
                    this.Paging(this, e);
                }
                return;
            }
            if(this.Search != null) {
                this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        /// <summary>
        /// The setter only fills, focuses and selects the box; _Keyword changes and Search fires
        /// only when a search is submitted. The getter returns the last submitted keyword.
        /// </summary>
        public string Keyword { 
            set { 
                this.txtKeyword.Text = value.Trim(); 
                this.txtKeyword.Focus();
                this.txtKeyword.SelectionStart = 0;
                this.txtKeyword.SelectionLength = value.Length;
            }
            get { return this._Keyword; }
        }

        /// <summary>
        /// The search button is enabled only while the box holds non-whitespace text.
        /// </summary>
        private void txtKeyword_TextChanged(object sender, EventArgs e) {
            this.btnSearch.Enabled = !string.IsNullOrEmpty(this.txtKeyword.Text.Trim()); 
        }
        #endregion
    }
}
