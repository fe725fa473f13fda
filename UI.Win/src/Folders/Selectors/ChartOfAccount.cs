/*
 * Shows a folder's child nodes and chart-of-account entities in one ListView, with a bottom
 * toolbar for keyword search, paging and creating new accounts. The host sets DataFields first to
 * build the columns, then Node to list the folder's children, then Entities to add or update
 * entity rows; Entities does nothing while there are no columns. Row Tags carry either an INode (a
 * folder) or an entity, and most handlers compare a Tag's runtime type with _INode's to decide
 * whether to open the folder or report a selection. Page and search buttons only change the page
 * index and raise Paging or Search; the control loads no data itself. Event handlers are wired in
 * the Load handler, not in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using UI.Win.Resources;

namespace UI.Win.Folders.Selectors
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class ChartOfAccount : UserControl, IUnknown, IPanel, IHandler
    {
        /// <summary>
        /// The current folder. Its runtime type is how folder rows are told apart from entity rows,
        /// so it must be set before the row and button handlers run.
        /// </summary>
        INode _INode;
        #region Controls
        ToolStripButton btnLastPage;
        ToolStripLabel lblPage;
        ToolStripButton btnPreviousPage;
        ToolStripButton btnFirstPage;
        ToolStripButton btnCreateNew;
        ToolStripButton btnOK;
        ToolStripButton btnSearch;
        ToolStripTextBox txtKeyword;
        ToolStripComboBox cboCondition;
        ToolStripComboBox cboFields;
        ToolStripLabel lblSearch;
        ToolStrip ToolBar;
        ToolStripButton btnNextPage;
        TabPage pgBrowse;
        ListView lvwData;
        TabPage pgRecent;
        TabControl tabLayout;
        Panel pnlContent;
        #endregion
        /// <summary>
        /// Search carries the trimmed keyword in SearchEventArgs. Paging is raised by the page
        /// buttons when no keyword is stored, and it is invoked without a null check.
        /// </summary>
        public event EventHandler Search;
        public event EventHandler Paging;
        public event ItemSelectedHandler ItemSelected;
        #region Variants
        int _PageCount = 1;
        /// <summary>
        /// Setting PageCount or PageIndex redraws the pager at once. The page buttons write
        /// _PageIndex directly, so the label only changes once a new value is assigned through
        /// these properties.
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
        int _PageIndex = 1;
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
        /// Example: index 1 of 5 shows "1 / 5", hides first and previous, and shows next and last.
        /// With a count of 1 the label is hidden, and at index 1 every navigation button is hidden
        /// too.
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
        #endregion 
        public ChartOfAccount()
        {
            InitializeComponent();
            // Handlers are attached in Load, so they are wired once, when the control first loads,
            // rather than at construction.
            Load += new EventHandler(UserControl_Load);
        }
        #region Client.Interface.IUnknown 成员

        /// <summary>
        /// Returns this control for the IUnknown, IHandler and IPanel ids, and null for any other
        /// id.
        /// </summary>
        Object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown ui = null;
            switch (iid)
            {
                case InterfaceId.IUnknown: break;
                case InterfaceId.IHandler: break;
                case InterfaceId.IPanel: break;
                default: return ui;
            }
            ui = this;
            return ui;
        }

        /// <summary>
        /// Always allows release and leaves Cancel untouched.
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        #endregion

        #region Infrastructure.IHandler 成员

        /// <summary>
        /// Executes nothing: it returns a null context, and the handler collection below is null.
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

        #region IPanel 成员

        Object IPanel.Parent
        {
            set
            {
                // The value must be a Control, or the cast throws; the control then fills its new
                // parent.
                Parent = (Control)value;
                Dock = DockStyle.Fill;
            }
            get { return Parent; }
        }

        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// Builds the columns only on the first assignment that adds any; later assignments return
        /// early. Column Name holds the field ID, which Show matches against. Example: a Width of
        /// 1300 gives a 100-pixel column. Hidden fields get width 0 but stay in the list, so Show
        /// still fills them. Type "N" is right-aligned.
        /// </summary>
        public List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                if (lvwData.Columns.Count > 0)
                    return;
                foreach (var field in value)
                {
                    var col = new ColumnHeader();
                    col.Text = field.Name;
                    col.Name = field.ID;
                    col.Width = field.Width / 13;
                    if (!field.Visible)
                        col.Width = 0;
                    if (field.Type == "N")
                        col.TextAlign=HorizontalAlignment.Right ;
                    lvwData.Columns.Add(col);
                }

            }
        }

        /// <summary>
        /// Replaces all rows with one per child node: the text is its Name, the key is its ID, and
        /// the Tag is the node. A child that throws while being added is skipped. Columns are kept.
        /// </summary>
        public INode Node
        {
            set
            {
                _INode = value;
                lvwData.Items.Clear();
                foreach (INode node in _INode.Children)
                {
                    try
                    {
                        var lvi = lvwData.Items.Add(node.Name);
                        lvi.Tag = node;
                        lvi.Name = node.ID;
                    }
                    catch
                    { }
                }
            }
            get
            {
                return _INode;
            }
        }
        /// <summary>
        /// Does not clear existing rows. Each entity either updates the row with the same ID or is
        /// appended.
        /// </summary>
        public List<System.Entity.ChartOfAccount.General> Entities
        {
            set
            {
                if (lvwData.Columns.Count == 0)
                    return;
                foreach (var ety in value)
                    Show(ety);
            }
        }
        /// <summary>
        /// Finds the row by ID, ignoring case, or appends one. Only non-grouping entities set the
        /// Tag and icon, so a new group row keeps a null Tag. Such a row cannot be picked:
        /// double-click ignores it and the OK button stays hidden.
        /// </summary>
        void Show(System.Entity.ChartOfAccount.General ety)
        {
            var lvi = SearchListViewItem(ety.ID);
            if (lvi == null)
                lvi = lvwData.Items.Add(ety.Name);
            if (!ety.Grouping)
            {
                lvi.Tag = ety;
                lvi.ImageIndex = 124;
            }

            lvi.Name = ety.ID;
            lvi.Text = ety.Name;
            // Starts at 1 because column 0 is the item text. Each cell is reset to empty first, so
            // unknown columns and zero amounts show blank. Example: Debit 0 with Credit 25 leaves
            // the Debit cell empty and shows "25".
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem lvsi = null;
                if (lvi.SubItems.Count > i)
                    lvsi = lvi.SubItems[i];
                if (lvsi == null)
                    lvsi = new ListViewItem.ListViewSubItem();
                lvsi.Text = string.Empty;
                switch (lvwData.Columns[i].Name)
                {
                    case "CreateName":
                        lvsi.Text = ety.CreatorName;
                        break;
                    case "Grouping":
                        lvsi.Text = ety.Grouping.ToString();
                        break;
                    case "Debit":
                        if (ety.Debit != 0)
                            lvsi.Text = ety.Debit.ToString();
                        break;
                    case "Credit":
                        if (ety.Credit != 0)
                            lvsi.Text = ety.Credit.ToString();
                        break;
                    case "Balance":
                        if (ety.Balance != 0)
                            lvsi.Text = ety.Balance.ToString();
                        break;
                    case "Code":
                        lvsi.Text = ety.Code;
                        break;
                }
                // A missing cell is appended at position i. Because i rises one step at a time,
                // cells stay aligned with columns, and showing an entity again updates the cells
                // in place.
                if (lvi.SubItems.Count <= i) lvi.SubItems.Add(lvsi);
            }

        }

        /// <summary>
        /// Linear scan that returns the first row whose key matches ignoring case, or null.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper())
                    return item;
            }
            return null;
        }

        #endregion

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // New accounts go under the current folder. When exactly one folder row is selected,
            // they go under that folder instead.
            var node = _INode;
            if (lvwData.SelectedItems.Count == 1)
            {
                var lvi = lvwData.SelectedItems[0];
                if (lvi.Tag != null && lvi.Tag.GetType() == _INode.GetType())
                {
                    node = (INode)lvi.Tag;
                }
            }
            // The folder must implement IUnknown. If it offers no IHandler, nothing happens.
            var h = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if (h == null) return;
            Context cnt = new Context();
            cnt.Command = CommandType.New;
            cnt.Parameter = false;
            cnt = h.Execute(cnt);
            // Only an Ok result opens the returned entity in the editor.
            if (cnt.Result == CommandResult.Ok)
            {
                ShowEntity(cnt.Data as System.Entity.ChartOfAccount.General);
            }
        }

        /// <summary>
        /// Opens an editor form wrapped in Forms.Entity. Its Execute callback sends saved entities
        /// back through entityForm_Execute, which adds or updates the matching row.
        /// </summary>
        public void ShowEntity(System.Entity.ChartOfAccount.General entity)
        {
            var entityFrom = new Forms.EntityChartOfAccount();
            var sec = new Forms.Entity(entityFrom);
            sec.Show();
            entityFrom.Current = entity;
            entityFrom.Execute += entityForm_Execute;
        }

        /// <summary>
        /// Works on the first selected row only. A folder row opens that folder through the current
        /// node's List; any other row with a Tag raises ItemSelected with the whole selection.
        /// </summary>
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            var lvi = lvwData.SelectedItems[0];
            if (lvi.Tag == null)
                return;
            if (lvi.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)lvi.Tag);
            }
            else
            {
                if (ItemSelected != null)
                    ItemSelected(lvwData.SelectedItems);
            }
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
            lvwData.SmallImageList = IconResources.ImageList;
            lvwData.LargeImageList = IconResources.ImageList;
            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        /// <summary>
        /// Any column click flips the order, whichever column it is. The first click sorts
        /// descending, because the starting order is not Descending.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (lvwData.Sorting == SortOrder.Descending)
                lvwData.Sorting = SortOrder.Ascending;
            else
                lvwData.Sorting = SortOrder.Descending;

            // Assigning a new sorter re-sorts the list by the clicked column.
            lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
        }


        /// <summary>
        /// Enter runs the search even while the search button is disabled; the search handler
        /// checks for empty text itself.
        /// </summary>
        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnSearch_Click(sender, e);
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The trimmed text is stored even when it is blank. After a blank search, the page
            // buttons raise Paging again instead of Search. The page index is not reset here.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword))
                return;
            if (Search != null)
                Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// The select button is hidden first. It reappears only when the selection holds no group row
        /// and either holds no folder or folders may be selected.
        /// </summary>
        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0)
                return;
            // Any row with a null Tag hides the button, and so does any folder row while folders
            // may not be selected.
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                //不允许列出文件夹则不显示【选择】按钮
                if (item.Tag == null || (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder))
                    return;
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }
        //是否允许选择文件夹
        public bool AllowSelectFolder = false;
        /// <summary>
        /// If any selected row is a folder and folders may not be selected, that folder is opened
        /// and nothing is reported. Otherwise ItemSelected receives the whole selection. The button
        /// is only visible when every selected row has a Tag.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)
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
                var lvi = lvwData.HitTest(e.X, e.Y).Item;
                bool isEmpty = lvi == null || lvi.Tag == null;
                // A right-click on a folder row uses that folder's menu; anywhere else uses the
                // current folder's menu.
                INode node = _INode;
                if (!isEmpty && lvi.Tag.GetType() == _INode.GetType())
                    node = (INode)lvi.Tag;

                var cm = ((Path)node).ContextMenu;
                System.Entity.ChartOfAccount.General ety = new System.Entity.ChartOfAccount.General();
                if (!isEmpty)
                {
                    foreach (MenuItem mi in cm.MenuItems)
                    {
                        // For an entity row, every item is tagged with the entity. New and Nature
                        // are hidden, Modify and Delete are shown, and Partition is enabled.
                        if (lvi.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.ChartOfAccount.General)lvi.Tag;
                            mi.Tag = ety;
                            if (mi.Name == CommandType.New.ToString())
                            {
                                mi.Visible = false;
                            }
                            if (mi.Name == CommandType.Modify.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Delete.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.Partition.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if (mi.Name == CommandType.Nature.ToString())
                            {
                                mi.Visible = false;
                            }
                        }
                        // Runs for every item whenever the click hit a row with a Tag, whether
                        // folder or entity.
                        Program.UpdateContextMenu(mi, lvi.Text);
                    }
                }
                // An empty menu is not shown.
                if (cm.MenuItems.Count > 0)
                    cm.Show(this, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// The editor's saved entity is shown through Show, which updates its row or appends one.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            Show((System.Entity.ChartOfAccount.General)context.Entity);
            return null;
        }
        /// <summary>
        /// All four page buttons share one pattern: set _PageIndex, then raise Paging when no
        /// keyword is stored, or re-run Search with the stored keyword.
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
            // Clamped at 1. Example: index 1 becomes 0, then goes back to 1, and the event is
            // still raised.
            _PageIndex--;
            if (_PageIndex < 1)
                _PageIndex = 1;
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
            // Clamped at PageCount. Example: with a count of 3, index 3 becomes 4, then goes back
            // to 3.
            _PageIndex++;
            if (_PageIndex > _PageCount)
                _PageIndex = _PageCount;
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
        private string _Keyword = string.Empty;
        /// <summary>
        /// The getter returns the last searched keyword. The setter only fills the text box, so
        /// _Keyword does not change until a search runs. Setting the text also triggers
        /// TextChanged, which enables the search button.
        /// </summary>
        public string Keyword
        {
            get { return _Keyword; }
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
            // The search button is enabled only when the text has a non-whitespace character.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
    }
}
