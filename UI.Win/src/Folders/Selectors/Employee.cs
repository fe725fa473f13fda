/*
 * A user control that lists a folder node's children and employee records in one list view, and
 * lets the user page, search, sort and pick rows, reporting the result through the Paging, Search
 * and ItemSelected events. DataFields must be set first to build the columns; after that, Node or
 * Entities fill the rows, and Entities does nothing while there are no columns. The paging buttons
 * change the private page index, then raise Paging if no keyword has been searched, or Search with
 * the stored keyword otherwise. A double-click or the OK button either opens a subfolder through
 * the node's List method or raises ItemSelected with the selected rows. All control events are
 * wired in the Load handler, not in the constructor.
 */
#region 声明

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Entity;
using System.Entity.Employee;
using Client.Interface;
using Infrastructure;
using System.ComponentModel;
using Tornetro;
using UI.Win.Resources;
using UI.Win.Controls;
using UI.Win.Properties;

#endregion

namespace UI.Win.Folders.Selectors
{
	/// <summary>
	/// 职员选择用户控件，用于浏览文件夹并选择职员
	/// </summary>
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
    public partial class Employee : UserControl, IUnknown, IPanel, Infrastructure.IHandler
	{
		/// <summary>
		/// 分页按钮点击时发生
		/// </summary>
		public event EventHandler Paging;
		/// <summary>
		/// 搜索按钮点击时发生
		/// </summary>
		public event EventHandler Search;
		/// <summary>
		/// 数据项选择后发生
		/// </summary>
		public event ItemSelectedHandler ItemSelected;
		/// <summary>
		/// 当前显示的文件夹对象
		/// </summary>
		private INode _INode;
		/// <summary>
		/// 是否允许选择文件夹
		/// </summary>
		public bool AllowSelectFolder = false;

		/// <summary>
		/// Total number of pages. Assigning it through the property redraws the page label and the
		/// arrow buttons; the start value of 1 hides the label.
		/// </summary>
		private int _PageCount = 1;
		public int PageCount
		{
			get { return _PageCount; }
			set
			{
				_PageCount = value;
				this.RefreshPageInfo();
			}
		}

		/// <summary>
		/// One-based current page. The paging click handlers write this field directly and do not
		/// call RefreshPageInfo, so the label only changes when PageIndex or PageCount is assigned.
		/// </summary>
		private int _PageIndex = 1;
		public int PageIndex
		{
			get { return _PageIndex; }
			set
			{
				_PageIndex = value;
				this.RefreshPageInfo();
			}
		}

		/// <summary>
		/// Shows "index / count", hides first/previous on page 1 and next/last on the last page,
		/// and hides the label when there is a single page. For example, 3 of 5 shows all four
		/// arrows, and 1 of 1 hides all four arrows and the label.
		/// </summary>
		private void RefreshPageInfo()
		{
			this.lblPage.Text = _PageIndex.ToString() + " / " + _PageCount.ToString();
			this.btnFirstPage.Visible = _PageIndex == 1 ? false : true;
			this.btnPreviousPage.Visible = _PageIndex == 1 ? false : true;
			this.btnNextPage.Visible = _PageIndex == _PageCount ? false : true;
			this.btnLastPage.Visible = _PageIndex == _PageCount ? false : true;
			this.lblPage.Visible = _PageCount == 1 ? false : true;
		}

        /// <summary>
        /// The trimmed keyword from the last search. While it is empty, the paging buttons raise
        /// Paging; otherwise they raise Search with this keyword.
        /// </summary>
        private string _Keyword = string.Empty;

		/// <summary>
		/// 构造函数
		/// </summary>
        public Employee()
		{
			this.InitializeComponent();
            this.Load += new EventHandler(UserControl_Load);
		}

        #region IUnknown 成员

        /// <summary>
        /// Returns this control for the IUnknown, IPanel and IFolder ids, and null for any other
        /// id.
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown ret = null;
            switch (iid)
            {
                case InterfaceId.IID_IUnknown:
                case InterfaceId.IID_IPanel:
                case InterfaceId.IID_IFolder:
                    ret = this;
                    break;
            }
            return ret;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IHandler 成员

