namespace UI.Win.Forms.Panels.Organization
{
    partial class Term
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPTS_MAX = new System.Windows.Forms.TextBox();
            this.lblPTS_MAX = new System.Windows.Forms.Label();
            this.txtAFC_MAX = new System.Windows.Forms.TextBox();
            this.lblAFC_MAX = new System.Windows.Forms.Label();
            this.txtAP_MAX = new System.Windows.Forms.TextBox();
            this.lblAP_MAX = new System.Windows.Forms.Label();
            this.txtRP_MAX = new System.Windows.Forms.TextBox();
            this.lblRP_MAX = new System.Windows.Forms.Label();
            this.lblAR_MAX = new System.Windows.Forms.Label();
            this.txtAR_MAX = new System.Windows.Forms.TextBox();
            this.txtInventory_MAX = new System.Windows.Forms.TextBox();
            this.lblInventory_MAX = new System.Windows.Forms.Label();
            this.lblIRP_MAX = new System.Windows.Forms.Label();
            this.txtIRP_MAX = new System.Windows.Forms.TextBox();
            this.txtInventory_MIN = new System.Windows.Forms.TextBox();
            this.lblInventory_MIN = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtPTS_MAX
            // 
            this.txtPTS_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtPTS_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPTS_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPTS_MAX.Location = new System.Drawing.Point(154, 158);
            this.txtPTS_MAX.Name = "txtPTS_MAX";
            this.txtPTS_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtPTS_MAX.TabIndex = 3;
            this.txtPTS_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPTS_MAX
            // 
            this.lblPTS_MAX.AutoSize = true;
            this.lblPTS_MAX.Location = new System.Drawing.Point(65, 156);
            this.lblPTS_MAX.Name = "lblPTS_MAX";
            this.lblPTS_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblPTS_MAX.TabIndex = 82;
            this.lblPTS_MAX.Text = "预付款最大值:";
            // 
            // txtAFC_MAX
            // 
            this.txtAFC_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtAFC_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAFC_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAFC_MAX.Location = new System.Drawing.Point(154, 128);
            this.txtAFC_MAX.Name = "txtAFC_MAX";
            this.txtAFC_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtAFC_MAX.TabIndex = 2;
            this.txtAFC_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAFC_MAX
            // 
            this.lblAFC_MAX.AutoSize = true;
            this.lblAFC_MAX.Location = new System.Drawing.Point(65, 126);
            this.lblAFC_MAX.Name = "lblAFC_MAX";
            this.lblAFC_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAFC_MAX.TabIndex = 81;
            this.lblAFC_MAX.Text = "预收款最大值:";
            // 
            // txtAP_MAX
            // 
            this.txtAP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtAP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAP_MAX.Location = new System.Drawing.Point(154, 98);
            this.txtAP_MAX.Name = "txtAP_MAX";
            this.txtAP_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtAP_MAX.TabIndex = 1;
            this.txtAP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAP_MAX
            // 
            this.lblAP_MAX.AutoSize = true;
            this.lblAP_MAX.Location = new System.Drawing.Point(65, 96);
            this.lblAP_MAX.Name = "lblAP_MAX";
            this.lblAP_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAP_MAX.TabIndex = 80;
            this.lblAP_MAX.Text = "应付款最大值:";
            // 
            // txtRP_MAX
            // 
            this.txtRP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtRP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtRP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRP_MAX.Location = new System.Drawing.Point(154, 188);
            this.txtRP_MAX.Name = "txtRP_MAX";
            this.txtRP_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtRP_MAX.TabIndex = 4;
            this.txtRP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRP_MAX
            // 
            this.lblRP_MAX.AutoSize = true;
            this.lblRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRP_MAX.Location = new System.Drawing.Point(35, 186);
            this.lblRP_MAX.Name = "lblRP_MAX";
            this.lblRP_MAX.Size = new System.Drawing.Size(113, 12);
            this.lblRP_MAX.TabIndex = 79;
            this.lblRP_MAX.Text = "\"应收-应付\"最大值:";
            // 
            // lblAR_MAX
            // 
            this.lblAR_MAX.AutoSize = true;
            this.lblAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAR_MAX.Location = new System.Drawing.Point(65, 66);
            this.lblAR_MAX.Name = "lblAR_MAX";
            this.lblAR_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAR_MAX.TabIndex = 73;
            this.lblAR_MAX.Text = "应收款最大值:";
            // 
            // txtAR_MAX
            // 
            this.txtAR_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtAR_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAR_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAR_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtAR_MAX.Location = new System.Drawing.Point(154, 68);
            this.txtAR_MAX.Name = "txtAR_MAX";
            this.txtAR_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtAR_MAX.TabIndex = 0;
            this.txtAR_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInventory_MAX
            // 
            this.txtInventory_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtInventory_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtInventory_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInventory_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInventory_MAX.Location = new System.Drawing.Point(154, 246);
            this.txtInventory_MAX.Name = "txtInventory_MAX";
            this.txtInventory_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtInventory_MAX.TabIndex = 6;
            this.txtInventory_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInventory_MAX
            // 
            this.lblInventory_MAX.AutoSize = true;
            this.lblInventory_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInventory_MAX.Location = new System.Drawing.Point(65, 244);
            this.lblInventory_MAX.Name = "lblInventory_MAX";
            this.lblInventory_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblInventory_MAX.TabIndex = 86;
            this.lblInventory_MAX.Text = "库存额最大值:";
            // 
            // lblIRP_MAX
            // 
            this.lblIRP_MAX.AutoSize = true;
            this.lblIRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIRP_MAX.Location = new System.Drawing.Point(5, 273);
            this.lblIRP_MAX.Name = "lblIRP_MAX";
            this.lblIRP_MAX.Size = new System.Drawing.Size(143, 12);
            this.lblIRP_MAX.TabIndex = 88;
            this.lblIRP_MAX.Text = "\"库存+应收-应付\"最大值:";
            // 
            // txtIRP_MAX
            // 
            this.txtIRP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtIRP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtIRP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtIRP_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtIRP_MAX.Location = new System.Drawing.Point(154, 275);
            this.txtIRP_MAX.Name = "txtIRP_MAX";
            this.txtIRP_MAX.Size = new System.Drawing.Size(217, 14);
            this.txtIRP_MAX.TabIndex = 7;
            this.txtIRP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInventory_MIN
            // 
            this.txtInventory_MIN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtInventory_MIN.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtInventory_MIN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInventory_MIN.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInventory_MIN.Location = new System.Drawing.Point(154, 217);
            this.txtInventory_MIN.Name = "txtInventory_MIN";
            this.txtInventory_MIN.Size = new System.Drawing.Size(217, 14);
            this.txtInventory_MIN.TabIndex = 5;
            this.txtInventory_MIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblInventory_MIN
            // 
            this.lblInventory_MIN.AutoSize = true;
            this.lblInventory_MIN.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblInventory_MIN.Location = new System.Drawing.Point(65, 215);
            this.lblInventory_MIN.Name = "lblInventory_MIN";
            this.lblInventory_MIN.Size = new System.Drawing.Size(83, 12);
            this.lblInventory_MIN.TabIndex = 90;
            this.lblInventory_MIN.Text = "库存额最小值:";
            // 
            // Term
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtInventory_MIN);
            this.Controls.Add(this.lblInventory_MIN);
            this.Controls.Add(this.lblIRP_MAX);
            this.Controls.Add(this.txtIRP_MAX);
            this.Controls.Add(this.txtInventory_MAX);
            this.Controls.Add(this.lblInventory_MAX);
            this.Controls.Add(this.txtPTS_MAX);
            this.Controls.Add(this.lblPTS_MAX);
            this.Controls.Add(this.txtAFC_MAX);
            this.Controls.Add(this.lblAFC_MAX);
            this.Controls.Add(this.txtAP_MAX);
            this.Controls.Add(this.lblAP_MAX);
            this.Controls.Add(this.txtRP_MAX);
            this.Controls.Add(this.lblRP_MAX);
            this.Controls.Add(this.lblAR_MAX);
            this.Controls.Add(this.txtAR_MAX);
            this.Name = "Term";
            this.Size = new System.Drawing.Size(396, 422);
            this.Load += new System.EventHandler(this.Term_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.TextBox txtPTS_MAX;
        private System.Windows.Forms.Label lblPTS_MAX;
        private System.Windows.Forms.TextBox txtAFC_MAX;
        private System.Windows.Forms.Label lblAFC_MAX;
        private System.Windows.Forms.TextBox txtAP_MAX;
        private System.Windows.Forms.Label lblAP_MAX;
        private System.Windows.Forms.TextBox txtRP_MAX;
        private System.Windows.Forms.Label lblRP_MAX;
        private System.Windows.Forms.Label lblAR_MAX;
        private System.Windows.Forms.TextBox txtAR_MAX;
        private System.Windows.Forms.TextBox txtInventory_MAX;
        private System.Windows.Forms.Label lblInventory_MAX;
        private System.Windows.Forms.Label lblIRP_MAX;
        private System.Windows.Forms.TextBox txtIRP_MAX;
        private System.Windows.Forms.TextBox txtInventory_MIN;
        private System.Windows.Forms.Label lblInventory_MIN;

        #endregion
    }
}
