/*
 * Edits the settings of an income-statement report in a borderless popup: a date range, a
 * department, and employee, auditor and account pickers that the designer leaves hidden. The
 * Current property holds the settings object. Its setter pushes values into the controls, and the
 * control handlers copy edits back into it. The combo boxes never show their own list; a click
 * opens a Selector popup placed under the box, and picking an entity writes its ID and name. OK
 * only raises Apply, so callers read Current themselves; Cancel closes the form.
 */
using System;
using System.Windows.Forms;

namespace UI.Win.Forms.Popup.ReportSetting
{
	public partial class IncomeStatement : Form
	{
		/// <summary>
		/// Raised by OK with the button's own sender and arguments; no settings travel with it, so
		/// subscribers must read Current.
		/// </summary>
		public event EventHandler Apply;
		private System.Entity.Report.IncomeStatement _Current;
		/// <summary>
		/// The getter creates an empty settings object on first use, so the handlers never see
		/// null. Setting null leaves the controls as they were, and the next get creates a fresh
		/// object.
		/// </summary>
		public System.Entity.Report.IncomeStatement Current
		{
			get
			{
				if(_Current == null) _Current = new System.Entity.Report.IncomeStatement();
				return _Current;
			}
			set
			{
				_Current = value;
				if (_Current == null) return;

				// If this runs after Load, these assignments fire the ValueChanged handlers, which
				// write the same values back. A name assignment that changes a combo's text to
				// empty fires TextChanged, which also clears the matching ID.
				this.dtpBeginDate.Value = _Current.BeginDate;
				this.dtpEndDate.Value = _Current.EndDate;

				this.cboOrganization.Text = _Current.OrganizationName;
				this.cboEmployee.Text = _Current.EmployeeName;
				this.cboAuditor.Text = _Current.AuditorName;
			}
		}

		public IncomeStatement()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, EventArgs e)
		{
			// A drop-down height of 1 pixel keeps the native list from appearing, so the Selector
			// popup opened on click is the only way to choose a value.
			this.cboOrganization.DropDownHeight = 1;
			this.cboEmployee.DropDownHeight = 1;
			this.cboAuditor.DropDownHeight = 1;
			this.cboChartOfAccount.DropDownHeight = 1;

			// Handlers are attached here rather than in the designer, so values set through
			// Current before the form loads don't echo back into Current.
			this.cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
			this.cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
			this.cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
			this.cboChartOfAccount.MouseClick += new MouseEventHandler(cboAccount_MouseClick);
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnCancel.Click += new EventHandler(btnCancel_Click);
			this.dtpBeginDate.ValueChanged +=new EventHandler(dtpBeginDate_ValueChanged);
			this.dtpEndDate.ValueChanged +=new EventHandler(dtpEndDate_ValueChanged);
			this.cboOrganization.TextChanged +=new EventHandler(cboOrganization_TextChanged);
			this.cboEmployee.TextChanged +=new EventHandler(cboEmployee_TextChanged);
			this.cboAuditor.TextChanged +=new EventHandler(cboAuditor_TextChanged);
		}

		#region 事件处理

