/*
 * Edits one task in a tabbed control and saves it through the client command pipeline. Setting
 * Current binds a task: it takes a snapshot, attaches the system panel and fills the controls. The
 * change handlers wired in Load then write each edit straight back into that same task object.
 * Dirty compares the task with the snapshot, and UpdateUI turns that into the Save button state
 * and the caption. Save sends a Save command; on success it resets the snapshot and raises
 * Execute.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Client;
using Infrastructure;

namespace UI.Win.Forms
{
    /// <summary>
    /// 任务: the editor of a task (System.Entity.Task.General), opened from the OA → 任务 folder.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class EntityTask : UserControl
    {
        #region "Field"

        #region "Panel"

        /// <summary>
        /// The system, log and visibility panels are created once; the log and visibility pages
        /// join the tab control when their menu item is first chosen.
        /// </summary>
        private global::UI.Win.Forms.Panels.pnlEntity _pgEntity = new global::UI.Win.Forms.Panels.pnlEntity();
        private global::UI.Win.Forms.Panels.pnlWorklog _pgWorklog = new global::UI.Win.Forms.Panels.pnlWorklog();
        private TabPage pgWorklog = new TabPage();
        private global::UI.Win.Forms.Panels.pnlVisibility _pgVisibility = new global::UI.Win.Forms.Panels.pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region "Data"

        /// <summary>
        /// _Original is the snapshot taken when Current is set (and after a save); Dirty compares
        /// field by field against it.
        /// </summary>
        private System.Entity.Task.General _Current;
        private System.Entity.Task.General _Original;

        #endregion

        #region "State"

        /// <summary>
        /// Changes the field comparison cannot see, such as edits in the visibility panel.
        /// </summary>
        private bool _Dirty = false;

        #endregion

        #endregion

        #region "Construct"

        public EntityTask()
        {
            InitializeComponent();
        }

        #endregion

        #region "Interface"

        /// <summary>
        /// Raised only after a successful save, with the context returned by that save.
        /// </summary>
        public event global::Client.Interface.ExecuteEventHandler Execute;

        /// <summary>
        /// The setter expects a non-null task, because Copy is called on it right away. It may be
        /// assigned again on a live editor, as save-and-new does.
        /// </summary>
        public System.Entity.Task.General Current
        {
            get
            {
                return this._Current;
            }
            set
            {
                this._Current = value;
                // The snapshot is taken before the controls are filled, so any value a change
                // handler writes back is measured against the task as it was passed in. For
                // example, a Name of " A " comes back trimmed as "A", and Dirty then reports true.
                this._Original = this._Current.Copy();
                // Clears the flag that a previous task's visibility edits may have left set.
                this._Dirty = false;
                this._pgEntity.Parent = (Control)this.pgSystem;
                this._pgEntity.Dock = DockStyle.Fill;
                this._pgEntity.EntityData = this._Current;
                // Removing each handler before adding it keeps exactly one subscription per panel,
                // however often Current is assigned.
                this._pgEntity.AutoValidateChanged -= this._pgEntity_AutoValidateChanged;
                this._pgEntity.AutoValidateChanged += this._pgEntity_AutoValidateChanged;
                this._pgVisibility.AutoValidateChanged -= this._pgVisibility_AutoValidateChanged;
                this._pgVisibility.AutoValidateChanged += this._pgVisibility_AutoValidateChanged;
                // After Load each assignment runs its change handler, which writes the same value
                // back into _Current.
                this.txtName.Text = this._Current.Name;
                this.dtpBeginDate.Value = this._Current.BeginDate;
                this.dtpEndDate.Value = this._Current.EndDate;
                this.cboStatus.Text = this._Current.Status;
                this.cboPrior.Text = this._Current.Prior;
                this.cboProgress.Text = this._Current.Progress;
                this.chkPrivate.Checked = this._Current.Private;
                this.chkChecked.Checked = this._Current.Checked;
                this.txtContent.Text = this._Current.Content;
                // Called once here because the write-back handlers are not wired when Current is
                // set before Load.
                UpdateUI();
            }
        }

        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Visibility edits do not change any field that Dirty compares, so the flag is set
        /// explicitly.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            this._Dirty = true;
            UpdateUI();
        }

        #endregion

        #region "Method"

        /// <summary>
        /// A whitespace-only name counts as empty, because txtName_TextChanged stores the trimmed
        /// text.
        /// </summary>
        private bool Valid
        {
            get
            {
                if (_Original == null || _Current == null)
                { return false; }
                if (string.IsNullOrEmpty(_Current.Name))
                { return false; }
                return true;
            }
        }

        /// <summary>
        /// The getter expects Current to be set; UpdateUI checks for null before it reads this.
        /// </summary>
        public bool Dirty
        {
            get
            {
                // The explicit flag is checked first; after that, the first field that differs
                // from the snapshot ends the check.
                if (this._Dirty)
                { return true; }
                if (this._Current.Name != this._Original.Name)
                { return true; }
                if (this._Current.BeginDate != this._Original.BeginDate)
                { return true; }
                if (this._Current.EndDate != this._Original.EndDate)
                { return true; }
                if (this._Current.Status != this._Original.Status)
                { return true; }
                if (this._Current.Prior != this._Original.Prior)
                { return true; }
                if (this._Current.Progress != this._Original.Progress)
                { return true; }
                if (this._Current.Private != this._Original.Private)
                { return true; }
                if (this._Current.Checked != this._Original.Checked)
                { return true; }
                if (this._Current.Content != this._Original.Content)
                { return true; }
                // Description is compared even though no control in this editor writes it.
                if (this._Current.Description != this._Original.Description)
                { return true; }
                return false;
            }
            set
            {
                // Lets a caller force or clear the extra flag; UpdateUI runs so the Save button
                // follows at once.
                this._Dirty = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Runs after every edit, so it must stay cheap.
        /// </summary>
        private void UpdateUI()
        {
            if (this._Current == null)
            { return; }
            // Save is enabled only for a named task that has changed since the last snapshot, so a
            // task saved without further edits disables it.
            btnSave.Enabled = Valid && Dirty;
            // The caption is rebuilt from the bare title on every call, so the prefixes never pile
            // up.
            lblCaption.Text = "任务";
            btnAction.Visible = false;
            // Dirty -1 is a task not saved yet: the related actions (log, visibility) are for
            // stored tasks only.
            if (this._Current.Dirty == System.Entity.Dirty.New)
            { lblCaption.Text = "新建 - " + lblCaption.Text; }
            else
            {
                lblCaption.Text = "编辑 - " + lblCaption.Text;
                btnAction.Visible = true;
            }
        }

        /// <summary>
        /// Callers decide what happens next from Result: close, refresh or create another task.
        /// Errors are shown here, so callers only check for success.
        /// </summary>
        private Context Save()
        {
            Context objContext = new Context();
            try
            {
                objContext.ActiveHandler = new Client.Entity.Task.Handler();
                objContext.Command = CommandType.Save;
                // The live object is sent, the same one the controls and panels write into.
                objContext.Entity = this.Current;
                objContext = Client.Global.Execute(objContext);
                if (objContext.Result == CommandResult.Success)
                {
                    // Stored now (through the service the saved copy is another object): the
                    // next save updates it, and the snapshot starts again.
                    this._Current.Dirty = 0;
                    this._Original = this._Current.Copy();
                    this._Dirty = false;
                    // Listeners are told only after the snapshot is reset, so they see an editor
                    // that is no longer dirty.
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

        #region "Event"

        /// <summary>
        /// The handlers are wired here and not in the constructor, so assigning Current before the
        /// control loads does not trigger the write-back handlers.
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
            this.dtpBeginDate.ValueChanged += this.dtpBeginDate_ValueChanged;
            this.dtpEndDate.ValueChanged += this.dtpEndDate_ValueChanged;
            this.cboStatus.TextChanged += this.cboStatus_TextChanged;
            this.cboPrior.TextChanged += this.cboPrior_TextChanged;
            this.cboProgress.TextChanged += this.cboProgress_TextChanged;
            this.chkPrivate.CheckStateChanged += this.chkPrivate_CheckStateChanged;
            this.chkChecked.CheckStateChanged += this.chkChecked_CheckStateChanged;
            this.txtContent.TextChanged += this.txtContent_TextChanged;
            this.mnuLog.Click += this.mnuLog_Click;
            this.mnuVisibility.Click += this.mnuVisibility_Click;
            this.tabLayout.Selected += this.tabLayout_Selected;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            _Current.Name = this.txtName.Text.Trim();
            UpdateUI();
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            // Only the date part is kept, so any time of day on the picker is dropped.
            _Current.BeginDate = this.dtpBeginDate.Value.Date;
            UpdateUI();
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            _Current.EndDate = this.dtpEndDate.Value.Date;
            UpdateUI();
        }

        private void cboStatus_TextChanged(object sender, EventArgs e)
        {
            _Current.Status = this.cboStatus.Text.Trim();
            UpdateUI();
        }

        private void cboPrior_TextChanged(object sender, EventArgs e)
        {
            _Current.Prior = this.cboPrior.Text.Trim();
            UpdateUI();
        }

        private void cboProgress_TextChanged(object sender, EventArgs e)
        {
            _Current.Progress = this.cboProgress.Text.Trim();
            UpdateUI();
        }

        private void chkPrivate_CheckStateChanged(object sender, EventArgs e)
        {
            _Current.Private = this.chkPrivate.Checked;
            UpdateUI();
        }

        private void chkChecked_CheckStateChanged(object sender, EventArgs e)
        {
            _Current.Checked = this.chkChecked.Checked;
            UpdateUI();
        }

        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            // Unlike the name and combo fields, the content is stored untrimmed.
            _Current.Content = this.txtContent.Text;
            UpdateUI();
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            // The Contains check keeps repeated clicks from adding the same page twice.
            if (!this.tabLayout.TabPages.Contains(this.pgWorklog))
            { this.tabLayout.TabPages.Add(this.pgWorklog); }
            this.pgWorklog.BackColor = SystemColors.Window;
            this.pgWorklog.Text = "日志";
            // Selecting the page raises tabLayout_Selected, which docks the panel and hands it the
            // task.
            this.tabLayout.SelectedTab = this.pgWorklog;
        }

        /// <summary>
        /// Follows the same pattern as mnuLog_Click, but for the visibility page.
        /// </summary>
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            if (!this.tabLayout.TabPages.Contains(this.pgVisibility))
            { this.tabLayout.TabPages.Add(this.pgVisibility); }
            this.pgVisibility.BackColor = SystemColors.Window;
            this.pgVisibility.Text = "指定用户可见";
            this.tabLayout.SelectedTab = this.pgVisibility;
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // The panels follow the task Current holds now (also after save-and-new).
            if (this.tabLayout.SelectedTab == this.pgWorklog)
            {
                _pgWorklog.Parent = this.pgWorklog;
                _pgWorklog.Dock = DockStyle.Fill;
                _pgWorklog.EntityData = this._Current;
            }
            if (this.tabLayout.SelectedTab == this.pgVisibility)
            {
                _pgVisibility.Parent = this.pgVisibility;
                _pgVisibility.Dock = DockStyle.Fill;
                _pgVisibility.EntityData = this._Current;
            }
        }

        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            // Opening the drop-down on hover exposes the save-without-close and save-and-new
            // items.
            this.btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            // On failure the editor stays open; Save has shown the error.
            if (Save().Result == CommandResult.Success)
            { this.Dispose(); }
        }

        /// <summary>
        /// After a successful save, UpdateUI switches the caption to edit mode, shows the related
        /// actions and disables Save, because the snapshot now matches the task.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            if (Save().Result == CommandResult.Success)
            { UpdateUI(); }
        }

        /// <summary>
        /// The current task is saved first; a new task is requested only if that save succeeds.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            if (Save().Result != CommandResult.Success)
            { return; }
            // 产生一个新的任务
            Context objNewContext = new Context();
            objNewContext.ActiveHandler = new Client.Entity.Task.Handler();
            objNewContext.Command = CommandType.Create;
            // The new task is seeded with the current task's Parent as its ID, so it is created
            // under the same parent.
            objNewContext.Entity = new System.Entity.Task.General { ID = this._Current.Parent };
            objNewContext.Parameter = false;
            objNewContext = Client.Global.Execute(objNewContext);
            if (objNewContext.Result == CommandResult.Success)
            {
                // Assigning Current re-runs the whole binding: a new snapshot, a cleared flag, the
                // panels re-bound and the controls refilled. Because Load has already run, the
                // refill fires the write-back handlers.
                this.Current = objNewContext.Data as System.Entity.Task.General;
            }
            else
            {
                Program.ShowException(objNewContext.Exception);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without comparing against the snapshot, so unsaved edits are discarded
            // without a prompt.
            this.Dispose();
        }

        #endregion
    }
}
