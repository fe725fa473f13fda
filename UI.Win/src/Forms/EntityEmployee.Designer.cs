namespace UI.Win.Forms
{
    partial class EntityEmployee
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
            txtTitle = new System.Windows.Forms.TextBox();
            lblTitle = new System.Windows.Forms.Label();
            cboSex = new System.Windows.Forms.ComboBox();
            lblSex = new System.Windows.Forms.Label();
            txtEducation = new System.Windows.Forms.TextBox();
            lblEducation = new System.Windows.Forms.Label();
            cboOrganization = new System.Windows.Forms.ComboBox();
            lblOrganization = new System.Windows.Forms.Label();
            lblStatistics = new System.Windows.Forms.Label();
            lvwStatistics = new System.Windows.Forms.ListView();
            ParaName = new System.Windows.Forms.ColumnHeader();
            ParaValue = new System.Windows.Forms.ColumnHeader();
            pgContact = new System.Windows.Forms.TabPage();
            txtPhone = new System.Windows.Forms.TextBox();
            lblPhone = new System.Windows.Forms.Label();
            txtMobile = new System.Windows.Forms.TextBox();
            lblMobile = new System.Windows.Forms.Label();
            txtEmail = new System.Windows.Forms.TextBox();
            lblEmail = new System.Windows.Forms.Label();
            txtQQ = new System.Windows.Forms.TextBox();
            lblQQ = new System.Windows.Forms.Label();
            txtAddress = new System.Windows.Forms.TextBox();
            lblAddress = new System.Windows.Forms.Label();
            txtPostCode = new System.Windows.Forms.TextBox();
            lblPostCode = new System.Windows.Forms.Label();
            txtComment = new System.Windows.Forms.TextBox();
            lblComment = new System.Windows.Forms.Label();
            pgTerm = new System.Windows.Forms.TabPage();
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
            pgContact.SuspendLayout();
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
            lblName.Text = "姓名(*):";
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
            txtName.Size = new System.Drawing.Size(282, 14);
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
            txtCode.Size = new System.Drawing.Size(282, 14);
            txtCode.TabIndex = 1;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblTitle.Location = new System.Drawing.Point(18, 76);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(85, 12);
            lblTitle.TabIndex = 102;
            lblTitle.Text = "称谓:";
            // 
            // txtTitle
            // 
            txtTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtTitle.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtTitle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtTitle.ForeColor = System.Drawing.SystemColors.MenuText;
            txtTitle.Location = new System.Drawing.Point(109, 76);
            txtTitle.Name = "txtTitle";
            txtTitle.Size = new System.Drawing.Size(282, 14);
            txtTitle.TabIndex = 2;
            // 
            // lblSex
            // 
            lblSex.AutoSize = true;
            lblSex.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblSex.Location = new System.Drawing.Point(18, 104);
            lblSex.Name = "lblSex";
            lblSex.Size = new System.Drawing.Size(85, 12);
            lblSex.TabIndex = 103;
            lblSex.Text = "性别:";
            // 
            // cboSex
            // 
            cboSex.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboSex.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboSex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboSex.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboSex.FormattingEnabled = true;
            cboSex.Location = new System.Drawing.Point(109, 101);
            cboSex.Name = "cboSex";
            cboSex.Size = new System.Drawing.Size(282, 20);
            cboSex.TabIndex = 3;
            // 
            // lblEducation
            // 
            lblEducation.AutoSize = true;
            lblEducation.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblEducation.Location = new System.Drawing.Point(18, 132);
            lblEducation.Name = "lblEducation";
            lblEducation.Size = new System.Drawing.Size(85, 12);
            lblEducation.TabIndex = 104;
            lblEducation.Text = "学历:";
            // 
            // txtEducation
            // 
            txtEducation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtEducation.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtEducation.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtEducation.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtEducation.ForeColor = System.Drawing.SystemColors.MenuText;
            txtEducation.Location = new System.Drawing.Point(109, 132);
            txtEducation.Name = "txtEducation";
            txtEducation.Size = new System.Drawing.Size(282, 14);
            txtEducation.TabIndex = 4;
            // 
            // lblOrganization
            // 
            lblOrganization.AutoSize = true;
            lblOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblOrganization.Location = new System.Drawing.Point(18, 160);
            lblOrganization.Name = "lblOrganization";
            lblOrganization.Size = new System.Drawing.Size(85, 12);
            lblOrganization.TabIndex = 105;
            lblOrganization.Text = "所属部门:";
            // 
            // cboOrganization
            // 
            cboOrganization.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboOrganization.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboOrganization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboOrganization.FormattingEnabled = true;
            cboOrganization.Location = new System.Drawing.Point(109, 157);
            cboOrganization.Name = "cboOrganization";
            cboOrganization.Size = new System.Drawing.Size(282, 20);
            cboOrganization.TabIndex = 5;
            // 
            // lblStatistics
            // 
            lblStatistics.AutoSize = true;
            lblStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblStatistics.Location = new System.Drawing.Point(18, 192);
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
            lvwStatistics.Location = new System.Drawing.Point(109, 188);
            lvwStatistics.Name = "lvwStatistics";
            lvwStatistics.Size = new System.Drawing.Size(282, 214);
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
            pgGeneral.Controls.Add(lblTitle);
            pgGeneral.Controls.Add(txtTitle);
            pgGeneral.Controls.Add(lblSex);
            pgGeneral.Controls.Add(cboSex);
            pgGeneral.Controls.Add(lblEducation);
            pgGeneral.Controls.Add(txtEducation);
            pgGeneral.Controls.Add(lblOrganization);
            pgGeneral.Controls.Add(cboOrganization);
            pgGeneral.Controls.Add(lblStatistics);
            pgGeneral.Controls.Add(lvwStatistics);
            pgGeneral.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgGeneral.Location = new System.Drawing.Point(4, 34);
            pgGeneral.Name = "pgGeneral";
            pgGeneral.Size = new System.Drawing.Size(431, 414);
            pgGeneral.TabIndex = 0;
            pgGeneral.Text = "常规";
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPhone.Location = new System.Drawing.Point(18, 20);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new System.Drawing.Size(85, 12);
            lblPhone.TabIndex = 100;
            lblPhone.Text = "电话:";
            // 
            // txtPhone
            // 
            txtPhone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPhone.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtPhone.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtPhone.ForeColor = System.Drawing.SystemColors.MenuText;
            txtPhone.Location = new System.Drawing.Point(109, 20);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new System.Drawing.Size(282, 14);
            txtPhone.TabIndex = 0;
            // 
            // lblMobile
            // 
            lblMobile.AutoSize = true;
            lblMobile.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblMobile.Location = new System.Drawing.Point(18, 48);
            lblMobile.Name = "lblMobile";
            lblMobile.Size = new System.Drawing.Size(85, 12);
            lblMobile.TabIndex = 101;
            lblMobile.Text = "手机:";
            // 
            // txtMobile
            // 
            txtMobile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtMobile.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtMobile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtMobile.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtMobile.ForeColor = System.Drawing.SystemColors.MenuText;
            txtMobile.Location = new System.Drawing.Point(109, 48);
            txtMobile.Name = "txtMobile";
            txtMobile.Size = new System.Drawing.Size(282, 14);
            txtMobile.TabIndex = 1;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblEmail.Location = new System.Drawing.Point(18, 76);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(85, 12);
            lblEmail.TabIndex = 102;
            lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtEmail.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtEmail.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtEmail.ForeColor = System.Drawing.SystemColors.MenuText;
            txtEmail.Location = new System.Drawing.Point(109, 76);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(282, 14);
            txtEmail.TabIndex = 2;
            // 
            // lblQQ
            // 
            lblQQ.AutoSize = true;
            lblQQ.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblQQ.Location = new System.Drawing.Point(18, 104);
            lblQQ.Name = "lblQQ";
            lblQQ.Size = new System.Drawing.Size(85, 12);
            lblQQ.TabIndex = 103;
            lblQQ.Text = "QQ:";
            // 
            // txtQQ
            // 
            txtQQ.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtQQ.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtQQ.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtQQ.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtQQ.ForeColor = System.Drawing.SystemColors.MenuText;
            txtQQ.Location = new System.Drawing.Point(109, 104);
            txtQQ.Name = "txtQQ";
            txtQQ.Size = new System.Drawing.Size(282, 14);
            txtQQ.TabIndex = 3;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblAddress.Location = new System.Drawing.Point(18, 132);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(85, 12);
            lblAddress.TabIndex = 104;
            lblAddress.Text = "地址:";
            // 
            // txtAddress
            // 
            txtAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtAddress.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtAddress.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtAddress.ForeColor = System.Drawing.SystemColors.MenuText;
            txtAddress.Location = new System.Drawing.Point(109, 132);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(282, 14);
            txtAddress.TabIndex = 4;
            // 
            // lblPostCode
            // 
            lblPostCode.AutoSize = true;
            lblPostCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPostCode.Location = new System.Drawing.Point(18, 160);
            lblPostCode.Name = "lblPostCode";
            lblPostCode.Size = new System.Drawing.Size(85, 12);
            lblPostCode.TabIndex = 105;
            lblPostCode.Text = "邮编:";
            // 
            // txtPostCode
            // 
            txtPostCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPostCode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtPostCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtPostCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtPostCode.ForeColor = System.Drawing.SystemColors.MenuText;
            txtPostCode.Location = new System.Drawing.Point(109, 160);
            txtPostCode.Name = "txtPostCode";
            txtPostCode.Size = new System.Drawing.Size(282, 14);
            txtPostCode.TabIndex = 5;
            // 
            // lblComment
            // 
            lblComment.AutoSize = true;
            lblComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblComment.Location = new System.Drawing.Point(18, 188);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(85, 12);
            lblComment.TabIndex = 106;
            lblComment.Text = "说明:";
            // 
            // txtComment
            // 
            txtComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtComment.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtComment.ForeColor = System.Drawing.SystemColors.MenuText;
            txtComment.Location = new System.Drawing.Point(109, 188);
            txtComment.Name = "txtComment";
            txtComment.Size = new System.Drawing.Size(282, 60);
            txtComment.TabIndex = 6;
            txtComment.Multiline = true;
            txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pgContact
            // 
            pgContact.BackColor = System.Drawing.SystemColors.Window;
            pgContact.Controls.Add(lblPhone);
            pgContact.Controls.Add(txtPhone);
            pgContact.Controls.Add(lblMobile);
            pgContact.Controls.Add(txtMobile);
            pgContact.Controls.Add(lblEmail);
            pgContact.Controls.Add(txtEmail);
            pgContact.Controls.Add(lblQQ);
            pgContact.Controls.Add(txtQQ);
            pgContact.Controls.Add(lblAddress);
            pgContact.Controls.Add(txtAddress);
            pgContact.Controls.Add(lblPostCode);
            pgContact.Controls.Add(txtPostCode);
            pgContact.Controls.Add(lblComment);
            pgContact.Controls.Add(txtComment);
            pgContact.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgContact.Location = new System.Drawing.Point(4, 34);
            pgContact.Name = "pgContact";
            pgContact.Size = new System.Drawing.Size(431, 414);
            pgContact.TabIndex = 1;
            pgContact.Text = "联系方式";
            // 
            // pgTerm
            // 
            pgTerm.BackColor = System.Drawing.SystemColors.Window;
            pgTerm.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgTerm.Location = new System.Drawing.Point(4, 34);
            pgTerm.Name = "pgTerm";
            pgTerm.Size = new System.Drawing.Size(431, 414);
            pgTerm.TabIndex = 2;
            pgTerm.Text = "条件设置";
            // 
            // pgSystem
            // 
            pgSystem.BackColor = System.Drawing.SystemColors.Window;
            pgSystem.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgSystem.Location = new System.Drawing.Point(4, 34);
            pgSystem.Name = "pgSystem";
            pgSystem.Size = new System.Drawing.Size(431, 414);
            pgSystem.TabIndex = 3;
            pgSystem.Text = "系统信息";
            // 
            // tabLayout
            // 
            tabLayout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabLayout.Controls.Add(pgGeneral);
            tabLayout.Controls.Add(pgContact);
            tabLayout.Controls.Add(pgTerm);
            tabLayout.Controls.Add(pgSystem);
            tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tabLayout.HotTrack = true;
            tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            tabLayout.Location = new System.Drawing.Point(2, 7);
            tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            tabLayout.Name = "tabLayout";
            tabLayout.SelectedIndex = 0;
            tabLayout.Size = new System.Drawing.Size(439, 452);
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
            ToolBar.Location = new System.Drawing.Point(0, 462);
            ToolBar.Name = "ToolBar";
            ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            ToolBar.Size = new System.Drawing.Size(444, 33);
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
            pnlLayout.Size = new System.Drawing.Size(444, 495);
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
            lblCaption.Text = "职员资料";
            // 
            // EntityEmployee
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Controls.Add(lblCaption);
            Name = "EntityEmployee";
            Size = new System.Drawing.Size(465, 555);
            Load += UserControl_Load;
            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
            pgGeneral.ResumeLayout(false);
            pgGeneral.PerformLayout();
            pgContact.ResumeLayout(false);
            pgContact.PerformLayout();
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
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ComboBox cboSex;
        private System.Windows.Forms.Label lblSex;
        private System.Windows.Forms.TextBox txtEducation;
        private System.Windows.Forms.Label lblEducation;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.ListView lvwStatistics;
        private System.Windows.Forms.ColumnHeader ParaName;
        private System.Windows.Forms.ColumnHeader ParaValue;
        private System.Windows.Forms.TabPage pgContact;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtQQ;
        private System.Windows.Forms.Label lblQQ;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtPostCode;
        private System.Windows.Forms.Label lblPostCode;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TabPage pgTerm;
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
