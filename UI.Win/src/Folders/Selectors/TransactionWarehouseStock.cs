/*
 * Shows a node's child folders and stock transaction entities in one ListView and offers a toolbar
 * for keyword search, paging and creating entries. The host sets DataFields first to build the
 * columns, then fills rows through Node or Entities. When the user searches or changes page, the
 * control raises Search or Paging, and the host loads that page and writes PageIndex and PageCount
 * back. A double-click or the OK button either opens a folder through INode.List or raises
 * ItemSelected. Every UI event handler is attached in UserControl_Load, not in the constructor.
 */
namespace UI.Win.Folders.Selectors {
    using System;
    using System.Entity;
	using System.Entity.Transaction.Stock;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Client;
	using Client.Interface;

	using Infrastructure;
	
	using UI.Win.Controls;
	using UI.Win.Forms;

	using FieldEntry = System.Entity.General.FieldEntry;
	using TransactionStockGeneral = System.Entity.Transaction.Stock.General;

    [System.ComponentModel.DesignTimeVisible(false)]
	[System.ComponentModel.ToolboxItem(false)]
	public partial class TransactionWarehouseStock : UserControl, IUnknown, IPanel, IHandler {

		private INode _INode;

        /// <summary>
        /// When true, folder items count as selectable, so OK can be enabled and pass them to
        /// ItemSelected instead of opening them.
        /// </summary>
        public bool AllowSelectFolder = false;

        public int PageCount { 
            get { return					_PageCount; }
            set {      _PageCount =			value;  RefreshPageInfo(); }
        }

        public int PageIndex { 
            get { return					_PageIndex; }
            set {      _PageIndex =			value;  RefreshPageInfo(); }
        }

        /// <summary>
        /// Example: with PageIndex 1 and PageCount 5 the label reads "1 / 5", first and previous
        /// are hidden, and next and last are shown. With PageCount 1 every navigation item, the
        /// label included, is hidden.
        /// </summary>
        private void RefreshPageInfo() {
            this.lblPage.Text = _PageIndex + " / " + _PageCount;
            this.btnFirstPage.Visible = !(_PageIndex == 1);
            this.btnPreviousPage.Visible = !(_PageIndex == 1);
            this.btnNextPage.Visible = !(_PageIndex == _PageCount);
            this.btnLastPage.Visible = !(_PageIndex == _PageCount);
            this.lblPage.Visible = !(_PageCount == 1);
        }

        private int _PageCount = 1; // 页数
        private int _PageIndex = 1; // 页码
        private string _Keyword = string.Empty; // 当前查询关键字

        public int PageSize { get { return			_PageSize; } set {      _PageSize =	value; } }
        /// <summary>
        /// The host reads this when it loads a page; the control itself only stores it.
        /// </summary>
        private int _PageSize = 200; // 默认每页显示的记录数

        /// <summary>
        /// Paging is raised when no keyword is stored and Search when one is. The SearchEventArgs
        /// carries the stored keyword, and the host reads PageIndex to know which page to load.
        /// </summary>
        public event EventHandler Paging;
        public event EventHandler Search;
        public event ItemSelectedHandler ItemSelected;

		public TransactionWarehouseStock() {
			InitializeComponent();
            this.Load += new EventHandler(UserControl_Load);
        }

		/// <summary>
		/// IResource gets the same object as IUnknown and IHandler; any other id returns null,
		/// which callers such as btnCreateNew_Click check for.
		/// </summary>
		object IUnknown.QueryInterface(InterfaceId iid) {
			IUnknown obj = null;
			switch (iid) {
				case InterfaceId.IUnknown:	obj = this; break;
				case InterfaceId.IHandler:	obj = this; break;
				case InterfaceId.IResource:	obj = this; break;
			}
			return obj;
		}
		bool IUnknown.Release(ref bool Cancel) {
			throw new NotSupportedException();
		}
		
		Context IHandler.Execute(Context context) {
			throw new NotSupportedException();
		}
		List<IHandler> IHandler.IHandlerCollection { get {
			throw new NotSupportedException();
		} }

