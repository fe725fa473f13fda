namespace UI.Win.Forms
{
    partial class EntityItem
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
            txtCode = new System.Windows.Forms.TextBox();
            lblCode = new System.Windows.Forms.Label();
            txtBarCode = new System.Windows.Forms.TextBox();
            lblBarCode = new System.Windows.Forms.Label();
            txtSpec = new System.Windows.Forms.TextBox();
            lblSpec = new System.Windows.Forms.Label();
            txtCategory = new System.Windows.Forms.TextBox();
            lblCategory = new System.Windows.Forms.Label();
            cboBrand = new System.Windows.Forms.ComboBox();
            lblBrand = new System.Windows.Forms.Label();
            cboColor = new System.Windows.Forms.ComboBox();
            lblColor = new System.Windows.Forms.Label();
            cboSize = new System.Windows.Forms.ComboBox();
            lblSize = new System.Windows.Forms.Label();
            chkShowOnWeb = new System.Windows.Forms.CheckBox();
            lblStatistics = new System.Windows.Forms.Label();
            lvwStatistics = new System.Windows.Forms.ListView();
            ParaName = new System.Windows.Forms.ColumnHeader();
            ParaValue = new System.Windows.Forms.ColumnHeader();
            pgPrice = new System.Windows.Forms.TabPage();
            pgWeb = new System.Windows.Forms.TabPage();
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
            txtName.Size = new System.Drawing.Size(337, 14);
            txtName.TabIndex = 0;
            // 
            // lblCode
            // 
            lblCode.AutoSize = true;
            lblCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCode.Location = new System.Drawing.Point(18, 48);
            lblCode.Name = "lblCode";
            lblCode.Size = new System.Drawing.Size(85, 12);
            lblCode.TabIndex = 101;
            lblCode.Text = "编号:";
            // 
            // txtCode
            // 
            txtCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtCode.ForeColor = System.Drawing.SystemColors.MenuText;
            txtCode.Location = new System.Drawing.Point(109, 48);
            txtCode.Name = "txtCode";
            txtCode.Size = new System.Drawing.Size(337, 14);
            txtCode.TabIndex = 1;
            // 
            // lblBarCode
            // 
            lblBarCode.AutoSize = true;
            lblBarCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblBarCode.Location = new System.Drawing.Point(18, 76);
            lblBarCode.Name = "lblBarCode";
            lblBarCode.Size = new System.Drawing.Size(85, 12);
            lblBarCode.TabIndex = 102;
            lblBarCode.Text = "条码:";
            // 
            // txtBarCode
            // 
            txtBarCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtBarCode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtBarCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBarCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtBarCode.ForeColor = System.Drawing.SystemColors.MenuText;
            txtBarCode.Location = new System.Drawing.Point(109, 76);
            txtBarCode.Name = "txtBarCode";
            txtBarCode.Size = new System.Drawing.Size(337, 14);
            txtBarCode.TabIndex = 2;
            // 
            // lblSpec
            // 
            lblSpec.AutoSize = true;
            lblSpec.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblSpec.Location = new System.Drawing.Point(18, 104);
            lblSpec.Name = "lblSpec";
            lblSpec.Size = new System.Drawing.Size(85, 12);
            lblSpec.TabIndex = 103;
            lblSpec.Text = "规格:";
            // 
            // txtSpec
            // 
            txtSpec.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtSpec.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtSpec.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtSpec.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtSpec.ForeColor = System.Drawing.SystemColors.MenuText;
            txtSpec.Location = new System.Drawing.Point(109, 104);
            txtSpec.Name = "txtSpec";
            txtSpec.Size = new System.Drawing.Size(337, 14);
            txtSpec.TabIndex = 3;
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCategory.Location = new System.Drawing.Point(18, 132);
            lblCategory.Name = "lblCategory";
            lblCategory.Size = new System.Drawing.Size(85, 12);
            lblCategory.TabIndex = 104;
            lblCategory.Text = "类别:";
            // 
            // txtCategory
            // 
            txtCategory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCategory.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtCategory.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtCategory.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtCategory.ForeColor = System.Drawing.SystemColors.MenuText;
            txtCategory.Location = new System.Drawing.Point(109, 132);
            txtCategory.Name = "txtCategory";
            txtCategory.Size = new System.Drawing.Size(337, 14);
            txtCategory.TabIndex = 4;
            // 
            // lblBrand
            // 
            lblBrand.AutoSize = true;
            lblBrand.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblBrand.Location = new System.Drawing.Point(18, 160);
            lblBrand.Name = "lblBrand";
            lblBrand.Size = new System.Drawing.Size(85, 12);
            lblBrand.TabIndex = 105;
            lblBrand.Text = "品牌:";
            // 
            // cboBrand
            // 
            cboBrand.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboBrand.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboBrand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboBrand.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboBrand.FormattingEnabled = true;
            cboBrand.Location = new System.Drawing.Point(109, 157);
            cboBrand.Name = "cboBrand";
            cboBrand.Size = new System.Drawing.Size(337, 20);
            cboBrand.TabIndex = 5;
            // 
            // lblColor
            // 
            lblColor.AutoSize = true;
            lblColor.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblColor.Location = new System.Drawing.Point(18, 188);
            lblColor.Name = "lblColor";
            lblColor.Size = new System.Drawing.Size(85, 12);
            lblColor.TabIndex = 106;
            lblColor.Text = "颜色:";
            // 
            // cboColor
            // 
            cboColor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboColor.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboColor.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboColor.FormattingEnabled = true;
            cboColor.Location = new System.Drawing.Point(109, 185);
            cboColor.Name = "cboColor";
            cboColor.Size = new System.Drawing.Size(337, 20);
            cboColor.TabIndex = 6;
            // 
            // lblSize
            // 
            lblSize.AutoSize = true;
            lblSize.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblSize.Location = new System.Drawing.Point(18, 216);
            lblSize.Name = "lblSize";
            lblSize.Size = new System.Drawing.Size(85, 12);
            lblSize.TabIndex = 107;
            lblSize.Text = "尺寸:";
            // 
            // cboSize
            // 
            cboSize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboSize.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboSize.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboSize.FormattingEnabled = true;
            cboSize.Location = new System.Drawing.Point(109, 213);
            cboSize.Name = "cboSize";
            cboSize.Size = new System.Drawing.Size(337, 20);
            cboSize.TabIndex = 7;
            // 
            // chkShowOnWeb
            // 
            chkShowOnWeb.AutoSize = true;
            chkShowOnWeb.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            chkShowOnWeb.Location = new System.Drawing.Point(109, 242);
            chkShowOnWeb.Name = "chkShowOnWeb";
            chkShowOnWeb.Size = new System.Drawing.Size(84, 16);
            chkShowOnWeb.TabIndex = 8;
            chkShowOnWeb.Text = "网上显示";
            chkShowOnWeb.UseVisualStyleBackColor = true;
            // 
            // lblStatistics
            // 
            lblStatistics.AutoSize = true;
            lblStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblStatistics.Location = new System.Drawing.Point(18, 274);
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
            lvwStatistics.Location = new System.Drawing.Point(109, 270);
            lvwStatistics.Name = "lvwStatistics";
            lvwStatistics.Size = new System.Drawing.Size(337, 177);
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
            pgGeneral.Controls.Add(lblCode);
            pgGeneral.Controls.Add(txtCode);
            pgGeneral.Controls.Add(lblBarCode);
            pgGeneral.Controls.Add(txtBarCode);
            pgGeneral.Controls.Add(lblSpec);
            pgGeneral.Controls.Add(txtSpec);
            pgGeneral.Controls.Add(lblCategory);
            pgGeneral.Controls.Add(txtCategory);
            pgGeneral.Controls.Add(lblBrand);
            pgGeneral.Controls.Add(cboBrand);
            pgGeneral.Controls.Add(lblColor);
            pgGeneral.Controls.Add(cboColor);
            pgGeneral.Controls.Add(lblSize);
            pgGeneral.Controls.Add(cboSize);
            pgGeneral.Controls.Add(chkShowOnWeb);
            pgGeneral.Controls.Add(lblStatistics);
            pgGeneral.Controls.Add(lvwStatistics);
            pgGeneral.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgGeneral.Location = new System.Drawing.Point(4, 34);
            pgGeneral.Name = "pgGeneral";
            pgGeneral.Size = new System.Drawing.Size(486, 459);
            pgGeneral.TabIndex = 0;
            pgGeneral.Text = "常规";
            // 
            // pgPrice
            // 
            pgPrice.BackColor = System.Drawing.SystemColors.Window;
            pgPrice.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgPrice.Location = new System.Drawing.Point(4, 34);
            pgPrice.Name = "pgPrice";
            pgPrice.Size = new System.Drawing.Size(486, 459);
            pgPrice.TabIndex = 1;
            pgPrice.Text = "价格";
            // 
            // pgWeb
            // 
            pgWeb.BackColor = System.Drawing.SystemColors.Window;
            pgWeb.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgWeb.Location = new System.Drawing.Point(4, 34);
            pgWeb.Name = "pgWeb";
            pgWeb.Size = new System.Drawing.Size(486, 459);
            pgWeb.TabIndex = 2;
            pgWeb.Text = "网店";
            // 
            // pgSystem
            // 
            pgSystem.BackColor = System.Drawing.SystemColors.Window;
            pgSystem.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgSystem.Location = new System.Drawing.Point(4, 34);
            pgSystem.Name = "pgSystem";
            pgSystem.Size = new System.Drawing.Size(486, 459);
            pgSystem.TabIndex = 3;
            pgSystem.Text = "系统信息";
            // 
            // tabLayout
            // 
            tabLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabLayout.Controls.Add(pgGeneral);
            tabLayout.Controls.Add(pgPrice);
            tabLayout.Controls.Add(pgWeb);
            tabLayout.Controls.Add(pgSystem);
            tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tabLayout.HotTrack = true;
            tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            tabLayout.Location = new System.Drawing.Point(2, 7);
            tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            tabLayout.Name = "tabLayout";
            tabLayout.SelectedIndex = 0;
            tabLayout.Size = new System.Drawing.Size(494, 497);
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
            ToolBar.Size = new System.Drawing.Size(499, 33);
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
            pnlLayout.Size = new System.Drawing.Size(499, 540);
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
            lblCaption.Text = "产品资料";
            // 
            // EntityItem
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Controls.Add(lblCaption);
            Name = "EntityItem";
            Size = new System.Drawing.Size(520, 600);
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
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.TextBox txtSpec;
        private System.Windows.Forms.Label lblSpec;
        private System.Windows.Forms.TextBox txtCategory;
        private System.Windows.Forms.Label lblCategory;
        private System.Windows.Forms.ComboBox cboBrand;
        private System.Windows.Forms.Label lblBrand;
        private System.Windows.Forms.ComboBox cboColor;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ComboBox cboSize;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.CheckBox chkShowOnWeb;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.ListView lvwStatistics;
        private System.Windows.Forms.ColumnHeader ParaName;
        private System.Windows.Forms.ColumnHeader ParaValue;
        private System.Windows.Forms.TabPage pgPrice;
        private System.Windows.Forms.TabPage pgWeb;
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
