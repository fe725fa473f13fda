#pragma warning disable 1591

namespace UI.Win.Forms.Panels
{
	[System.ComponentModel.DesignTimeVisible(false)]
	[System.ComponentModel.ToolboxItem(false)]
	public class pnlWorklog : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView lvwWorklog;
		private System.Windows.Forms.ColumnHeader Datetime;
		private System.Windows.Forms.ColumnHeader User;
		private System.Windows.Forms.ColumnHeader Source;
		private System.Windows.Forms.ColumnHeader Description;
		private System.Windows.Forms.ToolStrip ToolBar;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton btnClear;

		/// <summary> 
		/// 各构造函数共有的部分。
		/// </summary>
		public pnlWorklog()
		{
			InitializeComponent();
		}
		private int _PageIndex = 1;
		#region 变量
		private System.Entity.General _Entity;
		#endregion

		#region 属性
		public System.Entity.General EntityData
		{
			set
			{
				this._Entity = value;
				Infrastructure.Context CurrentContext = new Infrastructure.Context();

				try
				{
					//加载一个业务实例
					CurrentContext.ActiveHandler = new Client.Entity.Handler(Client.Global.Session);
					//指定命令
					CurrentContext.Command = Infrastructure.CommandType.CloudFramework;
					//指定操作类型
					CurrentContext.Tag = "List";
					//指定实体
					CurrentContext.Entity = this._Entity;
					//指定参数
					System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> _Parameter = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>>();
					_Parameter.Add(new System.Collections.Generic.KeyValuePair<string, object>("PageIndex", this._PageIndex));
					_Parameter.Add(new System.Collections.Generic.KeyValuePair<string, object>("PageSize", Client.Global.Registry.PageSize.Value));
					CurrentContext.Parameter = _Parameter;
					//执行业务实例操作
					CurrentContext = Client.Global.Execute(CurrentContext);
					//判断操作结果，成功则更新状态
					if (CurrentContext.Result == Infrastructure.CommandResult.OK)
					{
						System.Data.IDataReader DataReader = ((System.Data.DataTable)CurrentContext.Data).CreateDataReader();
						this.lvwWorklog.Items.Clear();
						while (DataReader.Read())
						{
							System.Windows.Forms.ListViewItem Row = this.lvwWorklog.Items.Add(DataReader["datetime"].ToString());
							for (int cell = 1; cell < this.lvwWorklog.Columns.Count; cell++)
							{
								System.Windows.Forms.ListViewItem.ListViewSubItem Data = null;
								if (Row.SubItems.Count > cell)
								{
									Data = Row.SubItems[cell];
								}
								if (Data == null)
									Data = new System.Windows.Forms.ListViewItem.ListViewSubItem();
								switch (this.lvwWorklog.Columns[cell].DisplayIndex)
								{
									case 0:
										Data.Text = DataReader["datetime"].ToString();
										break;
									case 1:
										Data.Text = DataReader["User"].ToString();
										break;
									case 2:
										Data.Text = DataReader["Source"].ToString();
										break;
									case 3:
										Data.Text = DataReader["Description"].ToString();
										break;
								}
								Row.SubItems.Add((System.Windows.Forms.ListViewItem.ListViewSubItem)Data);
							}

						}
						DataReader.Close();
					}
				}
				catch { }
			}
		}

		#endregion

		#region 控件事件

		private void UserControl_Load(object sender, System.EventArgs e)
		{
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.btnClear.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			if (System.Windows.Forms.MessageBox.Show("您确定要清除本对象相关联的日志吗?本操作不可恢复", string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
				return;
			Infrastructure.Context CurrentContext = new Infrastructure.Context();

			try
			{
				//加载一个业务实例
				CurrentContext.ActiveHandler = new Client.Entity.Handler(Client.Global.Session);
				//指定命令
				CurrentContext.Command = Infrastructure.CommandType.CloudFramework;
				//指定操作类型
				CurrentContext.Tag = "Delete";
				//指定实体
				CurrentContext.Entity = this._Entity;
				//执行业务实例操作
				CurrentContext = Client.Global.Execute(CurrentContext);
				//判断操作结果，成功则更新状态
				if (CurrentContext.Result == Infrastructure.CommandResult.OK)
				{
					this.lvwWorklog.Items.Clear();
				}
			}
			catch { }
		}

		#endregion

		#region Windows 窗体设计器生成的代码

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlWorklog));
			this.lvwWorklog = new System.Windows.Forms.ListView();
			this.Datetime = new System.Windows.Forms.ColumnHeader();
			this.User = new System.Windows.Forms.ColumnHeader();
			this.Source = new System.Windows.Forms.ColumnHeader();
			this.Description = new System.Windows.Forms.ColumnHeader();
			this.ToolBar = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.btnClear = new System.Windows.Forms.ToolStripButton();
			this.ToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvwWorklog
			// 
			this.lvwWorklog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvwWorklog.BackColor = System.Drawing.SystemColors.Window;
			this.lvwWorklog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvwWorklog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Datetime,
            this.User,
            this.Source,
            this.Description});
			this.lvwWorklog.FullRowSelect = true;
			this.lvwWorklog.Location = new System.Drawing.Point(3, 36);
			this.lvwWorklog.Name = "lvwWorklog";
			this.lvwWorklog.Size = new System.Drawing.Size(543, 345);
			this.lvwWorklog.TabIndex = 0;
			this.lvwWorklog.UseCompatibleStateImageBehavior = false;
			this.lvwWorklog.View = System.Windows.Forms.View.Details;
			// 
			// Datetime
			// 
			this.Datetime.Text = "时间";
			this.Datetime.Width = 150;
			// 
			// User
			// 
			this.User.Text = "用户";
			this.User.Width = 80;
			// 
			// Source
			// 
			this.Source.Text = "源";
			this.Source.Width = 62;
			// 
			// Description
			// 
			this.Description.Text = "描述";
			this.Description.Width = 267;
			// 
			// ToolBar
			// 
			this.ToolBar.AutoSize = false;
			this.ToolBar.BackColor = System.Drawing.Color.Transparent;
			this.ToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.btnClear});
			this.ToolBar.Location = new System.Drawing.Point(0, 0);
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ToolBar.Size = new System.Drawing.Size(549, 33);
			this.ToolBar.Stretch = true;
			this.ToolBar.TabIndex = 6;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(16, 30);
			this.toolStripLabel1.Text = "   ";
			// 
			// btnClear
			// 
			this.btnClear.Image = ((System.Drawing.Image)(resources.GetObject("btnClear.Image")));
			this.btnClear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(51, 30);
			this.btnClear.Text = "清除";
			// 
			// pnlWorklog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ToolBar);
			this.Controls.Add(this.lvwWorklog);
			this.Name = "pnlWorklog";
			this.Size = new System.Drawing.Size(549, 414);
			this.Load += new System.EventHandler(this.UserControl_Load);
			this.ToolBar.ResumeLayout(false);
			this.ToolBar.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
#pragma warning restore 1591