        Context Infrastructure.IHandler.Execute(Context context)
        {
            throw new NotSupportedException();
        }

        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }

        #endregion


        #region IPanel IPanel 成员

        object IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                // The value is cast to Control, so a non-control value throws
                // InvalidCastException; the panel then fills its new parent.
                this.Parent = (Control)value;
                this.Dock = DockStyle.Fill;
            }
        }

        #endregion

		#region 数据显示

		/// <summary>
        /// 清除列表中的所有数据项
		/// </summary>
		public void ClearData()
		{
			// Only rows are removed; the columns built by DataFields stay.
			this.lvwData.Items.Clear();
		}

		/// <summary>
		/// 显示数据项标题
		/// </summary>
        public System.Collections.Generic.List<System.Entity.General.FieldEntry> DataFields
		{
			set
			{
				//不能重复
				if (this.lvwData.Columns.Count > 0) return;
                // One column is added per field, in order; Show later matches subitems to these
                // columns by column Name.
                foreach (System.Entity.General.FieldEntry field in value)
				{
					ColumnHeader col = new ColumnHeader();
					col.Text = field.Name;
					col.Name = field.ID;
					// Integer division: a width of 1300 gives 100 pixels, and 12 gives 0. Hidden
					// fields keep a zero-width column so the column order is unchanged.
					col.Width = field.Width / 13;
					if (!field.Visible)
					{
						col.Width = 0;
					}
					// Fields of type "N" are right-aligned.
					if (field.Type == "N")
					{ col.TextAlign = HorizontalAlignment.Right; }
					this.lvwData.Columns.Add(col);
				}
			}
		}

		/// <summary>
		/// 当前显示的文件夹对象
		/// </summary>
		public Client.Interface.INode Node
		{
			get
			{
				return _INode;
			}
			set
			{
				// Replacing the node clears the list and adds one row per child, named by its ID
				// and tagged with the child node. A child whose row cannot be added is skipped
				// silently. A null value throws NullReferenceException when Children is read.
				_INode = value;
				this.lvwData.Items.Clear();
				foreach (Client.Interface.INode node in _INode.Children)
				{
					try
					{
						ListViewItem item = this.lvwData.Items.Add(node.Name);
						item.Tag = node;
						item.Name = node.ID;
					}
					catch { }
				}
			}
		}

        public System.Collections.Generic.List<System.Entity.Employee.General> Entities
		{
			set
			{
				// Rows are only merged once columns exist, so DataFields must be assigned before
				// Entities. Each entity goes through Show, which updates or appends by ID.
				if (this.lvwData.Columns.Count == 0) return;

                foreach (System.Entity.Employee.General ety in value)
				{
          		 this.Show(ety);
				}
			}
		}

		private void Show(System.Entity.Employee.General ety)
		{
			// Reuses the row whose Name equals the ID, or appends a new row. When Grouping is
			// true, the row keeps its previous Tag and image; otherwise the entity becomes its
			// Tag.
			ListViewItem item = this.SearchListViewItem(ety.ID);
			if (item == null) { item = this.lvwData.Items.Add(ety.Name); }
			if (!ety.Grouping)
			{
				item.Tag = ety;
				item.ImageIndex = 88;
			}
			item.Name = ety.ID;
			item.Text = ety.Name;
			// Starts at 1 because column 0 is the row text. Each subitem is reused or created,
			// blanked, then filled by column Name. Unknown column names stay empty, and amount
			// columns with a value of 0 stay blank: AR 0 shows "" and AR 250 shows "250".
			for (int i = 1; i < this.lvwData.Columns.Count; i++)
			{
				ListViewItem.ListViewSubItem col = null;
				if (item.SubItems.Count > i)
				{ col = item.SubItems[i]; }
				if (col == null)
				{ col = new ListViewItem.ListViewSubItem(); }
				col.Text = string.Empty;
                switch (this.lvwData.Columns[i].Name)
				{
                    case "CreateName":
                        col.Text = ety.CreatorName;
                        break;
                    case "Title":
                        col.Text = ety.Title;
                        break;
                    case "Sex":
                        col.Text = ety.Sex;
                        break;
                    case "AR":
                        if (ety.AR != 0)
                        {
                            col.Text = ety.AR.ToString();
                        }
                        break;
                    case "AP":
                        if (ety.AP != 0)
                        {
                            col.Text = ety.AP.ToString();
                        }
                        break;
                    case "Expense":
                        if (ety.Expense != 0)
                        {
                            col.Text = ety.Expense.ToString();
                        }
                        break;
                    case "Income":
                        if (ety.Income != 0)
                        {
                            col.Text = ety.Income.ToString();
                        }
                        break;
                    case "Accept":
                        if (ety.Accept != 0)
                        {
                            col.Text = ety.Accept.ToString();
                        }
                        break;
                    case "Issue":
                        if (ety.Issue != 0)
                        {
                            col.Text = ety.Issue.ToString();
                        }
                        break;
				}
				// A new subitem is appended only when it is missing, so subitem i stays aligned
				// with column i.
				if (item.SubItems.Count <= i) item.SubItems.Add(col);
			}
		}

		private ListViewItem SearchListViewItem(string Name)
		{
			foreach (ListViewItem item in this.lvwData.Items)
			{
				// Both sides are upper-cased, so the ID match ignores case; the first match wins.
				if (item.Name.ToUpper() == Name.ToUpper())
				{ return item; }
			}
			return null;
		}

		#endregion

		private void btnCreateNew_Click(object sender, EventArgs e)
		{
			// The new employee goes into the current node, or into the selected row's folder when
			// exactly one row is selected and its Tag has the node's runtime type. COMMAND_NEW
			// with Parameter false is sent to that folder's IFolder handler, and no handler means
			// nothing happens.
			Client.Interface.INode folder = _INode;
			if (this.lvwData.SelectedItems.Count == 1)
			{
				ListViewItem item = this.lvwData.SelectedItems[0];
				if (item.Tag != null && (item.Tag.GetType()) == (_INode.GetType()))
				{ folder = (INode)item.Tag; }
			}

			Infrastructure.IHandler handler = (Infrastructure.IHandler)((IUnknown)folder).QueryInterface(InterfaceId.IID_IFolder);
			if (handler == null) { return; }

			Context context = new Context();
			context.Command = CommandType.COMMAND_NEW;
			context.Parameter = false;
			context = handler.Execute(context);
			if (context.Result == CommandResult.RS_OK)
			{
				// The "as" cast yields null when Data is not an employee, and that null is passed
				// to ShowEntity.
				this.ShowEntity(context.Data as System.Entity.Employee.General);
			}
		}

		public void ShowEntity(System.Entity.Employee.General entity)
		{
            // The employee form is shown inside an Entity window, and Current is set after Show.
            // Its Execute event feeds each returned entity back into this list through
            // entityForm_Execute.
            UI.Win.Forms.EntityEmployee entityForm = new UI.Win.Forms.EntityEmployee();
			UI.Win.Forms.Entity root = new UI.Win.Forms.Entity(entityForm);
			root.Show();
			entityForm.Current = entity;
			entityForm.Execute += new ExecuteEventHandler(entityForm_Execute);
		}

        private void lvwData_DoubleClick(object sender, EventArgs e)
        {
            // A row whose Tag has the node's type opens that folder via _INode.List. Any other
            // tagged row raises ItemSelected with all selected rows, and untagged rows are
            // ignored.
            if (this.lvwData.SelectedItems.Count == 0) return;
            ListViewItem item = this.lvwData.SelectedItems[0];
            if (item.Tag == null) return;
            if (item.Tag.GetType() == _INode.GetType())
            {
                _INode.List((INode)item.Tag);
            }
            else
            {
                if (ItemSelected != null) { ItemSelected(this.lvwData.SelectedItems); }
            }
        }

		#region 内部方法
		private void UserControl_Load(object sender, System.EventArgs e)
		{
			// Details view, full-row selection, and a selection that stays visible when the list
			// loses focus.
			this.lvwData.View = View.Details;
			this.lvwData.BorderStyle = BorderStyle.None;
			this.lvwData.HideSelection = false;
			this.lvwData.FullRowSelect = true;
			this.lvwData.MouseUp += new MouseEventHandler(lvwData_MouseUp);
			this.lvwData.DoubleClick += new EventHandler(lvwData_DoubleClick);
            this.lvwData.ColumnClick += new ColumnClickEventHandler(LvwData_ColumnClick);

			this.btnCreateNew.Click += new EventHandler(this.btnCreateNew_Click);
			this.txtKeyword.TextChanged += new EventHandler(txtKeyword_TextChanged);
			this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);

            this.btnFirstPage.Click += new EventHandler(btnFirstPage_Click);
            this.btnPreviousPage.Click += new EventHandler(btnPreviousPage_Click);
            this.btnNextPage.Click += new EventHandler(btnNextPage_Click);
            this.btnLastPage.Click += new EventHandler(btnLastPage_Click);

			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnSearch.Click += new EventHandler(btnSearch_Click);
			this.lvwData.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(lvwData_ItemSelectionChanged);
			this.lvwData.SmallImageList = IconResources.ImageList;
			this.lvwData.LargeImageList = IconResources.ImageList;

			this.txtKeyword.KeyUp += new KeyEventHandler(txtKeyword_KeyUp);
		}

        private void LvwData_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Each header click flips the order. The first click gives Descending, because the
            // starting Sorting is not Descending. Assigning a new comparer for the clicked column
            // re-sorts the rows.
            if (this.lvwData.Sorting == SortOrder.Descending)
            {
                this.lvwData.Sorting = SortOrder.Ascending;
            }
            else
            {
                this.lvwData.Sorting = SortOrder.Descending;
            }
            this.lvwData.ListViewItemSorter = new ListViewItemComparer(e.Column, this.lvwData.Sorting);
        }

		private void txtKeyword_KeyUp(object sender, KeyEventArgs e)
		{
			// Pressing Enter in the keyword box runs the same path as the search button.
			if (e.KeyCode == Keys.Return)
			{ this.btnSearch_Click(sender, e); }
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
            // The trimmed text is stored before the empty check, so searching with a blank box
            // clears the keyword and switches paging back to the Paging event, even though no
            // Search is raised.
            _Keyword = this.txtKeyword.Text.Trim();
            if (string.IsNullOrEmpty(_Keyword)) return;
            if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		private void lvwData_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// OK starts hidden and disabled. It is shown only if every selected row has a Tag and
			// no row is a folder, unless AllowSelectFolder is true; the first failing row returns
			// early.
			this.btnOK.Visible = false;
			this.btnOK.Enabled = false;
			if (this.lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem item in this.lvwData.SelectedItems)
			{
                if (item.Tag == null) return;
                if (item.Tag.GetType() == _INode.GetType() && !this.AllowSelectFolder) return;
			}
			this.btnOK.Enabled = true;
			this.btnOK.Visible = true;
		}

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.lvwData.SelectedItems.Count == 0) return;
            foreach (ListViewItem item in this.lvwData.SelectedItems)
            {
                // If a folder is selected while folders are not selectable, that folder is opened
                // instead of raising ItemSelected.
                if (item.Tag.GetType() == _INode.GetType() && !this.AllowSelectFolder)
                {
                    _INode.List((INode)item.Tag);
                    return;
                }
            }
            if (ItemSelected != null) { ItemSelected(this.lvwData.SelectedItems); }
        }

		private void tabLayout_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			// Both tabs share the one list view. Moving it into the selected page makes the same
			// rows appear there, and pages are matched by Name.
			if (e.TabPage.Name == this.pgBrowse.Name)
			{ this.lvwData.Parent = this.pgBrowse; return; }

			if (e.TabPage.Name == this.pgRecent.Name)
			{ this.lvwData.Parent = this.pgRecent; }
		}

		private void lvwData_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Clicking empty space or an untagged row uses the current node's menu; a folder
				// row uses that folder's menu instead.
				ListViewItem item = this.lvwData.HitTest(e.X, e.Y).Item;
				bool emptyClick = item == null || item.Tag == null;
				Client.Interface.INode folder = _INode;
				if (!emptyClick && item.Tag.GetType() == _INode.GetType())
				{ folder = (INode)item.Tag; }

				ContextMenu context = ((UI.Win.Folders.Path)folder).ContextMenu;
				System.Entity.Employee.General ety = new System.Entity.Employee.General();
				if (!emptyClick)
				{ 
                    // For an employee row, each menu item gets the entity as its Tag: New and
                    // Close are hidden, Edit and Delete are shown, and Update is enabled. Every
                    // item is then passed to Program.UpdateContextMenu with the row text.
                    foreach (MenuItem col in context.MenuItems)
                    {
                        if (item.Tag.GetType() == ety.GetType())
                        {
                            ety = (System.Entity.Employee.General)item.Tag;
                            col.Tag = ety;
                            if (col.Name == CommandType.COMMAND_NEW.ToString()) { col.Visible = false; }
                            if (col.Name == CommandType.COMMAND_EDIT.ToString()) { col.Visible = true; }
                            if (col.Name == CommandType.COMMAND_DELETE.ToString()) { col.Visible = true; }
                            if (col.Name == CommandType.COMMAND_UPDATE.ToString()) { col.Enabled = true; }
                            if (col.Name == CommandType.COMMAND_CLOSE.ToString()) { col.Visible = false; }
                        }
                        Program.UpdateContextMenu(col, item.Text); 
                    }
				}
				// The menu is shown only if it has at least one item.
				if (context.MenuItems.Count > 0)
				{ context.Show(this, new Point(e.X, e.Y)); }
			}
		}


		#region entity form execute

		/// <summary>
		/// Called by the entity form. It merges the form's entity into the list by ID and returns
		/// null.
		/// </summary>
		private Context entityForm_Execute(Infrastructure.Context context)
		{
            this.Show((System.Entity.Employee.General)context.Entity);
			return null;
		}

		#endregion


		#region 分页点击

		private void btnFirstPage_Click(object sender, EventArgs e)
		{
			// The field is set directly, then Paging is raised if no keyword is stored, or Search
			// with the stored keyword; the new page is readable through PageIndex.
			_PageIndex = 1;
            if (string.IsNullOrEmpty(_Keyword)) { Paging(this, e); return; }
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		private void btnPreviousPage_Click(object sender, EventArgs e)
		{
			// Clamped at 1, so on page 1 the index stays 1.
			this._PageIndex -= 1;
			if (_PageIndex < 1) { _PageIndex = 1; }
            if (string.IsNullOrEmpty(_Keyword)) { Paging(this, e); return; }
			if (Search != null) { Search(sender, new SearchEventArgs(_Keyword)); }
		}

		private void btnNextPage_Click(object sender, EventArgs e)
		{
			this._PageIndex += 1;
			// Clamped to the page count, so on page 5 of 5 the index stays 5.
			if (_PageIndex > _PageCount) { _PageIndex = _PageCount; }
			if (string.IsNullOrEmpty(_Keyword))
			{
				this.Paging(this, e);
				return;
			}
			if (Search != null)
			{
				this.Search(sender, new SearchEventArgs(_Keyword));
			}
		}

		private void btnLastPage_Click(object sender, EventArgs e)
		{
			// Jumps to the last page, then raises the event the same way as the other paging
			// buttons.
			this._PageIndex = _PageCount;
			if (string.IsNullOrEmpty(_Keyword))
			{
				this.Paging(this, e);
				return;
			}
			if (Search != null)
			{
				this.Search(sender, new SearchEventArgs(_Keyword));
			}
		}

		#endregion


		#endregion

        public string Keyword
        {
            get { return _Keyword; }
            set {
                // Fills, focuses and selects the keyword box, but _Keyword only changes when a
                // search runs. The selection length uses the untrimmed value's length.
                this.txtKeyword.Text = value.Trim();
                this.txtKeyword.Focus();
                this.txtKeyword.SelectionStart = 0;
                this.txtKeyword.SelectionLength = value.Length;
            }
        }

        private void txtKeyword_TextChanged(object sender, EventArgs e)
        {
            // Search is enabled only while the box holds a non-whitespace character.
            this.btnSearch.Enabled = !string.IsNullOrEmpty(this.txtKeyword.Text.Trim());
        }
	}
}
