namespace UI.Win.Views
{
    partial class Welcome
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Welcome));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btnDemo = new System.Windows.Forms.Button();
            this.lblReg = new System.Windows.Forms.LinkLabel();
            this.lblInformation = new System.Windows.Forms.Label();
            this.pnlSplash = new System.Windows.Forms.Panel();
            this.chkSavePassword = new System.Windows.Forms.CheckBox();
            this.chkSaveUser = new System.Windows.Forms.CheckBox();
            this.cboUser = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.cmdLogin = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cmdSwitch = new System.Windows.Forms.Button();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.txtCommercialNo = new System.Windows.Forms.TextBox();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.txtUri = new System.Windows.Forms.TextBox();
            this.lblUri = new System.Windows.Forms.Label();
            this.tipInfo = new System.Windows.Forms.ToolTip(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlContent.Controls.Add(this.btnDemo);
            this.pnlContent.Controls.Add(this.lblReg);
            this.pnlContent.Controls.Add(this.lblInformation);
            this.pnlContent.Controls.Add(this.pnlSplash);
            this.pnlContent.Controls.Add(this.chkSavePassword);
            this.pnlContent.Controls.Add(this.chkSaveUser);
            this.pnlContent.Controls.Add(this.cboUser);
            this.pnlContent.Controls.Add(this.lblPassword);
            this.pnlContent.Controls.Add(this.lblUser);
            this.pnlContent.Controls.Add(this.cmdLogin);
            this.pnlContent.Controls.Add(this.txtPassword);
            this.pnlContent.Location = new System.Drawing.Point(6, 192);
            this.pnlContent.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(1877, 782);
            this.pnlContent.TabIndex = 10;
            // 
            // btnDemo
            // 
            this.btnDemo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDemo.BackColor = System.Drawing.Color.Transparent;
            this.btnDemo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnDemo.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDemo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDemo.ForeColor = System.Drawing.Color.Gray;
            this.btnDemo.Location = new System.Drawing.Point(1503, 345);
            this.btnDemo.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new System.Drawing.Size(115, 44);
            this.btnDemo.TabIndex = 21;
            this.btnDemo.Text = "模拟试用";
            this.btnDemo.UseVisualStyleBackColor = false;
            this.btnDemo.Click += new System.EventHandler(this.btnDemo_Click);
            // 
            // lblReg
            // 
            this.lblReg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReg.AutoSize = true;
            this.lblReg.LinkColor = System.Drawing.Color.OrangeRed;
            this.lblReg.Location = new System.Drawing.Point(1641, 357);
            this.lblReg.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblReg.Name = "lblReg";
            this.lblReg.Size = new System.Drawing.Size(115, 21);
            this.lblReg.TabIndex = 20;
            this.lblReg.TabStop = true;
            this.lblReg.Text = "开通新商号";
            // 
            // lblInformation
            // 
            this.lblInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInformation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblInformation.ForeColor = System.Drawing.Color.Coral;
            this.lblInformation.Location = new System.Drawing.Point(1344, 427);
            this.lblInformation.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblInformation.Name = "lblInformation";
            this.lblInformation.Size = new System.Drawing.Size(446, 103);
            this.lblInformation.TabIndex = 19;
            // 
            // pnlSplash
            // 
            this.pnlSplash.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSplash.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlSplash.BackgroundImage")));
            this.pnlSplash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnlSplash.Location = new System.Drawing.Point(88, 93);
            this.pnlSplash.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.pnlSplash.Name = "pnlSplash";
            this.pnlSplash.Size = new System.Drawing.Size(999, 565);
            this.pnlSplash.TabIndex = 18;
            // 
            // chkSavePassword
            // 
            this.chkSavePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSavePassword.AutoSize = true;
            this.chkSavePassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSavePassword.Location = new System.Drawing.Point(1354, 574);
            this.chkSavePassword.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Size = new System.Drawing.Size(160, 25);
            this.chkSavePassword.TabIndex = 4;
            this.chkSavePassword.Text = "记住用户密码";
            this.chkSavePassword.UseVisualStyleBackColor = true;
            // 
            // chkSaveUser
            // 
            this.chkSaveUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSaveUser.AutoSize = true;
            this.chkSaveUser.Checked = true;
            this.chkSaveUser.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkSaveUser.Location = new System.Drawing.Point(1354, 536);
            this.chkSaveUser.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.chkSaveUser.Name = "chkSaveUser";
            this.chkSaveUser.Size = new System.Drawing.Size(160, 25);
            this.chkSaveUser.TabIndex = 3;
            this.chkSaveUser.Text = "记住登录信息";
            this.chkSaveUser.UseVisualStyleBackColor = true;
            // 
            // cboUser
            // 
            this.cboUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboUser.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboUser.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboUser.FormattingEnabled = true;
            this.cboUser.Location = new System.Drawing.Point(1344, 180);
            this.cboUser.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.cboUser.Name = "cboUser";
            this.cboUser.Size = new System.Drawing.Size(442, 29);
            this.cboUser.TabIndex = 0;
            this.cboUser.DropDown += new System.EventHandler(this.cboUser_DropDown);
            this.cboUser.SelectedIndexChanged += new System.EventHandler(this.cboUser_SelectedIndexChanged);
            this.cboUser.TextChanged += new System.EventHandler(this.cboUser_TextChanged);
            this.cboUser.Enter += new System.EventHandler(this.cboUser_Enter);
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPassword.AutoSize = true;
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Location = new System.Drawing.Point(1353, 245);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(63, 21);
            this.lblPassword.TabIndex = 14;
            this.lblPassword.Text = "密码:";
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUser.AutoSize = true;
            this.lblUser.BackColor = System.Drawing.Color.Transparent;
            this.lblUser.Location = new System.Drawing.Point(1353, 149);
            this.lblUser.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(63, 21);
            this.lblUser.TabIndex = 13;
            this.lblUser.Text = "用户:";
            // 
            // cmdLogin
            // 
            this.cmdLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLogin.BackColor = System.Drawing.Color.Transparent;
            this.cmdLogin.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cmdLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdLogin.Enabled = false;
            this.cmdLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdLogin.Location = new System.Drawing.Point(1379, 345);
            this.cmdLogin.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.cmdLogin.Name = "cmdLogin";
            this.cmdLogin.Size = new System.Drawing.Size(101, 44);
            this.cmdLogin.TabIndex = 2;
            this.cmdLogin.Text = "登录";
            this.cmdLogin.UseVisualStyleBackColor = false;
            this.cmdLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPassword.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPassword.Location = new System.Drawing.Point(1344, 276);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(446, 24);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            // 
            // cmdSwitch
            // 
            this.cmdSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSwitch.Image = global::UI.Win.Properties.Resources.GoToNextHS;
            this.cmdSwitch.Location = new System.Drawing.Point(1744, 1295);
            this.cmdSwitch.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.cmdSwitch.Name = "cmdSwitch";
            this.cmdSwitch.Size = new System.Drawing.Size(51, 44);
            this.cmdSwitch.TabIndex = 16;
            this.cmdSwitch.UseVisualStyleBackColor = true;
            this.cmdSwitch.Click += new System.EventHandler(this.cmdSwitch_Click);
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Font = new System.Drawing.Font("SimSun", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWelcome.Location = new System.Drawing.Point(39, 70);
            this.lblWelcome.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(208, 47);
            this.lblWelcome.TabIndex = 17;
            this.lblWelcome.Text = "欢迎使用";
            // 
            // pnlSetting
            // 
            this.pnlSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSetting.BackColor = System.Drawing.Color.White;
            this.pnlSetting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSetting.Controls.Add(this.txtCommercialNo);
            this.pnlSetting.Controls.Add(this.cboMode);
            this.pnlSetting.Controls.Add(this.txtDatabase);
            this.pnlSetting.Controls.Add(this.lblDatabase);
            this.pnlSetting.Controls.Add(this.txtUri);
            this.pnlSetting.Controls.Add(this.lblUri);
            this.pnlSetting.Location = new System.Drawing.Point(1326, 985);
            this.pnlSetting.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(506, 298);
            this.pnlSetting.TabIndex = 18;
            this.pnlSetting.Visible = false;
            // 
            // txtCommercialNo
            // 
            this.txtCommercialNo.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtCommercialNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCommercialNo.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCommercialNo.Location = new System.Drawing.Point(182, 61);
            this.txtCommercialNo.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtCommercialNo.Multiline = true;
            this.txtCommercialNo.Name = "txtCommercialNo";
            this.txtCommercialNo.Size = new System.Drawing.Size(193, 26);
            this.txtCommercialNo.TabIndex = 6;
            this.txtCommercialNo.Text = "123456";
            this.txtCommercialNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cboMode
            // 
            this.cboMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboMode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboMode.DropDownHeight = 120;
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboMode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboMode.FormattingEnabled = true;
            this.cboMode.IntegralHeight = false;
            this.cboMode.ItemHeight = 21;
            this.cboMode.Items.AddRange(new object[] {
            "本机访问",
            "网络访问",
            "可名商号"});
            this.cboMode.Location = new System.Drawing.Point(26, 58);
            this.cboMode.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(142, 29);
            this.cboMode.TabIndex = 5;
            // 
            // txtDatabase
            // 
            this.txtDatabase.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtDatabase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDatabase.Location = new System.Drawing.Point(29, 229);
            this.txtDatabase.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(435, 24);
            this.txtDatabase.TabIndex = 3;
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(28, 196);
            this.lblDatabase.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(126, 21);
            this.lblDatabase.TabIndex = 2;
            this.lblDatabase.Text = "数据库标识:";
            // 
            // txtUri
            // 
            this.txtUri.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtUri.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUri.Location = new System.Drawing.Point(29, 150);
            this.txtUri.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtUri.Name = "txtUri";
            this.txtUri.Size = new System.Drawing.Size(435, 24);
            this.txtUri.TabIndex = 1;
            // 
            // lblUri
            // 
            this.lblUri.AutoSize = true;
            this.lblUri.Location = new System.Drawing.Point(28, 117);
            this.lblUri.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblUri.Name = "lblUri";
            this.lblUri.Size = new System.Drawing.Size(63, 21);
            this.lblUri.TabIndex = 0;
            this.lblUri.Text = "网址:";
            // 
            // tipInfo
            // 
            this.tipInfo.AutoPopDelay = 10000;
            this.tipInfo.InitialDelay = 500;
            this.tipInfo.IsBalloon = true;
            this.tipInfo.ReshowDelay = 100;
            this.tipInfo.ShowAlways = true;
            this.tipInfo.Tag = "-1";
            this.tipInfo.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.tipInfo.ToolTipTitle = "提示";
            // 
            // Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.pnlSetting);
            this.Controls.Add(this.lblWelcome);
            this.Controls.Add(this.cmdSwitch);
            this.Controls.Add(this.pnlContent);
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.Name = "Welcome";
            this.Size = new System.Drawing.Size(1877, 1344);
            this.Load += new System.EventHandler(this.Welcome_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlSetting.ResumeLayout(false);
            this.pnlSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Button cmdLogin;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.ComboBox cboUser;
        private System.Windows.Forms.Button cmdSwitch;
        private System.Windows.Forms.CheckBox chkSavePassword;
        private System.Windows.Forms.CheckBox chkSaveUser;
        private System.Windows.Forms.Panel pnlSplash;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblInformation;
        private System.Windows.Forms.Panel pnlSetting;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.TextBox txtUri;
        private System.Windows.Forms.Label lblUri;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.TextBox txtCommercialNo;
        private System.Windows.Forms.ToolTip tipInfo;
        private System.Windows.Forms.LinkLabel lblReg;
        private System.Windows.Forms.Button btnDemo;
    }
}
