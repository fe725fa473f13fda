namespace UI.Win.Forms.Panels.Company
{
    partial class Term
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

        #region Component Designer generated code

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
            this.lblTLR = new System.Windows.Forms.Label();
            this.txtTLR = new System.Windows.Forms.TextBox();
            this.lblAR_MAX = new System.Windows.Forms.Label();
            this.txtAR_MAX = new System.Windows.Forms.TextBox();
            this.lblTLP = new System.Windows.Forms.Label();
            this.txtTLP = new System.Windows.Forms.TextBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cboCurrency = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtPTS_MAX
            // 
            this.txtPTS_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPTS_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtPTS_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPTS_MAX.Location = new System.Drawing.Point(135, 145);
            this.txtPTS_MAX.Name = "txtPTS_MAX";
            this.txtPTS_MAX.Size = new System.Drawing.Size(237, 14);
            this.txtPTS_MAX.TabIndex = 3;
            this.txtPTS_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPTS_MAX
            // 
            this.lblPTS_MAX.AutoSize = true;
            this.lblPTS_MAX.Location = new System.Drawing.Point(46, 146);
            this.lblPTS_MAX.Name = "lblPTS_MAX";
            this.lblPTS_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblPTS_MAX.TabIndex = 40;
            this.lblPTS_MAX.Text = "预付款最大值:";
            // 
            // txtAFC_MAX
            // 
            this.txtAFC_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAFC_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAFC_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAFC_MAX.Location = new System.Drawing.Point(135, 118);
            this.txtAFC_MAX.Name = "txtAFC_MAX";
            this.txtAFC_MAX.Size = new System.Drawing.Size(237, 14);
            this.txtAFC_MAX.TabIndex = 2;
            this.txtAFC_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAFC_MAX
            // 
            this.lblAFC_MAX.AutoSize = true;
            this.lblAFC_MAX.Location = new System.Drawing.Point(46, 118);
            this.lblAFC_MAX.Name = "lblAFC_MAX";
            this.lblAFC_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAFC_MAX.TabIndex = 39;
            this.lblAFC_MAX.Text = "预收款最大值:";
            // 
            // txtAP_MAX
            // 
            this.txtAP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAP_MAX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(253)))));
            this.txtAP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAP_MAX.Location = new System.Drawing.Point(135, 91);
            this.txtAP_MAX.Name = "txtAP_MAX";
            this.txtAP_MAX.Size = new System.Drawing.Size(237, 14);
            this.txtAP_MAX.TabIndex = 1;
            this.txtAP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAP_MAX
            // 
            this.lblAP_MAX.AutoSize = true;
            this.lblAP_MAX.Location = new System.Drawing.Point(46, 90);
            this.lblAP_MAX.Name = "lblAP_MAX";
            this.lblAP_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAP_MAX.TabIndex = 38;
            this.lblAP_MAX.Text = "应付款最大值:";
            // 
            // txtRP_MAX
            // 
            this.txtRP_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRP_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtRP_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRP_MAX.Location = new System.Drawing.Point(135, 172);
            this.txtRP_MAX.Name = "txtRP_MAX";
            this.txtRP_MAX.Size = new System.Drawing.Size(237, 14);
            this.txtRP_MAX.TabIndex = 4;
            this.txtRP_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRP_MAX
            // 
            this.lblRP_MAX.AutoSize = true;
            this.lblRP_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRP_MAX.Location = new System.Drawing.Point(16, 174);
            this.lblRP_MAX.Name = "lblRP_MAX";
            this.lblRP_MAX.Size = new System.Drawing.Size(113, 12);
            this.lblRP_MAX.TabIndex = 34;
            this.lblRP_MAX.Text = "\"应收-应付\"最大值:";
            // 
            // lblTLR
            // 
            this.lblTLR.AutoSize = true;
            this.lblTLR.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTLR.Location = new System.Drawing.Point(46, 228);
            this.lblTLR.Name = "lblTLR";
            this.lblTLR.Size = new System.Drawing.Size(83, 12);
            this.lblTLR.TabIndex = 30;
            this.lblTLR.Text = "应收账期(天):";
            // 
            // txtTLR
            // 
            this.txtTLR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTLR.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtTLR.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTLR.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTLR.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtTLR.Location = new System.Drawing.Point(135, 225);
            this.txtTLR.Name = "txtTLR";
            this.txtTLR.Size = new System.Drawing.Size(237, 14);
            this.txtTLR.TabIndex = 5;
            this.txtTLR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAR_MAX
            // 
            this.lblAR_MAX.AutoSize = true;
            this.lblAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAR_MAX.Location = new System.Drawing.Point(46, 62);
            this.lblAR_MAX.Name = "lblAR_MAX";
            this.lblAR_MAX.Size = new System.Drawing.Size(83, 12);
            this.lblAR_MAX.TabIndex = 25;
            this.lblAR_MAX.Text = "应收款最大值:";
            // 
            // txtAR_MAX
            // 
            this.txtAR_MAX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAR_MAX.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAR_MAX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAR_MAX.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAR_MAX.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtAR_MAX.Location = new System.Drawing.Point(135, 64);
            this.txtAR_MAX.Name = "txtAR_MAX";
            this.txtAR_MAX.Size = new System.Drawing.Size(237, 14);
            this.txtAR_MAX.TabIndex = 0;
            this.txtAR_MAX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTLP
            // 
            this.lblTLP.AutoSize = true;
            this.lblTLP.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTLP.Location = new System.Drawing.Point(46, 256);
            this.lblTLP.Name = "lblTLP";
            this.lblTLP.Size = new System.Drawing.Size(83, 12);
            this.lblTLP.TabIndex = 42;
            this.lblTLP.Text = "应付账期(天):";
            // 
            // txtTLP
            // 
            this.txtTLP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTLP.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtTLP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTLP.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtTLP.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtTLP.Location = new System.Drawing.Point(135, 252);
            this.txtTLP.Name = "txtTLP";
            this.txtTLP.Size = new System.Drawing.Size(237, 14);
            this.txtTLP.TabIndex = 6;
            this.txtTLP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new System.Drawing.Point(48, 33);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(59, 12);
            this.lblCurrency.TabIndex = 43;
            this.lblCurrency.Text = "结算货币:";
            // 
            // cboCurrency
            // 
            this.cboCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCurrency.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboCurrency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCurrency.FormattingEnabled = true;
            this.cboCurrency.Location = new System.Drawing.Point(135, 33);
            this.cboCurrency.Name = "cboCurrency";
            this.cboCurrency.Size = new System.Drawing.Size(237, 20);
            this.cboCurrency.TabIndex = 44;
            // 
            // Term
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.cboCurrency);
            this.Controls.Add(this.lblCurrency);
            this.Controls.Add(this.lblTLP);
            this.Controls.Add(this.txtTLP);
            this.Controls.Add(this.txtPTS_MAX);
            this.Controls.Add(this.lblPTS_MAX);
            this.Controls.Add(this.txtAFC_MAX);
            this.Controls.Add(this.lblAFC_MAX);
            this.Controls.Add(this.txtAP_MAX);
            this.Controls.Add(this.lblAP_MAX);
            this.Controls.Add(this.txtRP_MAX);
            this.Controls.Add(this.lblRP_MAX);
            this.Controls.Add(this.lblTLR);
            this.Controls.Add(this.txtTLR);
            this.Controls.Add(this.lblAR_MAX);
            this.Controls.Add(this.txtAR_MAX);
            this.Name = "Term";
            this.Size = new System.Drawing.Size(396, 422);
            this.Load += new System.EventHandler(this.Term_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtPTS_MAX;
        private System.Windows.Forms.Label lblPTS_MAX;
        private System.Windows.Forms.TextBox txtAFC_MAX;
        private System.Windows.Forms.Label lblAFC_MAX;
        private System.Windows.Forms.TextBox txtAP_MAX;
        private System.Windows.Forms.Label lblAP_MAX;
        private System.Windows.Forms.TextBox txtRP_MAX;
        private System.Windows.Forms.Label lblRP_MAX;
        private System.Windows.Forms.Label lblTLR;
        private System.Windows.Forms.TextBox txtTLR;
        private System.Windows.Forms.Label lblAR_MAX;
        private System.Windows.Forms.TextBox txtAR_MAX;
        private System.Windows.Forms.Label lblTLP;
        private System.Windows.Forms.TextBox txtTLP;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.ComboBox cboCurrency;
    }
}
