using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using global::UI.Win.Controls.TabControl;

namespace UI.Win.Forms
{
	public partial class EntitySchedule
	{
		// UserControl 重写处置，以清理组件列表。
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// 组件设计器所必需的
		private System.ComponentModel.IContainer components;
		private TabPage pgSystem;

		private Label lblCaption;

		// 注意: 以下过程是组件设计器所必需的
		// 可以使用组件设计器修改此过程。
		// 不要使用代码编辑器修改它。
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitySchedule));
			this.pgSystem = new System.Windows.Forms.TabPage();
			this.lblCaption = new Label();
			this.pgGeneral = new System.Windows.Forms.TabPage();
			this.chkPrivate = new System.Windows.Forms.CheckBox();
			this.txtContent = new System.Windows.Forms.TextBox();
			this.chkAllDay = new System.Windows.Forms.CheckBox();
			this.cboEndTime = new System.Windows.Forms.ComboBox();
			this.lblEndTime = new System.Windows.Forms.Label();
			this.cboBeginTime = new System.Windows.Forms.ComboBox();
			this.lblBeginTime = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAction = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlLayout = new System.Windows.Forms.Panel();
			this.ToolBar = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.btnClose = new System.Windows.Forms.ToolStripButton();
			this.btnSave = new System.Windows.Forms.ToolStripSplitButton();
			this.miSave = new System.Windows.Forms.ToolStripMenuItem();
			this.miSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tabLayout = new global::UI.Win.Controls.TabControl.FlatTabControl();
			this.mnuVisibility = new System.Windows.Forms.ToolStripMenuItem();
			this.pgGeneral.SuspendLayout();
			this.pnlLayout.SuspendLayout();
			this.ToolBar.SuspendLayout();
			this.tabLayout.SuspendLayout();
			this.SuspendLayout();
			//
			//pgSystem
			//
			this.pgSystem.BackColor = System.Drawing.SystemColors.Window;
			this.pgSystem.Location = new System.Drawing.Point(4, 34);
			this.pgSystem.Name = "pgSystem";
			this.pgSystem.Size = new System.Drawing.Size(794, 334);
			this.pgSystem.TabIndex = 3;
			this.pgSystem.Text = "系统信息";
			//
			//lblCaption
			//
			this.lblCaption.AutoSize = true;
			this.lblCaption.Font = new System.Drawing.Font("SimSun", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblCaption.Location = new System.Drawing.Point(10, 11);
			this.lblCaption.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(89, 19);
			this.lblCaption.TabIndex = 23;
			this.lblCaption.Text = "日程安排";
			//
			//pgGeneral
			//
			this.pgGeneral.BackColor = System.Drawing.SystemColors.Window;
			this.pgGeneral.Controls.Add(this.chkPrivate);
			this.pgGeneral.Controls.Add(this.txtContent);
			this.pgGeneral.Controls.Add(this.chkAllDay);
			this.pgGeneral.Controls.Add(this.cboEndTime);
			this.pgGeneral.Controls.Add(this.lblEndTime);
			this.pgGeneral.Controls.Add(this.cboBeginTime);
			this.pgGeneral.Controls.Add(this.lblBeginTime);
			this.pgGeneral.Controls.Add(this.lblDate);
			this.pgGeneral.Controls.Add(this.dtpDate);
			this.pgGeneral.Controls.Add(this.txtName);
			this.pgGeneral.Controls.Add(this.label1);
			this.pgGeneral.Location = new System.Drawing.Point(4, 34);
			this.pgGeneral.Name = "pgGeneral";
			this.pgGeneral.Size = new System.Drawing.Size(794, 334);
			this.pgGeneral.TabIndex = 10;
			this.pgGeneral.Text = "常规";
			//
			//chkPrivate
			//
			this.chkPrivate.AutoSize = true;
			this.chkPrivate.BackColor = System.Drawing.Color.Transparent;
			this.chkPrivate.Checked = true;
			this.chkPrivate.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkPrivate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkPrivate.Location = new System.Drawing.Point(587, 94);
			this.chkPrivate.Name = "chkPrivate";
			this.chkPrivate.Size = new System.Drawing.Size(69, 16);
			this.chkPrivate.TabIndex = 10;
			this.chkPrivate.Text = "私人日程";
			this.chkPrivate.UseVisualStyleBackColor = false;
			//
			//txtContent
			//
			this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtContent.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtContent.Location = new System.Drawing.Point(76, 132);
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.Size = new System.Drawing.Size(678, 153);
			this.txtContent.TabIndex = 9;
			//
			//chkAllDay
			//
			this.chkAllDay.AutoSize = true;
			this.chkAllDay.BackColor = System.Drawing.Color.Transparent;
			this.chkAllDay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.chkAllDay.Location = new System.Drawing.Point(587, 71);
			this.chkAllDay.Name = "chkAllDay";
			this.chkAllDay.Size = new System.Drawing.Size(69, 16);
			this.chkAllDay.TabIndex = 8;
			this.chkAllDay.Text = "全天事件";
			this.chkAllDay.UseVisualStyleBackColor = false;
			//
			//cboEndTime
			//
			this.cboEndTime.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.cboEndTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboEndTime.FormattingEnabled = true;
			this.cboEndTime.Location = new System.Drawing.Point(364, 95);
			this.cboEndTime.Name = "cboEndTime";
			this.cboEndTime.Size = new System.Drawing.Size(164, 20);
			this.cboEndTime.TabIndex = 7;
			//
			//lblEndTime
			//
			this.lblEndTime.AutoSize = true;
			this.lblEndTime.Location = new System.Drawing.Point(282, 95);
			this.lblEndTime.Name = "lblEndTime";
			this.lblEndTime.Size = new System.Drawing.Size(59, 12);
			this.lblEndTime.TabIndex = 6;
			this.lblEndTime.Text = "结束时间:";
			//
			//cboBeginTime
			//
			this.cboBeginTime.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.cboBeginTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboBeginTime.FormattingEnabled = true;
			this.cboBeginTime.Location = new System.Drawing.Point(364, 69);
			this.cboBeginTime.Name = "cboBeginTime";
			this.cboBeginTime.Size = new System.Drawing.Size(164, 20);
			this.cboBeginTime.TabIndex = 5;
			//
			//lblBeginTime
			//
			this.lblBeginTime.AutoSize = true;
			this.lblBeginTime.Location = new System.Drawing.Point(282, 69);
			this.lblBeginTime.Name = "lblBeginTime";
			this.lblBeginTime.Size = new System.Drawing.Size(59, 12);
			this.lblBeginTime.TabIndex = 4;
			this.lblBeginTime.Text = "开始时间:";
			//
			//lblDate
			//
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(35, 71);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(35, 12);
			this.lblDate.TabIndex = 3;
			this.lblDate.Text = "日期:";
			//
			//dtpDate
			//
			this.dtpDate.Location = new System.Drawing.Point(76, 69);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(200, 21);
			this.dtpDate.TabIndex = 2;
			//
			//txtName
			//
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.txtName.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtName.Location = new System.Drawing.Point(76, 26);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(678, 14);
			this.txtName.TabIndex = 1;
			//
			//label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(35, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "主题:";
			//
			//btnAction
			//
			this.btnAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuLog,
				this.mnuVisibility
			});
			this.btnAction.Image = ((System.Drawing.Image)(resources.GetObject("btnAction.Image")));
			this.btnAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnAction.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAction.Name = "btnAction";
			this.btnAction.Size = new System.Drawing.Size(84, 30);
			this.btnAction.Text = "关联操作";
			this.btnAction.Visible = false;
			//
			//mnuLog
			//
			this.mnuLog.Name = "mnuLog";
			this.mnuLog.Size = new System.Drawing.Size(158, 22);
			this.mnuLog.Text = "查看操作日志";
			//
			//pnlLayout
			//
			this.pnlLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.pnlLayout.BackColor = System.Drawing.SystemColors.Window;
			this.pnlLayout.Controls.Add(this.ToolBar);
			this.pnlLayout.Controls.Add(this.tabLayout);
			this.pnlLayout.Location = new System.Drawing.Point(14, 46);
			this.pnlLayout.Name = "pnlLayout";
			this.pnlLayout.Size = new System.Drawing.Size(807, 419);
			this.pnlLayout.TabIndex = 24;
			//
			//ToolBar
			//
			this.ToolBar.AutoSize = false;
			this.ToolBar.BackColor = System.Drawing.Color.Transparent;
			this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ToolBar.Font = new System.Drawing.Font("Segoe UI", 9f);
			this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel1,
				this.btnClose,
				this.btnSave,
				this.btnAction
			});
			this.ToolBar.Location = new System.Drawing.Point(0, 386);
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ToolBar.Size = new System.Drawing.Size(807, 33);
			this.ToolBar.Stretch = true;
			this.ToolBar.TabIndex = 17;
			//
			//toolStripLabel1
			//
			this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(16, 30);
			this.toolStripLabel1.Text = "   ";
			//
			//btnClose
			//
			this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(51, 30);
			this.btnClose.Text = "关闭";
			this.btnClose.ToolTipText = "关闭";
			//
			//btnSave
			//
			this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.miSave,
				this.miSaveAndNew
			});
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.btnSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnSave.Size = new System.Drawing.Size(63, 30);
			this.btnSave.Text = "保存";
			this.btnSave.ToolTipText = "保存并关闭本窗口";
			//
			//miSave
			//
			this.miSave.Name = "miSave";
			this.miSave.Size = new System.Drawing.Size(134, 22);
			this.miSave.Text = "保存不关闭";
			//
			//miSaveAndNew
			//
			this.miSaveAndNew.Name = "miSaveAndNew";
			this.miSaveAndNew.Size = new System.Drawing.Size(134, 22);
			this.miSaveAndNew.Text = "保存并新建";
			//
			//tabLayout
			//
			this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.tabLayout.Controls.Add(this.pgGeneral);
			this.tabLayout.Controls.Add(this.pgSystem);
			this.tabLayout.Font = new System.Drawing.Font("SimSun", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tabLayout.HotTrack = true;
			this.tabLayout.ItemSize = new System.Drawing.Size(80, 30);
			this.tabLayout.Location = new System.Drawing.Point(2, 7);
			this.tabLayout.myBackColor = System.Drawing.SystemColors.Window;
			this.tabLayout.Name = "tabLayout";
			this.tabLayout.SelectedIndex = 0;
			this.tabLayout.Size = new System.Drawing.Size(802, 372);
			this.tabLayout.TabIndex = 13;
			//
			//mnuVisibility
			//
			this.mnuVisibility.Name = "mnuVisibility";
			this.mnuVisibility.Size = new System.Drawing.Size(158, 22);
			this.mnuVisibility.Text = "指定用户可见";
			//
			//EntitySchedule
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.pnlLayout);
			this.Name = "EntitySchedule";
			this.Size = new System.Drawing.Size(831, 475);
			this.Load += new System.EventHandler(this.UserControl_Load);
			this.pgGeneral.ResumeLayout(false);
			this.pgGeneral.PerformLayout();
			this.pnlLayout.ResumeLayout(false);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			this.tabLayout.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private TabPage pgGeneral;

		private CheckBox chkAllDay;

		private ComboBox cboEndTime;

		private Label lblEndTime;

		private ComboBox cboBeginTime;

		private Label lblBeginTime;

		private Label lblDate;

		private DateTimePicker dtpDate;

		private TextBox txtName;

		private Label label1;

		private ToolStripDropDownButton btnAction;

		private TextBox txtContent;

		private CheckBox chkPrivate;

		private ToolStripMenuItem mnuLog;

		private Panel pnlLayout;

		private ToolStrip ToolBar;

		private ToolStripLabel toolStripLabel1;

		private ToolStripButton btnClose;

		private ToolStripSplitButton btnSave;

		private ToolStripMenuItem miSave;

		private ToolStripMenuItem miSaveAndNew;

		private FlatTabControl tabLayout;

		private ToolStripMenuItem mnuVisibility;
	}
}
