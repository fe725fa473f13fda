/*
 * Edits the filter criteria of a report, held in one ReportEntity, inside a borderless popup.
 * Assigning Current copies the entity's dates, names and type into the controls, and the handlers
 * attached in Form_Load then copy each later control change back into that same entity, so there
 * is no separate draft to commit or discard. The six lookup combos open a Selector popup on click
 * in place of a native list. A pick stores the chosen entity's ID and name in the entity and shows
 * the name, while emptying a box clears both. Cancel closes the form, and OK leaves closing to
 * whoever handles Apply.
 */
using Client;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Entities = System.Entity;

namespace UI.Win.Forms.Popup.ReportSetting {
    /// <summary>
    /// Borderless popup that edits a ReportEntity in place. Every control change is written
    /// straight into Current, and OK only raises Apply.
    /// </summary>
    public class ReportSettingForm : Form {
        /// <summary>
        /// Backing store for Current. It stays null until Current is read or assigned, and the
        /// getter fills it on demand.
        /// </summary>
        private Entities.Report.ReportEntity _Current;
        /// <summary>
        /// Designer container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btnOK;
        /// <summary>
        /// Holds the KeyValuePair&lt;string, string&gt; items built in Form_Load, and the selected
        /// pair's Key is what ends up in Current.Type.
        /// </summary>
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.ComboBox cboCompany;
        private System.Windows.Forms.ComboBox cboItem;
        private System.Windows.Forms.Label lblItem;
        /// <summary>
        /// Its text is only spaces and it is right-aligned with the two buttons in ToolBar, so it
        /// adds blank space beside them and does nothing else.
        /// </summary>
        private System.Windows.Forms.ToolStripLabel lblHide;
        private System.Windows.Forms.ComboBox cboRepertory;
        private System.Windows.Forms.ComboBox cboAuditor;
        private System.Windows.Forms.Label lblAuditor;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        /// <summary>
        /// After Load, each change of either picker is copied at once into EndDate or BeginDate.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpBeginDate;
        private System.Windows.Forms.Label lblBeginDate;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.Label lblRepertory;
        private System.Windows.Forms.Panel pnlContent;
        /// <summary>
        /// Raised by OK with the button's sender and args. Subscribers read the criteria from
        /// Current, and the form is not closed at that point.
        /// </summary>
        public event EventHandler Apply;

        /// <summary>
        /// Only builds the controls. No entity exists yet, and no change handler is attached until
        /// the form's Load event runs.
        /// </summary>
        public ReportSettingForm() {
            InitializeComponent();
        }
        /// <summary>
        /// Never returns null, because reading creates an empty entity on first use. Setting null
        /// leaves the controls as they are, and the next read yields a fresh entity.
        /// </summary>
        public Entities.Report.ReportEntity Current {
            // The same instance is returned on every later read, so the caller and the form share
            // one object until Current is reassigned.
            get {
                if (this._Current == null) {
                    this._Current = new Entities.Report.ReportEntity();
                }
                return this._Current;
            }
            set {
                // This is assigned before the controls are filled, so the change handlers wired in
                // Form_Load write into the new entity, not the old one.
                this._Current = value;

                if (this._Current == null) return;

                // Assigning a date outside the picker's MinDate/MaxDate throws
                // ArgumentOutOfRangeException, so a default(DateTime) here fails.
                this.dtpBeginDate.Value = this._Current.BeginDate;
                // Once Load has run, each of these assignments raises the control's change
                // handler, which for the pickers only writes the same date back.
                this.dtpEndDate.Value = this._Current.EndDate;
                // After Load, an empty name here clears a box that held text, and its TextChanged
                // handler then also blanks the matching ID in the new entity. For example,
                // Organization "D01" with an empty OrganizationName ends with Organization empty.
                // If the box was already empty, no event fires and the ID is kept.
                this.cboOrganization.Text = this._Current.OrganizationName;
                this.cboEmployee.Text = this._Current.EmployeeName;
                this.cboAuditor.Text = this._Current.AuditorName;
                this.cboCompany.Text = _Current.CompanyName;
                this.cboRepertory.Text = _Current.RepertoryName;
                this.cboItem.Text = _Current.ItemName;
                // cboType is a DropDownList, so this text selects an entry only when TypeName
                // equals one of the display texts.
                this.cboType.Text = _Current.TypeName;

                // KeyValuePair compares by key and value, so a new pair matches an item only when
                // both strings equal those added in Form_Load. Before Load the list is empty and
                // these assignments select nothing. A Type outside these five leaves whatever the
                // text selected.
                if (_Current.Type == "RP") {
                    this.cboType.SelectedItem = new KeyValuePair<string, string>("RP", "应收+应付");
                }
                // These are separate ifs, but each compares Type with a different code, so at most
                // one assignment runs. After Load, a matching assignment raises
                // SelectedValueChanged, which writes the same code back into Type.
                if (_Current.Type == "AR") {
                    this.cboType.SelectedItem = new KeyValuePair<string, string>("AR", "应收款");
                }
                if (_Current.Type == "AP") {
                    this.cboType.SelectedItem = new KeyValuePair<string, string>("AP", "应付款");
                }
                if (_Current.Type == "AFC") {
                    this.cboType.SelectedItem = new KeyValuePair<string, string>("AFC", "预收款");
                }
                if (_Current.Type == "PTS") {
                    this.cboType.SelectedItem = new KeyValuePair<string, string>("PTS", "预付款");
                }
            }
        }

