namespace UI.Win.Forms.Popup.ReportSetting
{
    partial class InventoryCache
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryCache));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.cboSpec = new System.Windows.Forms.ComboBox();
            this.lblSpec = new System.Windows.Forms.Label();
            this.cboPN = new System.Windows.Forms.ComboBox();
            this.lblPN = new System.Windows.Forms.Label();
            this.cboItem = new System.Windows.Forms.ComboBox();
            this.lblItem = new System.Windows.Forms.Label();
            this.cboRepertory = new System.Windows.Forms.ComboBox();
            this.lblRepertory = new System.Windows.Forms.Label();
            this.cboOrganization = new System.Windows.Forms.ComboBox();
            this.lblOrganization = new System.Windows.Forms.Label();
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
            this.pnlContent.Controls.Add(this.cboSpec);
            this.pnlContent.Controls.Add(this.lblSpec);
            this.pnlContent.Controls.Add(this.cboPN);
            this.pnlContent.Controls.Add(this.lblPN);
            this.pnlContent.Controls.Add(this.cboItem);
            this.pnlContent.Controls.Add(this.lblItem);
            this.pnlContent.Controls.Add(this.cboRepertory);
            this.pnlContent.Controls.Add(this.lblRepertory);
            this.pnlContent.Controls.Add(this.cboOrganization);
            this.pnlContent.Controls.Add(this.lblOrganization);
            this.pnlContent.Controls.Add(this.ToolBar);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(316, 450);
            this.pnlContent.TabIndex = 4;
            // 
            // cboSpec
            // 
            this.cboSpec.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSpec.FormattingEnabled = true;
            this.cboSpec.Location = new System.Drawing.Point(89, 250);
            this.cboSpec.Name = "cboSpec";
            this.cboSpec.Size = new System.Drawing.Size(197, 20);
            this.cboSpec.TabIndex = 4;
            // 
            // lblSpec
            // 
            this.lblSpec.AutoSize = true;
            this.lblSpec.Location = new System.Drawing.Point(48, 250);
            this.lblSpec.Name = "lblSpec";
            this.lblSpec.Size = new System.Drawing.Size(35, 12);
            this.lblSpec.TabIndex = 42;
            this.lblSpec.Text = "批号:";
            // 
            // cboPN
            // 
            this.cboPN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPN.FormattingEnabled = true;
            this.cboPN.Location = new System.Drawing.Point(89, 224);
            this.cboPN.Name = "cboPN";
            this.cboPN.Size = new System.Drawing.Size(197, 20);
            this.cboPN.TabIndex = 3;
            // 
            // lblPN
            // 
            this.lblPN.AutoSize = true;
            this.lblPN.Location = new System.Drawing.Point(48, 224);
            this.lblPN.Name = "lblPN";
            this.lblPN.Size = new System.Drawing.Size(35, 12);
            this.lblPN.TabIndex = 40;
            this.lblPN.Text = "批号:";
            // 
            // cboItem
            // 
            this.cboItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboItem.FormattingEnabled = true;
            this.cboItem.Location = new System.Drawing.Point(89, 198);
            this.cboItem.Name = "cboItem";
            this.cboItem.Size = new System.Drawing.Size(197, 20);
            this.cboItem.TabIndex = 2;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(48, 198);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(35, 12);
            this.lblItem.TabIndex = 38;
            this.lblItem.Text = "产品:";
            // 
            // cboRepertory
            // 
            this.cboRepertory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboRepertory.FormattingEnabled = true;
            this.cboRepertory.Location = new System.Drawing.Point(89, 172);
            this.cboRepertory.Name = "cboRepertory";
            this.cboRepertory.Size = new System.Drawing.Size(197, 20);
            this.cboRepertory.TabIndex = 1;
            // 
            // lblRepertory
            // 
            this.lblRepertory.AutoSize = true;
            this.lblRepertory.Location = new System.Drawing.Point(48, 175);
            this.lblRepertory.Name = "lblRepertory";
            this.lblRepertory.Size = new System.Drawing.Size(35, 12);
            this.lblRepertory.TabIndex = 36;
            this.lblRepertory.Text = "仓库:";
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(89, 146);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(197, 20);
            this.cboOrganization.TabIndex = 0;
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
            // InventoryCache
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(316, 450);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InventoryCache";
            this.ShowInTaskbar = false;
            this.Text = "InventoryCache";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ComboBox cboSpec;
        private System.Windows.Forms.Label lblSpec;
        private System.Windows.Forms.ComboBox cboPN;
        private System.Windows.Forms.Label lblPN;
        private System.Windows.Forms.ComboBox cboItem;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.ComboBox cboRepertory;
        private System.Windows.Forms.Label lblRepertory;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel lblHide;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnOK;
    }
}
