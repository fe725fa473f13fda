namespace UI.Win.Forms
{
    partial class EntityOrganization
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
            cboManager = new System.Windows.Forms.ComboBox();
            lblManager = new System.Windows.Forms.Label();
            lblStatistics = new System.Windows.Forms.Label();
            lvwStatistics = new System.Windows.Forms.ListView();
            ParaName = new System.Windows.Forms.ColumnHeader();
            ParaValue = new System.Windows.Forms.ColumnHeader();
            pgTerm = new System.Windows.Forms.TabPage();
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
            txtName.Size = new System.Drawing.Size(282, 14);
            txtName.TabIndex = 0;
            // 
            // lblManager
            // 
            lblManager.AutoSize = true;
            lblManager.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblManager.Location = new System.Drawing.Point(18, 48);
            lblManager.Name = "lblManager";
            lblManager.Size = new System.Drawing.Size(85, 12);
            lblManager.TabIndex = 101;
            lblManager.Text = "负责人:";
            // 
            // cboManager
            // 
            cboManager.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboManager.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboManager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboManager.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboManager.FormattingEnabled = true;
            cboManager.Location = new System.Drawing.Point(109, 45);
            cboManager.Name = "cboManager";
            cboManager.Size = new System.Drawing.Size(282, 20);
            cboManager.TabIndex = 1;
            // 
            // lblStatistics
            // 
            lblStatistics.AutoSize = true;
            lblStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblStatistics.Location = new System.Drawing.Point(18, 80);
            lblStatistics.Name = "lblStatistics";
            lblStatistics.Size = new System.Drawing.Size(59, 12);
            lblStatistics.TabIndex = 98;
            lblStatistics.Text = "统计信息:";
            lblStatistics.Visible = false;
            // 
            // lvwStatistics
            // 
            lvwStatistics.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lvwStatistics.BackColor = System.Drawing.SystemColors.InactiveBorder;
            lvwStatistics.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lvwStatistics.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ParaName, ParaValue });
            lvwStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lvwStatistics.GridLines = true;
            lvwStatistics.Location = new System.Drawing.Point(109, 76);
            lvwStatistics.Name = "lvwStatistics";
            lvwStatistics.Size = new System.Drawing.Size(282, 326);
            lvwStatistics.TabIndex = 99;
            lvwStatistics.UseCompatibleStateImageBehavior = false;
            lvwStatistics.View = System.Windows.Forms.View.Details;
            lvwStatistics.Visible = false;
            // 
            // ParaName
            // 
            ParaName.Text = "参数名";
            ParaName.Width = 150;
            // 
            // ParaValue
            // 
            ParaValue.Text = "参数值";
            ParaValue.Width = 119;
            // 
            // pgGeneral
            // 
            pgGeneral.BackColor = System.Drawing.SystemColors.Window;
            pgGeneral.Controls.Add(lblName);
            pgGeneral.Controls.Add(txtName);
            pgGeneral.Controls.Add(lblManager);
            pgGeneral.Controls.Add(cboManager);
            pgGeneral.Controls.Add(lblStatistics);
            pgGeneral.Controls.Add(lvwStatistics);
            pgGeneral.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgGeneral.Location = new System.Drawing.Point(4, 34);
            pgGeneral.Name = "pgGeneral";
            pgGeneral.Size = new System.Drawing.Size(431, 414);
            pgGeneral.TabIndex = 0;
            pgGeneral.Text = "常规";
            // 
            // pgTerm
            // 
            pgTerm.BackColor = System.Drawing.SystemColors.Window;
            pgTerm.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgTerm.Location = new System.Drawing.Point(4, 34);
            pgTerm.Name = "pgTerm";
            pgTerm.Size = new System.Drawing.Size(431, 414);
            pgTerm.TabIndex = 1;
            pgTerm.Text = "条件设置";
            // 
            // pgSystem
            // 
            pgSystem.BackColor = System.Drawing.SystemColors.Window;
            pgSystem.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgSystem.Location = new System.Drawing.Point(4, 34);
            pgSystem.Name = "pgSystem";
            pgSystem.Size = new System.Drawing.Size(431, 414);
            pgSystem.TabIndex = 2;
            pgSystem.Text = "系统信息";
            // 
            // tabLayout
            // 
            tabLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabLayout.Controls.Add(pgGeneral);
            tabLayout.Controls.Add(pgTerm);
            tabLayout.Controls.Add(pgSystem);
            tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tabLayout.HotTrack = true;
            tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            tabLayout.Location = new System.Drawing.Point(2, 7);
            tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            tabLayout.Name = "tabLayout";
            tabLayout.SelectedIndex = 0;
            tabLayout.Size = new System.Drawing.Size(439, 452);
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
            ToolBar.Location = new System.Drawing.Point(0, 462);
            ToolBar.Name = "ToolBar";
            ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            ToolBar.Size = new System.Drawing.Size(444, 33);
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
            pnlLayout.Size = new System.Drawing.Size(444, 495);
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
            lblCaption.Text = "部门资料";
            // 
            // EntityOrganization
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Controls.Add(lblCaption);
            Name = "EntityOrganization";
            Size = new System.Drawing.Size(465, 555);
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
        private System.Windows.Forms.ComboBox cboManager;
        private System.Windows.Forms.Label lblManager;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.ListView lvwStatistics;
        private System.Windows.Forms.ColumnHeader ParaName;
        private System.Windows.Forms.ColumnHeader ParaValue;
        private System.Windows.Forms.TabPage pgTerm;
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
