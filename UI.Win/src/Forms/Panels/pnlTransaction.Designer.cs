namespace UI.Win.Forms.Panels
{
    partial class pnlTransaction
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
            this.txtNO = new System.Windows.Forms.TextBox();
            this.lblNO = new System.Windows.Forms.Label();
            this.dtpDatetime = new System.Windows.Forms.DateTimePicker();
            this.lblDatetime = new System.Windows.Forms.Label();
            this.cboOrganization = new System.Windows.Forms.ComboBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.cboEmployee = new System.Windows.Forms.ComboBox();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.txtAuditor = new System.Windows.Forms.TextBox();
            this.lblAuditor = new System.Windows.Forms.Label();
            this.chkApproved = new System.Windows.Forms.CheckBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNO
            // 
            this.lblNO.AutoSize = true;
            this.lblNO.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNO.Location = new System.Drawing.Point(18, 20);
            this.lblNO.Name = "lblNO";
            this.lblNO.Size = new System.Drawing.Size(85, 12);
            this.lblNO.TabIndex = 100;
            this.lblNO.Text = "单号:";
            // 
            // txtNO
            // 
            this.txtNO.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtNO.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtNO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNO.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNO.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtNO.Location = new System.Drawing.Point(135, 20);
            this.txtNO.Name = "txtNO";
            this.txtNO.Size = new System.Drawing.Size(256, 14);
            this.txtNO.TabIndex = 0;
            this.txtNO.ReadOnly = true;
            // 
            // lblDatetime
            // 
            this.lblDatetime.AutoSize = true;
            this.lblDatetime.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDatetime.Location = new System.Drawing.Point(18, 48);
            this.lblDatetime.Name = "lblDatetime";
            this.lblDatetime.Size = new System.Drawing.Size(85, 12);
            this.lblDatetime.TabIndex = 101;
            this.lblDatetime.Text = "开单日期:";
            // 
            // dtpDatetime
            // 
            this.dtpDatetime.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpDatetime.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDatetime.Location = new System.Drawing.Point(135, 45);
            this.dtpDatetime.Name = "dtpDatetime";
            this.dtpDatetime.Size = new System.Drawing.Size(140, 21);
            this.dtpDatetime.TabIndex = 1;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrganization.Location = new System.Drawing.Point(18, 76);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(85, 12);
            this.lblOrganization.TabIndex = 102;
            this.lblOrganization.Text = "部门:";
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboOrganization.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboOrganization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new System.Drawing.Point(135, 73);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new System.Drawing.Size(256, 20);
            this.cboOrganization.TabIndex = 2;
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmployee.Location = new System.Drawing.Point(18, 104);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(85, 12);
            this.lblEmployee.TabIndex = 103;
            this.lblEmployee.Text = "经办人:";
            // 
            // cboEmployee
            // 
            this.cboEmployee.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboEmployee.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboEmployee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboEmployee.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cboEmployee.FormattingEnabled = true;
            this.cboEmployee.Location = new System.Drawing.Point(135, 101);
            this.cboEmployee.Name = "cboEmployee";
            this.cboEmployee.Size = new System.Drawing.Size(256, 20);
            this.cboEmployee.TabIndex = 3;
            // 
            // lblAuditor
            // 
            this.lblAuditor.AutoSize = true;
            this.lblAuditor.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAuditor.Location = new System.Drawing.Point(18, 132);
            this.lblAuditor.Name = "lblAuditor";
            this.lblAuditor.Size = new System.Drawing.Size(85, 12);
            this.lblAuditor.TabIndex = 104;
            this.lblAuditor.Text = "审核人:";
            // 
            // txtAuditor
            // 
            this.txtAuditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAuditor.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAuditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAuditor.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAuditor.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtAuditor.Location = new System.Drawing.Point(135, 132);
            this.txtAuditor.Name = "txtAuditor";
            this.txtAuditor.Size = new System.Drawing.Size(256, 14);
            this.txtAuditor.TabIndex = 4;
            this.txtAuditor.ReadOnly = true;
            // 
            // chkApproved
            // 
            this.chkApproved.AutoSize = true;
            this.chkApproved.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chkApproved.Location = new System.Drawing.Point(135, 158);
            this.chkApproved.Name = "chkApproved";
            this.chkApproved.Size = new System.Drawing.Size(84, 16);
            this.chkApproved.TabIndex = 5;
            this.chkApproved.Text = "已审核";
            this.chkApproved.UseVisualStyleBackColor = true;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblComment.Location = new System.Drawing.Point(18, 186);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(85, 12);
            this.lblComment.TabIndex = 106;
            this.lblComment.Text = "备注:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtComment.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtComment.ForeColor = System.Drawing.SystemColors.MenuText;
            this.txtComment.Location = new System.Drawing.Point(135, 186);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(256, 60);
            this.txtComment.TabIndex = 6;
            this.txtComment.Multiline = true;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pnlTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.lblNO);
            this.Controls.Add(this.txtNO);
            this.Controls.Add(this.lblDatetime);
            this.Controls.Add(this.dtpDatetime);
            this.Controls.Add(this.lblOrganization);
            this.Controls.Add(this.cboOrganization);
            this.Controls.Add(this.lblEmployee);
            this.Controls.Add(this.cboEmployee);
            this.Controls.Add(this.lblAuditor);
            this.Controls.Add(this.txtAuditor);
            this.Controls.Add(this.chkApproved);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Name = "pnlTransaction";
            this.Size = new System.Drawing.Size(431, 414);
            this.Load += new System.EventHandler(this.pnlTransaction_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtNO;
        private System.Windows.Forms.Label lblNO;
        private System.Windows.Forms.DateTimePicker dtpDatetime;
        private System.Windows.Forms.Label lblDatetime;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.TextBox txtAuditor;
        private System.Windows.Forms.Label lblAuditor;
        private System.Windows.Forms.CheckBox chkApproved;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblComment;
    }
}
