namespace UI.Win.Forms
{
    partial class EntityUser
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            pgGeneral = new System.Windows.Forms.TabPage();
            txtName = new System.Windows.Forms.TextBox();
            lblName = new System.Windows.Forms.Label();
            txtUserName = new System.Windows.Forms.TextBox();
            lblUserName = new System.Windows.Forms.Label();
            txtPassword = new System.Windows.Forms.TextBox();
            lblPassword = new System.Windows.Forms.Label();
            cboOrganization = new System.Windows.Forms.ComboBox();
            lblOrganization = new System.Windows.Forms.Label();
            cboEmployee = new System.Windows.Forms.ComboBox();
            lblEmployee = new System.Windows.Forms.Label();
            cboCurrency = new System.Windows.Forms.ComboBox();
            lblCurrency = new System.Windows.Forms.Label();
            cboDataScope = new System.Windows.Forms.ComboBox();
            lblDataScope = new System.Windows.Forms.Label();
            txtComment = new System.Windows.Forms.TextBox();
            lblComment = new System.Windows.Forms.Label();
            pgRegistry = new System.Windows.Forms.TabPage();
            pgSystem = new System.Windows.Forms.TabPage();
            tabLayout = new UI.Win.Controls.TabControl.FlatTabControl();
            pnlLayout = new System.Windows.Forms.Panel();
            lblCaption = new System.Windows.Forms.Label();
            ToolBar = new System.Windows.Forms.ToolStrip();
            toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            btnClose = new System.Windows.Forms.ToolStripButton();
            btnAction = new System.Windows.Forms.ToolStripDropDownButton();
            mnuLog = new System.Windows.Forms.ToolStripMenuItem();
            mnuVisibility = new System.Windows.Forms.ToolStripMenuItem();
            btnSave = new System.Windows.Forms.ToolStripSplitButton();
            miSave = new System.Windows.Forms.ToolStripMenuItem();
            miSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
            lblInfo = new System.Windows.Forms.ToolStripLabel();
            ToolBar.SuspendLayout();
            pgGeneral.SuspendLayout();
            tabLayout.SuspendLayout();
            pnlLayout.SuspendLayout();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblName.Location = new System.Drawing.Point(18, 20);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(85, 12);
            lblName.TabIndex = 100;
            lblName.Text = "名称(*):";
            // 
            // txtName
            // 
            txtName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtName.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtName.ForeColor = System.Drawing.SystemColors.MenuText;
            txtName.Location = new System.Drawing.Point(109, 20);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(437, 14);
            txtName.TabIndex = 0;
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblUserName.Location = new System.Drawing.Point(18, 48);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new System.Drawing.Size(85, 12);
            lblUserName.TabIndex = 101;
            lblUserName.Text = "登录名(*):";
            // 
            // txtUserName
            // 
            txtUserName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtUserName.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtUserName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtUserName.ForeColor = System.Drawing.SystemColors.MenuText;
            txtUserName.Location = new System.Drawing.Point(109, 48);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(437, 14);
            txtUserName.TabIndex = 1;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPassword.Location = new System.Drawing.Point(18, 76);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(85, 12);
            lblPassword.TabIndex = 102;
            lblPassword.Text = "密码:";
            // 
            // txtPassword
            // 
            txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPassword.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtPassword.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtPassword.ForeColor = System.Drawing.SystemColors.MenuText;
            txtPassword.Location = new System.Drawing.Point(109, 76);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(437, 14);
            txtPassword.TabIndex = 2;
            txtPassword.PasswordChar = '*';
            // 
            // lblOrganization
            // 
            lblOrganization.AutoSize = true;
            lblOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblOrganization.Location = new System.Drawing.Point(18, 104);
            lblOrganization.Name = "lblOrganization";
            lblOrganization.Size = new System.Drawing.Size(85, 12);
            lblOrganization.TabIndex = 103;
            lblOrganization.Text = "所属部门:";
            // 
            // cboOrganization
            // 
            cboOrganization.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboOrganization.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboOrganization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboOrganization.FormattingEnabled = true;
            cboOrganization.Location = new System.Drawing.Point(109, 101);
            cboOrganization.Name = "cboOrganization";
            cboOrganization.Size = new System.Drawing.Size(437, 20);
            cboOrganization.TabIndex = 3;
            // 
            // lblEmployee
            // 
            lblEmployee.AutoSize = true;
            lblEmployee.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblEmployee.Location = new System.Drawing.Point(18, 132);
            lblEmployee.Name = "lblEmployee";
            lblEmployee.Size = new System.Drawing.Size(85, 12);
            lblEmployee.TabIndex = 104;
            lblEmployee.Text = "对应职员:";
            // 
            // cboEmployee
            // 
            cboEmployee.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboEmployee.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboEmployee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboEmployee.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboEmployee.FormattingEnabled = true;
            cboEmployee.Location = new System.Drawing.Point(109, 129);
            cboEmployee.Name = "cboEmployee";
            cboEmployee.Size = new System.Drawing.Size(437, 20);
            cboEmployee.TabIndex = 4;
            // 
            // lblCurrency
            // 
            lblCurrency.AutoSize = true;
            lblCurrency.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCurrency.Location = new System.Drawing.Point(18, 160);
            lblCurrency.Name = "lblCurrency";
            lblCurrency.Size = new System.Drawing.Size(85, 12);
            lblCurrency.TabIndex = 105;
            lblCurrency.Text = "默认货币:";
            // 
            // cboCurrency
            // 
            cboCurrency.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboCurrency.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboCurrency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboCurrency.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboCurrency.FormattingEnabled = true;
            cboCurrency.Location = new System.Drawing.Point(109, 157);
            cboCurrency.Name = "cboCurrency";
            cboCurrency.Size = new System.Drawing.Size(437, 20);
            cboCurrency.TabIndex = 5;
            // 
            // lblDataScope
            // 
            lblDataScope.AutoSize = true;
            lblDataScope.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblDataScope.Location = new System.Drawing.Point(18, 188);
            lblDataScope.Name = "lblDataScope";
            lblDataScope.Size = new System.Drawing.Size(85, 12);
            lblDataScope.TabIndex = 106;
            lblDataScope.Text = "数据范围:";
            // 
            // cboDataScope
            // 
            cboDataScope.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboDataScope.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboDataScope.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboDataScope.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboDataScope.FormattingEnabled = true;
            cboDataScope.Location = new System.Drawing.Point(109, 185);
            cboDataScope.Name = "cboDataScope";
            cboDataScope.Size = new System.Drawing.Size(437, 20);
            cboDataScope.TabIndex = 6;
            cboDataScope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblComment
            // 
            lblComment.AutoSize = true;
            lblComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblComment.Location = new System.Drawing.Point(18, 216);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(85, 12);
            lblComment.TabIndex = 107;
            lblComment.Text = "备注:";
            // 
            // txtComment
            // 
            txtComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtComment.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtComment.ForeColor = System.Drawing.SystemColors.MenuText;
            txtComment.Location = new System.Drawing.Point(109, 216);
            txtComment.Name = "txtComment";
            txtComment.Size = new System.Drawing.Size(437, 60);
            txtComment.TabIndex = 7;
            txtComment.Multiline = true;
            txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pgGeneral
            // 
            pgGeneral.BackColor = System.Drawing.SystemColors.Window;
            pgGeneral.Controls.Add(lblName);
            pgGeneral.Controls.Add(txtName);
            pgGeneral.Controls.Add(lblUserName);
            pgGeneral.Controls.Add(txtUserName);
            pgGeneral.Controls.Add(lblPassword);
            pgGeneral.Controls.Add(txtPassword);
            pgGeneral.Controls.Add(lblOrganization);
            pgGeneral.Controls.Add(cboOrganization);
            pgGeneral.Controls.Add(lblEmployee);
            pgGeneral.Controls.Add(cboEmployee);
            pgGeneral.Controls.Add(lblCurrency);
            pgGeneral.Controls.Add(cboCurrency);
            pgGeneral.Controls.Add(lblDataScope);
            pgGeneral.Controls.Add(cboDataScope);
            pgGeneral.Controls.Add(lblComment);
            pgGeneral.Controls.Add(txtComment);
            pgGeneral.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgGeneral.Location = new System.Drawing.Point(4, 34);
            pgGeneral.Name = "pgGeneral";
            pgGeneral.Size = new System.Drawing.Size(586, 459);
            pgGeneral.TabIndex = 0;
            pgGeneral.Text = "常规";
            // 
            // pgRegistry
            // 
            pgRegistry.BackColor = System.Drawing.SystemColors.Window;
            pgRegistry.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgRegistry.Location = new System.Drawing.Point(4, 34);
            pgRegistry.Name = "pgRegistry";
            pgRegistry.Size = new System.Drawing.Size(586, 459);
            pgRegistry.TabIndex = 1;
            pgRegistry.Text = "权限";
            // 
            // pgSystem
            // 
            pgSystem.BackColor = System.Drawing.SystemColors.Window;
            pgSystem.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgSystem.Location = new System.Drawing.Point(4, 34);
            pgSystem.Name = "pgSystem";
            pgSystem.Size = new System.Drawing.Size(586, 459);
            pgSystem.TabIndex = 2;
            pgSystem.Text = "系统信息";
            // 
            // tabLayout
            // 
            tabLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabLayout.Controls.Add(pgGeneral);
            tabLayout.Controls.Add(pgRegistry);
            tabLayout.Controls.Add(pgSystem);
            tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tabLayout.HotTrack = true;
            tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            tabLayout.Location = new System.Drawing.Point(2, 7);
            tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            tabLayout.Name = "tabLayout";
            tabLayout.SelectedIndex = 0;
            tabLayout.Size = new System.Drawing.Size(594, 497);
            tabLayout.TabIndex = 6;
            // 
            // btnSave
            // 
            btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { miSave, miSaveAndNew });
            btnSave.Name = "btnSave";
            btnSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            btnSave.Size = new System.Drawing.Size(63, 30);
            btnSave.Text = "保存";
            btnSave.ToolTipText = "保存并关闭本窗口";
            // 
            // miSave
            // 
            miSave.Name = "miSave";
            miSave.Size = new System.Drawing.Size(134, 22);
            miSave.Text = "保存不关闭";
            // 
            // miSaveAndNew
            // 
            miSaveAndNew.Name = "miSaveAndNew";
            miSaveAndNew.Size = new System.Drawing.Size(134, 22);
            miSaveAndNew.Text = "保存并新建";
            // 
            // btnAction
            // 
            btnAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuLog, mnuVisibility });
            btnAction.Name = "btnAction";
            btnAction.Size = new System.Drawing.Size(84, 30);
            btnAction.Text = "关联操作";
            btnAction.Visible = false;
            // 
            // mnuLog
            // 
            mnuLog.Name = "mnuLog";
            mnuLog.Size = new System.Drawing.Size(158, 22);
            mnuLog.Text = "查看操作日志";
            // 
            // mnuVisibility
            // 
            mnuVisibility.Name = "mnuVisibility";
            mnuVisibility.Size = new System.Drawing.Size(158, 22);
            mnuVisibility.Text = "指定用户可见";
            // 
            // btnClose
            // 
            btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(51, 30);
            btnClose.Text = "关闭";
            btnClose.ToolTipText = "关闭";
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new System.Drawing.Size(16, 30);
            toolStripLabel1.Text = "   ";
            // 
            // lblInfo
            // 
            lblInfo.ForeColor = System.Drawing.Color.Red;
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(0, 30);
            // 
            // ToolBar
            // 
            ToolBar.AutoSize = false;
            ToolBar.BackColor = System.Drawing.Color.Transparent;
            ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            ToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripLabel1, btnClose, btnAction, btnSave, lblInfo });
            ToolBar.Location = new System.Drawing.Point(0, 507);
            ToolBar.Name = "ToolBar";
            ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            ToolBar.Size = new System.Drawing.Size(599, 33);
            ToolBar.Stretch = true;
            ToolBar.TabIndex = 5;
            // 
            // pnlLayout
            // 
            pnlLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlLayout.BackColor = System.Drawing.SystemColors.Window;
            pnlLayout.Controls.Add(tabLayout);
            pnlLayout.Controls.Add(ToolBar);
            pnlLayout.Location = new System.Drawing.Point(12, 49);
            pnlLayout.Name = "pnlLayout";
            pnlLayout.Size = new System.Drawing.Size(599, 540);
            pnlLayout.TabIndex = 12;
            // 
            // lblCaption
            // 
            lblCaption.AutoSize = true;
            lblCaption.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCaption.Location = new System.Drawing.Point(8, 12);
            lblCaption.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new System.Drawing.Size(89, 19);
            lblCaption.TabIndex = 11;
            lblCaption.Text = "用户资料";
            // 
            // EntityUser
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Controls.Add(lblCaption);
            Name = "EntityUser";
            Size = new System.Drawing.Size(620, 600);
            Load += UserControl_Load;
            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
            pgGeneral.ResumeLayout(false);
            pgGeneral.PerformLayout();
            tabLayout.ResumeLayout(false);
            pnlLayout.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabPage pgGeneral;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.ComboBox cboCurrency;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.ComboBox cboDataScope;
        private System.Windows.Forms.Label lblDataScope;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TabPage pgRegistry;
        private System.Windows.Forms.TabPage pgSystem;
        private UI.Win.Controls.TabControl.FlatTabControl tabLayout;
        private System.Windows.Forms.Panel pnlLayout;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripDropDownButton btnAction;
        private System.Windows.Forms.ToolStripMenuItem mnuLog;
        private System.Windows.Forms.ToolStripMenuItem mnuVisibility;
        private System.Windows.Forms.ToolStripSplitButton btnSave;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAndNew;
        private System.Windows.Forms.ToolStripLabel lblInfo;
    }
}
