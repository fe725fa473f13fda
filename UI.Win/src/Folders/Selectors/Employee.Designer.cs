namespace UI.Win.Folders.Selectors
{
	partial class Employee
	{
		/// <summary>
		/// 设计器所需的组件容器
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源
		/// </summary>
		/// <param name="disposing">是否释放托管资源</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Employee));
			this.btnLastPage = new System.Windows.Forms.ToolStripButton();
			this.lblPage = new System.Windows.Forms.ToolStripLabel();
			this.btnPreviousPage = new System.Windows.Forms.ToolStripButton();
			this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
			this.btnCreateNew = new System.Windows.Forms.ToolStripButton();
			this.btnOK = new System.Windows.Forms.ToolStripButton();
			this.btnSearch = new System.Windows.Forms.ToolStripButton();
			this.txtKeyword = new System.Windows.Forms.ToolStripTextBox();
			this.cboCondition = new System.Windows.Forms.ToolStripComboBox();
			this.cboFields = new System.Windows.Forms.ToolStripComboBox();
			this.lblSearch = new System.Windows.Forms.ToolStripLabel();
			this.ToolBar = new System.Windows.Forms.ToolStrip();
			this.btnNextPage = new System.Windows.Forms.ToolStripButton();
			this.pgBrowse = new System.Windows.Forms.TabPage();
			this.lvwData = new System.Windows.Forms.ListView();
			this.pgRecent = new System.Windows.Forms.TabPage();
			this.tabLayout = new System.Windows.Forms.TabControl();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.ToolBar.SuspendLayout();
			this.pgRecent.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnLastPage
			// 
			this.btnLastPage.BackColor = System.Drawing.SystemColors.Window;
			this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
			this.btnLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnLastPage.Name = "btnLastPage";
			this.btnLastPage.Size = new System.Drawing.Size(23, 17);
			this.btnLastPage.Text = ">|";
			this.btnLastPage.ToolTipText = "最末页";
			// 
			// lblPage
			// 
			this.lblPage.BackColor = System.Drawing.SystemColors.Window;
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(41, 13);
			this.lblPage.Text = "1 / 100";
			// 
			// btnPreviousPage
			// 
			this.btnPreviousPage.BackColor = System.Drawing.SystemColors.Window;
			this.btnPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.Image")));
			this.btnPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPreviousPage.Name = "btnPreviousPage";
			this.btnPreviousPage.Size = new System.Drawing.Size(23, 17);
			this.btnPreviousPage.Text = "<";
			this.btnPreviousPage.ToolTipText = "上一页";
			// 
			// btnFirstPage
			// 
			this.btnFirstPage.BackColor = System.Drawing.SystemColors.Window;
			this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
			this.btnFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFirstPage.Name = "btnFirstPage";
			this.btnFirstPage.Size = new System.Drawing.Size(23, 17);
			this.btnFirstPage.Text = "|<";
			this.btnFirstPage.ToolTipText = "第一页";
			// 
			// btnCreateNew
			// 
			this.btnCreateNew.BackColor = System.Drawing.SystemColors.Window;
			this.btnCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCreateNew.Name = "btnCreateNew";
			this.btnCreateNew.Size = new System.Drawing.Size(23, 22);
			this.btnCreateNew.Text = "+";
			this.btnCreateNew.ToolTipText = "新建职员";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Window;
			this.btnOK.Enabled = false;
			this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(23, 22);
			this.btnOK.Text = "✔";
			this.btnOK.ToolTipText = "选择当前选中对象";
			this.btnOK.Visible = false;
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.SystemColors.Window;
			this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSearch.Enabled = false;
			this.btnSearch.Image = global::UI.Win.Properties.Resources.search;
			this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(23, 22);
			this.btnSearch.Text = "查找";
			this.btnSearch.ToolTipText = "查找";
			// 
			// txtKeyword
			// 
			this.txtKeyword.Name = "txtKeyword";
			this.txtKeyword.Size = new System.Drawing.Size(240, 25);
			// 
			// cboCondition
			// 
			this.cboCondition.AutoSize = false;
			this.cboCondition.BackColor = System.Drawing.Color.WhiteSmoke;
			this.cboCondition.Name = "cboCondition";
			this.cboCondition.Size = new System.Drawing.Size(50, 21);
			this.cboCondition.Text = "包含";
			this.cboCondition.Visible = false;
			// 
			// cboFields
			// 
			this.cboFields.AutoSize = false;
			this.cboFields.BackColor = System.Drawing.Color.WhiteSmoke;
			this.cboFields.Name = "cboFields";
			this.cboFields.Size = new System.Drawing.Size(70, 21);
			this.cboFields.Text = "名称";
			this.cboFields.Visible = false;
			// 
			// lblSearch
			// 
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(35, 22);
			this.lblSearch.Text = "搜索:";
			// 
			// ToolBar
			// 
			this.ToolBar.AutoSize = false;
			this.ToolBar.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblSearch,
			this.cboFields,
			this.cboCondition,
			this.txtKeyword,
			this.btnSearch,
			this.btnOK,
			this.btnCreateNew,
			this.btnFirstPage,
			this.btnPreviousPage,
			this.lblPage,
			this.btnNextPage,
			this.btnLastPage});
			this.ToolBar.Location = new System.Drawing.Point(0, 268);
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.Padding = new System.Windows.Forms.Padding(0, 0, 1, 5);
			this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ToolBar.Size = new System.Drawing.Size(498, 30);
			this.ToolBar.TabIndex = 3;
			// 
			// btnNextPage
			// 
			this.btnNextPage.BackColor = System.Drawing.SystemColors.Window;
			this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
			this.btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNextPage.Name = "btnNextPage";
			this.btnNextPage.Size = new System.Drawing.Size(23, 17);
			this.btnNextPage.Text = ">";
			this.btnNextPage.ToolTipText = "下一页";
			// 
			// pgBrowse
			// 
			this.pgBrowse.Location = new System.Drawing.Point(4, 22);
			this.pgBrowse.Name = "pgBrowse";
			this.pgBrowse.Padding = new System.Windows.Forms.Padding(3);
			this.pgBrowse.Size = new System.Drawing.Size(492, 237);
			this.pgBrowse.TabIndex = 1;
			this.pgBrowse.Text = "浏览";
			this.pgBrowse.UseVisualStyleBackColor = true;
			// 
			// lvwData
			// 
			this.lvwData.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvwData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvwData.Location = new System.Drawing.Point(3, 3);
			this.lvwData.Name = "lvwData";
			this.lvwData.Size = new System.Drawing.Size(486, 231);
			this.lvwData.TabIndex = 2;
			this.lvwData.UseCompatibleStateImageBehavior = false;
			// 
			// pgRecent
			// 
			this.pgRecent.Controls.Add(this.lvwData);
			this.pgRecent.Location = new System.Drawing.Point(4, 22);
			this.pgRecent.Name = "pgRecent";
			this.pgRecent.Padding = new System.Windows.Forms.Padding(3);
			this.pgRecent.Size = new System.Drawing.Size(492, 237);
			this.pgRecent.TabIndex = 0;
			this.pgRecent.Text = "最近使用";
			this.pgRecent.UseVisualStyleBackColor = true;
			// 
			// tabLayout
			// 
			this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabLayout.Controls.Add(this.pgRecent);
			this.tabLayout.Controls.Add(this.pgBrowse);
			this.tabLayout.Location = new System.Drawing.Point(-1, 3);
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.SelectedIndex = 0;
			this.tabLayout.Size = new System.Drawing.Size(500, 263);
			this.tabLayout.TabIndex = 2;
			// 
			// pnlContent
			// 
			this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlContent.Controls.Add(this.tabLayout);
			this.pnlContent.Controls.Add(this.ToolBar);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Location = new System.Drawing.Point(0, 0);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new System.Drawing.Size(500, 300);
			this.pnlContent.TabIndex = 2;
			// 
			// Employee
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlContent);
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "Employee";
			this.Size = new System.Drawing.Size(500, 300);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			this.pgRecent.ResumeLayout(false);
			this.tabLayout.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ToolStripButton btnLastPage;
		private System.Windows.Forms.ToolStripLabel lblPage;
		private System.Windows.Forms.ToolStripButton btnPreviousPage;
		private System.Windows.Forms.ToolStripButton btnFirstPage;
		private System.Windows.Forms.ToolStripButton btnCreateNew;
		private System.Windows.Forms.ToolStripButton btnOK;
		private System.Windows.Forms.ToolStripButton btnSearch;
		private System.Windows.Forms.ToolStripTextBox txtKeyword;
		private System.Windows.Forms.ToolStripComboBox cboCondition;
		private System.Windows.Forms.ToolStripComboBox cboFields;
		private System.Windows.Forms.ToolStripLabel lblSearch;
		private System.Windows.Forms.ToolStrip ToolBar;
		private System.Windows.Forms.ToolStripButton btnNextPage;
		private System.Windows.Forms.TabPage pgBrowse;
		private System.Windows.Forms.ListView lvwData;
		private System.Windows.Forms.TabPage pgRecent;
		private System.Windows.Forms.TabControl tabLayout;
		private System.Windows.Forms.Panel pnlContent;
	}
}
