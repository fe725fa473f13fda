/*
 * Shows a document's header and writes the user's edits back into the assigned entity. The
 * TransactionData setter fills the controls while _Filling is set, so the change handlers attached
 * in Load write nothing during filling. After that, each edit updates _Entity and raises
 * AutoValidateChanged for the host. The department and handler combos keep their native list one
 * pixel high, and a popup Selector placed under the combo supplies the value. A pick writes both
 * the ID and the name, then sets the combo text under _Filling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Win.Forms.Popup;

namespace UI.Win.Forms.Panels
{
    /// <summary>
    /// 开单信息: the header every document has (System.Entity.Transaction.General): date,
    /// department, handler and remark, with the number and the audit shown read-only. The document
    /// editors host it on their pgTransaction page and compare these fields in their Dirty.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class pnlTransaction : UserControl
    {
        #region Private Properties

        /// <summary>
        /// Null until TransactionData is set, and every handler returns early while it is null. The
        /// handlers write into this object directly.
        /// </summary>
        private System.Entity.Transaction.General _Entity;

        /// <summary>
        /// True while TransactionData fills the controls, so that filling writes nothing back.
        /// </summary>
        private bool _Filling;

        /// <summary>
        /// True between KeyDown and KeyUp in a combo, so only typing opens the selector.
        /// </summary>
        private bool _Typing;

        #endregion

        #region Constructor

        public pnlTransaction()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Write-only. Fills the controls from the document; later edits are written into it and
        /// raise AutoValidateChanged.
        /// </summary>
        public System.Entity.Transaction.General TransactionData
        {
            // The value must not be null, because its members are read without a check.
            set
            {
                _Entity = value;
                // Setting control text raises TextChanged once the handlers are attached. Without
                // this guard, an empty OrganizationName would make cboOrganization_TextChanged
                // clear Organization as well. The finally block resets the flag even if a setter
                // throws.
                _Filling = true;
                try
                {
                    txtNO.Text = _Entity.NO;
                    // DateTimePicker refuses dates before its MinDate (1753); an unset date shows as today.
                    dtpDatetime.Value = _Entity.Datetime < dtpDatetime.MinDate ? DateTime.Today : _Entity.Datetime;
                    cboOrganization.Text = _Entity.OrganizationName;
                    cboEmployee.Text = _Entity.EmployeeName;
                    txtAuditor.Text = _Entity.AuditorName;
                    chkApproved.Checked = _Entity.Approved;
                    txtComment.Text = _Entity.Comment;
                    // A posted or approved document keeps its header.
                    bool editable = !_Entity.Posting && !_Entity.Approved;
                    // For example, Posting false and Approved true gives editable false. The
                    // comment box is not covered here and stays editable.
                    dtpDatetime.Enabled = editable;
                    cboOrganization.Enabled = editable;
                    cboEmployee.Enabled = editable;
                }
                finally
                {
                    _Filling = false;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Handlers are attached here, after InitializeComponent has run, so the designer's initial
        /// values raise nothing.
        /// </summary>
        private void pnlTransaction_Load(object sender, EventArgs e)
        {
            // The approval is made by the audit command, not here.
            chkApproved.Enabled = false;
            dtpDatetime.ValueChanged += dtpDatetime_ValueChanged;
            txtComment.TextChanged += txtComment_TextChanged;
            // A one-pixel list hides the native items so the popup selector takes their place.
            cboOrganization.DropDownHeight = 1;
            cboOrganization.Click += cboOrganization_Click;
            cboOrganization.KeyDown += cbo_KeyDown;
            cboOrganization.KeyUp += cbo_KeyUp;
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboEmployee.DropDownHeight = 1;
            cboEmployee.Click += cboEmployee_Click;
            cboEmployee.KeyDown += cbo_KeyDown;
            cboEmployee.KeyUp += cbo_KeyUp;
            cboEmployee.TextChanged += cboEmployee_TextChanged;
        }

        /// <summary>
        /// Runs for every change of the picker's value, and the host then checks its Dirty state
        /// again.
        /// </summary>
        private void dtpDatetime_ValueChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Datetime = dtpDatetime.Value;
            OnAutoValidateChanged(e);
        }

        private void txtComment_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Comment = txtComment.Text;
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// A single flag is shared by both combos; KeyUp resets it.
        /// </summary>
        private void cbo_KeyDown(object sender, KeyEventArgs e)
        {
            _Typing = true;
        }

        private void cbo_KeyUp(object sender, KeyEventArgs e)
        {
            _Typing = false;
        }

        #endregion

        #region 部门

        private void cboOrganization_Click(object sender, EventArgs e)
        {
            // With a one-pixel list, clicking the arrow drops an empty strip, and the selector
            // appears in its place.
            if (cboOrganization.DroppedDown) ShowOrganizationSelector();
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            // Only blank text clears the department. Partial typing leaves the old ID and name in
            // the entity until an item is picked.
            if (_Filling || _Entity == null) return;
            // Blank text clears the department.
            if (string.IsNullOrEmpty(cboOrganization.Text.Trim()))
            {
                _Entity.Organization = string.Empty;
                _Entity.OrganizationName = string.Empty;
                OnAutoValidateChanged(e);
            }
            // Tying the drop to _Typing keeps code-driven text changes from dropping the list.
            if (_Typing) cboOrganization.DroppedDown = true;
        }

        private void ShowOrganizationSelector()
        {
            cboOrganization.DropDownHeight = 1;
            UI.Win.Forms.Popup.Selector s = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), false);
            // Takes the combo's bottom-left corner, for example (135, 73+20=93), and converts it
            // to screen coordinates.
            Point p = PointToScreen(new Point(cboOrganization.Left, cboOrganization.Top + cboOrganization.Height));
            // Aligns the popup's right edge with the combo's. For a 400-pixel-wide selector, X
            // becomes screen(135) + 256 - 400, so the right edge lands at screen(391).
            p.X += cboOrganization.Width - s.Width;
            s.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    // Exact type equality, so subclasses and untagged items are skipped. If
                    // several items match, each one overwrites the last, and the last one wins.
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        System.Entity.Organization.General organization = (System.Entity.Organization.General)item.Tag;
                        _Entity.Organization = organization.ID;
                        _Entity.OrganizationName = organization.Name;
                        // The guard keeps the name just set from being treated as typing or as a
                        // blanking; a single AutoValidateChanged follows.
                        _Filling = true;
                        cboOrganization.Text = organization.Name;
                        _Filling = false;
                        OnAutoValidateChanged(EventArgs.Empty);
                    }
                }
                // The popup closes even when no item matched.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), s, p);
        }

        #endregion

        #region 经办人

        private void cboEmployee_Click(object sender, EventArgs e)
        {
            if (cboEmployee.DroppedDown) ShowEmployeeSelector();
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            // Same blank-text rule as the department; partial text keeps the previous employee.
            if (string.IsNullOrEmpty(cboEmployee.Text.Trim()))
            {
                _Entity.Employee = string.Empty;
                _Entity.EmployeeName = string.Empty;
                OnAutoValidateChanged(e);
            }
            if (_Typing) cboEmployee.DroppedDown = true;
        }

        private void ShowEmployeeSelector()
        {
            cboEmployee.DropDownHeight = 1;
            // Same placement as the department selector: it opens below the combo, right-aligned
            // with it.
            UI.Win.Forms.Popup.Selector s = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisEmployee), cboEmployee.Text.Trim(), false);
            Point p = PointToScreen(new Point(cboEmployee.Left, cboEmployee.Top + cboEmployee.Height));
            p.X += cboEmployee.Width - s.Width;
            s.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    // Only items whose Tag is exactly Employee.General are taken; with several
                    // selected, the last one wins.
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        System.Entity.Employee.General employee = (System.Entity.Employee.General)item.Tag;
                        _Entity.Employee = employee.ID;
                        _Entity.EmployeeName = employee.Name;
                        // Keeps cboEmployee_TextChanged from acting on the text set here.
                        _Filling = true;
                        cboEmployee.Text = employee.Name;
                        _Filling = false;
                        OnAutoValidateChanged(EventArgs.Empty);
                    }
                }
                // Closes the popup whether or not an employee was picked.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), s, p);
        }

        #endregion
    }
}
