namespace UI.Win.Forms
{
    partial class EntityTransactionInvoice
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
            this.tabLayout = new UI.Win.Controls.TabControl.FlatTabControl();
            this.pgGeneral = new System.Windows.Forms.TabPage();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lblStat = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.grdList = new UI.Win.Controls.XPTable.Models.Table();
            this.ToolBarForList = new System.Windows.Forms.ToolStrip();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cboCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.pgTransaction = new System.Windows.Forms.TabPage();
            this.pgSystem = new System.Windows.Forms.TabPage();
            this.pgPreview = new System.Windows.Forms.TabPage();
            this.WebBrowser = new System.Windows.Forms.WebBrowser();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblNo = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlLayout = new System.Windows.Forms.Panel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripSplitButton();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReference = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAndPosting = new System.Windows.Forms.ToolStripButton();
            this.btnPosting = new System.Windows.Forms.ToolStripButton();
            this.tabLayout.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.ToolBarForList.SuspendLayout();
            this.pgPreview.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLayout
            // 
            this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabLayout.Controls.Add(this.pgGeneral);
            this.tabLayout.Controls.Add(this.pgTransaction);
            this.tabLayout.Controls.Add(this.pgSystem);
            this.tabLayout.Controls.Add(this.pgPreview);
            this.tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabLayout.HotTrack = true;
            this.tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            this.tabLayout.Location = new System.Drawing.Point(2, 7);
            this.tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new System.Drawing.Size(864, 454);
            this.tabLayout.TabIndex = 13;
            // 
            // pgGeneral
            // 
            this.pgGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.pgGeneral.Controls.Add(this.pnlList);
            this.pgGeneral.Controls.Add(this.cboType);
            this.pgGeneral.Controls.Add(this.lblType);
            this.pgGeneral.Controls.Add(this.cboCompany);
            this.pgGeneral.Controls.Add(this.lblCompany);
            this.pgGeneral.Controls.Add(this.txtNote);
            this.pgGeneral.Controls.Add(this.lblNote);
            this.pgGeneral.Location = new System.Drawing.Point(4, 34);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new System.Drawing.Size(856, 416);
            this.pgGeneral.TabIndex = 10;
            this.pgGeneral.Text = "常规";
            // 
            // pnlList
            // 
            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlList.Controls.Add(this.lblAmount);
            this.pnlList.Controls.Add(this.lblStat);
            this.pnlList.Controls.Add(this.grdList);
            this.pnlList.Controls.Add(this.ToolBarForList);
            this.pnlList.Location = new System.Drawing.Point(20, 90);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(816, 314);
            this.pnlList.TabIndex = 20;
            // 
            // lblStat
            // 
            this.lblStat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStat.AutoEllipsis = true;
            this.lblStat.AutoSize = true;
            this.lblStat.Location = new System.Drawing.Point(120, 296);
            this.lblStat.Name = "lblStat";
            this.lblStat.Size = new System.Drawing.Size(41, 12);
            this.lblStat.TabIndex = 18;
            this.lblStat.Text = "[合计]";
            // 
            // lblAmount
            // 
            this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAmount.AutoEllipsis = true;
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(500, 296);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(29, 12);
            this.lblAmount.TabIndex = 21;
            this.lblAmount.Text = "金额";
            // 
            // grdList
            // 
            this.grdList.AllowDrop = true;
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.BackColor = System.Drawing.SystemColors.Window;
            this.grdList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdList.GridLines = UI.Win.Controls.XPTable.Models.GridLines.Columns;
            this.grdList.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grdList.Location = new System.Drawing.Point(5, 30);
            this.grdList.Name = "grdList";
            this.grdList.NoItemsText = "清单中没有交易单据,请单击\"选择交易单据\".";
            this.grdList.Size = new System.Drawing.Size(806, 258);
            this.grdList.TabIndex = 7;
            this.grdList.Text = "grdList";
            this.grdList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            // 
            // ToolBarForList
            // 
            this.ToolBarForList.AutoSize = false;
            this.ToolBarForList.BackColor = System.Drawing.Color.Transparent;
            this.ToolBarForList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBarForList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddItem,
            this.btnRemoveItem});
            this.ToolBarForList.Location = new System.Drawing.Point(0, 0);
            this.ToolBarForList.Name = "ToolBarForList";
            this.ToolBarForList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBarForList.Size = new System.Drawing.Size(816, 30);
            this.ToolBarForList.TabIndex = 0;
            this.ToolBarForList.Text = "toolStrip1";
            // 
            // btnAddItem
            // 
            this.btnAddItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(84, 27);
            this.btnAddItem.Text = "选择交易单据";
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(72, 27);
            this.btnRemoveItem.Text = "删除选择行";
            this.btnRemoveItem.Visible = false;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(30, 21);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(60, 12);
            this.lblType.TabIndex = 1;
            this.lblType.Text = "发票类型:";
            // 
            // cboType
            // 
            this.cboType.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(100, 18);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(200, 21);
            this.cboType.TabIndex = 2;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(400, 21);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(60, 12);
            this.lblCompany.TabIndex = 3;
            this.lblCompany.Text = "往来单位:";
            // 
            // cboCompany
            // 
            this.cboCompany.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCompany.FormattingEnabled = true;
            this.cboCompany.Location = new System.Drawing.Point(470, 18);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(220, 21);
            this.cboCompany.TabIndex = 4;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(30, 55);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(36, 12);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "备注:";
            // 
            // txtNote
            // 
            this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNote.Location = new System.Drawing.Point(100, 52);
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(590, 21);
            this.txtNote.TabIndex = 6;
            // 
            // pgTransaction
            // 
            this.pgTransaction.BackColor = System.Drawing.SystemColors.Window;
            this.pgTransaction.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pgTransaction.Location = new System.Drawing.Point(4, 34);
            this.pgTransaction.Name = "pgTransaction";
            this.pgTransaction.Size = new System.Drawing.Size(856, 416);
            this.pgTransaction.TabIndex = 9;
            this.pgTransaction.Text = "开单信息";
            // 
            // pgSystem
            // 
            this.pgSystem.BackColor = System.Drawing.SystemColors.Window;
            this.pgSystem.Location = new System.Drawing.Point(4, 34);
            this.pgSystem.Name = "pgSystem";
            this.pgSystem.Size = new System.Drawing.Size(856, 416);
            this.pgSystem.TabIndex = 3;
            this.pgSystem.Text = "系统信息";
            // 
            // pgPreview
            // 
            this.pgPreview.BackColor = System.Drawing.SystemColors.Window;
            this.pgPreview.Controls.Add(this.WebBrowser);
            this.pgPreview.Location = new System.Drawing.Point(4, 34);
            this.pgPreview.Name = "pgPreview";
            this.pgPreview.Size = new System.Drawing.Size(856, 416);
            this.pgPreview.TabIndex = 11;
            this.pgPreview.Text = "打印预览";
            // 
            // WebBrowser
            // 
            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.Size = new System.Drawing.Size(856, 416);
            this.WebBrowser.TabIndex = 0;
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(6, 9);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(89, 19);
            this.lblCaption.TabIndex = 19;
            this.lblCaption.Text = "发票";
            // 
            // lblNo
            // 
            this.lblNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNo.AutoSize = true;
            this.lblNo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.Location = new System.Drawing.Point(669, 14);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(207, 14);
            this.lblNo.TabIndex = 21;
            this.lblNo.Text = "No.";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(260, 16);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 22;
            // 
            // pnlLayout
            // 
            this.pnlLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Controls.Add(this.tabLayout);
            this.pnlLayout.Location = new System.Drawing.Point(10, 44);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new System.Drawing.Size(869, 501);
            this.pnlLayout.TabIndex = 20;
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
            this.btnSave,
            this.btnAction,
            this.btnPrint,
            this.btnSaveAndPosting,
            this.btnPosting});
            this.ToolBar.Location = new System.Drawing.Point(0, 468);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(869, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 17;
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
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(51, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";
            // 
            // btnSave
            // 
            this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 30);
            this.btnSave.Text = "保存";
            this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSave,
            this.miSaveAndNew});
            this.btnSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnSave.ToolTipText = "保存并关闭本窗口";
            // 
            // btnAction
            // 
            this.btnAction.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(84, 30);
            this.btnAction.Text = "关联操作";
            this.btnAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVisibility,
            this.mnuLog,
            this.mnuReference});
            this.btnAction.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(51, 30);
            this.btnPrint.Text = "打印";
            // 
            // btnSaveAndPosting
            // 
            this.btnSaveAndPosting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSaveAndPosting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveAndPosting.Name = "btnSaveAndPosting";
            this.btnSaveAndPosting.Size = new System.Drawing.Size(87, 30);
            this.btnSaveAndPosting.Text = "保存并审核";
            // 
            // btnPosting
            // 
            this.btnPosting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPosting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPosting.Name = "btnPosting";
            this.btnPosting.Size = new System.Drawing.Size(51, 30);
            this.btnPosting.Text = "审核";
            this.btnPosting.Visible = false;
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Size = new System.Drawing.Size(158, 22);
            this.miSave.Text = "保存不关闭";
            // 
            // miSaveAndNew
            // 
            this.miSaveAndNew.Name = "miSaveAndNew";
            this.miSaveAndNew.Size = new System.Drawing.Size(158, 22);
            this.miSaveAndNew.Text = "保存并新建";
            // 
            // mnuVisibility
            // 
            this.mnuVisibility.Name = "mnuVisibility";
            this.mnuVisibility.Size = new System.Drawing.Size(158, 22);
            this.mnuVisibility.Text = "指定用户可见";
            // 
            // mnuLog
            // 
            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new System.Drawing.Size(158, 22);
            this.mnuLog.Text = "查看操作日志";
            // 
            // mnuReference
            // 
            this.mnuReference.Name = "mnuReference";
            this.mnuReference.Size = new System.Drawing.Size(158, 22);
            this.mnuReference.Text = "查看单据关系";
            // 
            // EntityTransactionInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblNo);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pnlLayout);
            this.Name = "EntityTransactionInvoice";
            this.Size = new System.Drawing.Size(889, 550);
            this.Load += new System.EventHandler(this.UserControl_Load);
            this.tabLayout.ResumeLayout(false);
            this.pgGeneral.ResumeLayout(false);
            this.pgGeneral.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.ToolBarForList.ResumeLayout(false);
            this.ToolBarForList.PerformLayout();
            this.pgPreview.ResumeLayout(false);
            this.pnlLayout.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UI.Win.Controls.TabControl.FlatTabControl tabLayout;
        private System.Windows.Forms.TabPage pgGeneral;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Label lblStat;
        private System.Windows.Forms.Label lblAmount;
        private UI.Win.Controls.XPTable.Models.Table grdList;
        private System.Windows.Forms.ToolStrip ToolBarForList;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.ToolStripButton btnRemoveItem;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cboCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TabPage pgTransaction;
        private System.Windows.Forms.TabPage pgSystem;
        private System.Windows.Forms.TabPage pgPreview;
        private System.Windows.Forms.WebBrowser WebBrowser;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel pnlLayout;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripSplitButton btnSave;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAndNew;
        private System.Windows.Forms.ToolStripDropDownButton btnAction;
        private System.Windows.Forms.ToolStripMenuItem mnuVisibility;
        private System.Windows.Forms.ToolStripMenuItem mnuLog;
        private System.Windows.Forms.ToolStripMenuItem mnuReference;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnSaveAndPosting;
        private System.Windows.Forms.ToolStripButton btnPosting;
    }
}
