/*
 * Borderless pop-up that fills a report filter entity in Current: a date range, organization,
 * employee, auditor, repertory, item and batch number. Each name box except the batch box has a
 * check box for a matching By flag. The Current setter pushes an entity into the controls. Once
 * Load has attached the handlers, check boxes, dates and the batch box write into Current as they
 * change. The five name boxes get an ID and name only through the Selector pop-up built by the
 * matching Show method, and emptying one clears both. OK raises Apply and Cancel closes; neither
 * touches Current.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client.Interface;
using UI.Win.Folders;
using Tornetro.CustomControl;

#endregion

namespace UI.Win.Forms.Popup.ReportSetting
{
    /// <summary>
    /// Borderless filter pop-up for the inventory summary report. Every control edit is written
    /// straight into Current, and the caller reads the result when Apply is raised.
    /// </summary>
    public class ICGather : Form
    {
        #region property

        /// <summary>
        /// Null until the Current getter or setter runs; assigning null to Current puts it back in
        /// that state.
        /// </summary>
        private System.Entity.Report.ICGather _Current;

        /// <summary>
        /// Reading this once is enough to make the backing field non-null.
        /// </summary>
        public System.Entity.Report.ICGather Current
        {
            get
            {
                if (_Current == null)
                    _Current = new System.Entity.Report.ICGather();
                return _Current;
            }
            set
            {
                // The reference is stored as given, not copied. Edits made in this form land in
                // the caller's own object, even if the user later presses Cancel.
                _Current = value;
                // On null, the controls keep their current values, and the getter later creates a
                // fresh entity.
                if (_Current == null) return;
                // DateTimePicker throws ArgumentOutOfRangeException if the value lies outside its
                // MinDate and MaxDate.
                dtpBeginDate.Value = _Current.BeginDate;
                // After Load, each of these assignments raises that control's handler, which
                // writes the same value back into the entity just stored.
                dtpEndDate.Value = _Current.EndDate;
                // When a name here turns a non-empty box empty after Load, its TextChanged handler
                // also wipes the matching ID, so an entity with an ID but an empty name loses the
                // ID.
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
                cboRepertory.Text = _Current.RepertoryName;
                cboItem.Text = _Current.ItemName;
                // After Load the cboPN handler stores the text trimmed, so a batch number with
                // surrounding spaces comes back trimmed.
                cboPN.Text = _Current.PN;
                // Check boxes and By flags stay in step both ways: here from entity to box, and
                // through the CheckedChanged handlers from box to entity.
                chkOrganization.Checked = _Current.ByOrganization;
                chkEmployee.Checked = _Current.ByEmployee;
                chkAuditor.Checked = _Current.ByAuditor;
                chkRepertory.Checked = _Current.ByRepertory;
                chkItem.Checked = _Current.ByItem;
            }
        }

        #endregion

        #region event

        /// <summary>
        /// Raised only from btnOK_Click, with the click's sender and EventArgs passed through.
        /// </summary>
        public event EventHandler Apply;

        #endregion

        public ICGather()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handlers are attached here rather than in the constructor. Values pushed through the
        /// Current setter before Load therefore fire none of them.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // A drop-down height of 1 keeps the native list from showing, so a click on the box
            // opens the Selector pop-up instead.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            cboOrganization.MouseClick += cboOrganization_MouseClick;
            cboEmployee.MouseClick += cboEmployee_MouseClick;
            cboAuditor.MouseClick += cboAuditor_MouseClick;
            cboRepertory.MouseClick += cboRepertory_MouseClick;
            cboItem.MouseClick += cboItem_MouseClick;

            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            chkOrganization.CheckedChanged += chkOrganization_CheckedChanged;
            chkEmployee.CheckedChanged += chkEmployee_CheckedChanged;
            chkAuditor.CheckedChanged += chkAuditor_CheckedChanged;
            chkRepertory.CheckedChanged += chkRepertory_CheckedChanged;
            chkItem.CheckedChanged += chkItem_CheckedChanged;
            dtpBeginDate.ValueChanged += dtpBeginDate_ValueChanged;
            dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;
            // cboPN has no MouseClick handler and no By check box, because it takes free text and
            // has no Selector.
            cboPN.TextChanged += cboPN_TextChanged;

            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboEmployee.TextChanged += cboEmployee_TextChanged;
            cboAuditor.TextChanged += cboAuditor_TextChanged;
            cboRepertory.TextChanged += cboRepertory_TextChanged;
            cboItem.TextChanged += cboItem_TextChanged;
        }

        /// <summary>
        /// Typed text never sets an ID; only the picker does. Emptying the box is the one way to
        /// drop the filter. Any other edit keeps the previously picked ID.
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
        /// Both repertory fields are cleared together, so an emptied box never leaves an ID without
        /// its name.
        /// </summary>
        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRepertory.Text))
            {
                _Current.Repertory = string.Empty;
                _Current.RepertoryName = string.Empty;
            }
        }

        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboAuditor.Text))
            {
                _Current.Auditor = string.Empty;
                _Current.AuditorName = string.Empty;
            }
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboEmployee.Text))
            {
                _Current.Employee = string.Empty;
                _Current.EmployeeName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }

        private void cboPN_TextChanged(object sender, EventArgs e)
        {
            // The batch number is free text with no ID, taken trimmed on every keystroke.
            Current.PN = cboPN.Text.Trim();
        }

        /// <summary>
        /// No check against BeginDate: an end date before the start is stored as picked.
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
        /// Each By flag follows its check box on every toggle, whether or not a name filter is set
        /// for that row.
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing does not roll back Current, because every change has already been written
            // into it.
            Close();
        }

        /// <summary>
        /// OK does not close the form. The Apply handler is expected to read Current and close the
        /// pop-up itself. Sender is the button, not this form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply != null)
                Apply(sender, e);
        }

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

        private void ShowOrganizationSelector()
        {
            var selector = new Selector(typeof(EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            // The pop-up hangs just below the combo with its right edge on the combo's right edge.
            // With the form at Left 100 and Top 50, a selector 300 wide gets X = 100 + 90 + 148 -
            // 300 = 38 and Y = 50 + 146 + 20 = 216.
            var point = PointToScreen(new Point(Left, Top));
            point.Y = Top + cboOrganization.Top + cboOrganization.Height;
            point.X = Left + cboOrganization.Left + cboOrganization.Width - selector.Width;
            selector.ItemSelected += selected =>
            {
                // With several rows selected, the last usable row wins. An empty selection changes
                // nothing, but the pop-up still closes.
                foreach (ListViewItem item in selected)
                {
                    // Handlers write _Current directly, so they rely on Current having been read
                    // or set before any control event fires.
                    System.Entity.General organization = null;
                    // The type check is an exact match, so a subclass of the entity is taken only
                    // if it also implements INode. Tags of any other type are skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        organization = (System.Entity.Organization.General)item.Tag;
                    else if (item.Tag is INode)
                        organization = (item.Tag as INode).Entity;

                    if (organization != null)
                    {
                        // ID and name are stored before the text is set. Setting the text fires
                        // cboOrganization_TextChanged, and an entity with an empty Name would
                        // clear the ID stored just above.
                        Current.Organization = organization.ID;
                        Current.OrganizationName = organization.Name;
                        cboOrganization.Text = organization.Name;
                    }
                }
                // The pop-up is closed from inside the selection callback, so it never stays open
                // after a pick.
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same pattern as the organization picker, over employee entities, with the pick written
        /// to Employee and EmployeeName.
        /// </summary>
        private void ShowEmployeeSelector()
        {
            var selector = new Selector(typeof(EntityBasisEmployee), cboEmployee.Text.Trim(), true);
            var point = PointToScreen(new Point(Left, Top));
            // With designer sizes, the form at Left 100 and Top 50 and a selector 300 wide: Y = 50
            // + 172 + 20 = 242 and X = 100 + 90 + 148 - 300 = 38.
            point.Y = Top + cboEmployee.Top + cboEmployee.Height;
            point.X = Left + cboEmployee.Left + cboEmployee.Width - selector.Width;
            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General employee = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                        employee = (System.Entity.Employee.General)item.Tag;
                    else if (item.Tag is INode)
                        employee = (item.Tag as INode).Entity;

                    if (employee != null)
                    {
                        Current.Employee = employee.ID;
                        Current.EmployeeName = employee.Name;
                        cboEmployee.Text = employee.Name;
                    }
                }
                // The shared helper that showed the pop-up below is also the one that closes it.
                Program.PopupWindowHelper().ClosePopup();
            };
            // The callback is attached before ShowPopup, so it is already in place when a pick
            // arrives. Each click builds a new Selector, so callbacks never pile up on one
            // instance.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Auditors come from user entities, not employees, so the accepted tag type is
        /// User.General.
        /// </summary>
        private void ShowAuditorSelector()
        {
            var selector = new Selector(typeof(EntityBasisUser), cboAuditor.Text.Trim(), true);
            var point = PointToScreen(new Point(Left, Top));
            point.Y = Top + cboAuditor.Top + cboAuditor.Height;
            point.X = Left + cboAuditor.Left + cboAuditor.Width - selector.Width;
            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General user = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                        user = (System.Entity.User.General)item.Tag;
                    else if (item.Tag is INode)
                        user = (item.Tag as INode).Entity;

                    if (user != null)
                    {
                        Current.Auditor = user.ID;
                        Current.AuditorName = user.Name;
                        cboAuditor.Text = user.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// The Selector lists warehouse entities, while the direct tag match expects
        /// Repertory.General; node tags are accepted through INode as in the other pickers.
        /// </summary>
        private void ShowRepertorySelector()
        {
            var selector = new Selector(typeof (EntityBasisWarehouse), cboRepertory.Text.Trim(), true);
            var point = PointToScreen(new Point(Left, Top));
            // Same placement rule: with the form at Top 50, the pop-up's top sits at 50 + 233 + 20
            // = 303.
            point.Y = Top + cboRepertory.Top + cboRepertory.Height;
            point.X = Left + cboRepertory.Left + cboRepertory.Width - selector.Width;
            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General repertory = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                        repertory = (System.Entity.Repertory.General)item.Tag;
                    else if (item.Tag is INode)
                        repertory = (item.Tag as INode).Entity;

                    if (repertory != null)
                    {
                        Current.Repertory = repertory.ID;
                        Current.RepertoryName = repertory.Name;
                        cboRepertory.Text = repertory.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        /// <summary>
        /// A new item pick fills Item and ItemName and leaves the batch number box untouched.
        /// </summary>
        private void ShowItemSelector()
        {
            var selector = new Selector(typeof (EntityBasisItem), cboItem.Text.Trim(), true);
            var point = PointToScreen(new Point(Left, Top));
            point.Y = Top + cboItem.Top + cboItem.Height;
            point.X = Left + cboItem.Left + cboItem.Width - selector.Width;
            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General dept = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                        dept = (System.Entity.Item.General)item.Tag;
                    else if (item.Tag is INode)
                        dept = (item.Tag as INode).Entity;

                    if (dept != null)
                    {
                        Current.Item = dept.ID;
                        Current.ItemName = dept.Name;
                        cboItem.Text = dept.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        #region designer

        private IContainer components;
        private ToolStripButton btnOK;
        /// <summary>
        /// The five check boxes map one to one onto ByItem, ByRepertory, ByAuditor, ByEmployee and
        /// ByOrganization.
        /// </summary>
        private CheckBox chkItem;
        private CheckBox chkRepertory;
        private CheckBox chkAuditor;
        private CheckBox chkEmployee;
        private CheckBox chkOrganization;
        private ComboBox cboPN;
        private Label lblPN;
        private ComboBox cboItem;
        private Label lblItem;
        private ComboBox cboRepertory;
        private ToolStripLabel lblHide;
        private Label lblRepertory;
        private Label lblAuditor;
        private ComboBox cboEmployee;
        private Label lblEmployee;
        private ComboBox cboOrganization;
        private Label lblOrganization;
        private DateTimePicker dtpEndDate;
        private Label lblEndDate;
        private DateTimePicker dtpBeginDate;
        private Label lblBeginDate;
        private ToolStrip ToolBar;
        private ToolStripButton btnCancel;
        private ComboBox cboAuditor;
        private Panel pnlContent;

        /// <summary>
        /// The container is disposed only when disposing is true and it is non-null, and then Form
        /// releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills the borderless form. The toolbar docks at its bottom, with a spacer
        /// label, Cancel and OK right-aligned. The check boxes are anchored top-right beside the
        /// organization, employee, auditor, repertory and item rows. Load is the only event wired
        /// here, and every other handler waits for Form_Load.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ICGather));
            btnOK = new ToolStripButton();
            chkItem = new CheckBox();
            chkRepertory = new CheckBox();
            chkAuditor = new CheckBox();
            chkEmployee = new CheckBox();
            chkOrganization = new CheckBox();
            cboPN = new ComboBox();
            lblPN = new Label();
            cboItem = new ComboBox();
            lblItem = new Label();
            cboRepertory = new ComboBox();
            lblHide = new ToolStripLabel();
            lblRepertory = new Label();
            lblAuditor = new Label();
            cboEmployee = new ComboBox();
            lblEmployee = new Label();
            cboOrganization = new ComboBox();
            lblOrganization = new Label();
            dtpEndDate = new DateTimePicker();
            lblEndDate = new Label();
            dtpBeginDate = new DateTimePicker();
            lblBeginDate = new Label();
            ToolBar = new ToolStrip();
            btnCancel = new ToolStripButton();
            cboAuditor = new ComboBox();
            pnlContent = new Panel();
            ToolBar.SuspendLayout();
            pnlContent.SuspendLayout();
            SuspendLayout();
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
            // chkItem
            //
            chkItem.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkItem.AutoSize = true;
            chkItem.Location = new Point(244, 258);
            chkItem.Name = "chkItem";
            chkItem.Size = new Size(48, 16);
            chkItem.TabIndex = 73;
            chkItem.Text = "汇总";
            chkItem.UseVisualStyleBackColor = true;
            //
            // chkRepertory
            //
            chkRepertory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkRepertory.AutoSize = true;
            chkRepertory.Location = new Point(244, 236);
            chkRepertory.Name = "chkRepertory";
            chkRepertory.Size = new Size(48, 16);
            chkRepertory.TabIndex = 72;
            chkRepertory.Text = "汇总";
            chkRepertory.UseVisualStyleBackColor = true;
            //
            // chkAuditor
            //
            chkAuditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkAuditor.AutoSize = true;
            chkAuditor.Location = new Point(244, 198);
            chkAuditor.Name = "chkAuditor";
            chkAuditor.Size = new Size(48, 16);
            chkAuditor.TabIndex = 71;
            chkAuditor.Text = "汇总";
            chkAuditor.UseVisualStyleBackColor = true;
            //
            // chkEmployee
            //
            chkEmployee.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkEmployee.AutoSize = true;
            chkEmployee.Location = new Point(244, 172);
            chkEmployee.Name = "chkEmployee";
            chkEmployee.Size = new Size(48, 16);
            chkEmployee.TabIndex = 70;
            chkEmployee.Text = "汇总";
            chkEmployee.UseVisualStyleBackColor = true;
            //
            // chkOrganization
            //
            chkOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkOrganization.AutoSize = true;
            chkOrganization.Location = new Point(244, 146);
            chkOrganization.Name = "chkOrganization";
            chkOrganization.Size = new Size(48, 16);
            chkOrganization.TabIndex = 69;
            chkOrganization.Text = "汇总";
            chkOrganization.UseVisualStyleBackColor = true;
            //
            // cboPN
            //
            cboPN.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboPN.FormattingEnabled = true;
            cboPN.Location = new Point(90, 285);
            cboPN.Name = "cboPN";
            cboPN.Size = new Size(148, 20);
            cboPN.TabIndex = 65;
            //
            // lblPN
            //
            lblPN.AutoSize = true;
            lblPN.Location = new Point(49, 285);
            lblPN.Name = "lblPN";
            lblPN.Size = new Size(35, 12);
            lblPN.TabIndex = 64;
            lblPN.Text = "批号:";
            //
            // cboItem
            //
            cboItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboItem.FormattingEnabled = true;
            cboItem.Location = new Point(90, 259);
            cboItem.Name = "cboItem";
            cboItem.Size = new Size(148, 20);
            cboItem.TabIndex = 63;
            //
            // lblItem
            //
            lblItem.AutoSize = true;
            lblItem.Location = new Point(49, 259);
            lblItem.Name = "lblItem";
            lblItem.Size = new Size(35, 12);
            lblItem.TabIndex = 62;
            lblItem.Text = "产品:";
            //
            // cboRepertory
            //
            cboRepertory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboRepertory.FormattingEnabled = true;
            cboRepertory.Location = new Point(90, 233);
            cboRepertory.Name = "cboRepertory";
            cboRepertory.Size = new Size(148, 20);
            cboRepertory.TabIndex = 61;
            //
            // lblHide
            //
            lblHide.Alignment = ToolStripItemAlignment.Right;
            lblHide.Name = "lblHide";
            lblHide.Size = new Size(16, 30);
            lblHide.Text = "   ";
            //
            // lblRepertory
            //
            lblRepertory.AutoSize = true;
            lblRepertory.Location = new Point(49, 236);
            lblRepertory.Name = "lblRepertory";
            lblRepertory.Size = new Size(35, 12);
            lblRepertory.TabIndex = 60;
            lblRepertory.Text = "仓库:";
            //
            // lblAuditor
            //
            lblAuditor.AutoSize = true;
            lblAuditor.Location = new Point(43, 198);
            lblAuditor.Name = "lblAuditor";
            lblAuditor.Size = new Size(47, 12);
            lblAuditor.TabIndex = 58;
            lblAuditor.Text = "审核人:";
            //
            // cboEmployee
            //
            cboEmployee.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboEmployee.FormattingEnabled = true;
            cboEmployee.Location = new Point(90, 172);
            cboEmployee.Name = "cboEmployee";
            cboEmployee.Size = new Size(148, 20);
            cboEmployee.TabIndex = 57;
            //
            // lblEmployee
            //
            lblEmployee.AutoSize = true;
            lblEmployee.Location = new Point(49, 172);
            lblEmployee.Name = "lblEmployee";
            lblEmployee.Size = new Size(35, 12);
            lblEmployee.TabIndex = 56;
            lblEmployee.Text = "职员:";
            //
            // cboOrganization
            //
            cboOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboOrganization.FormattingEnabled = true;
            cboOrganization.Location = new Point(90, 146);
            cboOrganization.Name = "cboOrganization";
            cboOrganization.Size = new Size(148, 20);
            cboOrganization.TabIndex = 55;
            //
            // lblOrganization
            //
            lblOrganization.AutoSize = true;
            lblOrganization.Location = new Point(49, 149);
            lblOrganization.Name = "lblOrganization";
            lblOrganization.Size = new Size(35, 12);
            lblOrganization.TabIndex = 54;
            lblOrganization.Text = "部门:";
            //
            // dtpEndDate
            //
            dtpEndDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpEndDate.Location = new Point(90, 108);
            dtpEndDate.Name = "dtpEndDate";
            dtpEndDate.Size = new Size(148, 21);
            dtpEndDate.TabIndex = 53;
            //
            // lblEndDate
            //
            lblEndDate.AutoSize = true;
            lblEndDate.Location = new Point(25, 114);
            lblEndDate.Name = "lblEndDate";
            lblEndDate.Size = new Size(59, 12);
            lblEndDate.TabIndex = 52;
            lblEndDate.Text = "结束日期:";
            //
            // dtpBeginDate
            //
            dtpBeginDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dtpBeginDate.Location = new Point(90, 81);
            dtpBeginDate.Name = "dtpBeginDate";
            dtpBeginDate.Size = new Size(148, 21);
            dtpBeginDate.TabIndex = 51;
            //
            // lblBeginDate
            //
            lblBeginDate.AutoSize = true;
            lblBeginDate.Location = new Point(25, 87);
            lblBeginDate.Name = "lblBeginDate";
            lblBeginDate.Size = new Size(59, 12);
            lblBeginDate.TabIndex = 50;
            lblBeginDate.Text = "开始日期:";
            //
            // ToolBar
            //
            ToolBar.AutoSize = false;
            ToolBar.BackColor = Color.AliceBlue;
            ToolBar.Dock = DockStyle.Bottom;
            ToolBar.Font = new Font("Segoe UI", 9f);
            ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            ToolBar.Items.AddRange(new ToolStripItem[] { lblHide, btnCancel, btnOK });
            ToolBar.Location = new Point(0, 417);
            ToolBar.Name = "ToolBar";
            ToolBar.RenderMode = ToolStripRenderMode.System;
            ToolBar.Size = new Size(314, 33);
            ToolBar.Stretch = true;
            ToolBar.TabIndex = 6;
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
            // cboAuditor
            //
            cboAuditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboAuditor.FormattingEnabled = true;
            cboAuditor.Location = new Point(90, 198);
            cboAuditor.Name = "cboAuditor";
            cboAuditor.Size = new Size(148, 20);
            cboAuditor.TabIndex = 59;
            //
            // pnlContent
            //
            pnlContent.BackColor = Color.WhiteSmoke;
            pnlContent.BorderStyle = BorderStyle.FixedSingle;
            pnlContent.Controls.Add(chkItem);
            pnlContent.Controls.Add(chkRepertory);
            pnlContent.Controls.Add(chkAuditor);
            pnlContent.Controls.Add(chkEmployee);
            pnlContent.Controls.Add(chkOrganization);
            pnlContent.Controls.Add(cboPN);
            pnlContent.Controls.Add(lblPN);
            pnlContent.Controls.Add(cboItem);
            pnlContent.Controls.Add(lblItem);
            pnlContent.Controls.Add(cboRepertory);
            pnlContent.Controls.Add(lblRepertory);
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
            pnlContent.Size = new Size(316, 452);
            pnlContent.TabIndex = 3;
            //
            // ICGather
            //
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.AliceBlue;
            ClientSize = new Size(316, 452);
            Controls.Add(pnlContent);
            FormBorderStyle = FormBorderStyle.None;
            Name = "ICGather";
            Text = "ICGather";
            Load += Form_Load;
            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
            pnlContent.ResumeLayout(false);
            pnlContent.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
