namespace UI.Win.Forms.Popup.ReportSetting
{
    partial class JLGather
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.CheckBox chkChartOfAccount;
        private System.Windows.Forms.CheckBox chkAuditor;
        private System.Windows.Forms.CheckBox chkEmployee;
        private System.Windows.Forms.CheckBox chkOrganization;
        private System.Windows.Forms.ComboBox cboChartOfAccount;
        private System.Windows.Forms.Label lblChartOfAccount;
        private System.Windows.Forms.ComboBox cboAuditor;
        private System.Windows.Forms.Label lblAuditor;
        private System.Windows.Forms.ToolStripLabel lblHide;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.DateTimePicker dtpBeginDate;
        private System.Windows.Forms.Label lblBeginDate;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.Panel pnlContent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JLGather));
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.chkChartOfAccount = new System.Windows.Forms.CheckBox();
            this.chkAuditor = new System.Windows.Forms.CheckBox();
            this.chkEmployee = new System.Windows.Forms.CheckBox();
            this.chkOrganization = new System.Windows.Forms.CheckBox();
            this.cboChartOfAccount = new System.Windows.Forms.ComboBox();
            this.lblChartOfAccount = new System.Windows.Forms.Label();
            this.cboAuditor = new System.Windows.Forms.ComboBox();
            this.lblAuditor = new System.Windows.Forms.Label();
            this.lblHide = new System.Windows.Forms.ToolStripLabel();
            this.cboEmployee = new System.Windows.Forms.ComboBox();
            this.cboOrganization = new System.Windows.Forms.ComboBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpBeginDate = new System.Windows.Forms.DateTimePicker();
            this.lblBeginDate = new System.Windows.Forms.Label();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.lblEmployee = new System.Windows.Forms.Label();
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
            // chkChartOfAccount
            // 
            this.chkChartOfAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkChartOfAccount.AutoSize = true;
            this.chkChartOfAccount.Location = new System.Drawing.Point(245, 256);
            this.chkChartOfAccount.Name = "chkChartOfAccount";
            this.chkChartOfAccount.Size = new System.Drawing.Size(48, 16);
            this.chkChartOfAccount.TabIndex = 139;
            this.chkChartOfAccount.Text = "汇总";
            this.chkChartOfAccount.UseVisualStyleBackColor = true;
            // 
            // chkAuditor
            // 
            this.chkAuditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAuditor.AutoSize = true;
            this.chkAuditor.Location = new System.Drawing.Point(245, 218);
            this.chkAuditor.Name = "chkAuditor";
            this.chkAuditor.Size = new System.Drawing.Size(48, 16);
            this.chkAuditor.TabIndex = 138;
            this.chkAuditor.Text = "汇总";
            this.chkAuditor.UseVisualStyleBackColor = true;
            // 
            // chkEmployee
            // 
            this.chkEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEmployee.AutoSize = true;
            this.chkEmployee.Location = new System.Drawing.Point(245, 192);
            this.chkEmployee.Name = "chkEmployee";
            this.chkEmployee.Size = new System.Drawing.Size(48, 16);
            this.chkEmployee.TabIndex = 137;
            this.chkEmployee.Text = "汇总";
            this.chkEmployee.UseVisualStyleBackColor = true;
            // 
            // chkOrganization
            // 
            this.chkOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOrganization.AutoSize = true;
            this.chkOrganization.Location = new System.Drawing.Point(245, 166);
            this.chkOrganization.Name = "chkOrganization";
            this.chkOrganization.Size = new System.Drawing.Size(48, 16);
            this.chkOrganization.TabIndex = 136;
            this.chkOrganization.Text = "汇总";
            this.chkOrganization.UseVisualStyleBackColor = true;
            // 
            // cboChartOfAccount
            // 
            this.cboChartOfAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboChartOfAccount.FormattingEnabled = true;
            this.cboChartOfAccount.Location = new System.Drawing.Point(90, 253);
            this.cboChartOfAccount.Name = "cboChartOfAccount";
            this.cboChartOfAccount.Size = new System.Drawing.Size(149, 20);
            this.cboChartOfAccount.TabIndex = 132;
            // 
            // lblChartOfAccount
            // 
            this.lblChartOfAccount.AutoSize = true;
            this.lblChartOfAccount.Location = new System.Drawing.Point(48, 256);
            this.lblChartOfAccount.Name = "lblChartOfAccount";
            this.lblChartOfAccount.Size = new System.Drawing.Size(35, 12);
            this.lblChartOfAccount.TabIndex = 131;
            this.lblChartOfAccount.Text = "科目:";
            // 
            // cboAuditor
            // 
            this.cboAuditor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAuditor.FormattingEnabled = true;
            this.cboAuditor.Location = new System.Drawing.Point(90, 218);
            this.cboAuditor.Name = "cboAuditor";
            this.cboAuditor.Size = new System.Drawing.Size(149, 20);
            this.cboAuditor.TabIndex = 130;
            // 
            // lblAuditor
            // 
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Location = new System.Drawing.Point(39, 218);
            this.lblAuditor.Name = "lblAuditor";
            this.lblAuditor.Size = new System.Drawing.Size(47, 12);
            this.lblAuditor.TabIndex = 129;
            this.lblAuditor.Text = "审核人:";
            // 
            // lblHide
            // 
            this.lblHide.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblHide.Name = "lblHide";
            this.lblHide.Size = new System.Drawing.Size(16, 30);
            this.lblHide.Text = "   ";
            // 
            // cboEmployee
            // 
            this.cboEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboEmployee.FormattingEnabled = true;
            this.cboEmployee.Location = new System.Drawing.Point(90, 192);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new System.Drawing.Size(149, 20);
            this.cboEmployee.TabIndex = 128;
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(90, 166);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(149, 20);
            this.cboOrganization.TabIndex = 126;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(49, 169);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(35, 12);
            this.lblOrganization.TabIndex = 125;
            this.lblOrganization.Text = "部门:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndDate.Location = new System.Drawing.Point(90, 127);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(149, 21);
            this.dtpEndDate.TabIndex = 124;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(25, 133);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(59, 12);
            this.lblEndDate.TabIndex = 123;
            this.lblEndDate.Text = "结束日期:";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpBeginDate.Location = new System.Drawing.Point(90, 100);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(149, 21);
            this.dtpBeginDate.TabIndex = 122;
            // 
            // lblBeginDate
            // 
            this.lblBeginDate.AutoSize = true;
            this.lblBeginDate.Location = new System.Drawing.Point(25, 106);
            this.lblBeginDate.Name = "lblBeginDate";
            this.lblBeginDate.Size = new System.Drawing.Size(59, 12);
            this.lblBeginDate.TabIndex = 121;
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
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(49, 192);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(35, 12);
            this.lblEmployee.TabIndex = 127;
            this.lblEmployee.Text = "职员:";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.chkChartOfAccount);
            this.pnlContent.Controls.Add(this.chkAuditor);
            this.pnlContent.Controls.Add(this.chkEmployee);
            this.pnlContent.Controls.Add(this.chkOrganization);
            this.pnlContent.Controls.Add(this.cboChartOfAccount);
            this.pnlContent.Controls.Add(this.lblChartOfAccount);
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
            // JLGather
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(316, 452);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "JLGather";
            this.Text = "JLGather";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