		/// <summary>
		/// Assigning a parent through IPanel also docks the control to fill it.
		/// </summary>
		object IPanel.Parent { get { return this.Parent; }
			set {
				this.Parent = (Control)value;
				this.Dock = DockStyle.Fill;
			}
		}
		
		public void ClearData() {
			lvwData.Items.Clear();
		}
		
		/// <summary>
		/// The columns are built only once: a later assignment is ignored while columns exist.
		/// Width is integer-divided by 13, so 1300 gives 100 px and anything under 13 gives 0.
		/// Hidden fields stay as zero-width columns so that column indexes still match. Numeric
		/// type "N" is right-aligned.
		/// </summary>
		public List<FieldEntry> DataFields { set {
			if (lvwData.Columns.Count > 0) return;
			foreach (FieldEntry fld in value) {
				var col = new ColumnHeader();
				col.Text = fld.Name;
				col.Name = fld.ID;
				col.Width = fld.Width / 13;
				if (!fld.Visible) col.Width = 0;
				if (fld.Type == "N") col.TextAlign = HorizontalAlignment.Right;
				lvwData.Columns.Add(col);
			}
		} }

		public global::Client.Interface.INode Node {
			get { return _INode; }
			set {
				_INode = value;
				lvwData.Items.Clear();
				// An exception on a single child is swallowed so the remaining children are still
				// listed.
				foreach (INode node in _INode.Children) {
					try {
					var lvi = lvwData.Items.Add(node.Name); 
					lvi.Tag  = node;
					lvi.Name = node.ID;
					} catch { }
				}
			}
		}
				
		/// <summary>
		/// Rows are added only after DataFields has created columns, since Show fills sub-items by
		/// column name.
		/// </summary>
		public List<TransactionStockGeneral> Entities { set {
			if (lvwData.Columns.Count == 0) return;
            foreach (TransactionStockGeneral obj in value) Show(obj);
		} }

		/// <summary>
		/// Rows are matched by ID, so a repeated entity updates its existing row instead of adding
		/// a duplicate. Grouping entities get no Tag, which makes them impossible to select or
		/// double-click.
		/// </summary>
		private void Show(TransactionStockGeneral ety) {
			var lvi = SearchListViewItem(ety.ID);
			if (lvi == null) lvi = lvwData.Items.Add(ety.Name);
			if (!ety.Grouping) lvi.Tag = ety;
			lvi.Name = ety.ID;
			lvi.Text = ety.Name;
			if (ety.Posting)
				lvi.ImageIndex = (int)UI.Win.Resources.ImageIndex.已过账 ;
				else
				lvi.ImageIndex = (int)UI.Win.Resources.ImageIndex.Entity ;

            // Starts at 1 because column 0 is the item text. A missing sub-item is created and
            // appended, and columns with unknown names keep blank text. Format "00#" pads SN to
            // three digits: 7 gives "007", 1234 stays "1234".
            for (int i = 1; i < lvwData.Columns.Count; i++ ) {
                var lvs = (i < lvi.SubItems.Count) ? lvi.SubItems[i] : null;
                if (lvs == null) lvs = new ListViewItem.ListViewSubItem(); 
                switch (lvwData.Columns[i].Name) {
                    case "Datetime"     : lvs.Text = ety.Datetime.ToLongDateString(); break;
					case "SN"    		: lvs.Text = ety.SN.ToString("00#"); break;
                    case "CreatorName"  : lvs.Text = ety.CreatorName; break;
					case "EmployeeName" : lvs.Text = ety.EmployeeName; break;
					case "AuditorName"  : lvs.Text = ety.AuditorName; break;
					case "RepertoryName": lvs.Text = ety.RepertoryName; break;
					case "OrganizationName": lvs.Text = ety.OrganizationName; break;
					case "Comment"      : lvs.Text = ety.Comment; break;
					case "Approved" 	: lvs.Text = ety.Approved?"✔":""; break;
                }
                if (i >= lvi.SubItems.Count) lvi.SubItems.Add(lvs);
            }
		}

		private ListViewItem SearchListViewItem(string Name) {
			// The comparison is case-insensitive and relies on each row's Name holding the entity
			// or node ID.
			foreach (ListViewItem lvi in lvwData.Items) if (lvi.Name.ToUpper() == Name.ToUpper()) return lvi;
			return null;
		}
		
