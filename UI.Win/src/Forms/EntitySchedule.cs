/*
 * Edits one schedule entry inside a user control. Assigning Current stores the entity, keeps a
 * copy as the baseline for change detection, binds the entity panel to the system tab and fills
 * the general-tab controls. Control handlers, which are attached in UserControl_Load, write each
 * edit straight into the current entity and then call UpdateUI. UpdateUI enables Save only when
 * the entry is valid and differs from the baseline. The log and visibility tabs are added on
 * demand from the action menu. Save sends a Save command through Client.Global.Execute; each
 * toolbar action then closes the control, keeps it open, or loads a newly constructed entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Entity;
using System.Linq;
using System.Windows.Forms;
using Client;
using Infrastructure;
using UI.Win.Forms.Panels;
using global::UI.Win.Controls.TabControl;

namespace UI.Win.Forms
{
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	public partial class EntitySchedule : UserControl
	{
		#region "Field"

		#region "Panel"

		/// <summary>
		/// Entity panel shown on the system tab; it is re-parented and rebound every time Current
		/// is assigned.
		/// </summary>
		private global::UI.Win.Forms.Panels.pnlEntity _pgEntity = new global::UI.Win.Forms.Panels.pnlEntity();
		private global::UI.Win.Forms.Panels.pnlWorklog _pgWorklog = new global::UI.Win.Forms.Panels.pnlWorklog();
		/// <summary>
		/// Not part of tabLayout until mnuLog is clicked; the visibility page below works the same
		/// way through mnuVisibility.
		/// </summary>
		private TabPage pgWorklog = new TabPage();
		private global::UI.Win.Forms.Panels.pnlVisibility _pgVisibility = new global::UI.Win.Forms.Panels.pnlVisibility();
		private TabPage pgVisibility = new TabPage();

		#endregion

		#region "Data"

		/// <summary>
		/// The entity being edited; the change handlers modify it in place.
		/// </summary>
		private System.Entity.Schedule.General _Current;
		/// <summary>
		/// Copy taken when Current is assigned; Dirty compares fields against it.
		/// </summary>
		private System.Entity.Schedule.General _Original;

		#endregion

		#region "State"

		/// <summary>
		/// Forces Dirty to report true even when every compared field matches; it is set by
		/// visibility panel changes and by the Dirty setter.
		/// </summary>
		private bool _Dirty = false;

		#endregion

		#endregion

		#region "Construct"

		public EntitySchedule()
		{
			InitializeComponent();
		}

		#endregion

		#region "Interface"

		private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		/// <summary>
		/// Raised by Save with the result context, and only after a successful save.
		/// </summary>
		public event global::Client.Interface.ExecuteEventHandler Execute;

		public System.Entity.Schedule.General Current
		{
			get
			{
				return this._Current;
			}
			set
			{
				this._Current = value;
				// The value must not be null, because Copy is called on it.
				this._Original = this._Current.Copy() as System.Entity.Schedule.General;
				this._pgEntity.Parent = (Control)this.pgSystem;
				this._pgEntity.Dock = DockStyle.Fill;
				_pgEntity.EntityData = this.Current;
				this._pgEntity.AutoValidateChanged += this._pgEntity_AutoValidateChanged;
				// Removing the handler before adding it keeps a single subscription across
				// repeated assignments, such as after save-and-new.
				this._pgVisibility.AutoValidateChanged -= this._pgVisibility_AutoValidateChanged;
				this._pgVisibility.AutoValidateChanged += this._pgVisibility_AutoValidateChanged;
				this.txtName.Text = this._Current.Name;
				this.dtpDate.Value = this._Current.Date;
				// The begin and end times are shown as integer text; the combo handlers parse it
				// back with int.TryParse.
				this.cboBeginTime.Text = this._Current.BeginTime.ToString();
				this.cboEndTime.Text = this._Current.EndTime.ToString();
				this.chkPrivate.Checked = this._Current.Private;
				this.txtContent.Text = this._Current.Content;
			}
		}

		/// <summary>
		/// Visibility settings are not among the fields Dirty compares, so the change is recorded
		/// in the flag instead.
		/// </summary>
		private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
		{
			this._Dirty = true;
			UpdateUI();
		}

		#endregion

		#region "Method"

		private bool Valid
		{
			get
			{
				// The non-short-circuit | evaluates both null checks.
				if (_Original == null | _Current == null)
				{ return false; }
				if (string.IsNullOrEmpty(_Current.Name))
				{ return false; }
				return true;
			}
		}

		public bool Dirty
		{
			get
			{
				if (this._Dirty)
				{ return true; }
				if (this._Current.Name != this._Original.Name)
				{ return true; }
				if (this._Current.Date != this._Original.Date)
				{ return true; }
				if (this._Current.BeginTime != this._Original.BeginTime)
				{ return true; }
				if (this._Current.EndTime != this._Original.EndTime)
				{ return true; }
				if (this._Current.Private != this._Original.Private)
				{ return true; }
				if (this._Current.Content != this._Original.Content)
				{ return true; }
				if (this._Current.Namespace != this._Original.Namespace)
				{ return true; }
				if (this._Current.Index != this._Original.Index)
				{ return true; }
				if (this._Current.Dirty != this._Original.Dirty)
				{ return true; }
				if (this._Current.Locked != this._Original.Locked)
				{ return true; }
				if (this._Current.Enable != this._Original.Enable)
				{ return true; }
				if (this._Current.Description != this._Original.Description)
				{ return true; }
				return false;
			}
			// Setting the flag also refreshes the Save button and the caption.
			set
			{
				this._Dirty = value;
				UpdateUI();
			}
		}

		private void UpdateUI()
		{
			// && evaluates Dirty only when Valid has passed, and Valid has already null-checked
			// both entities that Dirty dereferences.
			btnSave.Enabled = Valid && Dirty;
			lblCaption.Text = "日程安排";
			btnAction.Visible = false;
			// A new entity gets the caption "新建 - 日程安排" and the action menu stays hidden; any
			// other state gets "编辑 - " and the menu is shown.
			if (this._Current.Dirty == System.Entity.Dirty.New)
			{ lblCaption.Text = "新建 - " + lblCaption.Text; }
			else
			{
				{
					lblCaption.Text = "编辑 - " + lblCaption.Text;
					btnAction.Visible = true;
				}
			}
		}

		#endregion

		#region "Event"

		private void txtName_TextChanged(System.Object sender, System.EventArgs e)
		{
			// The text is trimmed, so a name of only spaces becomes empty and fails Valid.
			_Current.Name = this.txtName.Text.Trim();
			UpdateUI();
		}

		/// <summary>
		/// Handlers are attached here, so control changes made by the Current setter before the
		/// control loads do not write back into the entity.
		/// </summary>
		private void UserControl_Load(object sender, EventArgs e)
		{
			btnAction.Image = global::IconResources.GetBitmapCommon(global::IconResources.Icons.Action);
			btnSave.Image = global::IconResources.GetBitmapCommon(global::IconResources.Icons.Save);
			btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.btnSave.MouseHover += this.btnSave_MouseHover;
			this.btnSave.ButtonClick += this.btnSave_ButtonClick;
			this.miSave.Click += this.miSave_Click;
			this.miSaveAndNew.Click += this.miSaveAndNew_Click;
			this.btnClose.Click += this.btnClose_Click;
			this.txtName.TextChanged += this.txtName_TextChanged;
			this.dtpDate.ValueChanged += this.dtpDate_ValueChanged;
			this.cboBeginTime.TextChanged += this.cboBeginTime_TextChanged;
			this.cboEndTime.TextChanged += this.cboEndTime_TextChanged;
			this.chkPrivate.CheckStateChanged += this.chkPrivate_CheckStateChanged;
			this.txtContent.TextChanged += this.txtContent_TextChanged;
			this.mnuLog.Click += this.mnuLog_Click;
			this.mnuVisibility.Click += mnuVisibility_Click;
			this.tabLayout.Selected += this.tabLayout_Selected;
		}

		private void mnuVisibility_Click(object sender, EventArgs e)
		{
			// The Contains check keeps repeated clicks from adding the page twice.
			if (!this.tabLayout.TabPages.Contains(this.pgVisibility))
			{ this.tabLayout.TabPages.Add(this.pgVisibility); }
			this.pgVisibility.BackColor = SystemColors.Window;
			this.pgVisibility.Text = "指定用户可见";
			this.tabLayout.SelectedTab = this.pgVisibility;
		}

		private void tabLayout_Selected(object sender, TabControlEventArgs e)
		{
			// The panels are rebound on each selection, so they always receive the entity
			// currently being edited.
			if (this.tabLayout.SelectedTab == this.pgWorklog)
			{
				_pgWorklog.Parent = this.pgWorklog;
				_pgWorklog.Dock = DockStyle.Fill;
				_pgWorklog.EntityData = this._Current;
			}
			if (this.tabLayout.SelectedTab == this.pgVisibility)
			{
				_pgVisibility.Parent = pgVisibility;
				_pgVisibility.Dock = DockStyle.Fill;
				_pgVisibility.EntityData = this._Current;
			}
		}

		private void mnuLog_Click(object sender, EventArgs e)
		{
			if (!this.tabLayout.TabPages.Contains(this.pgWorklog))
			{ this.tabLayout.TabPages.Add(this.pgWorklog); }
			this.pgWorklog.BackColor = SystemColors.Window;
			this.pgWorklog.Text = "日志";
			this.tabLayout.SelectedTab = this.pgWorklog;
		}

		private void txtContent_TextChanged(object sender, EventArgs e)
		{
			this._Current.Content = this.txtContent.Text;
			UpdateUI();
		}

		private void chkPrivate_CheckStateChanged(object sender, EventArgs e)
		{
			_Current.Private = this.chkPrivate.Checked;
			UpdateUI();
		}

		private void cboEndTime_TextChanged(object sender, EventArgs e)
		{
			int intEndTime;
			// Non-numeric text leaves EndTime unchanged, but the UI is still refreshed.
			if (int.TryParse(this.cboEndTime.Text, out intEndTime))
			{ _Current.EndTime = intEndTime; }
			UpdateUI();
		}

		private void cboBeginTime_TextChanged(object sender, EventArgs e)
		{
			int intBeginTime;
			if (int.TryParse(this.cboBeginTime.Text, out intBeginTime))
			{ _Current.BeginTime = intBeginTime; }
			UpdateUI();
		}

		private void dtpDate_ValueChanged(object sender, EventArgs e)
		{
			_Current.Date = this.dtpDate.Value;
			UpdateUI();
		}

		private void btnSave_MouseHover(object sender, EventArgs e)
		{
			// Hovering opens the drop-down so that the save variants are visible.
			this.btnSave.ShowDropDown();
		}

		/// <summary>
		/// On success the control disposes itself; failures were already reported inside Save.
		/// </summary>
		private void btnSave_ButtonClick(object sender, EventArgs e)
		{
			try
			{
				var objContext = Save();
				if (objContext.Result == CommandResult.Success)
				{ this.Dispose(); }
			}
			catch (System.Exception ex)
			{
			}
		}

		/// <summary>
		/// Keeps the editor open; _Original is not retaken, so Dirty keeps comparing against the
		/// copy made when Current was assigned.
		/// </summary>
		private void miSave_Click(object sender, EventArgs e)
		{
			try
			{
				var objContext = Save();
				if (objContext.Result == CommandResult.Success)
				{ UpdateUI(); }
			}
			catch (System.Exception ex)
			{
			}
		}

		private void miSaveAndNew_Click(object sender, EventArgs e)
		{
			try
			{
				var objContext = Save();
				if (objContext.Result == CommandResult.Success)
				{
					// 产生一个新的对象
					var objNewEntity = new System.Entity.Schedule.General();
					// The new entry takes the current entry's Parent as its ID and its type's
					// namespace string; a Construct command with Parameter false then returns the
					// instance.
					objNewEntity.ID = this._Current.Parent;
					objNewEntity.Namespace = objNewEntity.GetType().Namespace.ToString();
					Context objNewContext = new Context();
					objNewContext.Entity = objNewEntity;
					objNewContext.ActiveHandler = new Client.Entity.Schedule.Handler(global::Client.Global.Session);
					objNewContext.Command = CommandType.Construct;
					objNewContext.Parameter = false;
					// 获取实例
					objNewContext = Client.Global.Execute(objNewContext);
					if (objNewContext.Result == CommandResult.Success)
					{
						// "传递数据"
						this.Current = objNewContext.Data as System.Entity.Schedule.General;
						this.UpdateUI();
					}
					else
					{
						Program.ShowException(objNewContext.Exception);
					}
				}
			}
			catch (System.Exception ex)
			{
				Program.ShowException(ex);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Dispose();
		}

		/// <summary>
		/// Always returns a context; if an exception is thrown, it returns the locally built
		/// context rather than one from Execute.
		/// </summary>
		private Context Save()
		{
			Context objContext = new Context();
			try
			{
				objContext.ActiveHandler = new Client.Entity.Schedule.Handler(Client.Global.Session);
				objContext.Command = CommandType.Save;
				objContext.Entity = this.Current;
				objContext = Client.Global.Execute(objContext);
				if (objContext.Result == CommandResult.Success)
				{
					if (this.Execute != null)
					{ this.Execute(objContext); }
				}
				else
				{
					Program.ShowException(objContext.Exception);
				}
			}
			catch (System.Exception ex)
			{
				Program.ShowException(ex);
			}
			return objContext;
		}

		#endregion
	}
}
