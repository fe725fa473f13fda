/*
 * Borderless pop-up that edits a cash flow report filter held in Current: a date range plus
 * organization, employee, auditor and chart-of-account boxes. The Current setter copies an
 * entity's dates and names into the controls. From Load on, date changes and organization,
 * employee or auditor picks in a Selector pop-up are written straight back into that same object.
 * Typed text never sets an ID, and emptying a box clears both its ID and name. OK raises Apply
 * without closing the form, and Cancel only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Entity;
using System.Entity.ChartOfAccount;
using System.Entity.Employee;
using System.Entity.Organization;
using System.Entity.Report;
using System.Entity.User;
using Client.Interface;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public class Cashflow : Form
    {
        /// <summary>
        /// Null until the Current getter creates an entity or the setter stores one, so code that
        /// reads through Current never sees null.
        /// </summary>
        private System.Entity.Report.Cashflow _Current;

        /// <summary>
        /// Raised by the OK button with the button, not the form, as sender; the form stays open
        /// unless a subscriber closes it.
        /// </summary>
        public event EventHandler Apply;

        #region "Property"

        public System.Entity.Report.Cashflow Current
        {
            get
            {
                if (_Current == null)
                {
                    _Current = new System.Entity.Report.Cashflow();
                }

                return _Current;
            }

            set
            {
                // The reference is kept, not copied, so every later edit in this form changes the
                // caller's own object.
                _Current = value;

                // On null the controls keep what they showed, and the next read of Current creates
                // a fresh entity.
                if (_Current == null)
                {
                    return;
                }

                // BeginDate and EndDate must lie within the pickers' MinDate and MaxDate, or this
                // assignment throws.
                dtpBeginDate.Value = _Current.BeginDate;
                dtpEndDate.Value = _Current.EndDate;
                // Once Load has run, turning a non-empty box empty here fires its TextChanged
                // handler, which also clears the matching ID on the new entity.
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
            }
        }

        #endregion

        #region "Form Event"

        public Cashflow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached here and not in the constructor, so a Current assigned before the
        /// form loads fills the controls without writing anything back.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // With a one-pixel drop-down the combo's own list stays out of the way, and the click
            // handler opens a Selector instead.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboChartOfAccount.DropDownHeight = 1;

            // The employee, auditor and chart-of-account boxes are created hidden, so in this form
            // only the organization box and the two dates take input.
            cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            cboChartOfAccount.MouseClick += new MouseEventHandler(cboAccount_MouseClick);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
            cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);

        }

        /// <summary>
        /// Only an empty box clears the auditor. Other typing keeps the ID and name from the last
        /// pick, even though the box then shows different text.
        /// </summary>
        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboAuditor.Text))
            {
                Current.Auditor = string.Empty;
                Current.AuditorName = string.Empty;
            }
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboEmployee.Text))
            {
                Current.Employee = string.Empty;
                Current.EmployeeName = string.Empty;
            }
        }

        /// <summary>
        /// As with the auditor box, clearing the text is the only way to drop the organization
        /// filter.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                Current.Organization = string.Empty;
                Current.OrganizationName = string.Empty;
            }
        }

        /// <summary>
        /// Stored on every change with no check against BeginDate, so an end before the start
        /// reaches Current as picked.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            Current.EndDate = dtpEndDate.Value;
        }


        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            Current.BeginDate = dtpBeginDate.Value;
        }

        /// <summary>
        /// Closing leaves Current as edited, because each change was already written into it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With no Apply subscriber, OK does nothing visible.
        /// </summary>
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
        #endregion

        #region "Methods"

        /// <summary>
        /// Builds a Selector over organization entities from the trimmed box text and shows it
        /// under the box with their right edges aligned.
        /// </summary>
        private void ShowOrganizationSelector()
        {
            var content = new Selector(typeof(EntityBasisOrganization), cboOrganization.Text.Trim(), true);

            // Both coordinates are reassigned next. With designer sizes, the form at Left 100 and
            // Top 50 and a selector 300 wide, X = 100 + 87 + 182 - 300 = 69 and Y = 50 + 165 + 20
            // = 235.
            var loc = this.PointToScreen(new Point(this.Left, this.Top));
            loc.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            loc.X = this.Left + cboOrganization.Left + cboOrganization.Width - content.Width;

            // For each row, a usable entity overwrites the previous one, so the last one wins. An
            // empty selection changes nothing, and the pop-up closes either way.
            content.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    // An exact type match takes the tag itself; otherwise a tree node supplies its
                    // Entity, and any other tag is skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        entity = (System.Entity.Organization.General)(item.Tag);
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        // ID and name are written before the box text, because setting Text fires
                        // cboOrganization_TextChanged, which reads the new text.
                        Current.Organization = entity.ID;
                        Current.OrganizationName = entity.Name;

                        cboOrganization.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, content, loc);
        }

        private void ShowEmployeeSelector()
        {
            var content = new Selector(typeof(EntityBasisEmployee), cboEmployee.Text.Trim(), true);

            var loc = this.PointToScreen(new Point(this.Left, this.Top));
            loc.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            loc.X = this.Left + cboEmployee.Left + cboEmployee.Width - content.Width;

            content.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        entity = (System.Entity.Employee.General)(item.Tag);
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        Current.Employee = entity.ID;
                        Current.EmployeeName = entity.Name;

                        cboEmployee.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, content, loc);
        }

        private void ShowAuditorSelector()
        {
            // Auditors are picked from user entities, so the accepted tag type is User.General.
            var content = new Selector(typeof (EntityBasisUser), cboAuditor.Text.Trim(), true);

            var loc = this.PointToScreen(new Point(this.Left, this.Top));
            loc.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            loc.X = this.Left + cboAuditor.Left + cboAuditor.Width - content.Width;

            content.ItemSelected += selected =>
                {
                    foreach (ListViewItem item in selected)
                    {
                        System.Entity.General entity = null;

                        if (item.Tag.GetType() == typeof (System.Entity.User.General))
                        {
                            entity = (System.Entity.User.General)(item.Tag);
                        }
                        else if (item.Tag is INode)
                        {
                            entity = (item.Tag as INode).Entity;
                        }

                        if (entity != null)
                        {
                            Current.Auditor = entity.ID;
                            Current.AuditorName = entity.Name;

                            cboAuditor.Text = entity.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                };

            Program.PopupWindowHelper().ShowPopup(this, content, loc);
        }

        private void ShowAccountSelector()
        {
            // An account pick only changes this box's text; no account ID or name is written into
            // Current.
            var content = new Selector(typeof(EntityBasisItem), cboChartOfAccount.Text.Trim(), true);

            var loc = this.PointToScreen(new Point(this.Left, this.Top));
            loc.Y = this.Top + cboChartOfAccount.Top + cboChartOfAccount.Height;
            loc.X = this.Left + cboChartOfAccount.Left + cboChartOfAccount.Width - content.Width;

            content.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.General))
                    {
                        entity = (System.Entity.ChartOfAccount.General)(item.Tag);
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }

                    if (entity != null)
                    {
                        cboChartOfAccount.Text = entity.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, content, loc);
        }

        #endregion

        #region "Designer"

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills the borderless form, and the toolbar docks at its bottom with OK and
        /// Cancel right-aligned. Load is the only event wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Cashflow));
            cboOrganization = new ComboBox();
            lblOrganization = new Label();
            dtpEndDate = new DateTimePicker();
            lblEndDate = new Label();
            dtpBeginDate = new DateTimePicker();
            lblBeginDate = new Label();
            ToolBar = new ToolStrip();
            lblHide = new ToolStripLabel();
            btnCancel = new ToolStripButton();
            btnOK = new ToolStripButton();
            cboChartOfAccount = new ComboBox();
            lblChartOfAccount = new Label();
            cboAuditor = new ComboBox();
            lblAuditor = new Label();
            cboEmployee = new ComboBox();
            lblEmployee = new Label();
            pnlContent = new Panel();
            ToolBar.SuspendLayout();
            pnlContent.SuspendLayout();
            SuspendLayout();
            // 
            // cboOrganization
            // 
            cboOrganization.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            cboOrganization.FormattingEnabled = true;
            cboOrganization.Location = new Point(87, 165);
            cboOrganization.Name = "cboOrganization";
            cboOrganization.Size = new Size(182, 20);
            cboOrganization.TabIndex = 86;
            // 
            // lblOrganization
            // 
            lblOrganization.AutoSize = true;
            lblOrganization.Location = new Point(46, 168);
            lblOrganization.Name = "lblOrganization";
            lblOrganization.Size = new Size(35, 12);
            lblOrganization.TabIndex = 85;
            lblOrganization.Text = "部门:";
            // 
            // dtpEndDate
            // 
            dtpEndDate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            dtpEndDate.Location = new Point(87, 127);
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.Size = new Size(182, 21);
            dtpEndDate.TabIndex = 84;
            // 
            // lblEndDate
            // 
            lblEndDate.AutoSize = true;
            lblEndDate.Location = new Point(22, 133);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new Size(59, 12);
            lblEndDate.TabIndex = 83;
            lblEndDate.Text = "结束日期:";
            // 
            // dtpBeginDate
            // 
            dtpBeginDate.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            dtpBeginDate.Location = new Point(87, 100);
            dtpBeginDate.Name = "dtpBeginDate";
            dtpBeginDate.Size = new Size(182, 21);
            dtpBeginDate.TabIndex = 82;
            // 
            // lblBeginDate
            // 
            lblBeginDate.AutoSize = true;
            lblBeginDate.Location = new Point(22, 106);
            lblBeginDate.Name = "lblBeginDate";
            lblBeginDate.Size = new Size(59, 12);
            lblBeginDate.TabIndex = 81;
            lblBeginDate.Text = "开始日期:";
            // 
            // ToolBar
            // 
            ToolBar.AutoSize = false;
            ToolBar.BackColor = Color.AliceBlue;
            ToolBar.Dock = DockStyle.Bottom;
            ToolBar.Font = new Font("Segoe UI", 9F);
            ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            ToolBar.Items.AddRange(new ToolStripItem[] {
            lblHide,
            btnCancel,
            btnOK});
            ToolBar.Location = new Point(0, 378);
            ToolBar.Name = "ToolBar";
            ToolBar.RenderMode = ToolStripRenderMode.System;
            ToolBar.Size = new Size(298, 33);
            ToolBar.Stretch = true;
            ToolBar.TabIndex = 6;
            // 
            // lblHide
            // 
            lblHide.Alignment = ToolStripItemAlignment.Right;
            lblHide.Name = "lblHide";
            lblHide.Size = new Size(16, 30);
            lblHide.Text = "   ";
            // 
            // btnCancel
            // 
            btnCancel.Alignment = ToolStripItemAlignment.Right;
            btnCancel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
            btnCancel.ImageTransparentColor = Color.Magenta;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(37, 30);
            btnCancel.Text = "取消";
            btnCancel.ToolTipText = "关闭";
            // 
            // btnOK
            // 
            btnOK.Alignment = ToolStripItemAlignment.Right;
            btnOK.BackgroundImageLayout = ImageLayout.None;
            btnOK.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            btnOK.ImageTransparentColor = Color.Magenta;
            btnOK.Name = "btnOK";
            btnOK.Overflow = ToolStripItemOverflow.Never;
            btnOK.RightToLeft = RightToLeft.No;
            btnOK.Size = new Size(37, 30);
            btnOK.Text = "确定";
            btnOK.ToolTipText = "保存并关闭本窗口";
            // 
            // cboChartOfAccount
            // 
            cboChartOfAccount.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            cboChartOfAccount.FormattingEnabled = true;
            cboChartOfAccount.Location = new Point(87, 255);
            cboChartOfAccount.Name = "cboChartOfAccount";
            cboChartOfAccount.Size = new Size(182, 20);
            cboChartOfAccount.TabIndex = 92;
            cboChartOfAccount.Visible = false;
            // 
            // lblChartOfAccount
            // 
            lblChartOfAccount.AutoSize = true;
            lblChartOfAccount.Location = new Point(46, 258);
            lblChartOfAccount.Name = "lblChartOfAccount";
            lblChartOfAccount.Size = new Size(35, 12);
            lblChartOfAccount.TabIndex = 91;
            lblChartOfAccount.Text = "科目:";
            lblChartOfAccount.Visible = false;
            // 
            // cboAuditor
            // 
            cboAuditor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            cboAuditor.FormattingEnabled = true;
            cboAuditor.Location = new Point(87, 217);
            cboAuditor.Name = "cboAuditor";
            cboAuditor.Size = new Size(182, 20);
            cboAuditor.TabIndex = 90;
            cboAuditor.Visible = false;
            // 
            // lblAuditor
            // 
            lblAuditor.AutoSize = true;
            lblAuditor.Location = new Point(40, 217);
            lblAuditor.Name = "lblAuditor";
            lblAuditor.Size = new Size(47, 12);
            lblAuditor.TabIndex = 89;
            lblAuditor.Text = "审核人:";
            lblAuditor.Visible = false;
            // 
            // cboEmployee
            // 
            cboEmployee.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            cboEmployee.FormattingEnabled = true;
            cboEmployee.Location = new Point(87, 191);
            cboEmployee.Name = "cboEmployee";
            cboEmployee.Size = new Size(182, 20);
            cboEmployee.TabIndex = 88;
            cboEmployee.Visible = false;
            // 
            // lblEmployee
            // 
            lblEmployee.AutoSize = true;
            lblEmployee.Location = new Point(46, 191);
            lblEmployee.Name = "lblEmployee";
            lblEmployee.Size = new Size(35, 12);
            lblEmployee.TabIndex = 87;
            lblEmployee.Text = "职员:";
            lblEmployee.Visible = false;
            // 
            // pnlContent
            // 
            pnlContent.BackColor = Color.WhiteSmoke;
            pnlContent.BorderStyle = BorderStyle.FixedSingle;
            pnlContent.Controls.Add(cboChartOfAccount);
            pnlContent.Controls.Add(lblChartOfAccount);
            pnlContent.Controls.Add(cboAuditor);
            pnlContent.Controls.Add(lblAuditor);
            pnlContent.Controls.Add(cboEmployee);
            pnlContent.Controls.Add(lblEmployee);
            pnlContent.Controls.Add(cboOrganization);
            pnlContent.Controls.Add(lblOrganization);
            pnlContent.Controls.Add(dtpEndDate);
            pnlContent.Controls.Add(lblEndDate);
            pnlContent.Controls.Add(dtpBeginDate);
            pnlContent.Controls.Add(lblBeginDate);
            pnlContent.Controls.Add(ToolBar);
            pnlContent.Dock = DockStyle.Fill;
            pnlContent.Location = new Point(0, 0);
            pnlContent.Name = "pnlContent";
            pnlContent.Size = new Size(300, 413);
            pnlContent.TabIndex = 4;
            // 
            // Cashflow
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.AliceBlue;
            ClientSize = new Size(300, 413);
            Controls.Add(pnlContent);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Cashflow";
            Text = "BalanceSheet";
            Load += new EventHandler(Form_Load);
            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private ComboBox cboOrganization;
        private Label lblOrganization;
        private DateTimePicker dtpEndDate;
        private Label lblEndDate;
        private DateTimePicker dtpBeginDate;
        private Label lblBeginDate;
        private ToolStrip ToolBar;
        private ToolStripLabel lblHide;
        private ToolStripButton btnCancel;
        private ToolStripButton btnOK;
        private ComboBox cboChartOfAccount;
        private Label lblChartOfAccount;
        private ComboBox cboAuditor;
        private Label lblAuditor;
        private ComboBox cboEmployee;
        private Label lblEmployee;
        private Panel pnlContent; 
        #endregion
    }
}
