/*
 * A selector control that shows size entities and child nodes of a node in a details list, with
 * keyword search, paging and creation of new entries. The host first assigns DataFields to build
 * the columns, then Node or Entities to fill the rows. User actions are passed back as the Search,
 * Paging and ItemSelected events. The paging fields only track position; the host reloads the data
 * and sets PageIndex and PageCount, which redraw the pager. A row whose Tag has the same runtime
 * type as the current node counts as a folder and is opened through _INode.List instead of being
 * selected.
 */
using System;
using UI.Win.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using System.ComponentModel;
using Client.Interface;
using Infrastructure;
using Entity = System.Entity;
using static System.Entity.General;
using UI.Win.Forms;
namespace UI.Win.Folders.Selectors {
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	public partial class ItemSize : UserControl, IUnknown, IPanel, IHandler {
		/// <summary>
		/// The runtime type of this node is how every handler tells folder rows from entity rows,
		/// so Node must be set before any list event fires.
		/// </summary>
		private INode _INode;
		/// <summary>
		/// When false, a selected folder row keeps OK hidden, and clicking OK opens that folder
		/// instead of selecting it.
		/// </summary>
		public bool AllowSelectFolder;
		public event EventHandler  Search;
		public event EventHandler  Paging;
		public event ItemSelectedHandler  ItemSelected;
		/// <summary>
		/// Pages are 1-based; these change locally on pager clicks but are redrawn only when the
		/// host assigns PageIndex or PageCount.
		/// </summary>
		private int _PageCount = 1;
		private int _PageIndex = 1;
		/// <summary>
		/// The last keyword actually searched: while empty, pager clicks raise Paging; otherwise
		/// they raise Search again with this keyword.
		/// </summary>
		private string _Keyword = string.Empty;

		/// <summary>
		/// Only Load is wired here; every other handler is attached in UserControl_Load.
		/// </summary>
		public ItemSize() {
			InitializeComponent();
			Load += UserControl_Load;
		}

		/// <summary>
		/// Returns this control for IUnknown, IHandler and IPanel, and null for any other id.
		/// </summary>
		object IUnknown.QueryInterface(InterfaceId iid)
		{
			IUnknown ret = null;
			switch (iid)
			{
				case InterfaceId.IUnknown : ret = this; break;
				case InterfaceId.IHandler : ret = this; break;
				case InterfaceId.IPanel   : ret = this; break;
				default                   : break;
			}
			return ret;
		}

		/// <summary>
		/// Always agrees to release and leaves Cancel untouched.
		/// </summary>
		bool IUnknown.Release(ref bool Cancel)
		{
			return true;
		}

		/// <summary>
		/// Does nothing and returns the same context.
		/// </summary>
		Context IHandler.Execute(Context context)
		{
			return context;
		}

		List<IHandler> IHandler.IHandlerCollection
		{
			get { return null; }
		}

		object IPanel.Parent
		{
			// The value must be a Control; the panel then fills it.
			set
			{ this.Parent = (Control) value; this.Dock = DockStyle.Fill; }
			get
			{ return this.Parent; }
		}

		public void ClearData()
		{ lvwData.Items.Clear(); }

		/// <summary>
		/// Only the first assignment builds columns; later ones are ignored while columns exist.
		/// Width is divided by 13, so 1300 gives 100 pixels; hidden fields get width 0 and type "N"
		/// fields are right-aligned.
		/// </summary>
		public List<FieldEntry> DataFields {
			set {
				if (lvwData.Columns.Count > 0)return;
				foreach (FieldEntry etyField in value) {
					ColumnHeader objColumn = new ColumnHeader();
					objColumn.Text = etyField.Name;
					objColumn.Name = etyField.ID;
					objColumn.Width = etyField.Width / 13;
					if (!etyField.Visible) { objColumn.Width = 0; }
					if (etyField.Type == "N") { objColumn.TextAlign = HorizontalAlignment.Right; }
					lvwData.Columns.Add(objColumn);
				}
			}
		}

		/// <summary>
		/// Replaces all rows with one row per child, keyed by ID, with the child in Tag; a child
		/// whose row throws is skipped.
		/// </summary>
		public INode Node {
			get { return _INode; }
			set {
				_INode = value;
				lvwData.Items.Clear();
				foreach (INode objChild in _INode.Children) {
					try {
						ListViewItem objItem = lvwData.Items.Add(objChild.Name);
						objItem.Tag = objChild;
						objItem.Name = objChild.ID;
					} catch {}
				}
			}
		}

		/// <summary>
		/// Ignored until DataFields has built columns; each entity is then merged into the list by
		/// Show.
		/// </summary>
		public List<Entity.Item.Size> Entities {
			set {
				if (lvwData.Columns.Count == 0) return ;
				foreach (Entity.Item.Size ety in value) {
					Show(ety);
				}
			}
		}

		/// <summary>
		/// Updates the row with the same ID, matched case-insensitively, or adds a new one.
		/// Grouping entities get no Tag or icon, so double-click and OK ignore them.
		/// </summary>
		private void Show(Entity.Item.Size ety)
		{
			ListViewItem listItem = SearchListViewItem(ety.ID);
			if (listItem == null) {
				listItem = lvwData.Items.Add(ety.Name);
			}
			if (!ety.Grouping) {
				listItem.Tag = ety;
				listItem.ImageIndex = 78;
			}
			listItem.Name = ety.ID;
			listItem.Text = ety.Name;
			// Column 0 is the item text, so subitems start at 1; with columns [Name, Code,
			// Grouping], subitem 1 gets Code and subitem 2 gets Grouping. Unknown column names
			// leave the subitem blank.
			for (int i = 1; i < lvwData.Columns.Count; i++) {
				ListViewItem.ListViewSubItem subItem = null;
				if (listItem.SubItems.Count > i) { subItem = listItem.SubItems[i]; }
				if (subItem == null) subItem = new ListViewItem.ListViewSubItem();
				switch (lvwData.Columns[i].Name) {
					case "Name"     : subItem.Text = ety.Name;                    break;
					case "CreateName":subItem.Text = ety.CreatorName;             break;
					case "Grouping" : subItem.Text = ety.Grouping.ToString();     break;
					case "Code"     : subItem.Text = ety.Code.ToString();         break;
				}
				if (listItem.SubItems.Count <= i) listItem.SubItems.Add(subItem);
			}
		}

		/// <summary>
		/// Returns the first row whose Name equals the given value ignoring case, or null.
		/// </summary>
		private ListViewItem SearchListViewItem(string Name) {
			foreach (ListViewItem item in lvwData.Items) {
				if (item.Name.ToUpper() == Name.ToUpper()) return item;
			}
			return null;
		}

		private void btnCreateNew_Click(object sender, EventArgs e)
		{
			// New entries go under the current node, or under the selected row if exactly one row
			// is selected and it is a folder.
			INode etyINode = _INode;
			if (lvwData.SelectedItems.Count == 1) {
				ListViewItem listItem = lvwData.SelectedItems[0];
				if (listItem.Tag != null && listItem.Tag.GetType() == _INode.GetType()) {
					etyINode = (INode) listItem.Tag;
				}
			}
			IHandler handler = (IHandler) ((IUnknown) etyINode).QueryInterface(InterfaceId.IHandler);
			if (handler == null) return;
			Context context = new Context();
			context.Command = Infrastructure.CommandType.New;
			context.Parameter = false;
			context = handler.Execute(context);
			// Only a Done result opens the returned data in an entity form.
			if (context.Result == CommandResult.Done)
			{ ShowEntity(context.Data as Entity.Item.Size); }
		}

		/// <summary>
		/// Opens the form without waiting; its Execute callback feeds the saved entity back into
		/// this list.
		/// </summary>
		public void ShowEntity(Entity.Item.Size entity)
		{
			Forms.EntityItemSize entityForm = new Forms.EntityItemSize();
			UI.Win.Forms.Entity frm = new Forms.Entity(entityForm); frm.Show();
			entityForm.Current = entity;
			entityForm.Execute += entityForm_Execute;
		}

		private void lvwData_DoubleClick(object sender, EventArgs e)
		{
			// Only the first selected row decides: untagged rows are ignored, folders are opened,
			// and otherwise the whole selection is raised.
			if (lvwData.SelectedItems.Count == 0) return;
			ListViewItem listItem = lvwData.SelectedItems[0];
			if (listItem.Tag == null) return;
			if (listItem.Tag.GetType() == _INode.GetType())
			{ _INode.List((INode) listItem.Tag); }
			else {
				if (ItemSelected != null) { ItemSelected(lvwData.SelectedItems); }
			}
		}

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
			txtKeyword.KeyUp += txtKeyword_KeyUp;

			// Both image lists are set so that ImageIndex values resolve in
			// IconResources.ImageList in every view.
			lvwData.SmallImageList = IconResources.ImageList;
			lvwData.LargeImageList = IconResources.ImageList; 
		}

