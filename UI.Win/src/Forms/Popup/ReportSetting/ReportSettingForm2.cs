/*
 * Edits a report filter (date range, department, employee, auditor, warehouse, product and batch)
 * kept in the shared Current record. Assigning Current pushes its values into the controls, and
 * from Form_Load onward, control events write changes back into that same record. Five combo boxes
 * do not use their own lists: a mouse click opens a popup Selector, and the chosen entity's ID and
 * name go into Current. The form never saves anything itself. OK only raises Apply, and Cancel
 * closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Entity;
using System.Entity.Organization;
using System.Entity.Employee;
using System.Entity.User;
using System.Entity.Repertory;
using System.Entity.Item;
using System.Entity.Report;
using Client;
using Client.Interface;
using Client.Components;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class ReportSettingForm2 : Form
    {
        #region Member Variables

        /// <summary>
        /// Backing field for Current. The TextChanged and ValueChanged handlers write through the
        /// property, so a control change before Current is set lands in a fresh empty record.
        /// </summary>
        private System.Entity.Report.ReportRecord _Current;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised by the OK button with the button's own sender and arguments. The form neither
        /// closes nor copies Current on OK, so whatever happens next is up to the subscribers.
        /// </summary>
        public event EventHandler Apply;

        #endregion

        #region Public Properties

        /// <summary>
        /// Never returns null: a missing record is created empty on first read, so handlers and
        /// selectors can write into it unconditionally.
        /// </summary>
        public System.Entity.Report.ReportRecord Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new System.Entity.Report.ReportRecord();
                }
                return _Current;
            }

            // The field is stored before the controls are filled, so any change events fired by
            // the assignments below write into the new record rather than the previous one.
            // Assigning null stores null and leaves the controls as they were; the next read then
            // creates an empty record.
            set
            {
                this._Current = value;
                if (_Current == null) return;
                // The picker rejects values outside its MinDate/MaxDate range, so each date in the
                // record must fall inside that range or this assignment throws.
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                // After Form_Load, these Text assignments fire the TextChanged handlers. If
                // OrganizationName is empty while the box held text, the handler also empties
                // Organization in the record. A PN of " A1 " comes back trimmed to "A1".
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboItem.Text = _Current.ItemName;
                this.cboRepertory.Text = _Current.RepertoryName;
                this.cboPN.Text = _Current.PN;
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// Only builds the controls. The event handlers are attached in Form_Load, so Current can
        /// be set before the form is shown without triggering any write-back.
        /// </summary>
        public ReportSettingForm2()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Events


        private void Form_Load(object sender, EventArgs e)
        {
            // A drop-down height of 1 keeps the native list from showing, so clicking these boxes
            // effectively opens only the popup selector. cboPN is left out because the batch
            // number is typed freely.
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboRepertory.DropDownHeight = 1;
            this.cboItem.DropDownHeight = 1;

            this.cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            this.cboRepertory.MouseClick += new MouseEventHandler(cboRepertory_MouseClick);
            this.cboItem.MouseClick += new MouseEventHandler(cboItem_MouseClick);

            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            this.dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
            this.cboPN.TextChanged += new EventHandler(cboPN_TextChanged);
            this.cboOrganization.TextChanged += new System.EventHandler(this.cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new System.EventHandler(this.cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new System.EventHandler(this.cboAuditor_TextChanged);
            this.cboRepertory.TextChanged += new System.EventHandler(this.cboRepertory_TextChanged);
            this.cboItem.TextChanged += new System.EventHandler(this.cboItem_TextChanged);
        }

        /// <summary>
        /// Typed text never becomes an ID. Only a selector pick sets Item, and this handler only
        /// reacts when the box is emptied, clearing the ID and name together. Typing a different
        /// name by hand leaves the old ID in place.
        /// </summary>
        private void cboItem_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboItem.Text))
            {
                Current.Item = string.Empty;
                Current.ItemName = string.Empty;
            }
        }

        /// <summary>
        /// Same rule as the product box: emptying the text clears both warehouse fields, and other
        /// edits are ignored.
        /// </summary>
        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboRepertory.Text))
            {
                Current.Repertory = string.Empty;
                Current.RepertoryName = string.Empty;
            }
        }

        /// <summary>
        /// Emptying the auditor text clears both the auditor ID and its name; non-empty typing is
        /// not stored.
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

        /// <summary>
        /// Emptying the department text clears both department fields; only
        /// ShowOrganizationSelector sets them otherwise.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this.Current.Organization = string.Empty;
                this.Current.OrganizationName = string.Empty;
            }
        }

        /// <summary>
        /// The batch number is the only combo value taken directly from typed text. It is trimmed
        /// on every change, so "  B7 " is stored as "B7".
        /// </summary>
        private void cboPN_TextChanged(object sender, EventArgs e)
        {
            Current.PN = this.cboPN.Text.Trim();
        }

        /// <summary>
        /// Dates are copied as they are. Nothing here forces BeginDate to be on or before EndDate.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            Current.EndDate = this.dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            Current.BeginDate = this.dtpBeginDate.Value;
        }

        /// <summary>
        /// Closes without raising Apply. Changes already written into Current by the handlers stay
        /// in that record.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply != null) Apply(sender, e);
        }

        /// <summary>
        /// Every click opens a new selector seeded with the current box text; the mouse-click
        /// handlers below follow the same pattern.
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
        /// Opens a department picker just below cboOrganization, right-aligned with its right edge.
        /// Both coordinates from PointToScreen are overwritten, so only the form's Left/Top plus
        /// control offsets count. That works because pnlContent sits at 0,0 and the form has no
        /// border. Example: form at (100, 50) and a selector 300 wide gives X = 100 + 89 + 197 -
        /// 300 = 86 and Y = 50 + 146 + 20 = 216.
        /// </summary>
        private void ShowOrganizationSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            point.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - selector.Width;
            // The handler is attached before ShowPopup. It accepts a Tag of exactly the department
            // General type or any INode wrapper; anything else is skipped. With several
            // selections, each one overwrites the last, so the final match wins. The popup is
            // closed even if nothing matched.
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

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
                        this.Current.Organization = entity.ID;
                        this.Current.OrganizationName = entity.Name;
                        // Setting the text to a non-empty name fires TextChanged, which leaves the
                        // ID and name just stored untouched.
                        this.cboOrganization.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same placement and selection rules as the department picker, writing Employee and
        /// EmployeeName and showing the name in cboEmployee.
        /// </summary>
        private void ShowEmployeeSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
            point.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - selector.Width;
            selector.ItemSelected += (selected) =>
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
                        this.Current.Employee = entity.ID;
                        this.Current.EmployeeName = entity.Name;
                        this.cboEmployee.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// The auditor list uses the user entity type rather than employees. Exact-type Tags must
        /// be the user General class, and INode-wrapped entries are accepted as well.
        /// </summary>
        private void ShowAuditorSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisUser), this.cboAuditor.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
            point.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - selector.Width;
            selector.ItemSelected += (selected) =>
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
                        this.Current.Auditor = entity.ID;
                        this.Current.AuditorName = entity.Name;
                        this.cboAuditor.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Warehouse picker with the same positioning; results go into Repertory and RepertoryName.
        /// </summary>
        private void ShowRepertorySelector()
        {
            Selector selector = new Selector(typeof(EntityBasisWarehouse), this.cboRepertory.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboRepertory.Top + this.cboRepertory.Height;
            point.X = this.Left + this.cboRepertory.Left + this.cboRepertory.Width - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                    {
                        entity = (System.Entity.Repertory.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        this.Current.Repertory = entity.ID;
                        this.Current.RepertoryName = entity.Name;
                        this.cboRepertory.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Product picker with the same positioning and selection rules; the chosen entity fills
        /// Item and ItemName.
        /// </summary>
        private void ShowItemSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisItem), this.cboItem.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboItem.Top + this.cboItem.Height;
            point.X = this.Left + this.cboItem.Left + this.cboItem.Width - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                    {
                        entity = (System.Entity.Item.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        this.Current.Item = entity.ID;
                        this.Current.ItemName = entity.Name;
                        this.cboItem.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            // The popup is shown relative to this form; the ItemSelected handler above closes it
            // through the same helper.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        #endregion

    }
}