		private void btnCreateNew_Click(object sender, EventArgs e) {
			// New entries go under the current node, or under the selected folder when exactly one
			// item of the node's type is selected.
			INode node = _INode;
			if (lvwData.SelectedItems.Count == 1) {
				var lvi = lvwData.SelectedItems[0];
				if (lvi.Tag != null && lvi.Tag.GetType() == _INode.GetType()) node = (INode)lvi.Tag;
			}
			var handler = (IHandler)((IUnknown)node).QueryInterface(InterfaceId.IHandler);
			if (handler == null) return;
			var context = new Context();
			context.Command = CommandType.New;
			context.Parameter = false;
			context = handler.Execute(context);
            if (context.Result == CommandResult.OK)
                ShowEntity(context.Data as TransactionStockGeneral);
		}

		/// <summary>
		/// The form is shown before Current is set. The Execute hook refreshes the matching row
		/// here whenever the form reports a change.
		/// </summary>
		public void ShowEntity(TransactionStockGeneral entity) {
			var data = new EntityTransactionStock();
            new UI.Win.Forms.Entity(data).Show();
			data.Current = entity;
			data.Execute += new ExecuteEventHandler(entityForm_Execute);
		}
		
		private void lvwData_DoubleClick(object sender, EventArgs e) {
			if (lvwData.SelectedItems.Count == 0) return;
			var lvi = lvwData.SelectedItems[0];
			if (lvi.Tag == null) return;
			// An item whose Tag has the node's type is a folder, so it is opened instead of
			// selected.
			if (lvi.Tag.GetType() == _INode.GetType()) {
				_INode.List((INode)lvi.Tag);
				return;
			}
			if (ItemSelected != null) ItemSelected(lvwData.SelectedItems);
		}

		private void UserControl_Load(object sender, EventArgs e) {
			lvwData.View = View.Details;
			lvwData.BorderStyle = BorderStyle.None;
			lvwData.HideSelection = false;
			lvwData.FullRowSelect = true;
            lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
			lvwData.DoubleClick  += new EventHandler(lvwData_DoubleClick);
			lvwData.ColumnClick  += new ColumnClickEventHandler(LvwData_ColumnClick);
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

			lvwData.SmallImageList = Resources.IconResources.ImageList;
            lvwData.LargeImageList = Resources.IconResources.ImageList;
			txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
        }

		private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Each header click flips the order regardless of which column was clicked, and a new
			// comparer takes the column index and that order.
			if (lvwData.Sorting == System.Windows.Forms.SortOrder.Descending)
				lvwData.Sorting = System.Windows.Forms.SortOrder.Ascending;
			else
				lvwData.Sorting = System.Windows.Forms.SortOrder.Descending;

			lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);

		}
		
		private void txtKeyword_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) btnSearch_Click(sender, e);
		}
		
		private void btnSearch_Click(object sender, EventArgs e) {
            // The stored keyword is replaced even when blank, so after an empty search the paging
            // buttons raise Paging instead of Search.
            _Keyword = txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword)) return;
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
		}
		
		private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
			this.btnOK.Visible = false;
			this.btnOK.Enabled = false;
            if (lvwData.SelectedItems.Count == 0) 
			    return;
            // OK is offered only if every selected item has a Tag and none is a folder, unless
            // AllowSelectFolder is set.
            foreach (ListViewItem lvi in lvwData.SelectedItems) 
                if (lvi.Tag == null || (lvi.Tag.GetType() == _INode.GetType() && !AllowSelectFolder)) 
                    return;
            this.btnOK.Enabled = true;
			this.btnOK.Visible = true;
	    }

		private void btnOK_Click(object sender, EventArgs e) {
			if (lvwData.SelectedItems.Count == 0) return;
			foreach (ListViewItem lvi in lvwData.SelectedItems) if (lvi.Tag.GetType() == _INode.GetType() && !AllowSelectFolder) {
				_INode.List((INode)lvi.Tag);
				return;
			}
			if (ItemSelected != null) ItemSelected(lvwData.SelectedItems);
		}
		
		private void tabLayout_Selected(object sender, TabControlEventArgs e) {
			// Both tabs share the single ListView, which is moved onto whichever page is selected.
			if (e.TabPage.Name == pgBrowse.Name) {
				lvwData.Parent = pgBrowse;
			} else if (e.TabPage.Name == pgRecent.Name) {
				lvwData.Parent = pgRecent;
			}
		}
		
		private void lvwData_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                var lvi = lvwData.HitTest(e.X, e.Y).Item;
                // A right-click on blank space or on an untagged row uses the current node's menu
                // unchanged.
                var withOut = lvi == null || lvi.Tag == null;
                var node = _INode;
                if (!withOut && lvi.Tag.GetType() == _INode.GetType()) node = (INode)lvi.Tag;
                var cMenu = ((Path)node).ContextMenu;
                var ety = new TransactionStockGeneral();
                // For an entity row each menu item is tagged with that entity and adjusted: New
                // and Check are hidden, Delete and Modify shown, Print enabled.
                // Program.UpdateContextMenu then gets the row text.
                if (!withOut) foreach (MenuItem mItem in cMenu.MenuItems) {
                    if (lvi.Tag.GetType() == ety.GetType()) {
                        ety = (TransactionStockGeneral)lvi.Tag;
                        mItem.Tag = ety;
                        if (mItem.Name == CommandType.New.ToString()) mItem.Visible = false;
                        if (mItem.Name == CommandType.Del.ToString()) mItem.Visible = true;
                        if (mItem.Name == CommandType.Modi.ToString()) mItem.Visible = true;
                        if (mItem.Name == CommandType.Print.ToString()) mItem.Enabled = true;
                        if (mItem.Name == CommandType.Check.ToString()) mItem.Visible = false;
                    }
                    Program.UpdateContextMenu(mItem, lvi.Text); 
                }
                // The menu appears at the click point, relative to this control, and only if it
                // has items.
                if (cMenu.MenuItems.Count > 0) cMenu.Show(this, new System.Drawing.Point(e.X, e.Y));
            }
		}

		private Context entityForm_Execute(Context context) {
			Show((TransactionStockGeneral)context.Entity);
			return null;
		}
				
		/// <summary>
		/// These handlers write the field, not the PageIndex property, so the label and buttons
		/// change only when the host assigns PageIndex or PageCount.
		/// </summary>
		private void btnFirstPage_Click(object sender, EventArgs e) {
            _PageIndex = 1;
			if (string.IsNullOrEmpty(_Keyword)) {
                this.Paging(this, e);
                return;
            }
			if (Search != null) 
                Search(sender, new SearchEventArgs(_Keyword));
		}

        private void btnPreviousPage_Click(object sender, EventArgs e) {
            // Clamped at 1, so on page 1 "previous" reloads page 1.
            _PageIndex--;
            if (_PageIndex < 1)
                _PageIndex = 1;

            if (string.IsNullOrEmpty(_Keyword)) {
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }

        private void btnNextPage_Click(object sender, EventArgs e) {
            // Clamped at PageCount: with three pages, moving on from page 3 gives 4, which is set
            // back to 3.
            _PageIndex++;
            if (_PageIndex > _PageCount)
                _PageIndex = _PageCount;

            if (string.IsNullOrEmpty(_Keyword)) {
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }

        private void btnLastPage_Click(object sender, EventArgs e) {
            _PageIndex = _PageCount;

            if (string.IsNullOrEmpty(_Keyword)) {
                Paging(this, e);
                return;
            }
            if (Search != null) Search(sender, new SearchEventArgs(_Keyword));
        }

        /// <summary>
        /// Setting the keyword only fills and selects the text box. The stored keyword that paging
        /// uses changes only when a search runs.
        /// </summary>
        public string Keyword {
		    get { return _Keyword; }
		    set { this.txtKeyword.Text = value.Trim();
                  this.txtKeyword.Focus(); 
                  this.txtKeyword.SelectionStart = 0;
                  this.txtKeyword.SelectionLength = value.Length;
            }
        }

		/// <summary>
		/// A text box holding only spaces keeps the search button disabled.
		/// </summary>
		private void txtKeyword_TextChanged(object sender, EventArgs e) {
			this.btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
		}
    }
}
