/*
 * Shows a filter panel for a payment report and keeps one Gather object in step with it. Assigning
 * Current pushes the Gather's dates, names, type and flags into the pickers, lookup boxes, type
 * list and check boxes. Once Form_Load has wired the handlers, every change the user makes is
 * copied straight back into that same Gather. Clicking a lookup box opens a Selector popup under
 * the box through Program.PopupWindowHelper, and the picked entity's ID and name are written into
 * Current and shown in the box. OK hands control to Apply subscribers, who read the result from
 * Current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Entity;
using System.Entity.Report.Payment;
using Client.Interface;

namespace UI.Win.Forms.Popup.ReportSetting
{
    /// <summary>
    /// This is a borderless pop-up that edits one Gather in place. Control events keep the Gather
    /// in step with the controls, and Apply tells the owner to use it.
    /// </summary>
    public class PaymentGather : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the one Gather every handler writes into. The handlers change it in place, so a
        /// caller that kept the reference it assigned to Current, or read from it, sees each edit
        /// as it happens, without waiting for Apply.
        /// </summary>
        private Gather _Current;
        /// <summary>
        /// Reading this never returns null. The first read creates an empty Gather.
        /// </summary>
        public Gather Current
        {
            get
            {
                if(this._Current == null)
                {
                    // A handler that fires before any assignment still gets a Gather to write
                    // into, but the controls are not refilled from this new instance.
                    this._Current = new Gather();
                }
                return this._Current;
            }
            set
            {
                // If this runs before Form_Load, the control writes below fire no handlers because
                // none are attached yet. After load, each write fires its handler, which copies
                // the value back into this same object.
                this._Current = value;
                if(this._Current == null)
                {
                    // A null value leaves the controls showing the old filter. The next read of
                    // Current then creates a fresh Gather.
                    return;
                }
                // A DateTimePicker throws ArgumentOutOfRangeException for a value outside its
                // MinDate to MaxDate range. Both dates on the incoming Gather must therefore fall
                // inside that range, and a default DateTime is earlier than the picker's minimum.
                this.dtpBeginDate.Value = this._Current.BeginDate;
                this.dtpEndDate.Value = this._Current.EndDate;
                // After load, a name that turns a box from some text to empty fires TextChanged,
                // which also blanks the matching ID in the Gather. A box that was already empty
                // fires nothing and leaves the ID alone.
                this.cboOrganization.Text = this._Current.OrganizationName;
                this.cboEmployee.Text = this._Current.EmployeeName;
                this.cboAuditor.Text = this._Current.AuditorName;
                this.cboAccount.Text = this._Current.AccountName;
                // This reverses the offset used when the type is read back, so Type must lie
                // between -1 and 2. Any other value is outside the four items and SelectedIndex
                // rejects it.
                this.cboType.SelectedIndex = this._Current.Type + 1;
                // CheckedChanged fires only when the state actually flips. A flag that already
                // matches the box is not copied again, and it is already the Gather's own value.
                this.chkPosting.Checked = this._Current.Posting;
                this.chkOrganization.Checked = this._Current.ByOrganization;
                this.chkEmployee.Checked = this._Current.ByEmployee;
                this.chkAuditor.Checked = this._Current.ByAuditor;
                this.chkAccount.Checked = this._Current.ByAccount;
            }
        }

        /// <summary>
        /// This is raised only by the OK button. Cancel closes the form without raising it.
        /// </summary>
        public event EventHandler Apply;

        /// <summary>
        /// Builds the controls only. No handler that touches Current exists until the Load event
        /// runs, so the form can be filled through Current before it is shown.
        /// </summary>
        public PaymentGather()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Handlers are attached here rather than in the designer code. Values set before load,
        /// including designer defaults and an early Current assignment, therefore do not reach the
        /// Gather through events.
        /// </summary>
        private void Form_Load(object sender,EventArgs e)
        {
            //设置不能编辑
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboAccount.DropDownHeight = 1;

            // The one-pixel DropDownHeight above shrinks each box's list to nothing, and these
            // MouseClick handlers make a click on the box open a Selector popup instead. These
            // boxes keep the default DropDown style, so text can still be typed or deleted, and
            // the TextChanged handlers rely on that for clearing a filter.
            this.cboOrganization.MouseClick += new MouseEventHandler(this.cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new MouseEventHandler(this.cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new MouseEventHandler(this.cboAuditor_MouseClick);
            this.cboAccount.MouseClick += new MouseEventHandler(this.cboAccount_MouseClick);
            this.chkPosting.CheckedChanged += new EventHandler(this.chkPosting_CheckedChanged);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.dtpBeginDate.ValueChanged += new EventHandler(this.dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new EventHandler(this.dtpEndDate_ValueChanged);
            this.cboType.SelectedIndexChanged += new EventHandler(this.cboType_SelectedIndexChanged);
            this.chkOrganization.CheckedChanged += new EventHandler(this.chkOrganization_CheckedChanged);
            this.chkEmployee.CheckedChanged += new EventHandler(this.chkEmployee_CheckedChanged);
            this.chkAuditor.CheckedChanged += new EventHandler(this.chkAuditor_CheckedChanged);
            this.chkAccount.CheckedChanged += new EventHandler(this.chkAccount_CheckedChanged);

            this.cboOrganization.TextChanged += new EventHandler(this.cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(this.cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new EventHandler(this.cboAuditor_TextChanged);
            this.cboAccount.TextChanged += new EventHandler(this.cboAccount_TextChanged);
        }

        #region SELECTED TEXT CHANGED
        /// <summary>
        /// These handlers write through Current, whose getter creates a Gather when none exists.
        /// </summary>
        private void cboAccount_TextChanged(object sender,EventArgs e)
        {
            // Only an empty box clears the filter, and it clears both the ID and the name. Typed
            // text that is not empty is never matched, so the ID stays whatever the selector last
            // set.
            if(string.IsNullOrEmpty(this.cboAccount.Text))
            {
                this.Current.Account = string.Empty;
                this.Current.AccountName = string.Empty;
            }
        }
        /// <summary>
        /// This follows the same rule as the account box: emptying the text clears both auditor
        /// fields, and any other edit is ignored.
        /// </summary>
        private void cboAuditor_TextChanged(object sender,EventArgs e)
        {
            if(string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                this.Current.Auditor = string.Empty;
                this.Current.AuditorName = string.Empty;
            }
        }
        private void cboEmployee_TextChanged(object sender,EventArgs e)
        {
            if(string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this.Current.Employee = string.Empty;
                this.Current.EmployeeName = string.Empty;
            }
        }
        private void cboOrganization_TextChanged(object sender,EventArgs e)
        {
            if(string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this.Current.Organization = string.Empty;
                this.Current.OrganizationName = string.Empty;
            }
        }
        #endregion

        #region CHECK EVENT
        /// <summary>
        /// Each grouping box copies its state directly into its own By flag. The flag is stored
        /// whether or not an ID was picked in the box beside it.
        /// </summary>
        private void chkAccount_CheckedChanged(object sender,EventArgs e)
        {
            this.Current.ByAccount = this.chkAccount.Checked;
        }
        private void chkAuditor_CheckedChanged(object sender,EventArgs e)
        {
            this.Current.ByAuditor = this.chkAuditor.Checked;
        }
        private void chkEmployee_CheckedChanged(object sender,EventArgs e)
        {
            this.Current.ByEmployee = this.chkEmployee.Checked;
        }
        private void chkOrganization_CheckedChanged(object sender,EventArgs e)
        {
            this.Current.ByOrganization = this.chkOrganization.Checked;
        }
        #endregion

        /// <summary>
        /// TypeName takes the item's display text, so it follows whatever strings the list holds.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender,EventArgs e)
        {
            // Type is stored one below the list index, so the four items map to -1, 0, 1 and 2,
            // and the last item gives 2. With no selection, SelectedIndex is -1 and Type becomes
            // -2.
            this.Current.Type = this.cboType.SelectedIndex - 1;
            this.Current.TypeName = this.cboType.Text;
        }
        private void dtpEndDate_ValueChanged(object sender,EventArgs e)
        {
            // Neither date handler compares the two dates, so an end date earlier than the begin
            // date is stored as chosen.
            this.Current.EndDate = this.dtpEndDate.Value;
        }
        private void dtpBeginDate_ValueChanged(object sender,EventArgs e)
        {
            this.Current.BeginDate = this.dtpBeginDate.Value;
        }
        private void chkPosting_CheckedChanged(object sender,EventArgs e)
        {
            this.Current.Posting = this.chkPosting.Checked;
        }
        /// <summary>
        /// Each edit has already been written into Current as it happened. Closing here only skips
        /// raising Apply and changes nothing back.
        /// </summary>
        private void btnCancel_Click(object sender,EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The form stays open after Apply is raised, and the sender passed on is the toolbar
        /// button rather than the form. Subscribers read the chosen filters from Current.
        /// </summary>
        private void btnOK_Click(object sender,EventArgs e)
        {
            // With no subscriber, the OK button has no effect at all, since it neither closes the
            // form nor changes anything.
            if(this.Apply != null)
            {
                this.Apply(sender,e);
            }
        }
        //账户
        private void cboAccount_MouseClick(object sender,MouseEventArgs e)
        {
            // Each click builds a new Selector. The four Show methods below differ only in the
            // folder type, the accepted tag type and the Gather fields they fill.
            ShowAccountSelector();
        }
        private void cboAuditor_MouseClick(object sender,MouseEventArgs e)
        {
            ShowAuditorSelector();
        }
        private void cboEmployee_MouseClick(object sender,MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }
        private void cboOrganization_MouseClick(object sender,MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }

        #region 选择GENERAL
        private void ShowOrganizationSelector()
        {
            // The folder type decides which entities the selector lists. The box's text, trimmed,
            // is passed along with it, so an empty box passes an empty string.
            Selector selector = new Selector(typeof(Folders.EntityBasisOrganization),this.cboOrganization.Text.Trim(),true);
            Point locationAbsolute = this.PointToScreen(new Point(this.Left,this.Top));
            //定义位置
            locationAbsolute.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height/*邻近下方*/;
            // This right-aligns the popup with the combo box and places it just under the box. For
            // example, with the form at Left 100 and Top 50, the box at 90,140 sized 155 by 20,
            // and a selector 200 wide, the popup lands at X = 100 + 90 + 155 - 200 = 145 and Y =
            // 50 + 140 + 20 = 210.
            locationAbsolute.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - selector.Width/*右下方*/;
            // Every selected item is applied in turn, so when several are chosen, the last usable
            // one wins. The Tag has to be exactly this type, not a subclass, or an INode; anything
            // else is skipped. The popup closes even when nothing was taken.
            selector.ItemSelected += new ItemSelectedHandler(e =>
            {
                foreach(ListViewItem item in e)
                {
                    System.Entity.General entity = null;
                    // Every selected item must carry a non-null Tag, because GetType is called on
                    // it before any other check.
                    if(item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        entity = item.Tag as System.Entity.Organization.General;
                    }
                    else if(item.Tag is INode)
                    {
                        // An INode whose Entity is null falls through to the null check below and
                        // is skipped like any other unusable tag.
                        entity = (item.Tag as INode).Entity;
                    }
                    if(entity == null)
                    {
                        continue;
                    }
                    this.Current.Organization = entity.ID;
                    this.Current.OrganizationName = entity.Name;
                    // Setting the text fires TextChanged, but the name is not empty here, so the
                    // ID set above is kept.
                    this.cboOrganization.Text = entity.Name;
                }
                //关闭窗口
                Program.PopupWindowHelper().ClosePopup();
            });
            // The lambda captures this form and reads Current only when a selection happens. A
            // Gather assigned while the popup is open is therefore the one that receives the pick.
            Program.PopupWindowHelper().ShowPopup(this,selector,locationAbsolute);
        }
        private void ShowEmployeeSelector()
        {
            // Follows the same steps as the organization selector, with the employee folder and
            // Employee.General as the accepted plain tag type.
            Selector selector = new Selector(typeof(Folders.EntityBasisEmployee),this.cboEmployee.Text.Trim(),true);
            Point locationAbsolute = this.PointToScreen(new Point(this.Left,this.Top));
            //定义位置
            locationAbsolute.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height/*邻近下方*/;
            locationAbsolute.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - selector.Width/*右下方*/;

            selector.ItemSelected += new ItemSelectedHandler(e =>
            {
                foreach(ListViewItem item in e)
                {
                    System.Entity.General entity = null;
                    if(item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        entity = item.Tag as System.Entity.Employee.General;
                    }
                    else if(item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if(entity == null)
                    {
                        continue;
                    }
                    this.Current.Employee = entity.ID;
                    this.Current.EmployeeName = entity.Name;
                    this.cboEmployee.Text = entity.Name;
                }
                //关闭窗口
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this,selector,locationAbsolute);
        }
        private void ShowAuditorSelector()
        {
            // The auditor list comes from the user folder, and a plain tag is accepted only when
            // its exact type is User.General.
            Selector selector = new Selector(typeof(Folders.EntityBasisUser),this.cboAuditor.Text.Trim(),true);
            Point locationAbsolute = this.PointToScreen(new Point(this.Left,this.Top));
            //定义位置
            locationAbsolute.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height/*邻近下方*/;
            locationAbsolute.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - selector.Width/*右下方*/;
            selector.ItemSelected += new ItemSelectedHandler(e =>
            {
                foreach(ListViewItem item in e)
                {
                    System.Entity.General entity = null;
                    if(item.Tag.GetType() == typeof(System.Entity.User.General))
                    {
                        entity = item.Tag as System.Entity.User.General;
                    }
                    else if(item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if(entity == null)
                    {
                        continue;
                    }
                    this.Current.Auditor = entity.ID;
                    this.Current.AuditorName = entity.Name;
                    this.cboAuditor.Text = entity.Name;
                }
                //关闭窗口
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this,selector,locationAbsolute);
        }
        private void ShowAccountSelector()
        {
            // Account lookups accept ChartOfAccount.Account.General tags or INode wrappers. The
            // rest of the flow, including the right-aligned placement under the box, matches the
            // other three selectors.
            Selector selector = new Selector(typeof(Folders.EntityBasisAccount),this.cboAccount.Text.Trim(),true);
            Point locationAbsolute = this.PointToScreen(new Point(this.Left,this.Top));
            //定义位置
            locationAbsolute.Y = this.Top + this.cboAccount.Top + this.cboAccount.Height/*邻近下方*/;
            locationAbsolute.X = this.Left + this.cboAccount.Left + this.cboAccount.Width - selector.Width/*右下方*/;
            selector.ItemSelected += new ItemSelectedHandler(e =>
            {
                foreach(ListViewItem item in e)
                {
                    System.Entity.General entity = null;
                    if(item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.Account.General))
                    {
                        entity = item.Tag as System.Entity.ChartOfAccount.Account.General;
                    }
                    else if(item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if(entity == null)
                    {
                        continue;
                    }
                    this.Current.Account = entity.ID;
                    this.Current.AccountName = entity.Name;
                    this.cboAccount.Text = entity.Name;
                }
                //关闭窗口
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this,selector,locationAbsolute);
        }
        #endregion

        #region DESIGNER
        private IContainer components;
        private Panel pnlContent;
        private ToolStrip ToolBar;
        private ToolStripLabel lblHide;
        private ToolStripButton btnCancel;
        private ToolStripButton btnOK;
        /// <summary>
        /// Each of these four check boxes sits to the right of the lookup box on its row and is
        /// anchored right, while the boxes stretch. The pair therefore stays side by side when the
        /// form is resized.
        /// </summary>
        private CheckBox chkAccount;
        private CheckBox chkAuditor;
        private CheckBox chkEmployee;
        private CheckBox chkOrganization;
        private CheckBox chkPosting;
        private ComboBox cboAccount;
        private Label lblAccount;
        private ComboBox cboAuditor;
        private Label lblAuditor;
        private ComboBox cboEmployee;
        private ComboBox cboOrganization;
        private Label lblOrganization;
        private DateTimePicker dtpEndDate;
        private Label lblEndDate;
        private DateTimePicker dtpBeginDate;
        private Label lblBeginDate;
        private Label lblEmployee;
        /// <summary>
        /// The item order in this list fixes the numeric Type written to the Gather, so inserting
        /// or reordering items changes what the stored Type values mean.
        /// </summary>
        private ComboBox cboType;
        private Label lblType;

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and hooks only the form's Load event, leaving all
        /// other handlers to Form_Load. The content panel fills the form, and the toolbar is docked
        /// to the panel's bottom edge. The designer starts with chkPosting checked and the other
        /// boxes unchecked, and that is what the form shows until Current is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PaymentGather));
            this.pnlContent = new Panel();
            this.cboType = new ComboBox();
            this.lblType = new Label();
            this.chkAccount = new CheckBox();
            this.chkAuditor = new CheckBox();
            this.chkEmployee = new CheckBox();
            this.chkOrganization = new CheckBox();
            this.chkPosting = new CheckBox();
            this.cboAccount = new ComboBox();
            this.lblAccount = new Label();
            this.cboAuditor = new ComboBox();
            this.lblAuditor = new Label();
            this.cboEmployee = new ComboBox();
            this.lblEmployee = new Label();
            this.cboOrganization = new ComboBox();
            this.lblOrganization = new Label();
            this.dtpEndDate = new DateTimePicker();
            this.lblEndDate = new Label();
            this.dtpBeginDate = new DateTimePicker();
            this.lblBeginDate = new Label();
            this.ToolBar = new ToolStrip();
            this.lblHide = new ToolStripLabel();
            this.btnCancel = new ToolStripButton();
            this.btnOK = new ToolStripButton();
            this.pnlContent.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // pnlContent
            this.pnlContent.BackColor = Color.WhiteSmoke;
            this.pnlContent.BorderStyle = BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.cboType);
            this.pnlContent.Controls.Add(this.lblType);
            this.pnlContent.Controls.Add(this.chkAccount);
            this.pnlContent.Controls.Add(this.chkAuditor);
            this.pnlContent.Controls.Add(this.chkEmployee);
            this.pnlContent.Controls.Add(this.chkOrganization);
            this.pnlContent.Controls.Add(this.chkPosting);
            this.pnlContent.Controls.Add(this.cboAccount);
            this.pnlContent.Controls.Add(this.lblAccount);
            this.pnlContent.Controls.Add(this.cboAuditor);
            this.pnlContent.Controls.Add(this.lblAuditor);
            this.pnlContent.Controls.Add(this.cboEmployee);
            this.pnlContent.Controls.Add(this.lblEmployee);
            this.pnlContent.Controls.Add(this.cboOrganization);
            this.pnlContent.Controls.Add(this.lblOrganization);
            this.pnlContent.Controls.Add(this.dtpEndDate);
            this.pnlContent.Controls.Add(this.lblEndDate);
            this.pnlContent.Controls.Add(this.dtpBeginDate);
            this.pnlContent.Controls.Add(this.lblBeginDate);
            this.pnlContent.Controls.Add(this.ToolBar);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0,0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(323,414);
            this.pnlContent.TabIndex = 2;
            // cboType
            this.cboType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] { "其它付款","转账或到款","其它收款","全部" });
            this.cboType.Location = new Point(90,255);
            this.cboType.Name = "cboType";
            this.cboType.Size = new Size(155,20);
            this.cboType.TabIndex = 122;
            // lblType
            this.lblType.AutoSize = true;
            this.lblType.Location = new Point(25,255);
            this.lblType.Name = "lblType";
            this.lblType.Size = new Size(59,12);
            this.lblType.TabIndex = 121;
            this.lblType.Text = "收付类型:";
            // chkAccount
            this.chkAccount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkAccount.AutoSize = true;
            this.chkAccount.Location = new Point(251,232);
            this.chkAccount.Name = "chkAccount";
            this.chkAccount.Size = new Size(48,16);
            this.chkAccount.TabIndex = 120;
            this.chkAccount.Text = "汇总";
            this.chkAccount.UseVisualStyleBackColor = true;
            // chkAuditor
            this.chkAuditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkAuditor.AutoSize = true;
            this.chkAuditor.Location = new Point(251,192);
            this.chkAuditor.Name = "chkAuditor";
            this.chkAuditor.Size = new Size(48,16);
            this.chkAuditor.TabIndex = 119;
            this.chkAuditor.Text = "汇总";
            this.chkAuditor.UseVisualStyleBackColor = true;
            // chkEmployee
            this.chkEmployee.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkEmployee.AutoSize = true;
            this.chkEmployee.Location = new Point(251,166);
            this.chkEmployee.Name = "chkEmployee";
            this.chkEmployee.Size = new Size(48,16);
            this.chkEmployee.TabIndex = 118;
            this.chkEmployee.Text = "汇总";
            this.chkEmployee.UseVisualStyleBackColor = true;
            // chkOrganization
            this.chkOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkOrganization.AutoSize = true;
            this.chkOrganization.Location = new Point(251,140);
            this.chkOrganization.Name = "chkOrganization";
            this.chkOrganization.Size = new Size(48,16);
            this.chkOrganization.TabIndex = 117;
            this.chkOrganization.Text = "汇总";
            this.chkOrganization.UseVisualStyleBackColor = true;
            // chkPosting
            this.chkPosting.AutoSize = true;
            this.chkPosting.Checked = true;
            this.chkPosting.CheckState = CheckState.Checked;
            this.chkPosting.Location = new Point(90,295);
            this.chkPosting.Name = "chkPosting";
            this.chkPosting.Size = new Size(60,16);
            this.chkPosting.TabIndex = 114;
            this.chkPosting.Text = "已审核";
            this.chkPosting.UseVisualStyleBackColor = true;
            // cboAccount
            this.cboAccount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboAccount.FormattingEnabled = true;
            this.cboAccount.Location = new Point(90,229);
            this.cboAccount.Name = "cboAccount";
            this.cboAccount.Size = new Size(155,20);
            this.cboAccount.TabIndex = 109;
            // lblAccount
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new Point(48,232);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new Size(35,12);
            this.lblAccount.TabIndex = 108;
            this.lblAccount.Text = "账户:";
            // cboAuditor
            this.cboAuditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboAuditor.FormattingEnabled = true;
            this.cboAuditor.Location = new Point(90,192);
            this.cboAuditor.Name = "cboAuditor";
            this.cboAuditor.Size = new Size(155,20);
            this.cboAuditor.TabIndex = 107;
            // lblAuditor
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Location = new Point(39,192);
            this.lblAuditor.Name = "lblAuditor";
            this.lblAuditor.Size = new Size(47,12);
            this.lblAuditor.TabIndex = 106;
            this.lblAuditor.Text = "审核人:";
            // cboEmployee
            this.cboEmployee.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboEmployee.FormattingEnabled = true;
            this.cboEmployee.Location = new Point(90,166);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new Size(155,20);
            this.cboEmployee.TabIndex = 105;
            // lblEmployee
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new Point(49,166);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new Size(35,12);
            this.lblEmployee.TabIndex = 104;
            this.lblEmployee.Text = "职员:";
            // cboOrganization
            this.cboOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new Point(90,140);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new Size(155,20);
            this.cboOrganization.TabIndex = 103;
            // lblOrganization
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new Point(49,143);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new Size(35,12);
            this.lblOrganization.TabIndex = 102;
            this.lblOrganization.Text = "部门:";
            // dtpEndDate
            this.dtpEndDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dtpEndDate.Location = new Point(90,101);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new Size(155,21);
            this.dtpEndDate.TabIndex = 101;
            // lblEndDate
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new Point(25,107);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new Size(59,12);
            this.lblEndDate.TabIndex = 100;
            this.lblEndDate.Text = "结束日期:";
            // dtpBeginDate
            this.dtpBeginDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dtpBeginDate.Location = new Point(90,74);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new Size(155,21);
            this.dtpBeginDate.TabIndex = 99;
            // lblBeginDate
            this.lblBeginDate.AutoSize = true;
            this.lblBeginDate.Location = new Point(25,80);
            this.lblBeginDate.Name = "lblBeginDate";
            this.lblBeginDate.Size = new Size(59,12);
            this.lblBeginDate.TabIndex = 98;
            this.lblBeginDate.Text = "开始日期:";
            // ToolBar
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = Color.AliceBlue;
            this.ToolBar.Dock = DockStyle.Bottom;
            this.ToolBar.Font = new Font("Segoe UI",9F);
            this.ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new ToolStripItem[] { this.lblHide,this.btnCancel,this.btnOK });
            this.ToolBar.Location = new Point(0,379);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = ToolStripRenderMode.System;
            this.ToolBar.Size = new Size(321,33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 6;
            // lblHide
            this.lblHide.Alignment = ToolStripItemAlignment.Right;
            this.lblHide.Name = "lblHide";
            this.lblHide.Size = new Size(16,30);
            this.lblHide.Text = "   ";
            // btnCancel
            this.btnCancel.Alignment = ToolStripItemAlignment.Right;
            this.btnCancel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
            this.btnCancel.ImageTransparentColor = Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(37,30);
            this.btnCancel.Text = "取消";
            this.btnCancel.ToolTipText = "关闭";
            // btnOK
            this.btnOK.Alignment = ToolStripItemAlignment.Right;
            this.btnOK.BackgroundImageLayout = ImageLayout.None;
            this.btnOK.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Overflow = ToolStripItemOverflow.Never;
            this.btnOK.RightToLeft = RightToLeft.No;
            this.btnOK.Size = new Size(37,30);
            this.btnOK.Text = "确定";
            this.btnOK.ToolTipText = "保存并关闭本窗口";
            // PaymentGather
            this.AutoScaleDimensions = new SizeF(6F,12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(323,414);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PaymentGather";
            this.ShowInTaskbar = false;
            this.Text = "Payment";
            this.Load += new EventHandler(this.Form_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
