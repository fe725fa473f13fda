/*
 * Lets the user edit a report setting's date range and four looked-up references (organization,
 * employee, auditor, chart of account), then hands the result to whoever listens on Apply. Current
 * holds the ReportSettingData being edited: assigning it copies its fields into the controls, and
 * the event handlers write user changes straight back into that same object. The combo boxes do
 * not use their own lists; a click opens a Selector popup for the matching entity type, and a
 * chosen item stores its ID and name in Current. All handlers are attached in Form_Load, so
 * control changes made before the form loads do not reach Current.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Entity;
using System.Entity.Organization;
using UI.Win.Documents;
using UI.Win.Reports;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting {
    public partial class ReportSettingForm3 : Form {

        #region Current

        /// <summary>
        /// Backing object shared by the property, the TextChanged and ValueChanged handlers and the
        /// selector callbacks; all of them edit it in place.
        /// </summary>
        private System.Entity.Report.ReportSettingData   _Current;
        public  System.Entity.Report.ReportSettingData    Current {
            get {
                // Lazy creation means reading Current never returns null, even after null was
                // assigned.
                if (null == _Current) _Current = new System.Entity.Report.ReportSettingData();
                return _Current;
            }
            set {
                _Current                = value;
                // Assigning null leaves the controls showing their previous values; the next read
                // of Current then creates a fresh, empty object.
                if (null == _Current) return;
                // If the form is already loaded, these assignments raise the change handlers, so a
                // null or empty name here also clears the matching ID in _Current.
                dtpBeginDate.Value      = _Current.BeginDate;
                dtpEndDate.Value        = _Current.EndDate;
                cboOrganization.Text    = _Current.OrganizationName;
                cboEmployee.Text        = _Current.EmployeeName;
                cboAuditor.Text         = _Current.AuditorName;
                cboChartOfAccount.Text  = _Current.ChartOfAccountName;
            }
        }

        #endregion

        #region Define event...


        public event EventHandler   Apply;                 //应用方法

        #endregion

        #region Init...     ..

        /// <summary>
        /// Only the designer layout is built here; behaviour is wired later in Form_Load.
        /// </summary>
        public ReportSettingForm3() {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e) {
            // A one-pixel list height keeps the combo's own drop-down from showing anything
            // useful, so the mouse click below is what picks a value.
            cboOrganization.DropDownHeight      = 1;
            cboEmployee.DropDownHeight          = 1;
            cboAuditor.DropDownHeight           = 1;
            cboChartOfAccount.DropDownHeight    = 1;

            cboOrganization.MouseClick          += this.cboOrganization_MouseClick;
            cboEmployee.MouseClick              += this.cboEmployee_MouseClick;
            cboAuditor.MouseClick               += this.cboAuditor_MouseClick;
            cboChartOfAccount.MouseClick        += this.cboAccount_MouseClick;

            // OK does not close the form; closing is left to the Apply subscriber or the Cancel
            // button.
            btnOK.Click                         += this.btnOK_Click;
            btnCancel.Click                     += this.btnCancel_Click;

            dtpBeginDate.ValueChanged           += this.dtpBeginDate_ValueChanged;
            dtpEndDate.ValueChanged             += this.dtpEndDate_ValueChanged;

            // These handlers only react to empty text; typing a name by hand changes neither the
            // stored ID nor the stored name.
            cboOrganization.TextChanged         += this.cboOrganization_TextChanged;
            cboEmployee.TextChanged             += this.cboEmployee_TextChanged;
            cboAuditor.TextChanged              += this.cboAuditor_TextChanged;
            cboChartOfAccount.TextChanged       += this.cboChartOfAccount_TextChanged;
        }

        void cboAuditor_TextChanged(object sender, EventArgs e) {
            // Empty text means the user cleared the field, so both the ID and the display name are
            // reset to keep them in step.
            if (string.IsNullOrEmpty(cboAuditor.Text)) {
                _Current.Auditor    = string.Empty;
                _Current.AuditorName = string.Empty;
            }
        }

        void cboEmployee_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboEmployee.Text)) {
                _Current.Employee    = string.Empty;
                _Current.EmployeeName = string.Empty;
            }
        }

        void cboChartOfAccount_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboChartOfAccount.Text)) {
                _Current.ChartOfAccount        = string.Empty;
                _Current.ChartOfAccountName    = string.Empty;
            }
        }

        void cboOrganization_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboOrganization.Text)) {
                _Current.Organization        = string.Empty;
                _Current.OrganizationName    = string.Empty;
            }
        }

        /// <summary>
        /// Dates are copied on every change, so Current always matches the pickers without waiting
        /// for OK.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e) {
            _Current.EndDate        = dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e) {
            _Current.BeginDate        = dtpBeginDate.Value;
        }

        #endregion

        #region Events...

        /// <summary>
        /// Closing does not roll back Current, because the handlers have already written each edit
        /// into it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // The OK button is passed on as sender; the subscriber is expected to read Current for
            // the chosen values.
            if (null != this.Apply) this.Apply(sender, e);
        }

        /// <summary>
        /// Each click opens a new selector, even if one was opened before.
        /// </summary>
        private void cboAccount_MouseClick(object sender, MouseEventArgs e) {
            ShowAccountSelector();
        }

        private void cboAuditor_MouseClick(object sender, MouseEventArgs e) {
            ShowAuditorSelector();
        }

        private void cboEmployee_MouseClick(object sender, MouseEventArgs e) {
            ShowEmployeeSelector();
        }

        private void cboOrganization_MouseClick(object sender, MouseEventArgs e) {
            ShowOrganizationSelector();
        }

        #endregion

        #region Action...

        private void ShowOrganizationSelector() {
            Type type                               = typeof(EntityBasisOrganization);
            // The combo's current text, trimmed, is passed to the selector along with the entity
            // type.
            Selector selector                       = new Selector(type, cboOrganization.Text.Trim(), true);
            // The converted point is fully overwritten below, so the popup position is Left/Top
            // plus the combo's offsets. Example: Left 100, Top 50, combo at (87,165) sized 198x20,
            // selector width 300 gives Y = 50+165+20 = 235 and X = 100+87+198-300 = 85, placing
            // the popup under the combo with their right edges aligned.
            Point point                             = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y                                 = this.Top + cboOrganization.Top + cboOrganization.Height;
            point.X                                 = this.Left + cboOrganization.Left + cboOrganization.Width - selector.Width;

            selector.ItemSelected                   += delegate(ListView.SelectedListViewItemCollection selected) {
                // Every selected item is applied in turn, so with several selected the last one
                // that resolves to an entity wins.
                foreach (ListViewItem tem in selected) {
                    System.Entity.General node      = null;
                    // A tag whose exact type is the organization General is used directly;
                    // otherwise a tree node tag supplies its Entity. Any other tag is ignored.
                    if (tem.Tag.GetType() == typeof(System.Entity.Organization.General)) node = (System.Entity.Organization.General)tem.Tag;
                    else if (tem.Tag is Client.Interface.INode) node = (tem.Tag as Client.Interface.INode).Entity;
                    if (node != null) {
                        this.Current.Organization        = node.ID;
                        this.Current.OrganizationName    = node.Name;
                        // Text is set after the ID and name; because the TextChanged handler
                        // clears both when text is empty, an entity with an empty name leaves both
                        // fields empty.
                        cboOrganization.Text              = node.Name;
                    }
                }
                // The popup is closed even when no selected item resolved to an entity, leaving
                // Current unchanged.
                Program.PopupWindowHelper().ClosePopup();
            };

            // The callback above must be attached before the popup is shown so the first selection
            // is caught.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same flow as the organization selector, but for employees, writing Employee and
        /// EmployeeName.
        /// </summary>
        private void ShowEmployeeSelector() {
            Type type                               = typeof(EntityBasisEmployee);
            Selector selector                       = new Selector(type, cboEmployee.Text.Trim(), true);
            Point point                             = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y                                 = this.Top + cboEmployee.Top + cboEmployee.Height;
            point.X                                 = this.Left + cboEmployee.Left + cboEmployee.Width - selector.Width;

            selector.ItemSelected                   += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem tem in selected) {
                    System.Entity.General node      = null;
                    if (tem.Tag.GetType() == typeof(System.Entity.Employee.General)) node = (System.Entity.Employee.General)tem.Tag;
                    else if (tem.Tag is Client.Interface.INode) node = (tem.Tag as Client.Interface.INode).Entity;
                    if (node != null) {
                        this.Current.Employee        = node.ID;
                        this.Current.EmployeeName    = node.Name;
                        cboEmployee.Text              = node.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Auditors are picked from the user entity list, and the result goes into Auditor and
        /// AuditorName.
        /// </summary>
        private void ShowAuditorSelector() {
            Type type                               = typeof(EntityBasisUser);
            Selector selector                       = new Selector(type, cboAuditor.Text.Trim(), true);
            Point point                             = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y                                 = this.Top + cboAuditor.Top + cboAuditor.Height;
            point.X                                 = this.Left + cboAuditor.Left + cboAuditor.Width - selector.Width;

            selector.ItemSelected                   += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem tem in selected) {
                    System.Entity.General node      = null;
                    if (tem.Tag.GetType() == typeof(System.Entity.User.General)) node = (System.Entity.User.General)tem.Tag;
                    else if (tem.Tag is Client.Interface.INode) node = (tem.Tag as Client.Interface.INode).Entity;
                    if (node != null) {
                        this.Current.Auditor        = node.ID;
                        this.Current.AuditorName    = node.Name;
                        cboAuditor.Text              = node.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same flow for the chart of account; results go into ChartOfAccount and
        /// ChartOfAccountName.
        /// </summary>
        private void ShowAccountSelector() {
            Type type                               = typeof(EntityBasisChartOfAccount);
            Selector selector                       = new Selector(type, cboChartOfAccount.Text.Trim(), true);
            Point point                             = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y                                 = this.Top + cboChartOfAccount.Top + cboChartOfAccount.Height;
            point.X                                 = this.Left + cboChartOfAccount.Left + cboChartOfAccount.Width - selector.Width;

            selector.ItemSelected                   += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem tem in selected) {
                    System.Entity.General node      = null;
                    // Only a tag of exactly the chart-of-account General type is cast; other types
                    // go through the tree node check.
                    if (tem.Tag.GetType() == typeof(System.Entity.ChartOfAccount.General)) node = (System.Entity.ChartOfAccount.General)tem.Tag;
                    else if (tem.Tag is Client.Interface.INode) node = (tem.Tag as Client.Interface.INode).Entity;
                    if (node != null) {
                        this.Current.ChartOfAccount        = node.ID;
                        this.Current.ChartOfAccountName    = node.Name;
                        cboChartOfAccount.Text              = node.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            // Shown relative to this form, so the popup position depends on the form's current
            // Left and Top.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        #endregion

    }
}
