/*
 * Lists transaction warehouse adjustment entities (`General`) in a details `ListView`, with
 * paging, keyword search, creation and editing. The host sets `DataFields` first to build the
 * columns, then `Node` to add folder rows and `Entities` to add or update entity rows; `Entities`
 * does nothing until columns exist. Page buttons and the search box only change local state and
 * raise `Paging` or `Search`, so the host must reload the rows and set `PageIndex` and `PageCount`
 * back. A row counts as a folder when its `Tag` has the same runtime type as `_INode`; folders are
 * opened through `_INode.List`, and other rows are handed out through `ItemSelected`. When an
 * editor opened by `ShowEntity` executes, it calls back into `Show`, which updates the matching
 * row in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Entity.Transaction.Adjustment;
using Client.Interface;
using Infrastructure;
using UI.Win.Forms;

namespace UI.Win.Folders.Selectors
{
	// This control is the visual component of the browser for TransactionWarehouseAdjustment
	// The purpose of this control is to present a browse/select/create/edit experience for
	// transaction entities of type TransactionWarehouseAdjustment

    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class TransactionWarehouseAdjustment : UserControl, IUnknown, IPanel, IHandler
    {
        #region Field
        /// <summary>
        /// Besides supplying child rows, this node's runtime type is the test used everywhere to
        /// tell folder rows from entity rows.
        /// </summary>
        private INode _INode; // the data provider for this control

        /// <summary>
        /// Page state is 1-based. The page buttons change `_PageIndex` directly, while the public
        /// setters also refresh the toolbar.
        /// </summary>
        private int _PageCount = 1;
        private int _PageIndex = 1;
        /// <summary>
        /// Only `btnSearch_Click` assigns this. A non-empty value makes the page buttons raise
        /// `Search` instead of `Paging`.
        /// </summary>
        private string _Keyword = string.Empty;
        /// <summary>
        /// This is only stored and read back here; the host uses it to size its pages.
        /// </summary>
        private int _PageSize = 200;

        /// <summary>
        /// When false, a selected folder row keeps the OK button hidden, and clicking OK opens the
        /// folder instead of selecting it.
        /// </summary>
        public bool AllowSelectFolder = false; // allow user to select folders?
        #endregion

        #region Event
        /// <summary>
        /// These events carry no page number. Handlers read `PageIndex` and, for `Search`, the
        /// keyword in `SearchEventArgs`.
        /// </summary>
        public event EventHandler Paging;
        public event EventHandler Search;
        /// <summary>
        /// This receives the whole `SelectedItems` collection, so more than one row can be passed
        /// out.
        /// </summary>
        public event ItemSelectedHandler ItemSelected;
        #endregion

        /// <summary>
        /// Unlike `PageCount` and `PageIndex`, setting this does not touch the toolbar.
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

        public int PageCount
        {
            get
            {
                return _PageCount;
            }
            // Setting this redraws the page label and buttons with the current `_PageIndex`.
            set
            {
                _PageCount = value;
                this.RefreshPageInfo();
            }
        }

        public int PageIndex
        {
            get
            {
                return _PageIndex;
            }
            // Because the page buttons bypass this setter, the label shows the new page only after
            // the host assigns it.
            set
            {
                _PageIndex = value;
                this.RefreshPageInfo();
            }
        }

        /// <summary>
        /// Example: with page 1 of 3, First and Previous are hidden and the label reads "1 / 3".
        /// With page 3 of 3, Next and Last are hidden. With a page count of 1, all four buttons and
        /// the label are hidden.
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text = _PageIndex + " / " + _PageCount;
            btnFirstPage.Visible = (_PageIndex != 1);
            btnPreviousPage.Visible = (_PageIndex != 1);
            btnNextPage.Visible = (_PageIndex != _PageCount);
            btnLastPage.Visible = (_PageIndex != _PageCount);
            lblPage.Visible = _PageCount == 1 ? false : true;
        }

        public TransactionWarehouseAdjustment()
		{
			InitializeComponent();
            // All other handlers are attached in `UserControl_Load`, after the designer controls
            // exist.
            this.Load += new EventHandler(this.UserControl_Load);
		}

		#region IUnknown Interface Member
		/// <summary>
		/// Returns this control for the three interfaces it implements, and null for any other id.
		/// </summary>
		object IUnknown.QueryInterface(InterfaceId iid)
		{
			IUnknown iUnknown = null;
			switch (iid)
			{
				case InterfaceId.IUnknown:
				case InterfaceId.IHandler:
				case InterfaceId.IPanel:
					iUnknown = this;
					break;
			}
			return iUnknown;
		}

		/// <summary>
		/// These members throw, so callers may use only `QueryInterface` and `Parent` from the
		/// interfaces.
		/// </summary>
		bool IUnknown.Release(ref bool Cancel)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region IHandler Interface Member
		Context IHandler.Execute(Context context)
		{
			throw new NotSupportedException();
		}

		List<IHandler> IHandler.IHandlerCollection
		{
			get { throw new NotSupportedException(); }
		}
		#endregion

		#region IPanel Interface Member
		object IPanel.Parent
		{
			get
			{
                return this.Parent;
			}
			// Attaching the control to a parent also makes it fill that parent. A value that is
			// not a `Control` fails the cast.
			set
			{
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
			}
		}
		#endregion

		/// <summary>
		/// Clear the current list.
		/// </summary>
		public void ClearData()
		{
            this.lvwData.Items.Clear();
		}

		// methods related to data presentation

		/// <summary>
		/// Set data grid column headers.
		/// </summary>
		public List<System.Entity.General.FieldEntry> DataFields
		{
			// The columns are built only once: if any column exists, later assignments are
			// ignored.
			set
			{
				// setup column headers of listview for displaying details of folder/entities
                if (lvwData.Columns.Count > 0)
                {
                    return;
                }
                foreach (System.Entity.General.FieldEntry field in value)
                {
                    ColumnHeader column = new ColumnHeader();
                    column.Text = field.Name;
                    // `Show` matches this column name against fixed property names such as
                    // "Amount" and "SN".
                    column.Name = field.ID;
                    // The stored width is scaled down by 13, for example 1300 becomes 100 pixels.
                    column.Width = field.Width / 13;
                    if (!field.Visible)
                    {
                        // A hidden field keeps a zero-width column instead of being skipped, so
                        // column indexes still line up with `Show`.
                        column.Width = 0;
                    }
                    // Fields of type "N" are aligned to the right.
                    if (field.Type == "N")
                    {
                        column.TextAlign = HorizontalAlignment.Right;
                    }
                    lvwData.Columns.Add(column);
                }
			}
		}

		/// <summary>
		/// TransactionWarehouseAdjustment data node.
		/// </summary>
        public INode Node
        {
            get
            {
                return this._INode;
            }
            set
            {
                // This replaces all rows, including entity rows added earlier through `Entities`.
                this._INode = value;
                this.lvwData.Items.Clear();
                // refresh data view
                foreach (INode node in this._INode.Children)
                {
                    try
                    {
                        // Each child becomes a folder row whose `Tag` is the child node. If adding
                        // a child throws, that child is skipped and the loop goes on.
                        ListViewItem item = this.lvwData.Items.Add(node.Name);
                        item.Tag = node;
                        item.Name = node.ID;
                    }
                    catch
                    {
                    }
                }
            }
        }

		/// <summary>
		/// transaction warehouse adjustment data entities.
		/// </summary>
        public List<General> Entities
        {
            // This does not clear the list first. An entity whose ID matches an existing row
            // updates that row, and any other entity is appended.
            set
            {
                if (lvwData.Columns.Count == 0)
                {
                    return;
                }
                foreach (General entity in value)
                {
                    this.Show(entity);
                }
            }
        }

        /// <summary>
        /// The row is matched by ID, ignoring case, so repeated calls refresh one row and do not
        /// add duplicates.
        /// </summary>
        private void Show(General ety)
        {
            ListViewItem item = this.SearchListViewItem(ety.ID);
            // verify current note first
            if (item == null)
            {
                item = this.lvwData.Items.Add(ety.Name);
            }
            // A grouping entity gets no `Tag`. On a new row the `Tag` stays null, so double-click
            // ignores the row and selecting it keeps OK hidden.
            if (!ety.Grouping)
            {
                item.Tag = ety;
            }
            item.Name = ety.ID;
            item.Text = ety.Name;
            // Posted entities get a different icon index from unposted ones.
            if (ety.Posting)
            {
                item.ImageIndex = 81;
            }
            else
            {
                item.ImageIndex = 19;
            }
			// Compose transaction warehouse adjustment data entities to fit the listview control contents
            for (int i = 1; i < lvwData.Columns.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = null;
                // On a refreshed row the existing sub-item is reused, so its text is changed in
                // place.
                if (item.SubItems.Count > i)	// 如果子项存在，说明输入改变
                    subItem = item.SubItems[i];
                if (subItem == null)
                    subItem = new ListViewItem.ListViewSubItem();
				// compose the data from entity
                switch ( this.lvwData.Columns[i].Name )
				{
                    case "Datetime":
                        subItem.Text = ety.Datetime.ToLongDateString();
                        break;
                    case "SN":
                        // The format pads to at least three digits, for example 7 becomes "007"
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
                        subItem.Text = ety.Approved ? "✔" : "";
                        break;
				}
                // Only new sub-items are appended; reused ones are already part of the row.
                if (item.SubItems.Count <= i) item.SubItems.Add(subItem);
            }
        }

        /// <summary>
        /// This is a linear, case-insensitive scan that returns the first row whose `Name` matches,
        /// or null.
        /// </summary>
        private ListViewItem SearchListViewItem(string Name)
        {
            foreach (ListViewItem item in this.lvwData.Items)
            {
                if (item.Name.ToUpper() == Name.ToUpper())
                {
                    return item;
                }
            }
            return null;
        }

		// refresh data presentation after adding new data entity
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The new entity goes under the current node, unless exactly one row is selected and
            // it is a folder; then it goes under that folder.
            INode node = this._INode;
            if ((this.lvwData.SelectedItems.Count == 1))
            {
                ListViewItem item = this.lvwData.SelectedItems[0];
                if (item.Tag != null && (item.Tag.GetType() == this._INode.GetType()))
                {
                    node = (INode)item.Tag;
                }
            }
            // If the node offers no `IHandler`, nothing happens.
            IHandler handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
            if ((handler == null))
            {
                return;
            }
            Context context = new Context();
            context.Command = CommandType.PanelCreateNew;
            // The command is `PanelCreateNew` with `Parameter` set to false. The editor opens only
            // if the handler reports `Succeeded`. `context.Data` is passed with `as`, so data of
            // another type reaches the editor as null.
            context.Parameter = false;
            context = handler.Execute(context);
            if ((context.Result == CommandResult.Succeeded))
            {
                this.ShowEntity(context.Data as General);
            }
        }

        /// <summary>
        /// The container is shown before `Current` is set and before `Execute` is hooked. Each
        /// execute from the editor comes back to `entityForm_Execute` and refreshes the row.
        /// </summary>
        public void ShowEntity(General entity)
        {
            EntityTransactionAdjustment entityForm = new EntityTransactionAdjustment();
            Entity container = new Entity(entityForm);
            container.Show();
            entityForm.Current = entity;
            entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
        }

		// check if there is anything to open/view
        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0 )
                return;
            // Only the first selected row decides the action. A folder is opened through the node,
            // and anything else raises `ItemSelected` with all selected rows.
            ListViewItem item = lvwData.SelectedItems[0];
            if (item.Tag == null)
                return;
            if (item.Tag.GetType() == this._INode.GetType())
            {
                this._INode.List((INode)item.Tag);
                return;
            }
            if (this.ItemSelected != null)
            {
                this.ItemSelected(lvwData.SelectedItems);
            }
        }

        /// <summary>
        /// Every runtime handler is attached here, so the control's behaviour depends on `Load`
        /// having run.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            lvwData.View = View.Details;
            lvwData.BorderStyle = BorderStyle.None;
            lvwData.HideSelection = false;
            lvwData.FullRowSelect = true;

            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
            lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            lvwData.ColumnClick += new ColumnClickEventHandler(LvwData_ColumnClick);
            
            this.btnCreateNew.Click += new EventHandler(btnCreateNew_Click);
            this.txtKeyword.TextChanged += new EventHandler(txtKeyword_TextChanged);
            
            tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);

            this.btnFirstPage.Click += new EventHandler(btnFirstPage_Click);
            this.btnPreviousPage.Click += new EventHandler(btnPreviousPage_Click);
            this.btnNextPage.Click += new EventHandler(btnNextPage_Click);
            this.btnLastPage.Click += new EventHandler(btnLastPage_Click);


            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnSearch.Click += new EventHandler(btnSearch_Click);
            
            lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);
            // The small and large image lists are the same shared list, which supplies the icon
            // indexes used in `Show`.
            lvwData.SmallImageList = Resources.IconResources.ImageList;
            lvwData.LargeImageList = Resources.IconResources.ImageList;

            txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

        /// <summary>
        /// Each click flips the order, whichever column was clicked. From the default `None` the
        /// first click gives `Descending`. Assigning the comparer re-sorts the list.
        /// </summary>
        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (this.lvwData.Sorting == SortOrder.Descending)
                this.lvwData.Sorting = SortOrder.Ascending;
            else
                this.lvwData.Sorting = SortOrder.Descending;
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, this.lvwData.Sorting);
        }

        private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the keyword box runs the same path as the search button.
            if (e.KeyCode == Keys.Return)
            {
                this.btnSearch_Click(sender, e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The trimmed text is stored even when it is empty, which clears the search so that
            // later page buttons raise `Paging`. The page index is not reset here.
            this._Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(this._Keyword))
            {
                return;
            }
            if (this.Search != null)
            {
                this.Search(sender, new SearchEventArgs(this._Keyword));
            }
        }

        private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // OK is hidden first and shown again only if every selected row has a `Tag` and,
            // unless `AllowSelectFolder` is set, none of them is a folder.
            btnOK.Visible = false;
            btnOK.Enabled = false;
            if (this.lvwData.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in this.lvwData.SelectedItems)
            {
                if (item.Tag == null)
                {
                    return;
                }
                if (item.Tag.GetType() == this._INode.GetType())
                {
                    if (this.AllowSelectFolder == false)
                    {
                        return;
                    }
                }
            }
            btnOK.Enabled = true;
            btnOK.Visible = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvwData.SelectedItems.Count == 0)
                return;
            foreach (ListViewItem item in lvwData.SelectedItems)
            {
                // Rows are expected to have a `Tag` here, since OK is enabled only when they do.
                // If folders are not allowed, the first selected folder is opened instead of
                // selecting anything.
                if (item.Tag.GetType() == this._INode.GetType())
                {
                    if (this.AllowSelectFolder == false)
                    {
                        this._INode.List((INode)item.Tag);
                        return;
                    }
                }
            }
            if (this.ItemSelected != null)
            {
                this.ItemSelected(lvwData.SelectedItems);
            }
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // Both tabs share the one `lvwData` control, so switching tabs moves it to the chosen
            // page and both tabs show the same rows.
            if (e.TabPage.Name == pgBrowse.Name)
            {
                lvwData.Parent = pgBrowse;
                return;
            }
            if (e.TabPage.Name == pgRecent.Name)
            {
                lvwData.Parent = pgRecent;
                return;
            }
        }

        private void lvwData_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu comes from the folder under the cursor, or from the current node when
                // the click hit an entity row, a row with no `Tag`, or empty space.
                ListViewItem item = this.lvwData.HitTest(e.X, e.Y).Item;
                bool isNull = (item == null || item.Tag == null);
                INode node = this._INode;
                if (!isNull)
                {
                    if (item.Tag.GetType() == this._INode.GetType())
                    {
                        node = (INode)item.Tag;
                    }
                }
                ContextMenu ctm = ((Path)node).ContextMenu;
                General ety = new General();
                if (!isNull)
                {
                    foreach (MenuItem mi in ctm.MenuItems)
                    {
                        // For an entity row, every menu item carries the entity in its `Tag`. New
                        // and Copy are hidden, Modify and View are shown, and Posting is enabled.
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (General)item.Tag;
                            mi.Tag = ety;
                            if (mi.Name == CommandType.PanelCreateNew.ToString())
                            {
                                mi.Visible = false;
                            }
                            if (mi.Name == CommandType.PanelModify.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.PanelView.ToString())
                            {
                                mi.Visible = true;
                            }
                            if (mi.Name == CommandType.PanelPosting.ToString())
                            {
                                mi.Enabled = true;
                            }
                            if (mi.Name == CommandType.PanelCopy.ToString())
                            {
                                mi.Visible = false;
                            }
                        }

                        // This runs for every menu item whenever a row with a `Tag` was hit,
                        // whether it is an entity or a folder.
                        Program.UpdateContextMenu(mi, item.Text);
                    }
                }
                // The menu is shown only if it has at least one item, at the click point relative
                // to this control.
                if (ctm.MenuItems.Count > 0)
                {
                    ctm.Show(this, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Refreshes or adds the row for the entity the editor reports, and returns null to the
        /// editor.
        /// </summary>
        private Context entityForm_Execute(Context context)
        {
            this.Show((General)context.Entity);
            return null;
        }

        private void btnFirstPage_Click(object sender, EventArgs e)
        {
            // This jumps to page 1 and asks the host to reload. While a keyword is active it
            // repeats that search, otherwise it raises `Paging`.
            this._PageIndex = 1;
            if (string.IsNullOrEmpty(this._Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(this._Keyword));
                }
            }
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // The index is clamped at 1, so on page 1 it goes 1 to 0 and back to 1, and the same
            // page is requested again.
            this._PageIndex--;
            if (this._PageIndex < 1)
            {
                this._PageIndex = 1;
            }
            if (string.IsNullOrEmpty(this._Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(this._Keyword));
                }
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // The index is clamped at the page count, so on page 3 of 3 it goes to 4 and back to
            // 3.
            this._PageIndex++;
            if (this._PageIndex > this._PageCount)
            {
                this._PageIndex = this._PageCount;
            }
            if (string.IsNullOrEmpty(this._Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(this._Keyword));
                }
            }
        }

        private void btnLastPage_Click(object sender, EventArgs e)
        {
            // This jumps to the last known page, as set by the host through `PageCount`.
            this._PageIndex = this._PageCount;
            if (string.IsNullOrEmpty(this._Keyword))
            {
                Paging(this, e);
            }
            else
            {
                if (this.Search != null)
                {
                    this.Search(sender, new SearchEventArgs(this._Keyword));
                }
            }
        }

        public string Keyword
        {
            get
            {
                return _Keyword;
            }
            // The setter only fills, focuses and selects the text box. `_Keyword` and the results
            // change only when a search runs. Setting the text also fires `TextChanged`, which
            // updates the search button.
            set
            {
                this.txtKeyword.Text = value.Trim();
                this.txtKeyword.Focus();
                this.txtKeyword.SelectionStart = 0;
                this.txtKeyword.SelectionLength = value.Length;
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search is enabled only when the box holds something other than whitespace.
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
	}
}
