namespace UI.Win.Forms.Panels
{
    partial class pnlReference
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblReferenceFM;
        private System.Windows.Forms.Label lblReferenceTO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView tvwSource;
        private System.Windows.Forms.TreeView tvwTarget;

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvwSource = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.lblReferenceFM = new System.Windows.Forms.Label();
            this.tvwTarget = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.lblReferenceTO = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel1.Controls.Add(this.tvwSource);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.lblReferenceFM);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.splitContainer1.Panel2.Controls.Add(this.tvwTarget);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.lblReferenceTO);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(656, 411);
            this.splitContainer1.SplitterDistance = 206;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvwSource
            // 
            this.tvwSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvwSource.Location = new System.Drawing.Point(286, 48);
            this.tvwSource.Name = "tvwSource";
            this.tvwSource.Size = new System.Drawing.Size(345, 127);
            this.tvwSource.TabIndex = 2;
            this.tvwSource.DoubleClick += new System.EventHandler(this.tvwSource_DoubleClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(29, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 127);
            this.label1.TabIndex = 1;
            this.label1.Text = "\r\n本单引用至这些源单据，是这些源单据的后续处理结果.\r\n\r\n因此,只有反审核本单,这些被本单引用的源单据才能被反审核.";
            // 
            // lblReferenceFM
            // 
            this.lblReferenceFM.AutoSize = true;
            this.lblReferenceFM.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReferenceFM.Location = new System.Drawing.Point(284, 17);
            this.lblReferenceFM.Name = "lblReferenceFM";
            this.lblReferenceFM.Size = new System.Drawing.Size(138, 12);
            this.lblReferenceFM.TabIndex = 0;
            this.lblReferenceFM.Text = "源单据  >>> 本单据：";
            // 
            // tvwTarget
            // 
            this.tvwTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwTarget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvwTarget.Location = new System.Drawing.Point(286, 51);
            this.tvwTarget.Name = "tvwTarget";
            this.tvwTarget.Size = new System.Drawing.Size(345, 133);
            this.tvwTarget.TabIndex = 3;
            this.tvwTarget.DoubleClick += new System.EventHandler(this.tvwTarget_DoubleClick);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(29, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(185, 128);
            this.label2.TabIndex = 1;
            this.label2.Text = "\r\n本单作为源单据被目标单据所引用，目标单据是本单的后续处理结果.\r\n\r\n因此,只有反审核所有的目标单据,本单才能被反审核.";
            // 
            // lblReferenceTO
            // 
            this.lblReferenceTO.AutoSize = true;
            this.lblReferenceTO.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReferenceTO.Location = new System.Drawing.Point(284, 20);
            this.lblReferenceTO.Name = "lblReferenceTO";
            this.lblReferenceTO.Size = new System.Drawing.Size(151, 12);
            this.lblReferenceTO.TabIndex = 0;
            this.lblReferenceTO.Text = "本单据  >>> 目标单据：";
            // 
            // pnlReference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "pnlReference";
            this.Size = new System.Drawing.Size(656, 411);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