		void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// Each click flips the order; the first click, from None, sorts descending by the
			// clicked column.
			if (lvwData.Sorting == SortOrder.Descending) { lvwData.Sorting = SortOrder.Ascending; } else { lvwData.Sorting = SortOrder.Descending; }
			lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, lvwData.Sorting);
		}

		void txtKeyword_KeyUp(object sender, KeyEventArgs e)
		{
			// Enter runs the same search as the button.
			if (e.KeyCode == Keys.Return) { btnSearch_Click(sender, e); }
		}
		void btnSearch_Click(object sender, EventArgs e)
		{
			// An empty keyword is stored before returning, so blanking the box and searching
			// switches the pager back to raising Paging.
			_Keyword = txtKeyword.Text.Trim();
			if (string.IsNullOrEmpty(_Keyword)) return;
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// OK starts hidden and reappears only if every selected row has a Tag and, unless
			// folders are allowed, none is a folder.
			btnOK.Visible = false;
			btnOK.Enabled = false;
			if (lvwData.SelectedItems.Count == 0) return;
			foreach (ListViewItem item in lvwData.SelectedItems) {
				if (item.Tag == null) return;
				if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder) return;
			}

			btnOK.Enabled = true ;
			btnOK.Visible = true ;
		}
		void btnOK_Click(object sender, EventArgs e)
		{
			if (lvwData.SelectedItems.Count == 0) return;
			foreach (ListViewItem item in lvwData.SelectedItems) {
				// The first folder row in the selection is opened instead of raising ItemSelected.
				if (item.Tag.GetType() == _INode.GetType() && !AllowSelectFolder) {
					_INode.List((INode) item.Tag);
					return;
				}
			}
			if (ItemSelected != null) { ItemSelected(lvwData.SelectedItems); }
		}

		void tabLayout_Selected(object sender, TabControlEventArgs e)
		{
			// The one list view is moved to whichever tab is shown, so both tabs show the same
			// rows.
			if (e.TabPage.Name == pgBrowse.Name ) { lvwData.Parent = pgBrowse ; return; }
			if (e.TabPage.Name == pgRecent.Name ) { lvwData.Parent = pgRecent ; return; }
		}

		void lvwData_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right) {
				ListViewItem item = lvwData.HitTest(e.X, e.Y).Item;
				// A click on empty space or on an untagged row uses the current node's menu; a
				// folder row uses its own node's menu.
				bool isRoot = item == null || item.Tag == null;
				INode etyNode = _INode;
				if (isRoot == false && item.Tag.GetType() == _INode.GetType()) {
					etyNode = (INode) item.Tag;
				}
				ContextMenu contextMenu = ((Path) etyNode).ContextMenu;
				Entity.Item.Size etyItemSize = new Entity.Item.Size();
				if (!isRoot) {
					foreach (MenuItem menuItem in contextMenu.MenuItems) {
						// For a size row, each menu item carries the entity in Tag: New and Qrcode
						// are hidden, Edit and Save shown, and Reuseable enabled.
						if (item.Tag.GetType() == etyItemSize.GetType()) {
							etyItemSize = (Entity.Item.Size) item.Tag;
							menuItem.Tag = etyItemSize;
							if (menuItem.Name == Infrastructure.CommandType.New.ToString())    { menuItem.Visible = false; }
							if (menuItem.Name == Infrastructure.CommandType.Edit.ToString())   { menuItem.Visible = true; }
							if (menuItem.Name == Infrastructure.CommandType.Save.ToString())   { menuItem.Visible = true; }
							if (menuItem.Name == Infrastructure.CommandType.Reuseable.ToString()) { menuItem.Enabled = true; }
							if (menuItem.Name == Infrastructure.CommandType.Qrcode.ToString()) { menuItem.Visible = false; }
						}
						Program.UpdateContextMenu(menuItem, item.Text);
					}

				}
				// The menu opens only if it has items.
				if (contextMenu.MenuItems.Count > 0) { contextMenu.Show(this, new Point(e.X, e.Y)); }
			}

		}

		Context entityForm_Execute(Context context)
		{
			// Adds or refreshes the saved entity's row; the null return is passed back to the
			// form.
			Show((Entity.Item.Size) context.Entity);
			return null;
		}

		void btnFirstPage_Click(object sender, EventArgs e)
		{
			_PageIndex = 1;
			if (string.IsNullOrEmpty(_Keyword)) { Paging(this, e); return; }
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		void btnPreviousPage_Click(object sender, EventArgs e)
		{
			_PageIndex --;
			// Clamped at 1, so clicking on page 1 still reloads page 1.
			if (_PageIndex < 1) _PageIndex = 1;
			if (string.IsNullOrEmpty(_Keyword)) { Paging(this, e); return; }
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		void btnNextPage_Click(object sender, EventArgs e)
		{
			_PageIndex ++;
			// Clamped at PageCount, so on 3 of 3 the index goes to 4, then back to 3.
			if (_PageIndex > _PageCount) _PageIndex = _PageCount;
			if (string.IsNullOrEmpty(_Keyword)) { Paging(this, e); return; }
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		void btnLastPage_Click(object sender, EventArgs e)
		{
			_PageIndex = _PageCount;
			if (string.IsNullOrEmpty(_Keyword)) { Paging(this, e); return; }
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }

		}

		public string Keyword {
			set {
				// Only fills and selects the box; the getter returns the last searched keyword,
				// not this text. The selection length uses the untrimmed value.
				txtKeyword.Text = value.Trim();
				txtKeyword.Focus();
				txtKeyword.SelectionStart  = 0;
				txtKeyword.SelectionLength = value.Length;
			}
			get { return _Keyword; }
		}

		void txtKeyword_TextChanged(object sender, EventArgs e)
		{
			// Search is enabled only for non-blank text.
			btnSearch.Enabled = ! string.IsNullOrEmpty(txtKeyword.Text.Trim());
		}

		public int PageCount {
			get { return _PageCount; }
			set { _PageCount = value; RefreshPageInfo(); }

		}

		public int PageIndex {
			get { return _PageIndex; }
			set { _PageIndex = value; RefreshPageInfo(); }

		}

		/// <summary>
		/// For 1 / 5, first and previous are hidden and next and last shown; for 1 / 1 all pager
		/// items are hidden.
		/// </summary>
		private void RefreshPageInfo() {
			lblPage.Text = _PageIndex + " / " + _PageCount;
			btnFirstPage.Visible    = _PageIndex != 1;
			btnPreviousPage.Visible = _PageIndex != 1;
			btnNextPage.Visible     = _PageIndex != _PageCount;
			btnLastPage.Visible     = _PageIndex != _PageCount;
			lblPage.Visible         = _PageCount != 1;
		}
	}
}
