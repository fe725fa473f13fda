/*
 * Edits one size record in a tabbed panel with a bottom toolbar. Assigning Current binds the
 * entity, copies it as a baseline and fills the name and code boxes, whose edits are written back,
 * trimmed, into the same entity. Each change runs UpdateUI, which enables Save only when Valid (a
 * non-empty name) and Dirty (a field differs from the baseline or a panel raised the change flag).
 * Save passes the entity to the size handler and raises Execute on success; the save actions then
 * close, rebase on the returned record, or create a blank one. The log and visibility pages are
 * added on demand and bound when selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infrastructure;
using UI.Win.Forms.Panels;
using CommandType = Infrastructure.CommandType;

namespace UI.Win.Forms
{
    /// <summary>
    /// 产品尺寸: creates or edits one System.Entity.Item.Size (name and code).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityItemSize : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// The entity being edited; the text boxes write into it and the same object is handed to
        /// every panel.
        /// </summary>
        private System.Entity.Item.Size _Current;
        /// <summary>
        /// Baseline for Dirty's field comparison; while it is null, Valid returns false.
        /// </summary>
        private System.Entity.Item.Size _Original;
        /// <summary>
        /// Change flag for edits the field comparison misses; set by the visibility panel, cleared
        /// whenever Current is assigned.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// 不能保存的原因，显示在工具栏上
        /// </summary>
        private string _Warning = string.Empty;

        /// <summary>
        /// Placed on pgSystem each time Current is set; the log and visibility panels are placed
        /// only when their page is selected.
        /// </summary>
        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        /// <summary>
        /// Not added to tabLayout until the action menu asks for it.
        /// </summary>
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityItemSize()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only refreshes; the field comparison in Dirty decides whether the edit counts.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Visibility settings are outside Dirty's field list, so the flag is forced on to let Save
        /// enable.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Properties 设置与读取

        /// <summary>
        /// Needs a non-null entity, since Copy is called on it; each assignment resets the baseline
        /// and clears _Dirty.
        /// </summary>
        public System.Entity.Item.Size Current
        {
            get { return _Current; }
            set
            {
                _Current = value;
                // The snapshot is taken before the boxes are filled; filling them runs the
                // TextChanged handlers, which write the trimmed text back into _Current.
                _Original = _Current.Copy();
                _Dirty = false;
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Unsubscribing first keeps exactly one subscription across repeated assignments
                // of Current.
                _pgEntity.AutoValidateChanged -= _pgEntity_AutoValidateChanged;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // Before UserControl_Load runs, no TextChanged handler is attached, so filling the
                // boxes then leaves _Current untouched.
                txtName.Text = _Current.Name;
                txtCode.Text = _Current.Code;
                UpdateUI();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Resets _Warning on each read and sets it when the name is missing, so _Warning reflects
        /// only the latest check. Example: a name of three spaces trims to an empty Name, giving
        /// false and the size warning.
        /// </summary>
        private bool Valid
        {
            get
            {
                _Warning = string.Empty;
                if (_Original == null || _Current == null) return false;
                //名称合法有效性验证
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    _Warning = "请输入尺寸名称";
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True when the flag is set or any compared field differs. Since text is stored trimmed,
        /// changing "XL" to " XL" leaves Name equal and the result false.
        /// </summary>
        public bool Dirty
        {
            get
            {
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.Code != _Original.Code) return true;
                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;
                return false;
            }
            // Clearing the flag does not override the field comparison; a differing field still
            // returns true.
            set
            {
                _Dirty = value;
                UpdateUI();
            }
        }

        #endregion

        #region 以下是私有函数

        /// <summary>
        ///     对界面的控件的可视状态进行更新
        /// </summary>
        private void UpdateUI()
        {
            // No control is touched while no entity is bound, so Dirty, which reads both entities,
            // cannot run before Current is set.
            if (_Current == null) return;
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            // Relies on Valid having just run above, since that is where _Warning is filled or
            // cleared.
            lblInfo.Text = _Warning;
            //显示实体的文字描述
            lblCaption.Text = "产品尺寸";
            //缺省情况下隐藏关联操作的按钮
            btnAction.Visible = false;
            // A negative entity Dirty value gives the create caption, 新建 - 产品尺寸, with the action
            // menu hidden; otherwise the edit caption shows and the menu is offered.
            if (_Current.Dirty < 0)
            {
                lblCaption.Text = "新建 - " + lblCaption.Text;
            }
            else
            {
                lblCaption.Text = "编辑 - " + lblCaption.Text;
                btnAction.Visible = true;
            }
        }

        private void UserControl_Load(object sender, EventArgs e)
        {
            //建立事件联结
            btnSave.MouseHover += btnSave_MouseHover;
            btnSave.ButtonClick += btnSave_ButtonClick;
            miSave.Click += miSave_Click;
            miSaveAndNew.Click += miSaveAndNew_Click;
            btnClose.Click += btnClose_Click;
            txtName.TextChanged += txtName_TextChanged;
            txtCode.TextChanged += txtCode_TextChanged;
            //事件
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;
            tabLayout.Selected += tabLayout_Selected;
        }

        /// <summary>
        /// Stores the trimmed text, so surrounding spaces never reach the entity or the name check.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }

        /// <summary>
        /// Trimmed the same way, but an empty code is allowed because Valid checks only the name.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Code = txtCode.Text.Trim();
            UpdateUI();
        }

        #region 扩展操作按钮菜单

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // Adds the page only once; each click selects it, and tabLayout_Selected then binds
            // the panel.
            if (!tabLayout.TabPages.Contains(pgVisibility))
                tabLayout.TabPages.Add(pgVisibility);
            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            tabLayout.SelectedTab = pgVisibility;
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            // The log page follows the same add-once, then select, pattern.
            if (!tabLayout.TabPages.Contains(pgWorklog))
                tabLayout.TabPages.Add(pgWorklog);
            pgWorklog.BackColor = SystemColors.Window;
            pgWorklog.Text = "日志";
            tabLayout.SelectedTab = pgWorklog;
        }

        /// <summary>
        /// The log and visibility panels are bound when their page is selected.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // Rebinding on every selection hands the panel whatever entity is current at that
            // moment, including one loaded after a save.
            if (tabLayout.SelectedTab == pgWorklog)
            {
                _pgWorklog.Parent = pgWorklog;
                _pgWorklog.Dock = DockStyle.Fill;
                _pgWorklog.EntityData = _Current;
            }
            if (tabLayout.SelectedTab == pgVisibility)
            {
                _pgVisibility.Parent = pgVisibility;
                _pgVisibility.Dock = DockStyle.Fill;
                _pgVisibility.EntityData = _Current;
            }
        }

        #endregion

        #region 工具栏操作

        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            // Opens the drop-down on hover so the extra save items are reachable without clicking
            // the arrow.
            btnSave.ShowDropDown();
        }

        /// <summary>
        ///     按钮单击后执行保存并关闭子窗口
        /// </summary>
        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Disposal happens only after a successful save; otherwise the control stays open
                // with the warning or error shown.
                if (Save().Result == CommandResult.Success)
                {
                    Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///     单击菜单 菜单项  【保存 不关闭本窗口】
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                var context = Save();
                // Assigning Current rebases Dirty on the saved record, falling back to the edited
                // object when the context carries no size, so Save disables until the next edit.
                if (context.Result == CommandResult.Success)
                {
                    // The saved record, as the service returned it, is the new baseline.
                    Current = (context.Entity as System.Entity.Item.Size) ?? _Current;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves, then loads a blank record from the size handler so the next size can be entered
        /// in the same control.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {
                    //新建一个新的实体对象，继承上一个实体的上级
                    var entity = new System.Entity.Item.Size();
                    // The ID of the new entity is taken from the saved record's Parent before
                    // Create is sent.
                    entity.ID = _Current.Parent;
                    var context = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.Item.SizeHandler(),
                        Command = CommandType.Create,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    context = Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        // The created record comes from context.Data rather than context.Entity;
                        // on failure the saved record remains loaded.
                        Current = context.Data as System.Entity.Item.Size;
                    }
                    else
                        Program.ShowException(context.Exception);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Discards any unsaved edits by disposing immediately.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        #endregion

        #region 保存数据

        /// <summary>
        ///     保存数据<br />
        ///     如果保存成功,当前界面的数据对象与数据库中的数据完全一致。
        /// </summary>
        private Context Save()
        {
            // Every path returns a context whose Result the callers check: Failure if validation
            // refuses, otherwise the handler's result.
            var context = new Context();
            if (!Valid)
            {
                // Refused here, with the reason on the toolbar; nothing is sent.
                lblInfo.Text = _Warning;
                context.Result = CommandResult.Failure;
                return context;
            }
            try
            {
                context.ActiveHandler = new Client.Entity.Item.SizeHandler();
                context.Command = CommandType.Save;
                context.Entity = _Current;
                context = Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // Raised only after a successful save, with the context the handler returned.
                    if (Execute != null) Execute(context);
                }
                else
                    Program.ShowException(context.Exception);
            }
            catch
            {
            }
            return context;
        }

        #endregion

        #endregion
    }
}
