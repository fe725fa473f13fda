namespace UI.Win.Forms.Popup
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class ChangePassword : Form
    {
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.btnCancel = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.ToolBar = new ToolStrip();
            this.btnOK = new ToolStripButton();
            this.lblInfo = new ToolStripLabel();
            this.pnlLayout = new Panel();
            this.lblPassword2 = new Label();
            this.txtPassword2 = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblOldPassword = new Label();
            this.txtOldPassword = new TextBox();
            this.ToolBar.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            base.SuspendLayout();
            this.btnCancel.Alignment = ToolStripItemAlignment.Right;
            this.btnCancel.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);
            this.btnCancel.ImageScaling = ToolStripItemImageScaling.None;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x35, 30);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0x10, 30);
            this.toolStripLabel1.Text = "   ";
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.Transparent;
            this.ToolBar.Dock = DockStyle.Bottom;
            this.ToolBar.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.btnCancel, this.btnOK, this.lblInfo });
            this.ToolBar.Location = new System.Drawing.Point(0, 0x74);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Size = new System.Drawing.Size(0x131, 0x21);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 0x11;
            this.btnOK.Alignment = ToolStripItemAlignment.Right;
            this.btnOK.BackgroundImageLayout = ImageLayout.None;
            this.btnOK.Enabled = false;
            this.btnOK.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            this.btnOK.ImageScaling = ToolStripItemImageScaling.None;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Overflow = ToolStripItemOverflow.Never;
            this.btnOK.RightToLeft = RightToLeft.No;
            this.btnOK.Size = new System.Drawing.Size(0x35, 30);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lblInfo.ForeColor = System.Drawing.Color.MediumAquamarine;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(0, 30);
            this.pnlLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayout.Controls.Add(this.lblPassword2);
            this.pnlLayout.Controls.Add(this.txtPassword2);
            this.pnlLayout.Controls.Add(this.lblPassword);
            this.pnlLayout.Controls.Add(this.txtPassword);
            this.pnlLayout.Controls.Add(this.lblOldPassword);
            this.pnlLayout.Controls.Add(this.txtOldPassword);
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Location = new System.Drawing.Point(4, 4);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new System.Drawing.Size(0x131, 0x95);
            this.pnlLayout.TabIndex = 0x10;
            this.lblPassword2.AutoSize = true;
            this.lblPassword2.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.lblPassword2.Location = new System.Drawing.Point(0x1b, 0x54);
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.Size = new System.Drawing.Size(0x40, 12);
            this.lblPassword2.TabIndex = 0x17;
            this.lblPassword2.Text = "密码重复:";
            this.txtPassword2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPassword2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPassword2.BorderStyle = BorderStyle.None;
            this.txtPassword2.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtPassword2.Location = new System.Drawing.Point(0x61, 0x54);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.PasswordChar = '*';
            this.txtPassword2.Size = new System.Drawing.Size(182, 14);
            this.txtPassword2.TabIndex = 0x15;
            this.txtPassword2.TextChanged += new EventHandler(this.txtPassword2_TextChanged);
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.lblPassword.Location = new System.Drawing.Point(0x35, 0x34);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(0x26, 12);
            this.lblPassword.TabIndex = 0x16;
            this.lblPassword.Text = "密码:";
            this.txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPassword.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPassword.BorderStyle = BorderStyle.None;
            this.txtPassword.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtPassword.Location = new System.Drawing.Point(0x61, 0x34);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(182, 14);
            this.txtPassword.TabIndex = 0x13;
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.lblOldPassword.Location = new System.Drawing.Point(40, 0x16);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new System.Drawing.Size(0x33, 12);
            this.lblOldPassword.TabIndex = 20;
            this.lblOldPassword.Text = "原密码:";
            this.txtOldPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtOldPassword.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtOldPassword.BorderStyle = BorderStyle.None;
            this.txtOldPassword.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtOldPassword.Location = new System.Drawing.Point(0x61, 0x16);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(182, 14);
            this.txtOldPassword.TabIndex = 0x12;
            this.txtOldPassword.TextChanged += new EventHandler(this.txtOldPassword_TextChanged);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            base.ClientSize = new System.Drawing.Size(0x139, 0x9f);
            base.Controls.Add(this.pnlLayout);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "ChangePassword";
            base.ShowInTaskbar = false;
            this.Text = "修改密码";
            base.Load += new EventHandler(this.ChangePassword_Load);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStripButton btnCancel;
        private ToolStripButton btnOK;
        private ToolStripLabel lblInfo;
        private Label lblOldPassword;
        private Label lblPassword;
        private Label lblPassword2;
        private Panel pnlLayout;
        private ToolStripLabel toolStripLabel1;
        private ToolStrip ToolBar;
        private TextBox txtOldPassword;
        private TextBox txtPassword;
        private TextBox txtPassword2;
    }
}
