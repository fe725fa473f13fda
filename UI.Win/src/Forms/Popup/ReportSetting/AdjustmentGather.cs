/*
 * Edits a set of report criteria held in a Gather object exposed as Current, inside a borderless,
 * slightly transparent popup form. Assigning Current copies its dates, names, batch number and
 * flags into the controls. Form_Load then wires handlers so that each control edit writes straight
 * back into that same object; there is no separate save step. The organization, employee, auditor,
 * warehouse and item combos open a Selector popup on click, and a choice there stores both the ID
 * and the display name. OK raises Apply so the caller can read Current, while Cancel only closes
 * the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Client.Interface;
using System.Entity.Report;
using System.Entity;
using System.Entity.Organization;
using System.Entity.Employee;
using System.Entity.Repertory;
using System.Entity.Item;
using UI.Win.Folders;
namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class AdjustmentGather : Form
    {
        #region Event

        /// <summary>
        /// Raised by the OK button with the button as sender. The form stays open, so subscribers
        /// read Current and decide whether to close it.
        /// </summary>
        public event EventHandler Apply;

        #endregion

        /// <summary>
        /// Stays null until the setter assigns it or Current is first read. The combo TextChanged
        /// handlers use this field directly rather than going through Current.
        /// </summary>
        System.Entity.Report.Adjustment.Gather _Current;
        public System.Entity.Report.Adjustment.Gather Current
        {
            // Creates an empty Gather on first read, so later reads and the handlers that write
            // through Current all share one instance.
            get
            {
                if (_Current == null)
                {
                    _Current = new System.Entity.Report.Adjustment.Gather();
                }
                return _Current;
            }
            set
            {
                _Current = value;
                // Assigning null stores null and leaves the controls showing their old values. The
                // next read of Current then returns a fresh empty Gather, not those values.
                if (_Current == null)
                {
                    return;
                }
                // Once Form_Load has attached the handlers, each control whose value changes here
                // raises its handler, which writes back into this same object. For example, a PN
                // of " A1 " comes back from cboPN_TextChanged as "A1".
                dtpBeginDate.Value = _Current.BeginDate;
                dtpEndDate.Value = _Current.EndDate;
                // Only names are shown; the matching IDs stay in the object. After Form_Load, an
                // empty name that blanks a non-empty combo also makes that combo's TextChanged
                // handler clear the ID.
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
                cboRepertory.Text = _Current.RepertoryName;
                cboItem.Text = _Current.ItemName;
                cboPN.Text = _Current.PN;
                chkPosting.Checked = _Current.Posting;

                chkOrganization.Checked = _Current.ByOrganization;
                chkEmployee.Checked = _Current.ByEmployee;
                chkAuditor.Checked = _Current.ByAuditor;
                chkRepertory.Checked = _Current.ByRepertory;
                chkItem.Checked = _Current.ByItem;
            }
        }

        /// <summary>
        /// Only builds the controls. Handlers are attached in Form_Load, so a Current assigned
        /// before the form loads fills the controls without any write-back.
        /// </summary>
        public AdjustmentGather()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down leaves no room for list items, so the MouseClick selector is
            // the way to pick a value. cboPN is left out and stays a free-text field.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            // 控件事件
            cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            cboRepertory.MouseClick += new MouseEventHandler(cboRepertory_MouseClick);
            cboItem.MouseClick += new MouseEventHandler(cboItem_MouseClick);
            chkPosting.CheckedChanged += new EventHandler(chkPosting_CheckedChanged);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
            cboPN.TextChanged += new EventHandler(cboPN_TextChanged);

            // Each summary checkbox copies its state into the matching By flag of Current.
            chkOrganization.CheckedChanged += new EventHandler(chkOrganization_CheckedChanged);
            chkEmployee.CheckedChanged += new EventHandler(chkEmployee_CheckedChanged);
            chkAuditor.CheckedChanged += new EventHandler(chkAuditor_CheckedChanged);
            chkRepertory.CheckedChanged += new EventHandler(chkRepertory_CheckedChanged);
            chkItem.CheckedChanged += new EventHandler(chkItem_CheckedChanged);

            // On these five combos, TextChanged only handles clearing; a selection arrives through
            // the selector handlers instead.
            cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);
            cboRepertory.TextChanged += new EventHandler(cboRepertory_TextChanged);
            cboItem.TextChanged += new EventHandler(cboItem_TextChanged);
        }
        /// <summary>
        /// Clearing the text is the only way typed input reaches the object: empty text blanks both
        /// Item and ItemName. Non-empty typed text is not stored, so the ID and name change only
        /// through ShowItemSelector.
        /// </summary>
        private void cboItem_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboItem.Text))
            {
                _Current.Item = string.Empty;
                _Current.ItemName = string.Empty;
            }
        }
        /// <summary>
        /// Follows the same clearing rule as cboItem_TextChanged, applied to Repertory and
        /// RepertoryName.
        /// </summary>
        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRepertory.Text))
            {
                _Current.Repertory = string.Empty;
                _Current.RepertoryName = string.Empty;
            }
        }
        /// <summary>
        /// Follows the same clearing rule, applied to Auditor and AuditorName.
        /// </summary>
        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboAuditor.Text))
            {
                _Current.Auditor = string.Empty;
                _Current.AuditorName = string.Empty;
            }
        }
        /// <summary>
        /// Follows the same clearing rule, applied to Employee and EmployeeName.
        /// </summary>
        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboEmployee.Text))
            {
                _Current.Employee = string.Empty;
                _Current.EmployeeName = string.Empty;
            }
        }
        /// <summary>
        /// Follows the same clearing rule, applied to Organization and OrganizationName.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }
        /// <summary>
        /// These handlers, unlike the TextChanged ones above, write through Current, so an empty
        /// Gather is created on the first change if none was assigned.
        /// </summary>
        private void chkItem_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByItem = chkItem.Checked;
        }
        private void chkRepertory_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByRepertory = chkRepertory.Checked;
        }
        private void chkAuditor_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByAuditor = chkAuditor.Checked;
        }
        private void chkEmployee_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByEmployee = chkEmployee.Checked;
        }
        private void chkOrganization_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByOrganization = chkOrganization.Checked;
        }

        /// <summary>
        /// Runs on every keystroke and stores the trimmed text. An entry made only of spaces is
        /// stored as an empty string.
        /// </summary>
        private void cboPN_TextChanged(object sender, EventArgs e)
        {
            Current.PN = cboPN.Text.Trim();
        }
        /// <summary>
        /// Each picker updates only its own date in Current.
        /// </summary>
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

        /// <summary>
        /// Closes without restoring anything. Edits made before Cancel have already been written
        /// into the Gather held by Current.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// The null check lets OK do nothing when no one has subscribed to Apply.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply != null)
            {
                Apply(sender, e);
            }
        }
        /// <summary>
        /// Each click builds and shows a new Selector, seeded with the combo's current trimmed
        /// text.
        /// </summary>
        private void cboItem_MouseClick(object sender, MouseEventArgs e)
        {
            ShowItemSelector();
        }
        private void cboRepertory_MouseClick(object sender, MouseEventArgs e)
        {
            ShowRepertorySelector();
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
        /// <summary>
        /// Opens an organization picker under cboOrganization, and on selection writes the chosen
        /// ID and name into Current and the combo.
        /// </summary>
        private void ShowOrganizationSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisOrganization), cboOrganization.Text.Trim(), true);

            Point point = new Point(Left, Top);
            point = this.PointToScreen(point);

            // Y is the form's Top plus the combo's bottom edge, overwriting the PointToScreen
            // result. For example, a form at Top 100 with the combo at Top 133 and Height 20 gives
            // Y = 253.
            point.Y = Top + cboOrganization.Top + cboOrganization.Height;
            // Aligns the popup's right edge with the combo's right edge. For example, Left 200,
            // combo Left 91 and Width 150, with a selector 300 wide, give X = 200 + 91 + 150 - 300
            // = 141.
            point.X = Left + cboOrganization.Left + cboOrganization.Width - selector.Width;

            // Registered before the popup is shown. When several items are selected, each matching
            // one overwrites the last, so the final match wins.
            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General current = null;
                    // Uses an exact type comparison, so a subclass of this General is not taken
                    // here and only matches if it also implements INode.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        current = (System.Entity.Organization.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        current = (item.Tag as INode).Entity;
                    }
                    if (current != null)
                    {
                        // The ID and name are stored before the combo text is set, so the
                        // TextChanged handler sees non-empty text and keeps them.
                        Current.Organization = current.ID;
                        Current.OrganizationName = current.Name;
                        cboOrganization.Text = current.Name;
                    }
                }

                // Closes the popup even when no selected item matched either branch, leaving
                // Current unchanged.
                Program.PopupWindowHelper().ClosePopup();
            };

            // Shows the selector as a popup owned by this form at the computed position.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        /// <summary>
        /// Works like ShowOrganizationSelector, but for employees, writing Employee and
        /// EmployeeName.
        /// </summary>
        private void ShowEmployeeSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisEmployee), cboEmployee.Text.Trim(), true);

            Point point = new Point(Left, Top);
            point = this.PointToScreen(point);

            point.Y = Top + cboEmployee.Top + cboEmployee.Height;
            point.X = Left + cboEmployee.Left + cboEmployee.Width - selector.Width;

            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General current = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        current = (System.Entity.Employee.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        current = (item.Tag as INode).Entity;
                    }
                    if (current != null)
                    {
                        Current.Employee = current.ID;
                        Current.EmployeeName = current.Name;
                        cboEmployee.Text = current.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        /// <summary>
        /// Works the same way, but the auditor list comes from user entities (EntityBasisUser,
        /// System.Entity.User.General), and the result goes to Auditor and AuditorName.
        /// </summary>
        private void ShowAuditorSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisUser), cboAuditor.Text.Trim(), true);

            Point point = new Point(Left, Top);
            point = this.PointToScreen(point);

            point.Y = Top + cboAuditor.Top + cboAuditor.Height;
            point.X = Left + cboAuditor.Left + cboAuditor.Width - selector.Width;

            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General current = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                    {
                        current = (System.Entity.User.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        current = (item.Tag as INode).Entity;
                    }
                    if (current != null)
                    {
                        Current.Auditor = current.ID;
                        Current.AuditorName = current.Name;
                        cboAuditor.Text = current.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        /// <summary>
        /// Works the same way for warehouses (EntityBasisWarehouse), but stores the result in
        /// Repertory and RepertoryName.
        /// </summary>
        private void ShowRepertorySelector()
        {
            Selector selector = new Selector(typeof(EntityBasisWarehouse), cboRepertory.Text.Trim(), true);

            Point point = new Point(Left, Top);
            point = this.PointToScreen(point);

            point.Y = Top + cboRepertory.Top + cboRepertory.Height;
            point.X = Left + cboRepertory.Left + cboRepertory.Width - selector.Width;

            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General current = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                    {
                        current = (System.Entity.Repertory.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        current = (item.Tag as INode).Entity;
                    }
                    if (current != null)
                    {
                        Current.Repertory = current.ID;
                        Current.RepertoryName = current.Name;
                        cboRepertory.Text = current.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        /// <summary>
        /// Works the same way for items, writing Item and ItemName.
        /// </summary>
        private void ShowItemSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisItem), cboItem.Text.Trim(), true);

            Point point = new Point(Left, Top);
            point = this.PointToScreen(point);

            point.Y = Top + cboItem.Top + cboItem.Height;
            point.X = Left + cboItem.Left + cboItem.Width - selector.Width;

            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General current = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                    {
                        current = (System.Entity.Item.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        current = (item.Tag as INode).Entity;
                    }
                    if (current != null)
                    {
                        Current.Item = current.ID;
                        Current.ItemName = current.Name;
                        cboItem.Text = current.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
    }
}
