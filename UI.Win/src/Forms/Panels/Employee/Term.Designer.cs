namespace UI.Win.Forms.Panels.Employee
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
            this.txtAP_MAX = new System.Windows.Forms.TextBox();
            this.lblAP_MAX = new System.Windows.Forms.Label();
            this.txtRP_MAX = new System.Windows.Forms.TextBox();
            this.lblRP_MAX = new System.Windows.Forms.Label();
            this.lblAR_MAX = new System.Windows.Forms.Label();
            this.txtAR_MAX = new System.Windows.Forms.TextBox();
            this.txtPTS_MAX = new System.Windows.Forms.TextBox();
            this.lblPTS_MAX = new System.Windows.Forms.Label();
            this.lblAFC_MAX = new System.Windows.Forms.Label();
            this.txtAFC_MAX = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtAP_MAX
            // 
            this.txtAP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtAP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAP_MAX.Location = new System.Drawing.Point(143, 94);
            this.txtAP_MAX.Name = "txtAP_MAX";
            this.txtAP_MAX.Size = new System.Drawing.Size(219, 14);
            this.txtAP_MAX.TabIndex = 1;
            this.txtAP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAP_MAX
            // 
            this.lblAP_MAX.AutoSize = true;
            this.lblAP_MAX.Location = new System.Drawing.Point(54, 93);
            this.lblAP_MAX.Name = "lblAP_MAX";
            this.lblAP_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAP_MAX.TabIndex = 52;
            this.lblAP_MAX.Text = "应付款最大值:";
            // 
            // txtRP_MAX
            // 
            this.txtRP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtRP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtRP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRP_MAX.Location = new System.Drawing.Point(143, 124);
            this.txtRP_MAX.Name = "txtRP_MAX";
            this.txtRP_MAX.Size = new System.Drawing.Size(219, 14);
            this.txtRP_MAX.TabIndex = 2;
            this.txtRP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRP_MAX
            // 
            this.lblRP_MAX.AutoSize = true;
            this.lblRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRP_MAX.Location = new System.Drawing.Point(24, 126);
            this.lblRP_MAX.Name = "lblRP_MAX";
            this.lblRP_MAX.Size = new System.Drawing.Size(113, 12);
            this.lblRP_MAX.TabIndex = 51;
            this.lblRP_MAX.Text = "\"应收-应付\"最大值:";
            // 
            // lblAR_MAX
            // 
            this.lblAR_MAX.AutoSize = true;
            this.lblAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAR_MAX.Location = new System.Drawing.Point(54, 65);
            this.lblAR_MAX.Name = "lblAR_MAX";
            this.lblAR_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAR_MAX.TabIndex = 45;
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
            this.txtAR_MAX.Location = new System.Drawing.Point(143, 67);
            this.txtAR_MAX.Name = "txtAR_MAX";
            this.txtAR_MAX.Size = new System.Drawing.Size(219, 14);
            this.txtAR_MAX.TabIndex = 0;
            this.txtAR_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPTS_MAX
            // 
            this.txtPTS_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtPTS_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPTS_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPTS_MAX.Location = new System.Drawing.Point(143, 180);
            this.txtPTS_MAX.Name = "txtPTS_MAX";
            this.txtPTS_MAX.Size = new System.Drawing.Size(219, 14);
            this.txtPTS_MAX.TabIndex = 4;
            this.txtPTS_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPTS_MAX.Visible = false;
            // 
            // lblPTS_MAX
            // 
            this.lblPTS_MAX.AutoSize = true;
            this.lblPTS_MAX.Location = new System.Drawing.Point(54, 179);
            this.lblPTS_MAX.Name = "lblPTS_MAX";
            this.lblPTS_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblPTS_MAX.TabIndex = 56;
            this.lblPTS_MAX.Text = "预付款最大值:";
            this.lblPTS_MAX.Visible = false;
            // 
            // lblAFC_MAX
            // 
            this.lblAFC_MAX.AutoSize = true;
            this.lblAFC_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAFC_MAX.Location = new System.Drawing.Point(54, 151);
            this.lblAFC_MAX.Name = "lblAFC_MAX";
            this.lblAFC_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAFC_MAX.TabIndex = 55;
            this.lblAFC_MAX.Text = "预收款最大值:";
            this.lblAFC_MAX.Visible = false;
            // 
            // txtAFC_MAX
            // 
            this.txtAFC_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.txtAFC_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAFC_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAFC_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAFC_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtAFC_MAX.Location = new System.Drawing.Point(143, 153);
            this.txtAFC_MAX.Name = "txtAFC_MAX";
            this.txtAFC_MAX.Size = new System.Drawing.Size(219, 14);
            this.txtAFC_MAX.TabIndex = 3;
            this.txtAFC_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAFC_MAX.Visible = false;
            // 
            // Term
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.txtPTS_MAX);
            this.Controls.Add(this.lblPTS_MAX);
            this.Controls.Add(this.lblAFC_MAX);
            this.Controls.Add(this.txtAFC_MAX);
            this.Controls.Add(this.txtAP_MAX);
            this.Controls.Add(this.lblAP_MAX);
            this.Controls.Add(this.txtRP_MAX);
            this.Controls.Add(this.lblRP_MAX);
            this.Controls.Add(this.lblAR_MAX);
            this.Controls.Add(this.txtAR_MAX);
            this.Name = "Term";
            this.Size = new System.Drawing.Size(396, 403);
            this.Load += new System.EventHandler(this.Term_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.TextBox txtAP_MAX;
        private System.Windows.Forms.Label lblAP_MAX;
        private System.Windows.Forms.TextBox txtRP_MAX;
        private System.Windows.Forms.Label lblRP_MAX;
        private System.Windows.Forms.Label lblAR_MAX;
        private System.Windows.Forms.TextBox txtAR_MAX;

        #endregion
        private System.Windows.Forms.TextBox txtPTS_MAX;
        private System.Windows.Forms.Label lblPTS_MAX;
        private System.Windows.Forms.Label lblAFC_MAX;
        private System.Windows.Forms.TextBox txtAFC_MAX;
    }
}
