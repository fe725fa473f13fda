namespace UI.Win.Forms
{
    partial class EntityExpense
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityExpense));
            this.lblCaption = new System.Windows.Forms.Label();
            this.tabLayout = new UI.Win.Controls.TabControl.FlatTabControl();
            this.pgGeneral = new System.Windows.Forms.TabPage();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.lblStatistics = new System.Windows.Forms.Label();
            this.lvwStatistics = new System.Windows.Forms.ListView();
            this.ParaName = new System.Windows.Forms.ColumnHeader();
            this.ParaValue = new System.Windows.Forms.ColumnHeader();
            this.lblNo = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pgSystem = new System.Windows.Forms.TabPage();
            this.pnlLayout = new System.Windows.Forms.Panel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave = new System.Windows.Forms.ToolStripSplitButton();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.tabLayout.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(10, 11);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(49, 19);
            this.lblCaption.TabIndex = 13;
            this.lblCaption.Text = "费用";
            // 
            // tabLayout
            // 
            this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabLayout.Controls.Add(this.pgGeneral);
            this.tabLayout.Controls.Add(this.pgSystem);
            this.tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabLayout.HotTrack = true;
            this.tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            this.tabLayout.Location = new System.Drawing.Point(2, 7);
            this.tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new System.Drawing.Size(394, 342);
            this.tabLayout.TabIndex = 6;
            // 
            // pgGeneral
            // 
            this.pgGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.pgGeneral.Controls.Add(this.txtNo);
            this.pgGeneral.Controls.Add(this.lblStatistics);
            this.pgGeneral.Controls.Add(this.lvwStatistics);
            this.pgGeneral.Controls.Add(this.lblNo);
            this.pgGeneral.Controls.Add(this.lblName);
            this.pgGeneral.Controls.Add(this.txtName);
            this.pgGeneral.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pgGeneral.Location = new System.Drawing.Point(4, 34);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new System.Drawing.Size(386, 304);
            this.pgGeneral.TabIndex = 9;
            this.pgGeneral.Text = "常规";
            // 
            // txtNo
            // 
            this.txtNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNo.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNo.Location = new System.Drawing.Point(112, 81);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(252, 14);
            this.txtNo.TabIndex = 3;
            this.txtNo.Text = "No";
            this.txtNo.TextChanged += new System.EventHandler(this.txtNo_TextChanged);
            // 
            // lblStatistics
            // 
            this.lblStatistics.AutoSize = true;
            this.lblStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStatistics.Location = new System.Drawing.Point(44, 114);
            this.lblStatistics.Name = "lblStatistics";
            this.lblStatistics.Size = new System.Drawing.Size(59, 12);
            this.lblStatistics.TabIndex = 7;
            this.lblStatistics.Text = "统计信息:";
            this.lblStatistics.Visible = false;
            // 
            // lvwStatistics
            // 
            this.lvwStatistics.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwStatistics.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.lvwStatistics.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwStatistics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ParaName,
            this.ParaValue});
            this.lvwStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lvwStatistics.GridLines = true;
            this.lvwStatistics.Location = new System.Drawing.Point(109, 114);
            this.lvwStatistics.Name = "lvwStatistics";
            this.lvwStatistics.Size = new System.Drawing.Size(255, 158);
            this.lvwStatistics.TabIndex = 4;
            this.lvwStatistics.UseCompatibleStateImageBehavior = false;
            this.lvwStatistics.View = System.Windows.Forms.View.Details;
            this.lvwStatistics.Visible = false;
            // 
            // ParaName
            // 
            this.ParaName.Text = "参数名";
            this.ParaName.Width = 130;
            // 
            // ParaValue
            // 
            this.ParaValue.Text = "参数值";
            this.ParaValue.Width = 119;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.Location = new System.Drawing.Point(44, 80);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(59, 12);
            this.lblNo.TabIndex = 3;
            this.lblNo.Text = "费用编码:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(18, 47);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(85, 12);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "费用名称(*):";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtName.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtName.Location = new System.Drawing.Point(109, 47);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(255, 14);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "Name";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // pgSystem
            // 
            this.pgSystem.BackColor = System.Drawing.SystemColors.Window;
            this.pgSystem.Location = new System.Drawing.Point(4, 34);
            this.pgSystem.Name = "pgSystem";
            this.pgSystem.Size = new System.Drawing.Size(386, 304);
            this.pgSystem.TabIndex = 3;
            this.pgSystem.Text = "系统信息";
            // 
            // pnlLayout
            // 
            this.pnlLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayout.Controls.Add(this.tabLayout);
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Location = new System.Drawing.Point(14, 48);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new System.Drawing.Size(399, 385);
            this.pnlLayout.TabIndex = 14;
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.Transparent;
            this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.btnClose,
            this.btnAction,
            this.btnSave});
            this.ToolBar.Location = new System.Drawing.Point(0, 352);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(399, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 5;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(16, 30);
            this.toolStripLabel1.Text = "   ";
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(51, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";
            // 
            // btnAction
            // 
            this.btnAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLog,
            this.mnuVisibility});
            this.btnAction.Image = ((System.Drawing.Image)(resources.GetObject("btnAction.Image")));
            this.btnAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(84, 30);
            this.btnAction.Text = "关联操作";
            this.btnAction.Visible = false;
            // 
            // mnuLog
            // 
            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new System.Drawing.Size(158, 22);
            this.mnuLog.Text = "查看操作日志";
            // 
            // btnSave
            // 
            this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSave,
            this.miSaveAndNew});
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSave.Size = new System.Drawing.Size(63, 30);
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = "保存并关闭本窗口";
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Size = new System.Drawing.Size(134, 22);
            this.miSave.Text = "保存不关闭";
            // 
            // miSaveAndNew
            // 
            this.miSaveAndNew.Name = "miSaveAndNew";
            this.miSaveAndNew.Size = new System.Drawing.Size(134, 22);
            this.miSaveAndNew.Text = "保存并新建";
            // 
            // mnuVisibility
            // 
            this.mnuVisibility.Name = "mnuVisibility";
            this.mnuVisibility.Size = new System.Drawing.Size(158, 22);
            this.mnuVisibility.Text = "其对他用户可见";
            // 
            // EntityExpense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pnlLayout);
            this.Name = "EntityExpense";
            this.Size = new System.Drawing.Size(422, 444);
            this.Load += new System.EventHandler(this.UserControl_Load);
            this.tabLayout.ResumeLayout(false);
            this.pgGeneral.ResumeLayout(false);
            this.pgGeneral.PerformLayout();
            this.pnlLayout.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCaption;
        private UI.Win.Controls.TabControl.FlatTabControl tabLayout;
        private System.Windows.Forms.TabPage pgGeneral;
        private System.Windows.Forms.TextBox txtNo;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.ListView lvwStatistics;
        private System.Windows.Forms.ColumnHeader ParaName;
        private System.Windows.Forms.ColumnHeader ParaValue;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TabPage pgSystem;
        private System.Windows.Forms.Panel pnlLayout;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripDropDownButton btnAction;
        private System.Windows.Forms.ToolStripMenuItem mnuLog;
        private System.Windows.Forms.ToolStripSplitButton btnSave;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAndNew;
        private System.Windows.Forms.ToolStripMenuItem mnuVisibility;
    }
}