        #region 窗体事件
        /// <summary>
        /// Handlers are attached here rather than in the constructor. Setting Current before the
        /// form loads fills the controls without writing back into the entity.
        /// </summary>
        private void Form_Load(object sender, EventArgs e) {
            // A one-pixel drop-down hides the native list, so a click shows only the picker popup.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboCompany.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            // Load runs once per form, so each handler is attached once. Attaching them a second
            // time would open one picker per subscription on every click.
            cboOrganization.MouseClick += cboOrganization_MouseClick;
            cboEmployee.MouseClick += cboEmployee_MouseClick;
            cboAuditor.MouseClick += cboAuditor_MouseClick;
            cboCompany.MouseClick += cboCompany_MouseClick;
            cboRepertory.MouseClick += cboRepertory_MouseClick;
            cboItem.MouseClick += cboItem_MouseClick;

            // OK and Cancel are ToolStripButtons and not the form's AcceptButton or CancelButton,
            // so Enter and Escape do not trigger them.
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;

            // These display texts must match the ones in the Current setter exactly, or the
            // setter's SelectedItem lookup finds nothing.
            this.cboType.Items.Clear();
            // The list order here, RP, AR, AP, PTS, AFC, is the order the user sees. It differs
            // from the order of the checks in the setter, which matches by value and not by
            // position.
            this.cboType.Items.Add(new KeyValuePair<string, string>("RP", "应收+应付"));
            this.cboType.Items.Add(new KeyValuePair<string, string>("AR", "应收款"));
            this.cboType.Items.Add(new KeyValuePair<string, string>("AP", "应付款"));
            this.cboType.Items.Add(new KeyValuePair<string, string>("PTS", "预付款"));
            this.cboType.Items.Add(new KeyValuePair<string, string>("AFC", "预收款"));
            // DisplayMember shows each pair's Value text and ValueMember maps SelectedValue to its
            // Key. The handler below reads SelectedItem rather than SelectedValue.
            this.cboType.DisplayMember = "Value";
            this.cboType.ValueMember = "Key";
            // Attached only after the list and its members are set, so this setup writes nothing
            // into Type.
            this.cboType.SelectedValueChanged += cboType_SelectedValueChanged;

            dtpBeginDate.ValueChanged += dtpBeginDate_ValueChanged;
            dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;

            // Attached last. A box that already holds text keeps it, and only a later change to
            // empty reaches the entity.
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboEmployee.TextChanged += cboEmployee_TextChanged;
            cboAuditor.TextChanged += cboAuditor_TextChanged;
            cboCompany.TextChanged += cboCompany_TextChanged;
            cboRepertory.TextChanged += cboRepertory_TextChanged;
            cboItem.TextChanged += cboItem_TextChanged;
        }
        /// <summary>
        /// Only an empty box clears the stored ID and name. Typed text is never resolved to an ID,
        /// so the ID changes only through the picker. This goes through Current, so an entity is
        /// created if none was assigned.
        /// </summary>
        private void cboItem_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboItem.Text)) {
                // ID and name are blanked together, so this path never leaves an ID without its
                // name.
                Current.Item = string.Empty;
                Current.ItemName = string.Empty;
            }
        }
        /// <summary>
        /// Same rule as cboItem_TextChanged, applied to Repertory and RepertoryName.
        /// </summary>
        private void cboRepertory_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboRepertory.Text)) {
                Current.Repertory = string.Empty;
                Current.RepertoryName = string.Empty;
            }
        }
        private void cboCompany_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboCompany.Text)) {
                Current.Company = string.Empty;
                Current.CompanyName = string.Empty;
            }
        }
        /// <summary>
        /// Typing a different non-empty name leaves the stored Auditor ID as it was, so the box and
        /// the entity can then disagree until the picker is used.
        /// </summary>
        private void cboAuditor_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboAuditor.Text)) {
                Current.Auditor = string.Empty;
                Current.AuditorName = string.Empty;
            }
        }
        private void cboEmployee_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboEmployee.Text)) {
                Current.Employee = string.Empty;
                Current.EmployeeName = string.Empty;
            }
        }
        /// <summary>
        /// Same rule for Organization and OrganizationName. Because the Current setter also assigns
        /// Text, it can trigger this handler after Load.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(cboOrganization.Text)) {
                Current.Organization = string.Empty;
                Current.OrganizationName = string.Empty;
            }
        }

        /// <summary>
        /// The full picker value is stored as chosen. Neither this handler nor the begin-date
        /// handler compares the two dates.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e) {
            Current.EndDate = dtpEndDate.Value;
        }
        private void dtpBeginDate_ValueChanged(object sender, EventArgs e) {
            Current.BeginDate = dtpBeginDate.Value;
        }

        /// <summary>
        /// MouseClick fires for any mouse button, so a right click opens the picker too. Typing in
        /// the box does not open it.
        /// </summary>
        private void cboCompany_MouseClick(object sender, MouseEventArgs e) {
            this.ShowCompanySelector();
        }
        private void cboType_SelectedValueChanged(object sender, EventArgs e) {
            // Nothing selected leaves the previous Type in place.
            if (this.cboType.SelectedItem == null) return;

            // The unboxing cast holds because Form_Load adds only KeyValuePair<string, string>
            // items. An item of any other type would throw here.
            KeyValuePair<string, string> item = (KeyValuePair<string, string>)cboType.SelectedItem;
            Current.Type = item.Key;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            // Edits were already written into Current as they happened, so closing does not undo
            // them.
            this.Close();
        }
        /// <summary>
        /// With no subscriber, OK does nothing. The button, not the form, is passed on as sender.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (this.Apply != null) {
                this.Apply(sender, e);
            }
        }

        private void cboItem_MouseClick(object sender, MouseEventArgs e) {
            this.ShowItemSelector();
        }
        private void cboRepertory_MouseClick(object sender, MouseEventArgs e) {
            this.ShowRepertorySelector();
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

        #region ShowSelector
        /// <summary>
        /// Opens a department picker under cboOrganization. The other Show*Selector methods follow
        /// the same pattern with their own entity type and fields.
        /// </summary>
        private void ShowOrganizationSelector() {
            // A new Selector and a new ItemSelected handler are made on each click, so handlers
            // from earlier clicks never accumulate on one selector.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            // Form Left/Top plus control offsets stand in for screen coordinates. This lines up
            // because the form is borderless and the panel holding the combos fills it from (0,0).
            point.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            // Right-aligns the popup with the combo. For example, form Left 100, combo Left 88,
            // Width 198 and popup Width 300 give X = 86.
            point.X = this.Left + cboOrganization.Left + cboOrganization.Width - selector.Width;
            selector.ItemSelected += (ListView.SelectedListViewItemCollection selected) => {
                // With several items selected, each overwrites the previous one, so the last match
                // wins.
                foreach (ListViewItem item in selected) {
                    // Both branches yield an Entities.General, and its ID and Name are the only
                    // members this handler reads.
                    Entities.General node = null;
                    // This is an exact type check, so a subclass of Entity.Organization.General is
                    // taken only through the INode branch. Every item must carry a non-null Tag,
                    // since GetType is called on it.
                    if (item.Tag.GetType() == typeof(Entities.Organization.General)) {
                        node = (Entities.Organization.General)item.Tag;
                    } else if (item.Tag is Client.Interface.INode) {
                        node = (item.Tag as Client.Interface.INode).Entity;
                    }
                    // An item whose Tag is neither type is skipped, and the entity and the box
                    // stay unchanged for it.
                    if (node == null) continue;

                    Current.Organization = node.ID;
                    Current.OrganizationName = node.Name;
                    // Set after the ID. If node.Name is empty and the box was not, TextChanged
                    // fires and clears the ID just stored.
                    cboOrganization.Text = node.Name;
                }
                // Runs even when no item yielded a node, so the popup always closes on selection.
                Program.PopupWindowHelper().ClosePopup();
            };
            // Shown only after ItemSelected is attached, so a pick made as soon as the popup
            // appears is still handled.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        private void ShowEmployeeSelector() {
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), cboEmployee.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            // Y is the combo's bottom edge, so the popup opens directly under the employee box.
            // With combo Top 162 and Height 20, it is the form's Top plus 182.
            point.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            point.X = this.Left + cboEmployee.Left + cboEmployee.Width - selector.Width;
            selector.ItemSelected += (ListView.SelectedListViewItemCollection selected) => {
                foreach (ListViewItem item in selected) {
                    Entities.General node = null;
                    if (item.Tag.GetType() == typeof(Entities.Employee.General)) {
                        node = (Entities.Employee.General)item.Tag;
                    } else if (item.Tag is Client.Interface.INode) {
                        node = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (node == null) continue;

                    Current.Employee = node.ID;
                    Current.EmployeeName = node.Name;
                    cboEmployee.Text = node.Name;
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        private void ShowAuditorSelector() {
            // The auditor list comes from the user folder and accepts User.General tags, so
            // Auditor holds a user ID rather than an employee ID.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisUser), cboAuditor.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            point.X = this.Left + cboAuditor.Left + cboAuditor.Width - selector.Width;
            selector.ItemSelected += (ListView.SelectedListViewItemCollection selected) => {
                foreach (ListViewItem item in selected) {
                    Entities.General node = null;
                    if (item.Tag.GetType() == typeof(Entities.User.General)) {
                        node = (Entities.User.General)item.Tag;
                    } else if (item.Tag is Client.Interface.INode) {
                        node = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (node == null) continue;

                    Current.Auditor = node.ID;
                    Current.AuditorName = node.Name;
                    cboAuditor.Text = node.Name;
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowCompanySelector() {
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisCompany), cboCompany.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            // With cboCompany at Top 223 and Height 20, the popup's Y is the form's Top plus 243.
            point.Y = this.Top + cboCompany.Top + cboCompany.Height;
            point.X = this.Left + cboCompany.Left + cboCompany.Width - selector.Width;
            selector.ItemSelected += (ListView.SelectedListViewItemCollection selected) => {
                foreach (ListViewItem item in selected) {
                    Entities.General node = null;
                    if (item.Tag.GetType() == typeof(Entities.Company.General)) {
                        node = (Entities.Company.General)item.Tag;
                    } else if (item.Tag is Client.Interface.INode) {
                        node = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (node == null) continue;

                    Current.Company = node.ID;
                    Current.CompanyName = node.Name;
                    cboCompany.Text = node.Name;
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        private void ShowRepertorySelector() {
            // The warehouse folder's picks are stored in the Repertory and RepertoryName fields.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisWarehouse), cboRepertory.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboRepertory.Top + cboRepertory.Height;
            point.X = this.Left + cboRepertory.Left + cboRepertory.Width - selector.Width;
            selector.ItemSelected += (ListView.SelectedListViewItemCollection selected) => {
                foreach (ListViewItem item in selected) {
                    Entities.General node = null;
                    if (item.Tag.GetType() == typeof(Entities.Repertory.General)) {
                        node = (Entities.Repertory.General)item.Tag;
                    } else if (item.Tag is Client.Interface.INode) {
                        node = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (node == null) continue;

                    Current.Repertory = node.ID;
                    Current.RepertoryName = node.Name;
                    cboRepertory.Text = node.Name;
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);

        }
        private void ShowItemSelector() {
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisItem), cboItem.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            // cboItem sits at Top 275 with Height 20, so this popup opens at the form's Top plus
            // 295, just below where the repertory popup opens.
            point.Y = this.Top + cboItem.Top + cboItem.Height;
            point.X = this.Left + cboItem.Left + cboItem.Width - selector.Width;
            selector.ItemSelected += (ListView.SelectedListViewItemCollection selected) => {
                foreach (ListViewItem item in selected) {
                    Entities.General node = null;
                    if (item.Tag.GetType() == typeof(Entities.Item.General)) {
                        node = (Entities.Item.General)item.Tag;
                    } else if (item.Tag is Client.Interface.INode) {
                        node = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (node == null) continue;

                    Current.Item = node.ID;
                    Current.ItemName = node.Name;
                    cboItem.Text = node.Name;
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        #endregion

        /// <summary>
        /// The designer container is disposed first, and base.Dispose then releases the form and
        /// its child controls, including the combos whose handlers Form_Load attached.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only Load is wired here. All other handlers are attached in Form_Load.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportSettingForm));
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.cboCompany = new System.Windows.Forms.ComboBox();
            this.cboItem = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.lblHide = new System.Windows.Forms.ToolStripLabel();
            this.cboRepertory = new System.Windows.Forms.ComboBox();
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
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.lblRepertory = new System.Windows.Forms.Label();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ToolBar.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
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
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(88, 311);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(198, 20);
            this.cboType.TabIndex = 84;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(47, 314);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(35, 12);
            this.lblType.TabIndex = 83;
            this.lblType.Text = "类型:";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(23, 226);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(59, 12);
            this.lblCompany.TabIndex = 82;
            this.lblCompany.Text = "往来单位:";
            // 
            // cboCompany
            // 
            this.cboCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCompany.FormattingEnabled = true;
            this.cboCompany.Location = new System.Drawing.Point(88, 223);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(198, 20);
            this.cboCompany.TabIndex = 81;
            // 
            // cboItem
            // 
            this.cboItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboItem.FormattingEnabled = true;
            this.cboItem.Location = new System.Drawing.Point(88, 275);
            this.cboItem.Name = "cboItem";
            this.cboItem.Size = new System.Drawing.Size(198, 20);
            this.cboItem.TabIndex = 77;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(47, 275);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(35, 12);
            this.lblItem.TabIndex = 76;
            this.lblItem.Text = "产品:";
            // 
            // lblHide
            // 
            this.lblHide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblHide.Name = "lblHide";
            this.lblHide.Size = new System.Drawing.Size(16, 30);
            this.lblHide.Text = "   ";
            // 
            // cboRepertory
            // 
            this.cboRepertory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRepertory.FormattingEnabled = true;
            this.cboRepertory.Location = new System.Drawing.Point(88, 249);
            this.cboRepertory.Name = "cboRepertory";
            this.cboRepertory.Size = new System.Drawing.Size(198, 20);
            this.cboRepertory.TabIndex = 75;
            // 
            // cboAuditor
            // 
            this.cboAuditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAuditor.FormattingEnabled = true;
            this.cboAuditor.Location = new System.Drawing.Point(88, 188);
            this.cboAuditor.Name = "cboAuditor";
            this.cboAuditor.Size = new System.Drawing.Size(198, 20);
            this.cboAuditor.TabIndex = 73;
            // 
            // lblAuditor
            // 
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Location = new System.Drawing.Point(41, 188);
            this.lblAuditor.Name = "lblAuditor";
            this.lblAuditor.Size = new System.Drawing.Size(47, 12);
            this.lblAuditor.TabIndex = 72;
            this.lblAuditor.Text = "审核人:";
            // 
            // cboEmployee
            // 
            this.cboEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEmployee.FormattingEnabled = true;
            this.cboEmployee.Location = new System.Drawing.Point(88, 162);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new System.Drawing.Size(198, 20);
            this.cboEmployee.TabIndex = 71;
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(47, 162);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(35, 12);
            this.lblEmployee.TabIndex = 70;
            this.lblEmployee.Text = "职员:";
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(88, 136);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(198, 20);
            this.cboOrganization.TabIndex = 69;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(47, 139);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(35, 12);
            this.lblOrganization.TabIndex = 68;
            this.lblOrganization.Text = "部门:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndDate.Location = new System.Drawing.Point(88, 99);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(198, 21);
            this.dtpEndDate.TabIndex = 67;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(23, 105);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(59, 12);
            this.lblEndDate.TabIndex = 66;
            this.lblEndDate.Text = "结束日期:";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpBeginDate.Location = new System.Drawing.Point(88, 72);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(198, 21);
            this.dtpBeginDate.TabIndex = 65;
            // 
            // lblBeginDate
            // 
            this.lblBeginDate.AutoSize = true;
            this.lblBeginDate.Location = new System.Drawing.Point(23, 78);
            this.lblBeginDate.Name = "lblBeginDate";
            this.lblBeginDate.Size = new System.Drawing.Size(59, 12);
            this.lblBeginDate.TabIndex = 64;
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
            this.ToolBar.Location = new System.Drawing.Point(0, 417);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(314, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 6;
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
            // lblRepertory
            // 
            this.lblRepertory.AutoSize = true;
            this.lblRepertory.Location = new System.Drawing.Point(47, 252);
            this.lblRepertory.Name = "lblRepertory";
            this.lblRepertory.Size = new System.Drawing.Size(35, 12);
            this.lblRepertory.TabIndex = 74;
            this.lblRepertory.Text = "仓库:";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.cboType);
            this.pnlContent.Controls.Add(this.lblType);
            this.pnlContent.Controls.Add(this.lblCompany);
            this.pnlContent.Controls.Add(this.cboCompany);
            this.pnlContent.Controls.Add(this.cboItem);
            this.pnlContent.Controls.Add(this.lblItem);
            this.pnlContent.Controls.Add(this.cboRepertory);
            this.pnlContent.Controls.Add(this.lblRepertory);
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
            this.pnlContent.Size = new System.Drawing.Size(316, 452);
            this.pnlContent.TabIndex = 3;
            // 
            // ReportSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(316, 452);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReportSettingForm";
            this.Text = "ReportSettingForm";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
