namespace UI.Win.Forms.Popup.ReportSetting
{
    partial class AdjustmentGather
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI.Win.Forms.Popup.ReportSetting.AdjustmentGather));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.chkItem = new System.Windows.Forms.CheckBox();
            this.chkRepertory = new System.Windows.Forms.CheckBox();
            this.chkAuditor = new System.Windows.Forms.CheckBox();
            this.chkEmployee = new System.Windows.Forms.CheckBox();
            this.chkOrganization = new System.Windows.Forms.CheckBox();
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
            this.pnlContent.Controls.Add(this.chkItem);
            this.pnlContent.Controls.Add(this.chkRepertory);
            this.pnlContent.Controls.Add(this.chkAuditor);
            this.pnlContent.Controls.Add(this.chkEmployee);
            this.pnlContent.Controls.Add(this.chkOrganization);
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
            this.pnlContent.Size = new System.Drawing.Size(316, 408);
            this.pnlContent.TabIndex = 0;
            // 
            // chkItem
            // 
            this.chkItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkItem.AutoSize = true;
            this.chkItem.Location = new System.Drawing.Point(247, 248);
            this.chkItem.Name = "chkItem";
            this.chkItem.Size = new System.Drawing.Size(48, 16);
            this.chkItem.TabIndex = 49;
            this.chkItem.Text = "汇总";
            this.chkItem.UseVisualStyleBackColor = true;
            // 
            // chkRepertory
            // 
            this.chkRepertory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRepertory.AutoSize = true;
            this.chkRepertory.Location = new System.Drawing.Point(247, 226);
            this.chkRepertory.Name = "chkRepertory";
            this.chkRepertory.Size = new System.Drawing.Size(48, 16);
            this.chkRepertory.TabIndex = 48;
            this.chkRepertory.Text = "汇总";
            this.chkRepertory.UseVisualStyleBackColor = true;
            // 
            // chkAuditor
            // 
            this.chkAuditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAuditor.AutoSize = true;
            this.chkAuditor.Location = new System.Drawing.Point(247, 185);
            this.chkAuditor.Name = "chkAuditor";
            this.chkAuditor.Size = new System.Drawing.Size(48, 16);
            this.chkAuditor.TabIndex = 47;
            this.chkAuditor.Text = "汇总";
            this.chkAuditor.UseVisualStyleBackColor = true;
            // 
            // chkEmployee
            // 
            this.chkEmployee.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkEmployee.AutoSize = true;
            this.chkEmployee.Location = new System.Drawing.Point(247, 159);
            this.chkEmployee.Name = "chkEmployee";
            this.chkEmployee.Size = new System.Drawing.Size(48, 16);
            this.chkEmployee.TabIndex = 46;
            this.chkEmployee.Text = "汇总";
            this.chkEmployee.UseVisualStyleBackColor = true;
            // 
            // chkOrganization
            // 
            this.chkOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOrganization.AutoSize = true;
            this.chkOrganization.Location = new System.Drawing.Point(247, 133);
            this.chkOrganization.Name = "chkOrganization";
            this.chkOrganization.Size = new System.Drawing.Size(48, 16);
            this.chkOrganization.TabIndex = 45;
            this.chkOrganization.Text = "汇总";
            this.chkOrganization.UseVisualStyleBackColor = true;
            // 
            // chkPosting
            // 
            this.chkPosting.AutoSize = true;
            this.chkPosting.Checked = true;
            this.chkPosting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPosting.Location = new System.Drawing.Point(91, 321);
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
            this.cboPN.Location = new System.Drawing.Point(91, 275);
            this.cboPN.Name = "cboPN";
            this.cboPN.Size = new System.Drawing.Size(150, 20);
            this.cboPN.TabIndex = 41;
            // 
            // lblPN
            // 
            this.lblPN.AutoSize = true;
            this.lblPN.Location = new System.Drawing.Point(50, 275);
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
            this.cboItem.Location = new System.Drawing.Point(91, 249);
            this.cboItem.Name = "cboItem";
            this.cboItem.Size = new System.Drawing.Size(150, 20);
            this.cboItem.TabIndex = 39;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(50, 249);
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
            this.cboRepertory.Location = new System.Drawing.Point(91, 223);
            this.cboRepertory.Name = "cboRepertory";
            this.cboRepertory.Size = new System.Drawing.Size(150, 20);
            this.cboRepertory.TabIndex = 37;
            // 
            // lblRepertory
            // 
            this.lblRepertory.AutoSize = true;
            this.lblRepertory.Location = new System.Drawing.Point(50, 226);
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
            this.cboAuditor.Location = new System.Drawing.Point(91, 185);
            this.cboAuditor.Name = "cboAuditor";
            this.cboAuditor.Size = new System.Drawing.Size(150, 20);
            this.cboAuditor.TabIndex = 35;
            // 
            // lblAuditor
            // 
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Location = new System.Drawing.Point(44, 185);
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
            this.cboEmployee.Location = new System.Drawing.Point(91, 159);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new System.Drawing.Size(150, 20);
            this.cboEmployee.TabIndex = 33;
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Location = new System.Drawing.Point(50, 159);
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
            this.cboOrganization.Location = new System.Drawing.Point(91, 133);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(150, 20);
            this.cboOrganization.TabIndex = 31;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new System.Drawing.Point(50, 136);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(35, 12);
            this.lblOrganization.TabIndex = 30;
            this.lblOrganization.Text = "部门:";
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEndDate.Location = new System.Drawing.Point(91, 94);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(150, 21);
            this.dtpEndDate.TabIndex = 29;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(26, 100);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(59, 12);
            this.lblEndDate.TabIndex = 28;
            this.lblEndDate.Text = "结束日期:";
            // 
            // dtpBeginDate
            // 
            this.dtpBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpBeginDate.Location = new System.Drawing.Point(91, 67);
            this.dtpBeginDate.Name = "dtpBeginDate";
            this.dtpBeginDate.Size = new System.Drawing.Size(150, 21);
            this.dtpBeginDate.TabIndex = 27;
            // 
            // lblBeginDate
            // 
            this.lblBeginDate.AutoSize = true;
            this.lblBeginDate.Location = new System.Drawing.Point(26, 73);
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
            this.ToolBar.Location = new System.Drawing.Point(0, 373);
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
            // 
            // AdjustmentGather
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(316, 408);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AdjustmentGather";
            this.Opacity = 0.9D;
            this.ShowInTaskbar = false;
            this.Text = "AdjustmentGeneral";
            this.Load += new System.EventHandler(this.Form_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel lblHide;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnOK;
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
        private System.Windows.Forms.CheckBox chkItem;
        private System.Windows.Forms.CheckBox chkRepertory;
        private System.Windows.Forms.CheckBox chkAuditor;
        private System.Windows.Forms.CheckBox chkEmployee;
        private System.Windows.Forms.CheckBox chkOrganization;

    }
}
