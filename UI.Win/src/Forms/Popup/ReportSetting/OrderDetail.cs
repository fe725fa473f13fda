/*
 * A borderless WinForms pop-up that edits the report filter object held in Current. The Current
 * setter copies a Detail into the date pickers, combo boxes and check box. The change handlers
 * wired in Load then copy each edit back into that same object, so Current stays up to date
 * without a save step. The five entity boxes open a Selector popup, placed under the box, instead
 * of their own list. A pick writes the ID and name into Current and the name into the box. OK
 * raises Apply and leaves the form open, while Cancel only closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Win.Forms.Popup.ReportSetting {
    /// <summary>
    /// This borderless pop-up edits one System.Entity.Report.Order.Detail filter and reports
    /// confirmation through Apply.
    /// </summary>
    public class OrderDetail : System.Windows.Forms.Form  {

        #region 构造函数
        /// <summary>
        /// Builds the controls only. Until Load runs, nothing typed or picked in the controls is
        /// copied into Current.
        /// </summary>
        public OrderDetail() {
            InitializeComponent();
        }
        #endregion

        #region  事件
        /// <summary>
        /// Handlers are wired here and not in the designer. Assigning Current before Load therefore
        /// fills the controls without writing back into the Detail.
        /// </summary>
        private void Form_Load(object sender, EventArgs e) {
            // A height of 1 keeps the native drop-down list from opening, so clicking these boxes
            // shows only the Selector popup from the MouseClick handlers below.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboCompany.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;
            // Each click opens a new Selector through the matching Show...Selector method, even
            // when the box already has a value.
            cboOrganization.MouseClick += new MouseEventHandler(this.cboOrganization_MouseClick);
            cboEmployee.MouseClick += new MouseEventHandler(this.cboEmployee_MouseClick);
            cboAuditor.MouseClick += new MouseEventHandler(this.cboAuditor_MouseClick);
            cboCompany.MouseClick += new MouseEventHandler(this.cboCompany_MouseClick);
            cboItem.MouseClick += new MouseEventHandler(this.cboItem_MouseClick);
            // From this point every change to a control is written into Current, including changes
            // made by the Current setter itself.
            chkPosting.CheckedChanged += new EventHandler(this.chkPosting_CheckedChanged);
            btnOK.Click+=new EventHandler(this.btnOK_Click);
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            dtpBeginDate.ValueChanged += new EventHandler(this.dtpBeginDate_ValueChanged);
            dtpEndDate.ValueChanged += new EventHandler(this.dtpEndDate_ValueChanged);
            // cboPN is an editable box, so every keystroke updates PN, not only a finished entry.
            cboPN.TextChanged+=new EventHandler(cboPN_TextChanged);
            cboTaxCode.SelectedIndexChanged+=new EventHandler(cboTaxCode_SelectedIndexChanged);
            // These handlers also fire on the Text assignments made in the Current setter and in
            // the selector callbacks, not only on typing.
            cboOrganization.TextChanged += new EventHandler(this.cboOrganization_TextChanged);
            cboEmployee.TextChanged += new EventHandler(this.cboEmployee_TextChanged);
            cboAuditor.TextChanged += new EventHandler(this.cboAuditor_TextChanged);
            cboCompany.TextChanged += new EventHandler(this.cboCompany_TextChanged);
            cboItem.TextChanged += new EventHandler(this.cboItem_TextChanged);
        }
        private void cboItem_TextChanged(object sender, EventArgs e) {
            // Only an empty box clears the filter. Typed text never sets an ID; only a Selector
            // pick does.
            if (string.IsNullOrEmpty(cboItem.Text)) {
                // ID and name are cleared together, matching the selector callbacks that always
                // set them together.
                _Current.Item = string.Empty;
                _Current.ItemName = string.Empty;
            }
        }

        /// <summary>
        /// Clearing the text is the only way to drop the company filter, because typed text is
        /// never looked up.
        /// </summary>
        private void cboCompany_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboCompany.Text)) {
                _Current.Company = string.Empty;
                _Current.CompanyName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule for the auditor box.
        /// </summary>
        private void cboAuditor_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboAuditor.Text)) {
                _Current.Auditor = string.Empty;
                _Current.AuditorName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule for the employee box.
        /// </summary>
        private void cboEmployee_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboEmployee.Text)) {
                _Current.Employee = string.Empty;
                _Current.EmployeeName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule for the organization box.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboOrganization.Text)) {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }
        private void cboTaxCode_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 ("全部", all) maps to TaxCode -1, and the other entries map to 0..2. For
            // example, index 3 gives 2.
            Current.TaxCode = cboTaxCode.SelectedIndex - 1;
        }

        private void cboPN_TextChanged(object sender, EventArgs e) {
            // The batch number is stored trimmed, so surrounding spaces never reach the filter.
            Current.PN = cboPN.Text.Trim();
        }

        /// <summary>
        /// Begin and end dates are written separately, each exactly as the picker holds it.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e) {
            Current.EndDate = dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e) {
            Current.BeginDate = dtpBeginDate.Value;
        }

        /// <summary>
        /// If Current is never assigned and the box is never toggled, Current.Posting keeps the
        /// Detail's own default, whatever the check box shows.
        /// </summary>
        private void chkPosting_CheckedChanged(object sender, EventArgs e) {
            Current.Posting = chkPosting.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Closing does not undo edits already written into Current.
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e) {
            // Apply is raised without closing the form, and the subscriber reads Current. Every
            // edit is already written into Current as it happens.
            if (this.Apply != null)
                Apply(sender, e);
        }

        /// <summary>
        /// The box's trimmed text goes to the new Selector, and the Selector's pick, not the text,
        /// decides the ID.
        /// </summary>
        private void cboItem_MouseClick(object sender, MouseEventArgs e) {
            this.ShowItemSelector();
        }

        private void cboCompany_MouseClick(object sender, MouseEventArgs e) {
            this.ShowCompanySelector();
        }

        private void cboAuditor_MouseClick(object sender, MouseEventArgs e) {
            this.ShowAuditorSelector();
        }

        private void cboEmployee_MouseClick(object sender, MouseEventArgs e) {
            this.ShowEmployeeSelector();
        }

        private void cboOrganization_MouseClick(object sender, MouseEventArgs e) {
            this.ShowOrganizationSelector();
        }
        #endregion

        #region 成员
        /// <summary>
        /// The other four Show...Selector methods repeat this pattern, each with its own folder
        /// type, entity type, combo box and pair of Detail fields.
        /// </summary>
        private void ShowOrganizationSelector() {
            // The type UI.Win.Folders.EntityBasisOrganization sets which folder the Selector
            // shows.
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            // Because the form is top-level and borderless, its Left and Top are already screen
            // coordinates. Adding a combo's Left and Top, which are relative to pnlContent at 0,0,
            // gives a screen position off only by the panel's one-pixel border.
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // The popup opens just under the combo, at the form's Top plus the combo's Top and
            // Height (for example Top + 153 + 20).
            p.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            // The value from PointToScreen is fully overwritten. The popup's right edge lines up
            // with the combo's right edge. For example, Left 100, combo Left 89, Width 197, popup
            // Width 300 give X = 100 + 89 + 197 - 300 = 86.
            p.X = this.Left + cboOrganization.Left + cboOrganization.Width - sel.Width;
            // A new Selector is built on every click, so this handler is attached once per popup.
            // With several rows selected, each row overwrites the previous one and the last match
            // wins.
            sel.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem item in selected) {
                    System.Entity.General e = null;
                    // Only a Tag of exactly this entity type, or an INode, is taken. Any other Tag
                    // leaves the filter unchanged.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        e = (System.Entity.Organization.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        e = (item.Tag as Client.Interface.INode).Entity;
                    if (e != null) {
                        this.Current.Organization = e.ID;
                        this.Current.OrganizationName = e.Name;
                        // ID and name are stored before Text is set. The TextChanged handler then
                        // only clears them if the name is empty.
                        cboOrganization.Text = e.Name;
                    }
                }
                // The popup closes even when no selected row matched.
                Program.PopupWindowHelper().ClosePopup();
                return;
            };
            // The ItemSelected handler is attached before ShowPopup, so a pick made in the popup
            // reaches it.
            Program.PopupWindowHelper().ShowPopup(this, sel, p);
        }

        /// <summary>
        /// Employee version of the organization picker, filling Employee and EmployeeName.
        /// </summary>
        private void ShowEmployeeSelector() {
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            p.X = this.Left + cboEmployee.Left + cboEmployee.Width - sel.Width;
            sel.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem item in selected) {
                    System.Entity.General e = null;
                    // The type test is exact, so a subclass of System.Entity.Employee.General is
                    // matched only if it is also an INode.
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                        e = (System.Entity.Employee.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        e = (item.Tag as Client.Interface.INode).Entity;
                    if (e != null) {
                        this.Current.Employee = e.ID;
                        this.Current.EmployeeName = e.Name;
                        cboEmployee.Text = e.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
                return;
            };
            Program.PopupWindowHelper().ShowPopup(this, sel, p);
        }
        /// <summary>
        /// Auditors are picked from users (EntityBasisUser and System.Entity.User.General), not
        /// from employees.
        /// </summary>
        private void ShowAuditorSelector() {
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            p.X = this.Left + cboAuditor.Left + cboAuditor.Width - sel.Width;
            sel.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem item in selected) {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                        e = (System.Entity.User.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        e = (item.Tag as Client.Interface.INode).Entity;
                    if (e != null) {
                        this.Current.Auditor = e.ID;
                        this.Current.AuditorName = e.Name;
                        cboAuditor.Text = e.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
                return;
            };
            Program.PopupWindowHelper().ShowPopup(this, sel, p);
        }
        /// <summary>
        /// Company version, filling Company and CompanyName from a System.Entity.Company.General or
        /// INode tag.
        /// </summary>
        private void ShowCompanySelector() {
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisCompany), this.cboCompany.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboCompany.Top + cboCompany.Height;
            p.X = this.Left + cboCompany.Left + cboCompany.Width - sel.Width;
            sel.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem item in selected) {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Company.General))
                        e = (System.Entity.Company.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        e = (item.Tag as Client.Interface.INode).Entity;
                    if (e != null) {
                        this.Current.Company = e.ID;
                        this.Current.CompanyName = e.Name;
                        cboCompany.Text = e.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
                return;
            };
            Program.PopupWindowHelper().ShowPopup(this, sel, p);
        }
        /// <summary>
        /// Item version, filling Item and ItemName from a System.Entity.Item.General or INode tag.
        /// </summary>
        private void ShowItemSelector() {
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisItem), this.cboItem.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboItem.Top + cboItem.Height;
            p.X = this.Left + cboItem.Left + cboItem.Width - sel.Width;
            sel.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected) {
                foreach (ListViewItem item in selected) {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                        e = (System.Entity.Item.General)item.Tag;
                    else if (item.Tag is Client.Interface.INode)
                        e = (item.Tag as Client.Interface.INode).Entity;
                    if (e != null) {
                        this.Current.Item = e.ID;
                        this.Current.ItemName = e.Name;
                        cboItem.Text = e.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
                return;
            };
            Program.PopupWindowHelper().ShowPopup(this, sel, p);
        }
        #endregion

        #region 属性
        /// <summary>
        /// The getter creates an empty Detail on first read, so it never returns null.
        /// </summary>
        public System.Entity.Report.Order.Detail Current {
            // After a null assignment, writes through Current go into a new empty Detail, and the
            // earlier object gets no further edits.
            get {
                if (this._Current == null)
                    this._Current = new System.Entity.Report.Order.Detail();
                return this._Current;
            }
            // _Current is replaced before the controls are filled. Once Load has wired the
            // handlers, every assignment below fires a change handler that writes the same value
            // back into the new object. An empty name also clears the matching ID.
            set {
                this._Current = value;
                // Assigning null leaves the controls as they are. The next get then returns a
                // fresh Detail.
                if (this._Current == null)
                    return;
                // DateTimePicker throws when the value lies outside MinDate..MaxDate, so the
                // Detail must carry real dates.
                dtpBeginDate.Value = this._Current.BeginDate;
                // Begin is set before end, and each assignment fires its own ValueChanged, which
                // writes the same value back.
                dtpEndDate.Value = this._Current.EndDate;
                cboOrganization.Text = this._Current.OrganizationName;
                cboEmployee.Text = this._Current.EmployeeName;
                cboAuditor.Text = this._Current.AuditorName;
                cboCompany.Text = this._Current.CompanyName;
                // Names are set in the box order organization, employee, auditor, company, item.
                // Each empty name clears its own ID only.
                cboItem.Text = this._Current.ItemName;
                // Once Load has run, this assignment passes through cboPN_TextChanged. So a PN
                // with surrounding spaces in the supplied Detail comes back trimmed.
                cboPN.Text = this._Current.PN;
                // This reverses the -1 shift made on selection, so TaxCode -1 selects "全部". A
                // TaxCode above 2 makes the index exceed the item count, and the ComboBox throws.
                cboTaxCode.SelectedIndex = _Current.TaxCode + 1;
                // CheckedChanged fires only when the value differs from the box's current state,
                // and it writes the same value back.
                chkPosting.Checked = this._Current.Posting;
            }
        }
        #endregion

        #region 事件、字段
        /// <summary>
        /// Raised only by OK, with the toolbar button as sender. The form stays open, so closing is
        /// left to the subscriber.
        /// </summary>
        public event EventHandler Apply;
        /// <summary>
        /// Stays null until Current is first read or assigned.
        /// </summary>
        private System.Entity.Report.Order.Detail _Current = null;
        #endregion

        #region Designer
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit Dispose. base.Dispose then releases the
            // form's controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderDetail));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblTaxCode = new System.Windows.Forms.Label();
            this.cboTaxCode = new System.Windows.Forms.ComboBox();
            this.chkPosting = new System.Windows.Forms.CheckBox();
            this.cboPN = new System.Windows.Forms.ComboBox();
            this.lblPN = new System.Windows.Forms.Label();
            this.cboItem = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.cboCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.cboAuditor = new System.Windows.Forms.ComboBox();
            this.lblAuditor = new System.Windows.Forms.Label();
            this.cboEmployee = new System.Windows.Forms.ComboBox();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.cboOrganization = new System.Windows.Forms.ComboBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpBeginDate = new System.Windows.Forms.DateTimePicker();
            this.lblBeginDate = new System.Windows.Forms.Label();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.lblHide = new System.Windows.Forms.ToolStripLabel();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.pnlContent.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.lblTaxCode);
            this.pnlContent.Controls.Add(this.cboTaxCode);
            this.pnlContent.Controls.Add(this.chkPosting);
            this.pnlContent.Controls.Add(this.cboPN);
            this.pnlContent.Controls.Add(this.lblPN);
            this.pnlContent.Controls.Add(this.cboItem);
            this.pnlContent.Controls.Add(this.lblItem);
            this.pnlContent.Controls.Add(this.cboCompany);
            this.pnlContent.Controls.Add(this.lblCompany);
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
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(316, 450);
            this.pnlContent.TabIndex = 2;
            // 
            // lblTaxCode
            // 
            this.lblTaxCode.AutoSize = true;
            this.lblTaxCode.Location = new System.Drawing.Point(24, 322);
            this.lblTaxCode.Name = "lblTaxCode";
            this.lblTaxCode.Size = new System.Drawing.Size(59, 12);
            this.lblTaxCode.TabIndex = 63;
            this.lblTaxCode.Text = "开票类型:";
            // 
            // cboTaxCode
            // 
            this.cboTaxCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTaxCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTaxCode.FormattingEnabled = true;
            this.cboTaxCode.Items.AddRange(new object[] {
            "全部",
            "收据",
            "普通发票",
            "增值发票"});
            this.cboTaxCode.Location = new System.Drawing.Point(89, 319);
            this.cboTaxCode.Name = "cboTaxCode";
            this.cboTaxCode.Size = new System.Drawing.Size(197, 20);
            this.cboTaxCode.TabIndex = 62;
            // 
            // chkPosting
            // 
            this.chkPosting.AutoSize = true;
            this.chkPosting.Checked = true;
            this.chkPosting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPosting.Location = new System.Drawing.Point(89, 355);
            this.chkPosting.Name = "chkPosting";
            this.chkPosting.Size = new System.Drawing.Size(60, 16);
            this.chkPosting.TabIndex = 61;
            this.chkPosting.Text = "已审核";
            this.chkPosting.UseVisualStyleBackColor = true;
            // 
            // cboPN
            // 
            this.cboPN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPN.FormattingEnabled = true;
            this.cboPN.Location = new System.Drawing.Point(89, 293);
            this.cboPN.Name = "cboPN";
            this.cboPN.Size = new System.Drawing.Size(197, 20);
            this.cboPN.TabIndex = 60;
            // 
            // lblPN
            // 
            this.lblPN.AutoSize = true;
            this.lblPN.Location = new System.Drawing.Point(48, 293);
            this.lblPN.Name = "lblPN";
            this.lblPN.Size = new System.Drawing.Size(35, 12);
            this.lblPN.TabIndex = 59;
            this.lblPN.Text = "批号:";
            // 
            // cboItem
            // 
            this.cboItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboItem.FormattingEnabled = true;
            this.cboItem.Location = new System.Drawing.Point(89, 267);
            this.cboItem.Name = "cboItem";
            this.cboItem.Size = new System.Drawing.Size(197, 20);
            this.cboItem.TabIndex = 58;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(48, 267);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(35, 12);
            this.lblItem.TabIndex = 57;
            this.lblItem.Text = "产品:";
            // 
            // cboCompany
            // 
            this.cboCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCompany.FormattingEnabled = true;
            this.cboCompany.Location = new System.Drawing.Point(89, 241);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(197, 20);
            this.cboCompany.TabIndex = 56;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(24, 244);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(59, 12);
            this.lblCompany.TabIndex = 55;
            this.lblCompany.Text = "往来单位:";
            // 
            // cboAuditor
            // 
            this.cboAuditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAuditor.FormattingEnabled = true;
            this.cboAuditor.Location = new System.Drawing.Point(89, 205);
            this.cboAuditor.Name = "cboAuditor";
            this.cboAuditor.Size = new System.Drawing.Size(197, 20);
            this.cboAuditor.TabIndex = 54;
            // 
            // lblAuditor
            // 
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Location = new System.Drawing.Point(42, 205);
            this.lblAuditor.Name = "lblAuditor";
            this.lblAuditor.Size = new System.Drawing.Size(47, 12);
            this.lblAuditor.TabIndex = 53;
            this.lblAuditor.Text = "审核人:";
            // 
            // cboEmployee
            // 
            this.cboEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEmployee.FormattingEnabled = true;
            this.cboEmployee.Location = new System.Drawing.Point(89, 179);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new System.Drawing.Size(197, 20);
            this.cboEmployee.TabIndex = 52;
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(48, 179);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(35, 12);
            this.lblEmployee.TabIndex = 51;
            this.lblEmployee.Text = "职员:";
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(89, 153);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(197, 20);
            this.cboOrganization.TabIndex = 50;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(48, 156);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(35, 12);
            this.lblOrganization.TabIndex = 49;
            this.lblOrganization.Text = "部门:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndDate.Location = new System.Drawing.Point(89, 114);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(197, 21);
            this.dtpEndDate.TabIndex = 48;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(24, 120);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(59, 12);
            this.lblEndDate.TabIndex = 47;
            this.lblEndDate.Text = "结束日期:";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpBeginDate.Location = new System.Drawing.Point(89, 87);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(197, 21);
            this.dtpBeginDate.TabIndex = 46;
            // 
            // lblBeginDate
            // 
            this.lblBeginDate.AutoSize = true;
            this.lblBeginDate.Location = new System.Drawing.Point(24, 93);
            this.lblBeginDate.Name = "lblBeginDate";
            this.lblBeginDate.Size = new System.Drawing.Size(59, 12);
            this.lblBeginDate.TabIndex = 45;
            this.lblBeginDate.Text = "开始日期:";
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.AliceBlue;
            this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblHide,
            this.btnCancel,
            this.btnOK});
            this.ToolBar.Location = new System.Drawing.Point(0, 415);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(314, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 6;
            // 
            // lblHide
            // 
            this.lblHide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblHide.Name = "lblHide";
            this.lblHide.Size = new System.Drawing.Size(16, 30);
            this.lblHide.Text = "   ";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(37, 30);
            this.btnCancel.Text = "取消";
            this.btnCancel.ToolTipText = "关闭";
            // 
            // btnOK
            // 
            this.btnOK.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOK.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnOK.Size = new System.Drawing.Size(37, 30);
            this.btnOK.Text = "确定";
            this.btnOK.ToolTipText = "保存并关闭本窗口";
            // 
            // OrderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(316, 450);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OrderDetail";
            this.ShowInTaskbar = false;
            this.Text = "OrderList";
            this.Load += new System.EventHandler(this.Form_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel lblHide;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.Label lblTaxCode;
        /// <summary>
        /// Its four designer items fix the valid TaxCode range at -1 to 2 through the index shift
        /// used in its handler and in the Current setter.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTaxCode;
        /// <summary>
        /// Starts checked in the designer, independent of whatever Posting value the Detail holds.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPosting;
        private System.Windows.Forms.ComboBox cboPN;
        private System.Windows.Forms.Label lblPN;
        private System.Windows.Forms.ComboBox cboItem;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.ComboBox cboCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.ComboBox cboAuditor;
        private System.Windows.Forms.Label lblAuditor;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.Label lblEmployee;
        /// <summary>
        /// Its Top, Height, Left and Width set where the organization Selector appears. The other
        /// four entity boxes play the same role for their pickers.
        /// </summary>
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpBeginDate;
        private System.Windows.Forms.Label lblBeginDate;
        #endregion
    }
}
