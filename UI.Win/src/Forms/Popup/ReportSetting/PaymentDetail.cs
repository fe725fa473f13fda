/*
 * Lets the user edit a `Detail` filter: a date range, organization, employee, auditor, account,
 * type and a posting flag. The `Current` setter copies a `Detail` into the controls. The handlers
 * attached in `Form_Load` copy control edits back into `Current`. Clicking one of the four lookup
 * combo boxes opens a `Selector` popup through `Program.PopupWindowHelper()`, and its selection
 * writes both ID and name into `Current`. OK raises `Apply` for the caller to read `Current`;
 * Cancel only closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Entity.ChartOfAccount.Account;
using System.Entity.Employee;
using System.Entity.Organization;
using System.Entity.Report;
using System.Entity.Report.Payment;
using System.Entity.User;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
	public partial class PaymentDetail: Form
    {
        /// <summary>
        /// Raised by the OK button with the button's own sender and arguments. The form stays open,
        /// so closing it is up to subscribers.
        /// </summary>
        public event EventHandler Apply;

        private Detail _Current;
        /// <summary>
        /// Reading never returns null: a missing `Detail` is created on first access, so the
        /// handlers can write to it at any time.
        /// </summary>
        public Detail Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new Detail();
                }
                return _Current;
            }
            set
            {
                _Current = value;
                // Assigning null leaves the controls as they are, and the next read creates a
                // fresh, empty `Detail`.
                if (_Current == null) return;

                // `DateTimePicker.Value` throws if the date lies outside the picker's `MinDate` to
                // `MaxDate` range, so an unset date here fails.
                dtpBeginDate.Value = _Current.BeginDate;
                dtpEndDate.Value = _Current.EndDate;
                // Once `Form_Load` has attached the `TextChanged` handlers, an empty name assigned
                // here also clears the matching ID in `Current`.
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
                cboAccount.Text = _Current.AccountName;
                // Type is stored one lower than the combo index. Type -1 selects the first item
                // and 2 selects the fourth. Type -2 gives index -1, which clears the selection,
                // and any other value throws.
                cboType.SelectedIndex = _Current.Type + 1;
                chkPosting.Checked = _Current.Posting;
            }
        }

        public PaymentDetail()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Handlers are attached only here. A `Current` assigned before the form loads fills the
        /// controls without any handler writing back into it.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            //部分控件在本窗体只是起到数据输入的作用，列表本身与窗体等同，无需显示，控件显示并提供鼠标点击输入
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboAccount.DropDownHeight = 1;

            //本窗体控件事件不放入设计器内，是为了便于管理
            cboOrganization.MouseClick += cboOrganization_MouseClick;
            cboEmployee.MouseClick += cboEmployee_MouseClick;
            cboAuditor.MouseClick += cboAuditor_MouseClick;
            cboAccount.MouseClick += cboAccount_MouseClick;
            chkPosting.CheckedChanged += chkPosting_CheckedChanged;
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            dtpBeginDate.ValueChanged += dtpBeginDate_ValueChanged;
            dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboEmployee.TextChanged += cboEmployee_TextChanged;
            cboAuditor.TextChanged += cboAuditor_TextChanged;
            cboAccount.TextChanged += cboAccount_TextChanged;
        }

        //当文本框里文字为空时，清除相应的实体内容
        private void cboAccount_TextChanged(object sender, EventArgs e)
        {
            // Only an empty box clears the stored values. Typing other text leaves the old ID and
            // name in place, so a new ID can come only from the selector popup.
            if (string.IsNullOrEmpty(cboAccount.Text))
            {
                Current.Account = string.Empty;
                Current.AccountName = string.Empty;
            }
        }

        //当文本框里文字为空时，清除相应的实体内容
        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboAuditor.Text))
            {
                Current.Auditor = string.Empty;
                Current.AuditorName = string.Empty;
            }
        }

        //当文本框里文字为空时，清除相应的实体内容
        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboEmployee.Text))
            {
                Current.Employee = string.Empty;
                Current.EmployeeName = string.Empty;
            }
        }

        //当文本框里文字为空时，清除相应的实体内容
        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                Current.Organization = string.Empty;
                Current.OrganizationName = string.Empty;
            }
        }

        //下面的代码用于简化书写，便于理解
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is the inverse of the setter's offset: index 0 gives -1 and index 3 gives 2.
            // With no selection, -1 - 1 stores -2. `TypeName` takes the shown item text.
            Current.Type = cboType.SelectedIndex - 1;
            Current.TypeName = cboType.Text;
        }
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            Current.EndDate = dtpEndDate.Value;
        }
        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            Current.BeginDate = dtpBeginDate.Value;
        }
        private void chkPosting_CheckedChanged(object sender, EventArgs e)
        {
            Current.Posting = chkPosting.Checked;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // No check is made on the dates or other fields before subscribers are told.
            if (Apply != null) Apply(sender, e);
        }

        private void cboAccount_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAccountSelector();
        }
        private void cboAuditor_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAuditorSelector();
        }
        private void cboEmployee_MouseClick(object sender, MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }
        private void cboOrganization_MouseClick(object sender, MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }

        private void ShowOrganizationSelector()
        {
            // The box's trimmed text is handed to the selector along with the entity type.
            Selector selector = new Selector(typeof(EntityBasisOrganization), cboOrganization.Text.Trim(), true);

            // The screen point computed here is fully overwritten below, so only the form's `Left`
            // and `Top` plus the combo's offsets decide where the popup appears.
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            // Right-aligns the popup with the combo box. For example, with form Left 100, combo
            // Left 92, Width 197 and a selector width of 300, X = 100 + 92 + 197 - 300 = 89.
            p.X = this.Left + cboOrganization.Left + cboOrganization.Width - selector.Width;
            selector.ItemSelected += (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
            {
                // Each selected item overwrites the previous one, so with several items selected
                // the last one that resolves to an entity wins.
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    // The tag must be exactly this organization type, not a subclass. Otherwise an
                    // `INode` tag supplies its wrapped entity, and any other tag is ignored.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        entity = (System.Entity.Organization.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        entity = (item.Tag as Client.Interface.INode).Entity;

                    if (entity != null)
                    {
                        Current.Organization = entity.ID;
                        Current.OrganizationName = entity.Name;
                        // Setting the text after the ID keeps the `TextChanged` handler from
                        // clearing it, because the text is non-empty.
                        cboOrganization.Text = entity.Name;
                    }
                }

                // The popup closes even when no selected item yielded an entity, leaving `Current`
                // unchanged.
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }
        private void ShowEmployeeSelector()
        {
            // Same pattern as the organization lookup, resolving employees and filling `Employee`
            // and `EmployeeName`.
            Selector selector = new Selector(typeof(EntityBasisEmployee), cboEmployee.Text.Trim(), true);

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            p.X = this.Left + cboEmployee.Left + cboEmployee.Width - selector.Width;
            selector.ItemSelected += (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    // Only an exact employee type or an `INode` wrapper is accepted here.
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                        entity = (System.Entity.Employee.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        entity = (item.Tag as Client.Interface.INode).Entity;

                    if (entity != null)
                    {
                        Current.Employee = entity.ID;
                        Current.EmployeeName = entity.Name;
                        cboEmployee.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }
        private void ShowAuditorSelector()
        {
            // Auditors are picked from user entities, and the IDs and names of those users are
            // what get stored.
            Selector selector = new Selector(typeof(EntityBasisUser), cboAuditor.Text.Trim(), true);

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            p.X = this.Left + cboAuditor.Left + cboAuditor.Width - selector.Width;
            selector.ItemSelected += (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    // Only an exact user type or an `INode` wrapper is accepted here.
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                        entity = (System.Entity.User.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        entity = (item.Tag as Client.Interface.INode).Entity;

                    if (entity != null)
                    {
                        Current.Auditor = entity.ID;
                        Current.AuditorName = entity.Name;
                        cboAuditor.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }
        private void ShowAccountSelector()
        {
            // Same lookup pattern for accounts, storing the account ID and name.
            Selector selector = new Selector(typeof(EntityBasisAccount), cboAccount.Text.Trim(), true);

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboAccount.Top + cboAccount.Height;
            p.X = this.Left + cboAccount.Left + cboAccount.Width - selector.Width;
            selector.ItemSelected += (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    // Only an exact account type or an `INode` wrapper is accepted here.
                    if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.Account.General))
                        entity = (System.Entity.ChartOfAccount.Account.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        entity = (item.Tag as Client.Interface.INode).Entity;

                    if (entity != null)
                    {
                        Current.Account = entity.ID;
                        Current.AccountName = entity.Name;
                        cboAccount.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };
            // The popup is owned by this form and placed at the point computed above.
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }
    }
}
