namespace UI.Win.Forms.Panels.Repertory
{
    partial class Term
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
            this.txtAR_MAX = new System.Windows.Forms.TextBox();
            this.lblAR_MAX = new System.Windows.Forms.Label();
            this.txtAP_MAX = new System.Windows.Forms.TextBox();
            this.lblAP_MAX = new System.Windows.Forms.Label();
            this.txtRP_MAX = new System.Windows.Forms.TextBox();
            this.lblRP_MAX = new System.Windows.Forms.Label();
            this.txtIRP_MAX = new System.Windows.Forms.TextBox();
            this.lblIRP_MAX = new System.Windows.Forms.Label();
            this.txtInventory_MIN = new System.Windows.Forms.TextBox();
            this.lblInventory_MIN = new System.Windows.Forms.Label();
            this.txtInventory_MAX = new System.Windows.Forms.TextBox();
            this.lblInventory_MAX = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAR_MAX
            // 
            this.lblAR_MAX.AutoSize = true;
            this.lblAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAR_MAX.Location = new System.Drawing.Point(18, 20);
            this.lblAR_MAX.Name = "lblAR_MAX";
            this.lblAR_MAX.Size = new System.Drawing.Size(85, 12);
            this.lblAR_MAX.TabIndex = 100;
            this.lblAR_MAX.Text = "应收上限:";
            // 
            // txtAR_MAX
            // 
            this.txtAR_MAX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAR_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAR_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAR_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtAR_MAX.Location = new System.Drawing.Point(135, 20);
            this.txtAR_MAX.Name = "txtAR_MAX";
            this.txtAR_MAX.Size = new System.Drawing.Size(256, 14);
            this.txtAR_MAX.TabIndex = 0;
            // 
            // lblAP_MAX
            // 
            this.lblAP_MAX.AutoSize = true;
            this.lblAP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAP_MAX.Location = new System.Drawing.Point(18, 48);
            this.lblAP_MAX.Name = "lblAP_MAX";
            this.lblAP_MAX.Size = new System.Drawing.Size(85, 12);
            this.lblAP_MAX.TabIndex = 101;
            this.lblAP_MAX.Text = "应付上限:";
            // 
            // txtAP_MAX
            // 
            this.txtAP_MAX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAP_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtAP_MAX.Location = new System.Drawing.Point(135, 48);
            this.txtAP_MAX.Name = "txtAP_MAX";
            this.txtAP_MAX.Size = new System.Drawing.Size(256, 14);
            this.txtAP_MAX.TabIndex = 1;
            // 
            // lblRP_MAX
            // 
            this.lblRP_MAX.AutoSize = true;
            this.lblRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRP_MAX.Location = new System.Drawing.Point(18, 76);
            this.lblRP_MAX.Name = "lblRP_MAX";
            this.lblRP_MAX.Size = new System.Drawing.Size(85, 12);
            this.lblRP_MAX.TabIndex = 102;
            this.lblRP_MAX.Text = "售价下限:";
            // 
            // txtRP_MAX
            // 
            this.txtRP_MAX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtRP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtRP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRP_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtRP_MAX.Location = new System.Drawing.Point(135, 76);
            this.txtRP_MAX.Name = "txtRP_MAX";
            this.txtRP_MAX.Size = new System.Drawing.Size(256, 14);
            this.txtRP_MAX.TabIndex = 2;
            // 
            // lblIRP_MAX
            // 
            this.lblIRP_MAX.AutoSize = true;
            this.lblIRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIRP_MAX.Location = new System.Drawing.Point(18, 104);
            this.lblIRP_MAX.Name = "lblIRP_MAX";
            this.lblIRP_MAX.Size = new System.Drawing.Size(85, 12);
            this.lblIRP_MAX.TabIndex = 103;
            this.lblIRP_MAX.Text = "进价上限:";
            // 
            // txtIRP_MAX
            // 
            this.txtIRP_MAX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtIRP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtIRP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtIRP_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtIRP_MAX.Location = new System.Drawing.Point(135, 104);
            this.txtIRP_MAX.Name = "txtIRP_MAX";
            this.txtIRP_MAX.Size = new System.Drawing.Size(256, 14);
            this.txtIRP_MAX.TabIndex = 3;
            // 
            // lblInventory_MIN
            // 
            this.lblInventory_MIN.AutoSize = true;
            this.lblInventory_MIN.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInventory_MIN.Location = new System.Drawing.Point(18, 132);
            this.lblInventory_MIN.Name = "lblInventory_MIN";
            this.lblInventory_MIN.Size = new System.Drawing.Size(85, 12);
            this.lblInventory_MIN.TabIndex = 104;
            this.lblInventory_MIN.Text = "库存下限:";
            // 
            // txtInventory_MIN
            // 
            this.txtInventory_MIN.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtInventory_MIN.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtInventory_MIN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInventory_MIN.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInventory_MIN.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtInventory_MIN.Location = new System.Drawing.Point(135, 132);
            this.txtInventory_MIN.Name = "txtInventory_MIN";
            this.txtInventory_MIN.Size = new System.Drawing.Size(256, 14);
            this.txtInventory_MIN.TabIndex = 4;
            // 
            // lblInventory_MAX
            // 
            this.lblInventory_MAX.AutoSize = true;
            this.lblInventory_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInventory_MAX.Location = new System.Drawing.Point(18, 160);
            this.lblInventory_MAX.Name = "lblInventory_MAX";
            this.lblInventory_MAX.Size = new System.Drawing.Size(85, 12);
            this.lblInventory_MAX.TabIndex = 105;
            this.lblInventory_MAX.Text = "库存上限:";
            // 
            // txtInventory_MAX
            // 
            this.txtInventory_MAX.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtInventory_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtInventory_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInventory_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInventory_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtInventory_MAX.Location = new System.Drawing.Point(135, 160);
            this.txtInventory_MAX.Name = "txtInventory_MAX";
            this.txtInventory_MAX.Size = new System.Drawing.Size(256, 14);
            this.txtInventory_MAX.TabIndex = 5;
            // 
            // Term
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblAR_MAX);
            this.Controls.Add(this.txtAR_MAX);
            this.Controls.Add(this.lblAP_MAX);
            this.Controls.Add(this.txtAP_MAX);
            this.Controls.Add(this.lblRP_MAX);
            this.Controls.Add(this.txtRP_MAX);
            this.Controls.Add(this.lblIRP_MAX);
            this.Controls.Add(this.txtIRP_MAX);
            this.Controls.Add(this.lblInventory_MIN);
            this.Controls.Add(this.txtInventory_MIN);
            this.Controls.Add(this.lblInventory_MAX);
            this.Controls.Add(this.txtInventory_MAX);
            this.Name = "Term";
            this.Size = new System.Drawing.Size(431, 414);
            this.Load += new System.EventHandler(this.Term_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtAR_MAX;
        private System.Windows.Forms.Label lblAR_MAX;
        private System.Windows.Forms.TextBox txtAP_MAX;
        private System.Windows.Forms.Label lblAP_MAX;
        private System.Windows.Forms.TextBox txtRP_MAX;
        private System.Windows.Forms.Label lblRP_MAX;
        private System.Windows.Forms.TextBox txtIRP_MAX;
        private System.Windows.Forms.Label lblIRP_MAX;
        private System.Windows.Forms.TextBox txtInventory_MIN;
        private System.Windows.Forms.Label lblInventory_MIN;
        private System.Windows.Forms.TextBox txtInventory_MAX;
        private System.Windows.Forms.Label lblInventory_MAX;
    }
}
