/*
 * A borderless popup that edits a voucher-detail report filter: a date range, organization,
 * employee, auditor, chart of account and a posting flag. Assigning Current copies the filter into
 * the controls, and control events, wired in Form_Load, write changes back into the same object.
 * Clicking a combo box opens a Selector popup under it instead of a dropdown list, and the chosen
 * entity's ID and name go into Current and the box text. OK raises Apply so the host can read
 * Current, and Cancel closes the form.
 */
using System;
using System.Windows.Forms;

using Client.Interface;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class VoucherDetail : Form
    {
        #region Events
        /// <summary>
        /// Raised from the OK button with that button's sender and event args, not the form. The
        /// form stays open, so the subscriber decides whether to close it.
        /// </summary>
        public event EventHandler Apply;

        /// <summary>
        /// Backing field that every event handler writes to directly, bypassing the lazy getter.
        /// Current must therefore be read or assigned a non-null value before the user edits
        /// anything.
        /// </summary>
        private System.Entity.Report.Voucher.Detail _Current;

        public System.Entity.Report.Voucher.Detail Current
        {
            get
            {
                // Lazily creates an empty filter, so the host always gets an object back even if
                // nothing was assigned.
                if (_Current == null)
                {
                    _Current = new System.Entity.Report.Voucher.Detail();
                }

                return _Current;
            }
            set
            {
                _Current = value;
                // Assigning null clears the field but leaves the controls showing the previous
                // values. The next read of Current then creates a fresh default object.
                if (_Current == null)
                {
                    return;
                }

                // If this runs after Form_Load, each control assignment fires its change handler,
                // which writes the same value back into _Current. DateTimePicker.Value throws if a
                // date lies outside the picker's MinDate/MaxDate.
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                // Only display names are pushed into the boxes. The matching IDs stay in the
                // object, and the boxes never hold them.
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboChartOfAccount.Text = _Current.ChartOfAccountName;
                this.chkPosting.Checked = _Current.Posting;
            }
        }
        #endregion
        #region Constructors
        public VoucherDetail()
        {
            this.InitializeComponent();
        }

        #endregion
        #region Methods
        private void Form_Load(object sender, EventArgs e)
        {
            // A height of 1 keeps the native list from showing any items, so the MouseClick
            // selector below acts as the only way to pick a value.
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboChartOfAccount.DropDownHeight = 1;

            this.cboOrganization.MouseClick += new MouseEventHandler(this.cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new MouseEventHandler(this.cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new MouseEventHandler(this.cboAuditor_MouseClick);
            this.cboChartOfAccount.MouseClick += new MouseEventHandler(this.cboAccount_MouseClick);

            // Handlers are attached here rather than in the constructor, so assigning Current
            // before the form loads only fills the controls and triggers no write-back.
            this.chkPosting.CheckedChanged += new EventHandler(this.chkPosting_CheckedChanged);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.dtpBeginDate.ValueChanged += new EventHandler(this.dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new EventHandler(this.dtpEndDate_ValueChanged);
            this.cboOrganization.TextChanged += new EventHandler(this.cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(this.cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new EventHandler(this.cboAuditor_TextChanged);
            this.cboChartOfAccount.TextChanged += new EventHandler(this.cboChartOfAccount_TextChanged);
        }

        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            // Only an emptied box changes the filter, clearing both ID and name. Typing non-empty
            // text changes nothing in _Current; a real auditor is set only through the selector.
            if (string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                this._Current.Auditor = string.Empty;
                this._Current.AuditorName = string.Empty;
            }
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this._Current.Employee = string.Empty;
                this._Current.EmployeeName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this._Current.Organization = string.Empty;
                this._Current.OrganizationName = string.Empty;
            }
        }

        private void cboChartOfAccount_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboChartOfAccount.Text))
            {
                this._Current.ChartOfAccount = string.Empty;
                this._Current.ChartOfAccountName = string.Empty;
            }
        }

        /// <summary>
        /// Copies the picked date straight into the filter. Nothing here checks that EndDate is not
        /// earlier than BeginDate.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            this._Current.EndDate = this.dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            this._Current.BeginDate = this.dtpBeginDate.Value;
        }

        private void chkPosting_CheckedChanged(object sender, EventArgs e)
        {
            this._Current.Posting = this.chkPosting.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply != null)
            {
                Apply(sender, e);
            }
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

        private void ShowOrganizationSelector()
        {
            // The trimmed box text is passed to the selector as its starting text.
            var selector = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);

            // Both coordinates returned by PointToScreen are overwritten below, so the point is
            // simply the form's Left/Top plus the combo's offsets. Example: form at (100, 50),
            // combo Top 165 and Height 20, gives Y = 235. Left 87 and Width 197 with a selector
            // width of 300 give X = 100 + 87 + 197 - 300 = 84, so the popup's right edge lines up
            // with the combo's right edge, just below it.
            var point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            point.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            point.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - selector.Width;

            selector.ItemSelected += selected =>
            {
                // Every selected item is processed in order, so with several selections the last
                // one that yields an entity wins.
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    // An exact-type check handles a plain organization entity. A tree node falls
                    // back to the entity it wraps, and any other tag is ignored.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        entity = item.Tag as System.Entity.Organization.General;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        // Writes through the Current getter, which creates the object if needed,
                        // then sets the box text. Setting the text fires TextChanged, but that
                        // handler only acts on empty text.
                        this.Current.Organization = entity.ID;
                        this.Current.OrganizationName = entity.Name;
                        this.cboOrganization.Text = entity.Name;
                    }
                }

                // The popup is closed after the loop even when no item produced an entity.
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowEmployeeSelector()
        {
            // Same flow as the organization selector, but for employees. It fills Employee and
            // EmployeeName.
            var selector = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);

            var point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            point.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
            point.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - selector.Width;

            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        entity = item.Tag as System.Entity.Employee.General;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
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
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowAuditorSelector()
        {
            // Same pattern, with auditors chosen from users. The result is stored in Auditor and
            // AuditorName.
            var selector = new Selector(typeof(UI.Win.Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);

            var point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            point.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
            point.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - selector.Width;

            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                    {
                        entity = item.Tag as System.Entity.User.General;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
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
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowAccountSelector()
        {
            // Same pattern for chart-of-account entries. The result goes into ChartOfAccount and
            // ChartOfAccountName.
            var selector = new Selector(typeof(UI.Win.Folders.EntityBasisChartOfAccount), this.cboChartOfAccount.Text.Trim(), true);

            var point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            point.Y = this.Top + this.cboChartOfAccount.Top + this.cboChartOfAccount.Height;
            point.X = this.Left + this.cboChartOfAccount.Left + this.cboChartOfAccount.Width - selector.Width;

            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.General))
                    {
                        entity = item.Tag as System.Entity.ChartOfAccount.General;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        this.Current.ChartOfAccount = entity.ID;
                        this.Current.ChartOfAccountName = entity.Name;
                        this.cboChartOfAccount.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        #endregion
    }
}
