namespace UI.Win.Forms
{
    partial class EntityCompany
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
            txtFullName = new System.Windows.Forms.TextBox();
            lblFullName = new System.Windows.Forms.Label();
            txtCode = new System.Windows.Forms.TextBox();
            lblCode = new System.Windows.Forms.Label();
            cboCompanyType = new System.Windows.Forms.ComboBox();
            lblCompanyType = new System.Windows.Forms.Label();
            cboOrganization = new System.Windows.Forms.ComboBox();
            lblOrganization = new System.Windows.Forms.Label();
            cboEmployee = new System.Windows.Forms.ComboBox();
            lblEmployee = new System.Windows.Forms.Label();
            txtTaxCode = new System.Windows.Forms.TextBox();
            lblTaxCode = new System.Windows.Forms.Label();
            txtBankName = new System.Windows.Forms.TextBox();
            lblBankName = new System.Windows.Forms.Label();
            txtBankNo = new System.Windows.Forms.TextBox();
            lblBankNo = new System.Windows.Forms.Label();
            lblStatistics = new System.Windows.Forms.Label();
            lvwStatistics = new System.Windows.Forms.ListView();
            ParaName = new System.Windows.Forms.ColumnHeader();
            ParaValue = new System.Windows.Forms.ColumnHeader();
            pgContact = new System.Windows.Forms.TabPage();
            txtContact = new System.Windows.Forms.TextBox();
            lblContact = new System.Windows.Forms.Label();
            txtPhone = new System.Windows.Forms.TextBox();
            lblPhone = new System.Windows.Forms.Label();
            txtMobile = new System.Windows.Forms.TextBox();
            lblMobile = new System.Windows.Forms.Label();
            txtFax = new System.Windows.Forms.TextBox();
            lblFax = new System.Windows.Forms.Label();
            txtEmail = new System.Windows.Forms.TextBox();
            lblEmail = new System.Windows.Forms.Label();
            txtQQ = new System.Windows.Forms.TextBox();
            lblQQ = new System.Windows.Forms.Label();
            txtAddress = new System.Windows.Forms.TextBox();
            lblAddress = new System.Windows.Forms.Label();
            txtPostCode = new System.Windows.Forms.TextBox();
            lblPostCode = new System.Windows.Forms.Label();
            txtURL = new System.Windows.Forms.TextBox();
            lblURL = new System.Windows.Forms.Label();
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
            lblName.Text = "简称(*):";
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
            // lblFullName
            // 
            lblFullName.AutoSize = true;
            lblFullName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFullName.Location = new System.Drawing.Point(18, 48);
            lblFullName.Name = "lblFullName";
            lblFullName.Size = new System.Drawing.Size(85, 12);
            lblFullName.TabIndex = 101;
            lblFullName.Text = "全称:";
            // 
            // txtFullName
            // 
            txtFullName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtFullName.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtFullName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFullName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtFullName.ForeColor = System.Drawing.SystemColors.MenuText;
            txtFullName.Location = new System.Drawing.Point(109, 48);
            txtFullName.Name = "txtFullName";
            txtFullName.Size = new System.Drawing.Size(282, 14);
            txtFullName.TabIndex = 1;
            // 
            // lblCode
            // 
            lblCode.AutoSize = true;
            lblCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCode.Location = new System.Drawing.Point(18, 76);
            lblCode.Name = "lblCode";
            lblCode.Size = new System.Drawing.Size(85, 12);
            lblCode.TabIndex = 102;
            lblCode.Text = "编号:";
            // 
            // txtCode
            // 
            txtCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtCode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtCode.ForeColor = System.Drawing.SystemColors.MenuText;
            txtCode.Location = new System.Drawing.Point(109, 76);
            txtCode.Name = "txtCode";
            txtCode.Size = new System.Drawing.Size(282, 14);
            txtCode.TabIndex = 2;
            // 
            // lblCompanyType
            // 
            lblCompanyType.AutoSize = true;
            lblCompanyType.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblCompanyType.Location = new System.Drawing.Point(18, 104);
            lblCompanyType.Name = "lblCompanyType";
            lblCompanyType.Size = new System.Drawing.Size(85, 12);
            lblCompanyType.TabIndex = 103;
            lblCompanyType.Text = "类型:";
            // 
            // cboCompanyType
            // 
            cboCompanyType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboCompanyType.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboCompanyType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboCompanyType.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboCompanyType.FormattingEnabled = true;
            cboCompanyType.Location = new System.Drawing.Point(109, 101);
            cboCompanyType.Name = "cboCompanyType";
            cboCompanyType.Size = new System.Drawing.Size(282, 20);
            cboCompanyType.TabIndex = 3;
            cboCompanyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblOrganization
            // 
            lblOrganization.AutoSize = true;
            lblOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblOrganization.Location = new System.Drawing.Point(18, 132);
            lblOrganization.Name = "lblOrganization";
            lblOrganization.Size = new System.Drawing.Size(85, 12);
            lblOrganization.TabIndex = 104;
            lblOrganization.Text = "所属部门:";
            // 
            // cboOrganization
            // 
            cboOrganization.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboOrganization.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboOrganization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboOrganization.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboOrganization.FormattingEnabled = true;
            cboOrganization.Location = new System.Drawing.Point(109, 129);
            cboOrganization.Name = "cboOrganization";
            cboOrganization.Size = new System.Drawing.Size(282, 20);
            cboOrganization.TabIndex = 4;
            // 
            // lblEmployee
            // 
            lblEmployee.AutoSize = true;
            lblEmployee.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblEmployee.Location = new System.Drawing.Point(18, 160);
            lblEmployee.Name = "lblEmployee";
            lblEmployee.Size = new System.Drawing.Size(85, 12);
            lblEmployee.TabIndex = 105;
            lblEmployee.Text = "业务员:";
            // 
            // cboEmployee
            // 
            cboEmployee.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboEmployee.BackColor = System.Drawing.SystemColors.InactiveBorder;
            cboEmployee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cboEmployee.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cboEmployee.FormattingEnabled = true;
            cboEmployee.Location = new System.Drawing.Point(109, 157);
            cboEmployee.Name = "cboEmployee";
            cboEmployee.Size = new System.Drawing.Size(282, 20);
            cboEmployee.TabIndex = 5;
            // 
            // lblTaxCode
            // 
            lblTaxCode.AutoSize = true;
            lblTaxCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblTaxCode.Location = new System.Drawing.Point(18, 188);
            lblTaxCode.Name = "lblTaxCode";
            lblTaxCode.Size = new System.Drawing.Size(85, 12);
            lblTaxCode.TabIndex = 106;
            lblTaxCode.Text = "税号:";
            // 
            // txtTaxCode
            // 
            txtTaxCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtTaxCode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtTaxCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtTaxCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtTaxCode.ForeColor = System.Drawing.SystemColors.MenuText;
            txtTaxCode.Location = new System.Drawing.Point(109, 188);
            txtTaxCode.Name = "txtTaxCode";
            txtTaxCode.Size = new System.Drawing.Size(282, 14);
            txtTaxCode.TabIndex = 6;
            // 
            // lblBankName
            // 
            lblBankName.AutoSize = true;
            lblBankName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblBankName.Location = new System.Drawing.Point(18, 216);
            lblBankName.Name = "lblBankName";
            lblBankName.Size = new System.Drawing.Size(85, 12);
            lblBankName.TabIndex = 107;
            lblBankName.Text = "开户银行:";
            // 
            // txtBankName
            // 
            txtBankName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtBankName.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtBankName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBankName.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtBankName.ForeColor = System.Drawing.SystemColors.MenuText;
            txtBankName.Location = new System.Drawing.Point(109, 216);
            txtBankName.Name = "txtBankName";
            txtBankName.Size = new System.Drawing.Size(282, 14);
            txtBankName.TabIndex = 7;
            // 
            // lblBankNo
            // 
            lblBankNo.AutoSize = true;
            lblBankNo.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblBankNo.Location = new System.Drawing.Point(18, 244);
            lblBankNo.Name = "lblBankNo";
            lblBankNo.Size = new System.Drawing.Size(85, 12);
            lblBankNo.TabIndex = 108;
            lblBankNo.Text = "银行账号:";
            // 
            // txtBankNo
            // 
            txtBankNo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtBankNo.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtBankNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBankNo.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtBankNo.ForeColor = System.Drawing.SystemColors.MenuText;
            txtBankNo.Location = new System.Drawing.Point(109, 244);
            txtBankNo.Name = "txtBankNo";
            txtBankNo.Size = new System.Drawing.Size(282, 14);
            txtBankNo.TabIndex = 8;
            // 
            // lblStatistics
            // 
            lblStatistics.AutoSize = true;
            lblStatistics.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblStatistics.Location = new System.Drawing.Point(18, 276);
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
            lvwStatistics.Location = new System.Drawing.Point(109, 272);
            lvwStatistics.Name = "lvwStatistics";
            lvwStatistics.Size = new System.Drawing.Size(282, 155);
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
            pgGeneral.Controls.Add(lblFullName);
            pgGeneral.Controls.Add(txtFullName);
            pgGeneral.Controls.Add(lblCode);
            pgGeneral.Controls.Add(txtCode);
            pgGeneral.Controls.Add(lblCompanyType);
            pgGeneral.Controls.Add(cboCompanyType);
            pgGeneral.Controls.Add(lblOrganization);
            pgGeneral.Controls.Add(cboOrganization);
            pgGeneral.Controls.Add(lblEmployee);
            pgGeneral.Controls.Add(cboEmployee);
            pgGeneral.Controls.Add(lblTaxCode);
            pgGeneral.Controls.Add(txtTaxCode);
            pgGeneral.Controls.Add(lblBankName);
            pgGeneral.Controls.Add(txtBankName);
            pgGeneral.Controls.Add(lblBankNo);
            pgGeneral.Controls.Add(txtBankNo);
            pgGeneral.Controls.Add(lblStatistics);
            pgGeneral.Controls.Add(lvwStatistics);
            pgGeneral.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgGeneral.Location = new System.Drawing.Point(4, 34);
            pgGeneral.Name = "pgGeneral";
            pgGeneral.Size = new System.Drawing.Size(431, 439);
            pgGeneral.TabIndex = 0;
            pgGeneral.Text = "常规";
            // 
            // lblContact
            // 
            lblContact.AutoSize = true;
            lblContact.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblContact.Location = new System.Drawing.Point(18, 20);
            lblContact.Name = "lblContact";
            lblContact.Size = new System.Drawing.Size(85, 12);
            lblContact.TabIndex = 100;
            lblContact.Text = "联系人:";
            // 
            // txtContact
            // 
            txtContact.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtContact.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtContact.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtContact.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtContact.ForeColor = System.Drawing.SystemColors.MenuText;
            txtContact.Location = new System.Drawing.Point(109, 20);
            txtContact.Name = "txtContact";
            txtContact.Size = new System.Drawing.Size(282, 14);
            txtContact.TabIndex = 0;
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPhone.Location = new System.Drawing.Point(18, 48);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new System.Drawing.Size(85, 12);
            lblPhone.TabIndex = 101;
            lblPhone.Text = "电话:";
            // 
            // txtPhone
            // 
            txtPhone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPhone.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtPhone.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtPhone.ForeColor = System.Drawing.SystemColors.MenuText;
            txtPhone.Location = new System.Drawing.Point(109, 48);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new System.Drawing.Size(282, 14);
            txtPhone.TabIndex = 1;
            // 
            // lblMobile
            // 
            lblMobile.AutoSize = true;
            lblMobile.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblMobile.Location = new System.Drawing.Point(18, 76);
            lblMobile.Name = "lblMobile";
            lblMobile.Size = new System.Drawing.Size(85, 12);
            lblMobile.TabIndex = 102;
            lblMobile.Text = "手机:";
            // 
            // txtMobile
            // 
            txtMobile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtMobile.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtMobile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtMobile.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtMobile.ForeColor = System.Drawing.SystemColors.MenuText;
            txtMobile.Location = new System.Drawing.Point(109, 76);
            txtMobile.Name = "txtMobile";
            txtMobile.Size = new System.Drawing.Size(282, 14);
            txtMobile.TabIndex = 2;
            // 
            // lblFax
            // 
            lblFax.AutoSize = true;
            lblFax.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblFax.Location = new System.Drawing.Point(18, 104);
            lblFax.Name = "lblFax";
            lblFax.Size = new System.Drawing.Size(85, 12);
            lblFax.TabIndex = 103;
            lblFax.Text = "传真:";
            // 
            // txtFax
            // 
            txtFax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtFax.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtFax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtFax.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtFax.ForeColor = System.Drawing.SystemColors.MenuText;
            txtFax.Location = new System.Drawing.Point(109, 104);
            txtFax.Name = "txtFax";
            txtFax.Size = new System.Drawing.Size(282, 14);
            txtFax.TabIndex = 3;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblEmail.Location = new System.Drawing.Point(18, 132);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(85, 12);
            lblEmail.TabIndex = 104;
            lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtEmail.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtEmail.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtEmail.ForeColor = System.Drawing.SystemColors.MenuText;
            txtEmail.Location = new System.Drawing.Point(109, 132);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(282, 14);
            txtEmail.TabIndex = 4;
            // 
            // lblQQ
            // 
            lblQQ.AutoSize = true;
            lblQQ.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblQQ.Location = new System.Drawing.Point(18, 160);
            lblQQ.Name = "lblQQ";
            lblQQ.Size = new System.Drawing.Size(85, 12);
            lblQQ.TabIndex = 105;
            lblQQ.Text = "QQ:";
            // 
            // txtQQ
            // 
            txtQQ.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtQQ.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtQQ.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtQQ.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtQQ.ForeColor = System.Drawing.SystemColors.MenuText;
            txtQQ.Location = new System.Drawing.Point(109, 160);
            txtQQ.Name = "txtQQ";
            txtQQ.Size = new System.Drawing.Size(282, 14);
            txtQQ.TabIndex = 5;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblAddress.Location = new System.Drawing.Point(18, 188);
            lblAddress.Name = "lblAddress";
            lblAddress.Size = new System.Drawing.Size(85, 12);
            lblAddress.TabIndex = 106;
            lblAddress.Text = "地址:";
            // 
            // txtAddress
            // 
            txtAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtAddress.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtAddress.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtAddress.ForeColor = System.Drawing.SystemColors.MenuText;
            txtAddress.Location = new System.Drawing.Point(109, 188);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new System.Drawing.Size(282, 14);
            txtAddress.TabIndex = 6;
            // 
            // lblPostCode
            // 
            lblPostCode.AutoSize = true;
            lblPostCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblPostCode.Location = new System.Drawing.Point(18, 216);
            lblPostCode.Name = "lblPostCode";
            lblPostCode.Size = new System.Drawing.Size(85, 12);
            lblPostCode.TabIndex = 107;
            lblPostCode.Text = "邮编:";
            // 
            // txtPostCode
            // 
            txtPostCode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPostCode.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtPostCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtPostCode.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtPostCode.ForeColor = System.Drawing.SystemColors.MenuText;
            txtPostCode.Location = new System.Drawing.Point(109, 216);
            txtPostCode.Name = "txtPostCode";
            txtPostCode.Size = new System.Drawing.Size(282, 14);
            txtPostCode.TabIndex = 7;
            // 
            // lblURL
            // 
            lblURL.AutoSize = true;
            lblURL.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblURL.Location = new System.Drawing.Point(18, 244);
            lblURL.Name = "lblURL";
            lblURL.Size = new System.Drawing.Size(85, 12);
            lblURL.TabIndex = 108;
            lblURL.Text = "网址:";
            // 
            // txtURL
            // 
            txtURL.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtURL.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtURL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtURL.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtURL.ForeColor = System.Drawing.SystemColors.MenuText;
            txtURL.Location = new System.Drawing.Point(109, 244);
            txtURL.Name = "txtURL";
            txtURL.Size = new System.Drawing.Size(282, 14);
            txtURL.TabIndex = 8;
            // 
            // lblComment
            // 
            lblComment.AutoSize = true;
            lblComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            lblComment.Location = new System.Drawing.Point(18, 272);
            lblComment.Name = "lblComment";
            lblComment.Size = new System.Drawing.Size(85, 12);
            lblComment.TabIndex = 109;
            lblComment.Text = "备注:";
            // 
            // txtComment
            // 
            txtComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtComment.BackColor = System.Drawing.SystemColors.InactiveBorder;
            txtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtComment.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtComment.ForeColor = System.Drawing.SystemColors.MenuText;
            txtComment.Location = new System.Drawing.Point(109, 272);
            txtComment.Name = "txtComment";
            txtComment.Size = new System.Drawing.Size(282, 60);
            txtComment.TabIndex = 9;
            txtComment.Multiline = true;
            txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // pgContact
            // 
            pgContact.BackColor = System.Drawing.SystemColors.Window;
            pgContact.Controls.Add(lblContact);
            pgContact.Controls.Add(txtContact);
            pgContact.Controls.Add(lblPhone);
            pgContact.Controls.Add(txtPhone);
            pgContact.Controls.Add(lblMobile);
            pgContact.Controls.Add(txtMobile);
            pgContact.Controls.Add(lblFax);
            pgContact.Controls.Add(txtFax);
            pgContact.Controls.Add(lblEmail);
            pgContact.Controls.Add(txtEmail);
            pgContact.Controls.Add(lblQQ);
            pgContact.Controls.Add(txtQQ);
            pgContact.Controls.Add(lblAddress);
            pgContact.Controls.Add(txtAddress);
            pgContact.Controls.Add(lblPostCode);
            pgContact.Controls.Add(txtPostCode);
            pgContact.Controls.Add(lblURL);
            pgContact.Controls.Add(txtURL);
            pgContact.Controls.Add(lblComment);
            pgContact.Controls.Add(txtComment);
            pgContact.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgContact.Location = new System.Drawing.Point(4, 34);
            pgContact.Name = "pgContact";
            pgContact.Size = new System.Drawing.Size(431, 439);
            pgContact.TabIndex = 1;
            pgContact.Text = "联系方式";
            // 
            // pgTerm
            // 
            pgTerm.BackColor = System.Drawing.SystemColors.Window;
            pgTerm.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgTerm.Location = new System.Drawing.Point(4, 34);
            pgTerm.Name = "pgTerm";
            pgTerm.Size = new System.Drawing.Size(431, 439);
            pgTerm.TabIndex = 2;
            pgTerm.Text = "条件设置";
            // 
            // pgSystem
            // 
            pgSystem.BackColor = System.Drawing.SystemColors.Window;
            pgSystem.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            pgSystem.Location = new System.Drawing.Point(4, 34);
            pgSystem.Name = "pgSystem";
            pgSystem.Size = new System.Drawing.Size(431, 439);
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
            tabLayout.Size = new System.Drawing.Size(439, 477);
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
            ToolBar.Location = new System.Drawing.Point(0, 487);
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
            pnlLayout.Size = new System.Drawing.Size(444, 520);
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
            lblCaption.Text = "往来单位资料";
            // 
            // EntityCompany
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            Controls.Add(lblCaption);
            Name = "EntityCompany";
            Size = new System.Drawing.Size(465, 580);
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
        private System.Windows.Forms.TextBox txtFullName;
        private System.Windows.Forms.Label lblFullName;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.ComboBox cboCompanyType;
        private System.Windows.Forms.Label lblCompanyType;
        private System.Windows.Forms.ComboBox cboOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.ComboBox cboEmployee;
        private System.Windows.Forms.Label lblEmployee;
        private System.Windows.Forms.TextBox txtTaxCode;
        private System.Windows.Forms.Label lblTaxCode;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Label lblBankName;
        private System.Windows.Forms.TextBox txtBankNo;
        private System.Windows.Forms.Label lblBankNo;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.ListView lvwStatistics;
        private System.Windows.Forms.ColumnHeader ParaName;
        private System.Windows.Forms.ColumnHeader ParaValue;
        private System.Windows.Forms.TabPage pgContact;
        private System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtMobile;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtQQ;
        private System.Windows.Forms.Label lblQQ;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtPostCode;
        private System.Windows.Forms.Label lblPostCode;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Label lblURL;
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
