/*
 * Edits a report settings object through a borderless popup form with a date range and four lookup
 * boxes, each paired with a 汇总 check box. After Form_Load wires the change handlers, every date
 * and check change is written straight into Current. The lookup boxes are filled through a
 * Selector popup, which writes both the ID and the display name. Assigning Current pushes its
 * values into the controls, and reading it creates an empty object on demand. OK raises Apply and
 * leaves the form open, while Cancel only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Client.Interface;
using System.Entity;
using System.Entity.ChartOfAccount;
using System.Entity.Employee;
using System.Entity.Organization;
using System.Entity.Report;
using System.Entity.Subject;
using System.Entity.User;
using UI.Win.Controls;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class JLGather : Form
    {
        /// <summary>
        /// 当前数据
        /// </summary>
        private System.Entity.Report.JLGather _Current;
        /// <summary>
        /// 当前数据
        /// </summary>
        public System.Entity.Report.JLGather Current
        {
            get
            {
                // Lazily creates an empty settings object, so the change handlers that write into
                // Current never meet null even if no caller assigned one.
                if (_Current == null) { _Current = new System.Entity.Report.JLGather(); }
                return _Current;
            }
            set
            {
                // A null assignment is stored as-is and leaves the controls untouched; the next
                // read of Current then creates a fresh empty object.
                _Current = value;
                if (_Current == null) { return; }
                // DateTimePicker throws ArgumentOutOfRangeException for a value outside its
                // MinDate to MaxDate range, so both dates must be valid picker dates. After
                // Form_Load, each assignment here that changes a control fires its handler. That
                // handler writes the same value back, except that a name which turns a box empty
                // also clears the matching ID.
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                // Only display names reach the boxes; the IDs stay in Current and change only
                // through a selector popup or when a box is emptied.
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboChartOfAccount.Text = _Current.ChartOfAccountName;
                this.chkAuditor.Checked = _Current.ByAuditor;
                this.chkChartOfAccount.Checked = _Current.ByChartOfAccount;
                this.chkOrganization.Checked = _Current.ByOrganization;
                this.chkEmployee.Checked = _Current.ByEmployee;
            }
        }
        /// <summary>
        /// 应用按钮事件
        /// </summary>
        public event EventHandler Apply;

        #region "View Method"

        /// <summary>
        /// 构造方法
        /// </summary>
        public JLGather()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 窗口加载事件
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down height keeps the native list from showing, so a click opens
            // the Selector popup instead.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboChartOfAccount.DropDownHeight = 1;

            // Handlers are attached here rather than in the constructor, so a Current assigned
            // before the form loads does not echo back into Current through them.
            cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            cboChartOfAccount.MouseClick += new MouseEventHandler(cboAccount_MouseClick);

            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            this.chkAuditor.CheckedChanged += new EventHandler(chkAuditor_CheckedChanged);
            this.chkOrganization.CheckedChanged += new EventHandler(chkOrganization_CheckedChanged);
            this.chkEmployee.CheckedChanged += new EventHandler(chkEmployee_CheckedChanged);
            this.chkChartOfAccount.CheckedChanged +=new EventHandler(chkChartOfAccount_CheckedChanged);
            this.dtpBeginDate.ValueChanged +=new EventHandler(dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged +=new EventHandler(dtpEndDate_ValueChanged);
            this.cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            this.cboAuditor.TextChanged +=new EventHandler(cboAuditor_TextChanged);
            this.cboChartOfAccount.TextChanged += new EventHandler(cboChartOfAccount_TextChanged);
        }

        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            // Only an emptied box is acted on. Typed non-empty text changes neither the ID nor the
            // name, so a lookup value changes only through the selector. Clearing drops both, so
            // no stale ID outlives its visible name.
            if (string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                Current.Auditor = string.Empty;
                Current.AuditorName = string.Empty;
            }
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the auditor box, applied to the employee ID and name.
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                Current.Employee = string.Empty;
                Current.EmployeeName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            // Same rule, applied to the organization ID and name.
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                Current.Organization = string.Empty;
                Current.OrganizationName = string.Empty;
            }
        }

        private void cboChartOfAccount_TextChanged(object sender, EventArgs e)
        {
            // Same rule, applied to the chart-of-account ID and name.
            if (string.IsNullOrEmpty(this.cboChartOfAccount.Text))
            {
                Current.ChartOfAccount = string.Empty;
                Current.ChartOfAccountName = string.Empty;
            }
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            // Each picker change is copied into Current at once, time part included, so Current
            // follows the pickers after load.
            Current.EndDate = dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            Current.BeginDate = dtpBeginDate.Value;
        }

        private void chkChartOfAccount_CheckedChanged(object sender, EventArgs e)
        {
            // Each check box maps one-to-one onto its By flag in Current.
            Current.ByChartOfAccount = chkChartOfAccount.Checked;
        }

        private void chkEmployee_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByEmployee = chkEmployee.Checked;
        }

        private void chkOrganization_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByOrganization = chkOrganization.Checked;
        }

        private void chkAuditor_CheckedChanged(object sender, EventArgs e)
        {
            Current.ByAuditor = chkAuditor.Checked;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing does not roll Current back, because the change handlers have already written
            // every edit into it.
            this.Close();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The clicked button is passed on as the sender. The form stays open, and with no
            // subscriber the click does nothing.
            if (this.Apply != null)
            {
                this.Apply(sender, e);
            }
        }
        void cboAccount_MouseClick(object sender, MouseEventArgs e)
        {
            // Any click on the box, not only its arrow, opens the selector.
            ShowAccountSelector();
        }

        void cboAuditor_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAuditorSelector();
        }

        void cboEmployee_MouseClick(object sender, MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }

        void cboOrganization_MouseClick(object sender, MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }



        void ShowOrganizationSelector()
        {
            // The selector gets the organization entity type and the box's trimmed text.
            Selector frm = new Selector(typeof(EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            // Both coordinates of this point are reassigned on the next two lines, so the popup is
            // placed from the form's Left and Top plus the box offset.
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            // Example: with the form at (100, 200), a box at Left 90, Top 166, Width 149 and
            // Height 20, and a 300-wide selector, Y = 200 + 166 + 20 = 386, just below the box. X
            // = 100 + 90 + 149 - 300 = 39, which lines up the popup's right edge with the box's.
            location.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            location.X = this.Left + cboOrganization.Left + cboOrganization.Width - frm.Width;
            // A Tag must be exactly the organization General type or an INode, whose Entity is
            // then used; other items are skipped. With several items selected, each match
            // overwrites the previous one, so the last match wins.
            frm.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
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
                        // Setting the text with a non-empty name fires TextChanged, which then
                        // leaves the just-stored ID alone.
                        cboOrganization.Text = entity.Name;
                    }

                }
                // The popup closes after the loop even when nothing matched, leaving Current
                // unchanged.
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, frm, location);
        }

        void ShowEmployeeSelector()
        {
            // Same placement and matching as the organization selector, but for employee entities
            // and Current.Employee.
            Selector frm = new Selector(typeof(EntityBasisEmployee), cboEmployee.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            location.X = this.Left + cboEmployee.Left + cboEmployee.Width - frm.Width;
            frm.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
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
                        cboEmployee.Text = entity.Name;
                    }

                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, frm, location);
        }

        void ShowAuditorSelector()
        {
            // Auditors are picked from user entities, so a match must be the User General type or
            // an INode.
            Selector frm = new Selector(typeof(EntityBasisUser), cboAuditor.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            location.X = this.Left + cboAuditor.Left + cboAuditor.Width - frm.Width;
            frm.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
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
                        cboAuditor.Text = entity.Name;
                    }

                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, frm, location);
        }

        void ShowAccountSelector()
        {
            // Same pattern for chart-of-account entities, writing Current.ChartOfAccount and its
            // name.
            Selector frm = new Selector(typeof(EntityBasisChartOfAccount), cboChartOfAccount.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + cboChartOfAccount.Top + cboChartOfAccount.Height;
            location.X = this.Left + cboChartOfAccount.Left + cboChartOfAccount.Width - frm.Width;
            frm.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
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
                        this.Current.ChartOfAccount = entity.ID;
                        this.Current.ChartOfAccountName = entity.Name;
                        cboChartOfAccount.Text = entity.Name;
                    }

                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, frm, location);
        }
        #endregion





    }

}
