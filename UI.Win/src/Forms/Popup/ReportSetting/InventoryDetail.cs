/*
 * Edits the filter entity for an inventory detail report, which the Current property both shows
 * and collects. Setting Current copies its values into the controls. Form_Load then wires the
 * change handlers that write edits back into the same entity. The five lookup boxes never drop
 * down a list; a click opens a Selector popup through Program.PopupWindowHelper, and a pick writes
 * both ID and name into Current. OK raises Apply without closing the form, so the subscriber reads
 * Current and decides what happens next, while Cancel just closes.
 */
namespace UI.Win.Forms.Popup.ReportSetting
{
    public class InventoryDetail : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing entity shared by the Current property, all change handlers and the selector
        /// callbacks; it stays null until Current is read or assigned.
        /// </summary>
        private System.Entity.Report.Inventory.Detail _Current;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel lblHide;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.CheckBox chkPosting;
        private System.Windows.Forms.ComboBox cboPN;
        private System.Windows.Forms.Label lblPN;
        private System.Windows.Forms.ComboBox cboItem;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.ComboBox cboRepertory;
        private System.Windows.Forms.Label lblRepertory;
        private System.Windows.Forms.ComboBox cboAuditor;
        private System.Windows.Forms.Label lblAuditor;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpBeginDate;
        private System.Windows.Forms.Label lblBeginDate;

        #region 构造
        /// <summary>
        /// 实体
        /// </summary>
        public System.Entity.Report.Inventory.Detail Current
        {
            // Lazily creates an empty entity, so callers reading Current before assigning it still
            // get an object to fill.
            get
            {
                if (_Current == null) { _Current = new System.Entity.Report.Inventory.Detail(); }

                return _Current;
            }
            // The field is replaced before the controls are updated, so any change handler that
            // fires while the controls are being set writes into this new entity rather than the
            // old one.
            set
            {
                _Current = value;

                // Assigning null leaves the controls showing their previous values; the next read
                // of Current then creates a fresh empty entity.
                if (_Current == null) { return; }

                // Before Form_Load runs no change handlers are attached, so these assignments only
                // fill the controls; after Load they also echo back into _Current (PN comes back
                // trimmed).
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboRepertory.Text = _Current.RepertoryName;
                this.cboItem.Text = _Current.ItemName;
                this.cboPN.Text = _Current.PN;
                // Type maps onto the cboType item list shifted by one: -1 is index 0 (其它发货), 0 is
                // index 1, 1 is index 2, and 2 is index 3 (全部). A Type of 3 or more would be an
                // index past the four items, which ComboBox.SelectedIndex rejects with an
                // exception.
                this.cboType.SelectedIndex = _Current.Type + 1;
                this.chkPosting.Checked = _Current.Posting;
            }
        }
        /// <summary>
        /// Raised by the OK button with the button as sender; the form stays open and Current
        /// already holds the edited values.
        /// </summary>
        public event System.EventHandler Apply;

        /// <summary>
        /// 构造
        /// </summary>
        public InventoryDetail()
        {
            // Only builds the controls; event wiring for the filter fields waits until Form_Load.
            InitializeComponent();

        }

        /// <summary>
        /// Handlers are attached here rather than in the designer code, so values pushed in by the
        /// Current setter before the form loads do not round-trip through them. The designer
        /// default of chkPosting being checked is not copied into Current either; only a later
        /// change or the setter syncs it.
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            // A one-pixel drop-down height keeps the native list out of the way, so clicking these
            // boxes effectively opens only the selector popup wired below.
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboRepertory.DropDownHeight = 1;
            this.cboItem.DropDownHeight = 1;

