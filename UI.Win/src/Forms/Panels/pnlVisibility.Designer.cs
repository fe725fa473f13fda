namespace UI.Win.Forms.Panels
{
    partial class pnlVisibility
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.ToolStrip ToolBarForList;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.ToolStripButton btnRemoveItem;
        private UI.Win.Controls.XPTable.Models.Table grdList;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlVisibility));
            this.pnlList = new System.Windows.Forms.Panel();
            this.ToolBarForList = new System.Windows.Forms.ToolStrip();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.grdList = new UI.Win.Controls.XPTable.Models.Table();
            this.pnlList.SuspendLayout();
            this.ToolBarForList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlList.Controls.Add(this.ToolBarForList);
            this.pnlList.Controls.Add(this.grdList);
            this.pnlList.Location = new System.Drawing.Point(18, 17);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(457, 461);
            this.pnlList.TabIndex = 4;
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
            this.ToolBarForList.Size = new System.Drawing.Size(457, 30);
            this.ToolBarForList.TabIndex = 5;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddItem.Image")));
            this.btnAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(76, 27);
            this.btnAddItem.Text = "添加用户";
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveItem.Image")));
            this.btnRemoveItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(88, 27);
            this.btnRemoveItem.Text = "删除选择行";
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
            this.grdList.GridLines = UI.Win.Controls.XPTable.Models.GridLines.Columns;
            this.grdList.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grdList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.grdList.Location = new System.Drawing.Point(5, 30);
            this.grdList.Name = "grdList";
            this.grdList.NoItemsText = "清单中没有产品,请单击\"添加产品行\"或者用鼠标将产品拖动到此处.";
            this.grdList.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            this.grdList.SelectionStyle = UI.Win.Controls.XPTable.Models.SelectionStyle.Grid;
            this.grdList.Size = new System.Drawing.Size(449, 403);
            this.grdList.TabIndex = 4;
            this.grdList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            // 
            // pnlVisibility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Name = "pnlVisibility";
            this.Size = new System.Drawing.Size(493, 492);
            this.Load += new System.EventHandler(this.UserControl_Load);
            this.pnlList.ResumeLayout(false);
            this.ToolBarForList.ResumeLayout(false);
            this.ToolBarForList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