		/// <summary>
		/// Only clearing the text is handled. Typed non-empty text is never stored, so the ID and
		/// name change only through the selector.
		/// </summary>
		private void cboAuditor_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.cboAuditor.Text))
			{
				this.Current.Auditor = string.Empty;
				this.Current.AuditorName = string.Empty;
			}
		}

		private void cboEmployee_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.cboEmployee.Text))
			{
				this.Current.Employee = string.Empty;
				this.Current.EmployeeName = string.Empty;
			}
		}

		private void cboOrganization_TextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.cboOrganization.Text))
			{
				this.Current.Organization = string.Empty;
				this.Current.OrganizationName = string.Empty;
			}
		}

		private void dtpEndDate_ValueChanged(object sender, EventArgs e)
		{
			this.Current.EndDate = this.dtpEndDate.Value;
		}

		private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
		{
			this.Current.BeginDate = this.dtpBeginDate.Value;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (this.Apply != null) this.Apply(sender, e);
		}

		private void cboAccount_MouseClick(object sender, MouseEventArgs e)
		{
			this.ShowAccountSelector();
		}

		private void cboAuditor_MouseClick(object sender, MouseEventArgs e)
		{
			this.ShowAuditorSelector();
		}

		private void cboEmployee_MouseClick(object sender, MouseEventArgs e)
		{
			this.ShowEmployeeSelector();
		}

		private void cboOrganization_MouseClick(object sender, MouseEventArgs e)
		{
			this.ShowOrganizationSelector();
		}
		#endregion

		#region 选择节点
		private void ShowOrganizationSelector()
		{
			// The combo's trimmed text is handed to the selector as its starting text.
			var co = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
			// The screen point from PointToScreen is overwritten in both coordinates. The final
			// point is the form's Left/Top plus the combo's offset, which aligns the popup's right
			// edge with the combo's right edge just below it. For example, with combo Left 87,
			// Width 182 and a selector 300 wide, X = form Left + 87 + 182 − 300 = form Left − 31.
			var pos = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
			pos.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
			pos.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - co.Width;

			// Each selected item is tried in turn. A tag of exactly the organization type, or any
			// INode, supplies the entity. Later matches overwrite earlier ones, so the last match
			// wins, and the popup closes even when nothing matched.
			co.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
			{
				foreach (ListViewItem item in selected)
				{
					System.Entity.General entity = null;
					if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
					{
						entity = (System.Entity.Organization.General)item.Tag;
					}
					else if (item.Tag is Client.Interface.INode)
					{
						entity = (item.Tag as Client.Interface.INode).Entity;
					}
					if (entity != null)
					{
						this.Current.Organization = entity.ID;
						this.Current.OrganizationName = entity.Name;
						this.cboOrganization.Text = entity.Name;
					}
				}

				Program.PopupWindowHelper().ClosePopup();
			};
			Program.PopupWindowHelper().ShowPopup(this, co, pos);
		}

		/// <summary>
		/// Follows the same steps as the organization picker, for employee entities.
		/// </summary>
		private void ShowEmployeeSelector()
		{
			var em = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);

			var pos = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
			pos.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
			pos.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - em.Width;
			em.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
			{
				foreach (ListViewItem item in selected)
				{
					System.Entity.General entity = null;
					if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
					{
						entity = (System.Entity.Employee.General)item.Tag;
					}
					else if (item.Tag is Client.Interface.INode)
					{
						entity = (item.Tag as Client.Interface.INode).Entity;
					}
					if (entity != null)
					{
						this.Current.Employee = entity.ID;
						this.Current.EmployeeName = entity.Name;
						this.cboEmployee.Text = entity.Name;
					}
				}

				Program.PopupWindowHelper().ClosePopup();
			};
			Program.PopupWindowHelper().ShowPopup(this, em, pos);
		}

		/// <summary>
		/// Auditor choices come from the user folder, and a pick sets Auditor and AuditorName in
		/// Current.
		/// </summary>
		private void ShowAuditorSelector()
		{
			var em = new Selector(typeof(UI.Win.Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);

			var pos = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
			pos.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
			pos.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - em.Width;

			em.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
			{
				foreach (ListViewItem item in selected)
				{
					System.Entity.General entity = null;
					if (item.Tag.GetType() == typeof(System.Entity.User.General))
					{
						entity = (System.Entity.User.General)item.Tag;
					}
					else if (item.Tag is Client.Interface.INode)
					{
						entity = (item.Tag as Client.Interface.INode).Entity;
					}
					if (entity != null)
					{
						this.Current.Auditor = entity.ID;
						this.Current.AuditorName = entity.Name;
						this.cboAuditor.Text = entity.Name;
					}
				}
				Program.PopupWindowHelper().ClosePopup();
			};
			Program.PopupWindowHelper().ShowPopup(this, em, pos);

		}

		/// <summary>
		/// Unlike the other pickers, a chosen account only sets the combo text; nothing is written
		/// to Current.
		/// </summary>
		private void ShowAccountSelector()
		{
			var item = new Selector(typeof(UI.Win.Folders.EntityBasisItem), this.cboChartOfAccount.Text.Trim(), true);
			var pos = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
			pos.Y = this.Top + this.cboChartOfAccount.Top + this.cboChartOfAccount.Height;
			pos.X = this.Left + this.cboChartOfAccount.Left + this.cboChartOfAccount.Width - item.Width;

			item.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
			{
				foreach (ListViewItem selecteditem in selected)
				{
					System.Entity.General entity = null;
					if (selecteditem.Tag.GetType() == typeof(System.Entity.ChartOfAccount.General))
					{
						entity = (System.Entity.ChartOfAccount.General)selecteditem.Tag;
					}
					else if (selecteditem.Tag is Client.Interface.INode)
					{
						entity = (selecteditem.Tag as Client.Interface.INode).Entity;
					}
					if (entity != null)
					{
						this.cboChartOfAccount.Text = entity.Name;
					}
				}
				Program.PopupWindowHelper().ClosePopup();
			};
			Program.PopupWindowHelper().ShowPopup(this, item, pos);

		}

		#endregion
	}
}