            // Each MouseClick opens that box's selector; cboPN and cboType get no selector and are
            // edited directly.
            this.cboOrganization.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboAuditor_MouseClick);
            this.cboRepertory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboRepertory_MouseClick);
            this.cboItem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboItem_MouseClick);
            this.chkPosting.CheckedChanged += new System.EventHandler(this.chkPosting_CheckedChanged);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.dtpBeginDate.ValueChanged += new System.EventHandler(this.dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtpEndDate_ValueChanged);
            this.cboPN.TextChanged += new System.EventHandler(this.cboPN_TextChanged);
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            this.cboOrganization.TextChanged += new System.EventHandler(this.cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new System.EventHandler(this.cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new System.EventHandler(this.cboAuditor_TextChanged);
            this.cboRepertory.TextChanged += new System.EventHandler(this.cboRepertory_TextChanged);
            this.cboItem.TextChanged += new System.EventHandler(this.cboItem_TextChanged);
        }

        /// <summary>
        /// Typing never sets an ID; IDs come only from the selector. Emptying the box clears both
        /// ID and name so a blank box cannot leave a stale ID behind, while non-empty typed text is
        /// ignored here.
        /// </summary>
        private void cboItem_TextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboItem.Text))
            {
                _Current.Item = string.Empty;
                _Current.ItemName = string.Empty;
            }
        }

        /// <summary>
        /// Same clear-on-empty rule as the item box, for the repertory ID and name.
        /// </summary>
        private void cboRepertory_TextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboRepertory.Text))
            {
                _Current.Repertory = string.Empty;
                _Current.RepertoryName = string.Empty;
            }
        }

        /// <summary>
        /// Same clear-on-empty rule, for the auditor ID and name.
        /// </summary>
        private void cboAuditor_TextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                _Current.Auditor = string.Empty;
                _Current.AuditorName = string.Empty;
            }
        }

        /// <summary>
        /// Same clear-on-empty rule, for the employee ID and name.
        /// </summary>
        private void cboEmployee_TextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                _Current.Employee = string.Empty;
                _Current.EmployeeName = string.Empty;
            }
        }

        /// <summary>
        /// Same clear-on-empty rule, for the organization ID and name.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }

        private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Inverse of the setter's +1 shift: index 3 (全部) gives Type 2, index 0 gives -1. A
            // cleared selection (index -1) would give -2.
            this.Current.Type = this.cboType.SelectedIndex - 1;
        }

        private void cboPN_TextChanged(object sender, System.EventArgs e)
        {
            // PN is the one free-text filter and is stored trimmed, so "  A01 " becomes "A01".
            this.Current.PN = this.cboPN.Text.Trim();
        }

        private void dtpEndDate_ValueChanged(object sender, System.EventArgs e)
        {
            this.Current.EndDate = this.dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, System.EventArgs e)
        {
            this.Current.BeginDate = this.dtpBeginDate.Value;
        }

        private void chkPosting_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Current.Posting = this.chkPosting.Checked;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does not close the form; closing is left to the Apply subscriber.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.Apply != null)
                this.Apply(sender, e);
        }

        /// <summary>
        /// The five click handlers only forward to their Show*Selector method; each selector
        /// differs from the others only in the folder type it lists, the entity type it accepts and
        /// the Current fields it fills.
        /// </summary>
        private void cboItem_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShowItemSelector();
        }

        private void cboRepertory_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShowRepertorySelector();
        }

        private void cboAuditor_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShowAuditorSelector();
        }

        private void cboEmployee_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }

        private void cboOrganization_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }

        private void ShowOrganizationSelector()
        {
            // The trimmed box text is handed to the selector along with the folder type to list.
            Selector selector = new Selector(typeof(Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);

            // The PointToScreen result is overwritten on both axes below, so the popup position
            // comes from the form's Left/Top plus the combo's offsets. Y lands just under the
            // combo, and X right-aligns the popup with the combo's right edge: with form Left 100,
            // combo Left 89, Width 197 and a 300-wide selector, X = 100 + 89 + 197 - 300 = 86.
            System.Drawing.Point location = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            location.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            location.X = this.Left +
                              cboOrganization.Left + cboOrganization.Width - selector.Width;

            // Runs when the user picks in the popup; the popup is closed afterwards whether or not
            // anything matched.
            selector.ItemSelected +=
                delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
                {
                    // Every selected row is applied in turn, so with several rows selected the
                    // last one that yields an entity wins.
                    foreach (System.Windows.Forms.ListViewItem item in selected)
                    {
                        // The exact GetType() comparison accepts only the plain organization
                        // entity; a subclass or any other tag falls through to the INode check,
                        // and a tag that is neither leaves current null and the row is skipped. A
                        // row with a null Tag would throw on GetType().
                        System.Entity.General current = null;

                        //判断部门
                        if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                            current = (System.Entity.Organization.General)item.Tag;
                        //判断节点
                        else if (item.Tag is Client.Interface.INode)
                            current = (item.Tag as Client.Interface.INode).Entity;

                        // ID goes to Current directly; the box text is set afterwards, and since
                        // it is non-empty the TextChanged handler does not clear what was just
                        // stored.
                        if (current != null)
                        {
                            this.Current.Organization = current.ID;
                            this.Current.OrganizationName = current.Name;
                            this.cboOrganization.Text = current.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                };

            // The form itself is passed to ShowPopup along with the selector and the computed
            // screen location.
            Program.PopupWindowHelper().ShowPopup(this, selector, location);
        }

        void ShowEmployeeSelector()
        {
            // Same flow as the organization selector, listing employees and filling Employee and
            // EmployeeName.
            Selector selector = new Selector(typeof(Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);

            System.Drawing.Point location = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            location.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            location.X = this.Left +
                              cboEmployee.Left + cboEmployee.Width - selector.Width;

            selector.ItemSelected +=
                delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
                {
                    foreach (System.Windows.Forms.ListViewItem item in selected)
                    {
                        System.Entity.General current = null;

                        //判断职员
                        if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                            current = (System.Entity.Employee.General)item.Tag;
                        //判断节点
                        else if (item.Tag is Client.Interface.INode)
                            current = (item.Tag as Client.Interface.INode).Entity;

                        if (current != null)
                        {
                            this.Current.Employee = current.ID;
                            this.Current.EmployeeName = current.Name;
                            this.cboEmployee.Text = current.Name;
                        }
                    }

                    // Closed after the loop even when no row produced an entity.
                    Program.PopupWindowHelper().ClosePopup();
                };

            Program.PopupWindowHelper().ShowPopup(this, selector, location);
        }

        void ShowAuditorSelector()
        {
            // Same flow, but lists users and fills the Auditor fields.
            Selector selector = new Selector(typeof(Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);

            System.Drawing.Point location = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            // Positioned under cboAuditor, right-aligned to its edge by the same arithmetic as the
            // organization popup.
            location.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            location.X = this.Left +
                              cboAuditor.Left + cboAuditor.Width - selector.Width;

            selector.ItemSelected +=
                delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
                {
                    foreach (System.Windows.Forms.ListViewItem item in selected)
                    {
                        System.Entity.General current = null;

                        //判断用户
                        if (item.Tag.GetType() == typeof(System.Entity.User.General))
                            current = (System.Entity.User.General)item.Tag;
                        //判断节点
                        else if (item.Tag is Client.Interface.INode)
                            current = (item.Tag as Client.Interface.INode).Entity;

                        if (current != null)
                        {
                            this.Current.Auditor = current.ID;
                            this.Current.AuditorName = current.Name;
                            this.cboAuditor.Text = current.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                };

            Program.PopupWindowHelper().ShowPopup(this, selector, location);
        }

        void ShowRepertorySelector()
        {
            // Same flow, listing warehouses and filling Repertory and RepertoryName.
            Selector selector = new Selector(typeof(Folders.EntityBasisWarehouse), this.cboRepertory.Text.Trim(), true);

            System.Drawing.Point location = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            location.Y = this.Top + cboRepertory.Top + cboRepertory.Height;
            location.X = this.Left +
                              cboRepertory.Left + cboRepertory.Width - selector.Width;

            selector.ItemSelected +=
                delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
                {
                    foreach (System.Windows.Forms.ListViewItem item in selected)
                    {
                        System.Entity.General current = null;

                        //判断仓库
                        if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                            current = (System.Entity.Repertory.General)item.Tag;
                        //判断节点
                        else if (item.Tag is Client.Interface.INode)
                            current = (item.Tag as Client.Interface.INode).Entity;

                        if (current != null)
                        {
                            this.Current.Repertory = current.ID;
                            this.Current.RepertoryName = current.Name;
                            this.cboRepertory.Text = current.Name;
                        }
                    }

                    // Closed after the loop even when no row produced an entity.
                    Program.PopupWindowHelper().ClosePopup();
                };

            Program.PopupWindowHelper().ShowPopup(this, selector, location);
        }

        void ShowItemSelector()
        {
            // Same flow, listing items and filling Item and ItemName.
            Selector selector = new Selector(typeof(Folders.EntityBasisItem), this.cboItem.Text.Trim(), true);

            System.Drawing.Point location = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            location.Y = this.Top + cboItem.Top + cboItem.Height;
            location.X = this.Left +
                              cboItem.Left + cboItem.Width - selector.Width;

            selector.ItemSelected +=
                delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
                {
                    foreach (System.Windows.Forms.ListViewItem item in selected)
                    {
                        System.Entity.General current = null;

                        //判断产品
                        if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                            current = (System.Entity.Item.General)item.Tag;
                        //判断节点
                        else if (item.Tag is Client.Interface.INode)
                            current = (item.Tag as Client.Interface.INode).Entity;

                        if (current != null)
                        {
                            this.Current.Item = current.ID;
                            this.Current.ItemName = current.Name;
                            this.cboItem.Text = current.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                };

            // Shown positioned under cboItem, right-aligned to its right edge.
            Program.PopupWindowHelper().ShowPopup(this, selector, location);
        }
        #endregion

        #region 释放
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose; the base
            // class then releases the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(InventoryDetail));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblType = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.chkPosting = new System.Windows.Forms.CheckBox();
            this.cboPN = new System.Windows.Forms.ComboBox();
            this.lblPN = new System.Windows.Forms.Label();
            this.cboItem = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.cboRepertory = new System.Windows.Forms.ComboBox();
            this.lblRepertory = new System.Windows.Forms.Label();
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
            this.pnlContent.Controls.Add(this.lblType);
            this.pnlContent.Controls.Add(this.cboType);
            this.pnlContent.Controls.Add(this.chkPosting);
            this.pnlContent.Controls.Add(this.cboPN);
            this.pnlContent.Controls.Add(this.lblPN);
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
            this.pnlContent.Size = new System.Drawing.Size(316, 450);
            this.pnlContent.TabIndex = 2;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(24, 317);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(59, 12);
            this.lblType.TabIndex = 44;
            this.lblType.Text = "收发类型:";
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "其它发货",
            "业务收发",
            "其它收货",
            "全部"});
            this.cboType.Location = new System.Drawing.Point(89, 314);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(197, 20);
            this.cboType.TabIndex = 43;
            // 
            // chkPosting
            // 
            this.chkPosting.AutoSize = true;
            this.chkPosting.Checked = true;
            this.chkPosting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPosting.Location = new System.Drawing.Point(89, 351);
            this.chkPosting.Name = "chkPosting";
            this.chkPosting.Size = new System.Drawing.Size(60, 16);
            this.chkPosting.TabIndex = 42;
            this.chkPosting.Text = "已审核";
            this.chkPosting.UseVisualStyleBackColor = true;
            // 
            // cboPN
            // 
            this.cboPN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPN.FormattingEnabled = true;
            this.cboPN.Location = new System.Drawing.Point(89, 288);
            this.cboPN.Name = "cboPN";
            this.cboPN.Size = new System.Drawing.Size(197, 20);
            this.cboPN.TabIndex = 41;
            // 
            // lblPN
            // 
            this.lblPN.AutoSize = true;
            this.lblPN.Location = new System.Drawing.Point(48, 288);
            this.lblPN.Name = "lblPN";
            this.lblPN.Size = new System.Drawing.Size(35, 12);
            this.lblPN.TabIndex = 40;
            this.lblPN.Text = "批号:";
            // 
            // cboItem
            // 
            this.cboItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboItem.FormattingEnabled = true;
            this.cboItem.Location = new System.Drawing.Point(89, 262);
            this.cboItem.Name = "cboItem";
            this.cboItem.Size = new System.Drawing.Size(197, 20);
            this.cboItem.TabIndex = 39;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(48, 262);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(35, 12);
            this.lblItem.TabIndex = 38;
            this.lblItem.Text = "产品:";
            // 
            // cboRepertory
            // 
            this.cboRepertory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRepertory.FormattingEnabled = true;
            this.cboRepertory.Location = new System.Drawing.Point(89, 236);
            this.cboRepertory.Name = "cboRepertory";
            this.cboRepertory.Size = new System.Drawing.Size(197, 20);
            this.cboRepertory.TabIndex = 37;
            // 
            // lblRepertory
            // 
            this.lblRepertory.AutoSize = true;
            this.lblRepertory.Location = new System.Drawing.Point(48, 239);
            this.lblRepertory.Name = "lblRepertory";
            this.lblRepertory.Size = new System.Drawing.Size(35, 12);
            this.lblRepertory.TabIndex = 36;
            this.lblRepertory.Text = "仓库:";
            // 
            // cboAuditor
            // 
            this.cboAuditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAuditor.FormattingEnabled = true;
            this.cboAuditor.Location = new System.Drawing.Point(89, 198);
            this.cboAuditor.Name = "cboAuditor";
            this.cboAuditor.Size = new System.Drawing.Size(197, 20);
            this.cboAuditor.TabIndex = 35;
            // 
            // lblAuditor
            // 
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Location = new System.Drawing.Point(42, 198);
            this.lblAuditor.Name = "lblAuditor";
            this.lblAuditor.Size = new System.Drawing.Size(47, 12);
            this.lblAuditor.TabIndex = 34;
            this.lblAuditor.Text = "审核人:";
            // 
            // cboEmployee
            // 
            this.cboEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEmployee.FormattingEnabled = true;
            this.cboEmployee.Location = new System.Drawing.Point(89, 172);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new System.Drawing.Size(197, 20);
            this.cboEmployee.TabIndex = 33;
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(48, 172);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(35, 12);
            this.lblEmployee.TabIndex = 32;
            this.lblEmployee.Text = "职员:";
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(89, 146);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(197, 20);
            this.cboOrganization.TabIndex = 31;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(48, 149);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(35, 12);
            this.lblOrganization.TabIndex = 30;
            this.lblOrganization.Text = "部门:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndDate.Location = new System.Drawing.Point(89, 110);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(197, 21);
            this.dtpEndDate.TabIndex = 29;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(24, 116);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(59, 12);
            this.lblEndDate.TabIndex = 28;
            this.lblEndDate.Text = "结束日期:";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpBeginDate.Location = new System.Drawing.Point(89, 83);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(197, 21);
            this.dtpBeginDate.TabIndex = 27;
            // 
            // lblBeginDate
            // 
            this.lblBeginDate.AutoSize = true;
            this.lblBeginDate.Location = new System.Drawing.Point(24, 89);
            this.lblBeginDate.Name = "lblBeginDate";
            this.lblBeginDate.Size = new System.Drawing.Size(59, 12);
            this.lblBeginDate.TabIndex = 26;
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
            // InventoryDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(316, 450);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InventoryDetail";
            this.ShowInTaskbar = false;
            this.Text = "InventoryList";
            this.Load += new System.EventHandler(this.Form_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
