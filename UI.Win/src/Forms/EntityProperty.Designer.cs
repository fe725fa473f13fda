namespace UI.Win.Forms {
    partial class EntityProperty {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityProperty));
            pnlList = new System.Windows.Forms.Panel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.ToolBarForList = new System.Windows.Forms.ToolStrip();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.grdList = new UI.Win.Controls.XPTable.Models.Table();
            this.pnlList.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.ToolBarForList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlList.Controls.Add(this.ToolBar);
            this.pnlList.Controls.Add(this.ToolBarForList);
            this.pnlList.Controls.Add(this.grdList);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(364, 551);
            this.pnlList.TabIndex = 5;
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
            this.btnSave});
            this.ToolBar.Location = new System.Drawing.Point(0, 518);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(364, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 18;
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
            this.btnClose.Size = new System.Drawing.Size(53, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";
            // 
            // btnSave
            // 
            this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSave.Size = new System.Drawing.Size(53, 30);
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = "保存并关闭本窗口";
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
            this.ToolBarForList.Size = new System.Drawing.Size(364, 30);
            this.ToolBarForList.TabIndex = 5;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddItem.Image")));
            this.btnAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(52, 27);
            this.btnAddItem.Text = "添加";
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveItem.Image")));
            this.btnRemoveItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(52, 27);
            this.btnRemoveItem.Text = "删除";
            this.btnRemoveItem.Visible = false;
            // 
            // grdList
            // 
            this.grdList.AllowDrop = true;
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.BackColor = System.Drawing.SystemColors.Window;
            this.grdList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdList.FullRowSelect = true;
            this.grdList.GridLines = UI.Win.Controls.XPTable.Models.GridLines.Rows;
            this.grdList.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grdList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.grdList.Location = new System.Drawing.Point(3, 33);
            this.grdList.Name = "grdList";
            this.grdList.NoItemsText = "没有自定义属性，请单击‘添加’按钮。";
            this.grdList.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            this.grdList.SelectionStyle = UI.Win.Controls.XPTable.Models.SelectionStyle.Grid;
            this.grdList.Size = new System.Drawing.Size(358, 482);
            this.grdList.TabIndex = 4;
            this.grdList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            // 
            // EntityProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(364, 551);
            this.Controls.Add(this.pnlList);
            this.Name = "EntityProperty";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义属性";
            this.pnlList.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ToolBarForList.ResumeLayout(false);
            this.ToolBarForList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.ToolStrip ToolBarForList;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.ToolStripButton btnRemoveItem;
        private Controls.XPTable.Models.Table grdList;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
    }
}
