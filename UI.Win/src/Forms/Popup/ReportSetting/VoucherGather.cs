/*
 * Keeps a voucher summary report setting, a Gather object, in step with a borderless form of date
 * pickers, combo boxes and check boxes. Assigning Current copies its values into the controls.
 * Once the form has loaded, each control's change handler writes edits straight back into that
 * same object, so edits land in it live rather than being copied on OK. The combo boxes do not use
 * their own lists: a click opens a Selector popup over organizations, employees, users or
 * chart-of-account entries, and a pick stores the chosen entity's ID and name. OK raises Apply;
 * Cancel only closes the form.
 */
using System;
using System.Windows.Forms;
using System.Entity;
using Client.Interface;
using UI.Win.Forms.Popup;
namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class VoucherGather : Form
    {
        public VoucherGather()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing field shared by the property and the change handlers. The handlers write to the
        /// field directly rather than through Current, so they depend on it having been created by
        /// an earlier read or assignment of Current.
        /// </summary>
        private System.Entity.Report.Voucher.Gather _Current;
        public System.Entity.Report.Voucher.Gather Current
        {
            get
            {
                // Lazily creates an empty Gather on the first read, so reading Current never
                // yields null; the selector callbacks rely on this by going through the property.
                if (_Current == null)
                    _Current = new System.Entity.Report.Voucher.Gather();
                return _Current;
            }
            set
            {
                _Current = value;
                // A null assignment clears the field but leaves the controls showing their
                // previous values; the next read of Current then creates a fresh, empty Gather.
                if (_Current == null)
                    return;
                // Before Load the change handlers are not yet attached, so nothing is written
                // back. After Load, each assignment that actually changes a control raises its
                // handler, which stores the same value back into _Current.
                this.dtpBeginDate.Value = this._Current.BeginDate;
                this.dtpEndDate.Value = this._Current.EndDate;

                // Only display names go into the combo boxes. The IDs stay in the object and
                // change only when a selector pick is made or when a combo's text becomes empty.
                cboOrganization.Text = this._Current.OrganizationName;
                cboEmployee.Text = this._Current.EmployeeName;
                cboAuditor.Text = this._Current.AuditorName;
                cboChartOfAccount.Text = this._Current.ChartOfAccountName;

                chkOrganization.Checked = this._Current.ByOrganization;
                chkEmployee.Checked = this._Current.ByEmployee;
                chkAuditor.Checked = this._Current.ByAuditor;
                chkChartOfAccount.Checked = this._Current.ByChartOfAccount;

                chkPosting.Checked = this._Current.Posting;

            }
        }
        /// <summary>
        /// Raised by the OK button, passing the button as sender along with its click arguments;
        /// the form does not close itself on OK.
        /// </summary>
        public event EventHandler Apply;

        #region  事件
        private void Form_Load(object sender, EventArgs e)
        {
            // A drop-down height of one pixel leaves the native list practically invisible, so a
            // click on a combo in effect shows only the Selector popup wired below.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboChartOfAccount.DropDownHeight = 1;

            //绑定事件
            this.cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            this.cboChartOfAccount.MouseClick += new MouseEventHandler(cboAccount_MouseClick);

            this.chkPosting.CheckedChanged += new EventHandler(chkPosting_CheckedChanged);

            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            // Handlers are attached at Load rather than in the constructor, which is why values
            // pushed in by the Current setter before the form loads do not echo back into the
            // object.
            this.dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);

            this.chkChartOfAccount.CheckedChanged += new EventHandler(chkChartOfAccount_CheckedChanged);
            this.chkAuditor.CheckedChanged += new EventHandler(chkAuditor_CheckedChanged);
            this.chkEmployee.CheckedChanged += new EventHandler(chkEmployee_CheckedChanged);
            this.chkOrganization.CheckedChanged += new EventHandler(chkOrganization_CheckedChanged);

            this.cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);
            this.cboChartOfAccount.TextChanged += new EventHandler(cboChartOfAccount_TextChanged);
        }

        private void cboChartOfAccount_TextChanged(object sender, EventArgs e)
        {
            // Only an empty text clears the stored ID and name. Typing a non-empty name leaves the
            // previous ID in place, so free text never selects an entity. For example, erasing the
            // account box empties both ChartOfAccount and ChartOfAccountName.
            if (string.IsNullOrEmpty(this.cboChartOfAccount.Text))
            {
                this._Current.ChartOfAccount = string.Empty;
                this._Current.ChartOfAccountName = string.Empty;
            }
        }

        /// <summary>
        /// Same rule as the chart-of-account box: clearing the text drops both the auditor ID and
        /// the auditor name.
        /// </summary>
        void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                this._Current.Auditor = string.Empty;
                this._Current.AuditorName = string.Empty;
            }
        }

        void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this._Current.Employee = string.Empty;
                this._Current.EmployeeName = string.Empty;
            }
        }

        void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this._Current.Organization = string.Empty;
                this._Current.OrganizationName = string.Empty;
            }
        }
        #endregion
        #region  事件处理
        private void chkOrganization_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box is mirrored straight into its By flag, independent of whether the
            // matching combo box holds a value.
            this._Current.ByOrganization = this.chkOrganization.Checked;
        }
        private void chkEmployee_CheckedChanged(object sender, EventArgs e)
        {
            this._Current.ByEmployee = this.chkEmployee.Checked;
        }
        private void chkAuditor_CheckedChanged(object sender, EventArgs e)
        {
            this._Current.ByAuditor = this.chkAuditor.Checked;
        }
        private void chkChartOfAccount_CheckedChanged(object sender, EventArgs e)
        {
            this._Current.ByChartOfAccount = this.chkChartOfAccount.Checked;
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            // The end date is stored exactly as picked, independently of the begin date.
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
            // Closing undoes nothing: edits already written into Current by the change handlers
            // remain there, and Apply is not raised.
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The null check skips raising Apply when nothing has subscribed.
            if (Apply != null)
                Apply(sender, e);
        }

        #endregion
        #region  集成弹出选择窗口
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
            // Builds a Selector over the organization folder, seeded with the trimmed combo text,
            // and shows it through the program-wide popup helper, anchored under the combo box.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            // Both axes of this screen point are overwritten below, so only the next two lines
            // decide the position.
            System.Drawing.Point showPoint = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            // Y puts the popup just under the combo: the form's top, plus the combo's offset, plus
            // the combo's height.
            showPoint.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            // X right-aligns the popup with the combo's right edge. With the form at Left 100, a
            // combo at Left 90 with Width 148, and a selector 300 wide, X is 100 + 90 + 148 - 300
            // = 38.
            showPoint.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((selected)
                =>
                {
                    // Every selected item is processed in turn, so when several are picked, the
                    // last one with a usable entity wins.
                    foreach (ListViewItem item in selected)
                    {
                        System.Entity.General entity = null;
                        // The exact-type test matches only an organization entity itself. Any
                        // other tag is used only if it implements INode, whose Entity is taken;
                        // anything else is skipped.
                        if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        {
                            entity = (System.Entity.Organization.General)item.Tag;
                        }
                        else if (item.Tag is INode)
                        {
                            entity = (item.Tag as INode).Entity;
                        }
                        if (entity != null)
                        {
                            // Writing through Current creates the setting if it does not exist
                            // yet. The ID and name are stored before the combo text changes, so
                            // the TextChanged handler this raises has nothing to clear unless the
                            // name is empty.
                            Current.Organization = entity.ID;
                            Current.OrganizationName = entity.Name;
                            this.cboOrganization.Text = entity.Name;
                        }
                    }
                    // The popup is closed after the loop whether or not any item produced an
                    // entity.
                    Program.PopupWindowHelper().ClosePopup();
                });
            // The popup is shown for this form at the computed point; the callback above runs
            // later, when the user picks.
            Program.PopupWindowHelper().ShowPopup(this, selector, showPoint);
        }
        private void ShowEmployeeSelector()
        {
            // Same flow as the organization selector, but over employees, filling Employee and
            // EmployeeName.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);
            System.Drawing.Point showPoint = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            showPoint.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
            showPoint.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((selected)
                =>
                {
                    foreach (ListViewItem item in selected)
                    {
                        System.Entity.General entity = null;
                        if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                        {
                            entity = (System.Entity.Employee.General)item.Tag;
                        }
                        else if (item.Tag is INode)
                        {
                            entity = (item.Tag as INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.Employee = entity.ID;
                            Current.EmployeeName = entity.Name;
                            this.cboEmployee.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                });
            Program.PopupWindowHelper().ShowPopup(this, selector, showPoint);
        }

        private void ShowAuditorSelector()
        {
            // Auditors are picked from the user folder, so a usable tag is either exactly a user
            // entity or an INode.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);
            System.Drawing.Point showPoint = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            showPoint.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
            showPoint.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((selected)
                =>
                {
                    foreach (ListViewItem item in selected)
                    {
                        System.Entity.General entity = null;
                        if (item.Tag.GetType() == typeof(System.Entity.User.General))
                        {
                            entity = (System.Entity.User.General)item.Tag;
                        }
                        else if (item.Tag is INode)
                        {
                            entity = (item.Tag as INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.Auditor = entity.ID;
                            Current.AuditorName = entity.Name;
                            this.cboAuditor.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                });
            Program.PopupWindowHelper().ShowPopup(this, selector, showPoint);
        }
        private void ShowAccountSelector()
        {
            // Chart-of-account variant of the same flow: a pick fills ChartOfAccount and
            // ChartOfAccountName and shows the name in the combo.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisChartOfAccount), this.cboChartOfAccount.Text.Trim(), true);
            System.Drawing.Point showPoint = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            showPoint.Y = this.Top + this.cboChartOfAccount.Top + this.cboChartOfAccount.Height;
            showPoint.X = this.Left + this.cboChartOfAccount.Left + this.cboChartOfAccount.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((selected)
                =>
                {
                    foreach (ListViewItem item in selected)
                    {
                        System.Entity.General entity = null;
                        if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.General))
                        {
                            entity = (System.Entity.ChartOfAccount.General)item.Tag;
                        }
                        else if (item.Tag is INode)
                        {
                            entity = (item.Tag as INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.ChartOfAccount = entity.ID;
                            Current.ChartOfAccountName = entity.Name;
                            this.cboChartOfAccount.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                });
            Program.PopupWindowHelper().ShowPopup(this, selector, showPoint);
        }
        #endregion
    }
}
