/*
 * Edits one department record: assigning Current binds the entity to the name box, manager combo,
 * child panels and statistics list, and takes a snapshot copy to compare against. Every edit
 * writes straight into _Current and calls UpdateUI, which enables the save button only when Valid
 * passes and Dirty finds a difference from the snapshot or the _Dirty flag is set. Save sends
 * _Current through Client.Global.Execute with a Save command and raises Execute on success. The
 * three save actions then close the control, rebind the returned entity, or ask the service for a
 * new record. Event handlers are wired in UserControl_Load, and most of them return early while
 * _Current is null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infrastructure;
using UI.Win.Forms.Panels;
using UI.Win.Forms.Popup;
using CommandType = Infrastructure.CommandType;

namespace UI.Win.Forms
{
    /// <summary>
    /// 部门资料: creates or edits one System.Entity.Organization.General (name, manager and the
    /// limits on the 条件设置 page).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityOrganization : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// Holds the record being edited, including unsaved edits, because the input handlers write
        /// into it directly rather than into a buffer.
        /// </summary>
        private System.Entity.Organization.General _Current;
        /// <summary>
        /// Snapshot taken when Current is assigned; Dirty compares against it field by field, and
        /// Valid reports false while it is null.
        /// </summary>
        private System.Entity.Organization.General _Original;
        /// <summary>
        /// Covers changes that the field comparison in Dirty cannot see, such as visibility edits;
        /// assigning Current clears it.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// 正在录入(负责人)
        /// </summary>
        private bool _Typing;
        /// <summary>
        /// 不能保存的原因，显示在工具栏上
        /// </summary>
        private string _Warning = string.Empty;

        /// <summary>
        /// Created once and reused; the Current setter re-parents and rebinds them each time a
        /// record is assigned.
        /// </summary>
        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly UI.Win.Forms.Panels.Organization.Term _pgTerm = new UI.Win.Forms.Panels.Organization.Term();
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        /// <summary>
        /// These tab pages are added to tabLayout only when their menu item is clicked, and their
        /// panels are attached only when the page is selected.
        /// </summary>
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityOrganization()
        {
            InitializeComponent();
        }

        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void _pgTerm_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            // Visibility changes are not among the fields Dirty compares, so this flag is what
            // enables the save button for them.
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Properties 设置与读取

        public System.Entity.Organization.General Current
        {
            get { return _Current; }
            set
            {
                // value must not be null, because the next line reads its Manager.
                _Current = value;
                // The service saves Manager.ID, so a department without a manager gets an empty one.
                if (_Current.Manager == null) _Current.Manager = new System.Entity.Employee.General(string.Empty);
                // The copy shares Manager; choosing another replaces the reference, which Dirty sees.
                _Original = _Current.Copy();
                _Dirty = false;
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Removing the handler before adding it keeps exactly one subscription when
                // Current is assigned again, for example after miSave.
                _pgEntity.AutoValidateChanged -= _pgEntity_AutoValidateChanged;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                _pgTerm.Parent = pgTerm;
                _pgTerm.Dock = DockStyle.Fill;
                _pgTerm.Entity = _Current;
                _pgTerm.AutoValidateChanged -= _pgTerm_AutoValidateChanged;
                _pgTerm.AutoValidateChanged += _pgTerm_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // Once Load has wired the handlers, these assignments raise TextChanged, which
                // writes the trimmed name back and may clear the manager.
                txtName.Text = _Current.Name;
                cboManager.Text = _Current.Manager.Name;

                // Cleared first so that rebinding after a save does not add the six rows twice;
                // each row holds a caption and one sub-item with the value's ToString text.
                lvwStatistics.Items.Clear();
                lvwStatistics.Items.Add("库存").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Inventory.ToString();
                lvwStatistics.Items.Add("应收").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AR.ToString();
                lvwStatistics.Items.Add("应付").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AP.ToString();
                lvwStatistics.Items.Add("采购").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Purchase.ToString();
                lvwStatistics.Items.Add("销售").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Sale.ToString();
                lvwStatistics.Items.Add("成本").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Cost.ToString();
                // Runs last so the toolbar reflects the snapshot and flag that were just reset.
                UpdateUI();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Evaluating this getter has a side effect: it resets _Warning and sets it again when the
        /// name is empty, and callers read _Warning right afterwards. The name is the only field
        /// checked.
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
                    _Warning = "请输入部门名称";
                    return false;
                }
                return true;
            }
        }

        public bool Dirty
        {
            get
            {
                // The explicit _Dirty flag wins first; otherwise any listed field differing from
                // the snapshot makes the record dirty. This reads _Current and _Original without
                // null checks, so it needs Current to have been set.
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.Manager != _Original.Manager) return true;
                if (_Current.AR_MAX != _Original.AR_MAX) return true;
                if (_Current.AP_MAX != _Original.AP_MAX) return true;
                if (_Current.AFC_MAX != _Original.AFC_MAX) return true;
                if (_Current.PTS_MAX != _Original.PTS_MAX) return true;
                if (_Current.RP_MAX != _Original.RP_MAX) return true;
                if (_Current.IRP_MAX != _Original.IRP_MAX) return true;
                if (_Current.Inventory_MIN != _Original.Inventory_MIN) return true;
                if (_Current.Inventory_MAX != _Original.Inventory_MAX) return true;
                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;
                return false;
            }
            set
            {
                // Setting the flag refreshes the toolbar, but setting it to false cannot hide a
                // field that differs from the snapshot.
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
            // Valid runs before Dirty in the next line, which matters twice: it refreshes _Warning
            // before lblInfo shows it, and when it is false the && skips Dirty.
            if (_Current == null) return;
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            lblInfo.Text = _Warning;
            //显示实体的文字描述
            lblCaption.Text = "部门资料";
            //缺省情况下隐藏关联操作的按钮
            btnAction.Visible = false;
            // A negative Dirty value marks a record not yet stored, which gets the 新建 caption with
            // the statistics and action button left as designed; a stored record gets 编辑 and shows
            // them. btnAction is hidden again on every call before this check.
            if (_Current.Dirty < 0)
            {
                lblCaption.Text = "新建 - " + lblCaption.Text;
            }
            else
            {
                lblCaption.Text = "编辑 - " + lblCaption.Text;
                lblStatistics.Visible = true;
                lvwStatistics.Visible = true;
                btnAction.Visible = true;
            }
        }

        /// <summary>
        /// Handlers are attached here rather than in the constructor, so a Current assigned before
        /// Load fills the controls without triggering the edit handlers.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            //建立事件联结
            btnSave.MouseHover += btnSave_MouseHover;
            btnSave.ButtonClick += btnSave_ButtonClick;
            miSave.Click += miSave_Click;
            miSaveAndNew.Click += miSaveAndNew_Click;
            btnClose.Click += btnClose_Click;
            txtName.TextChanged += txtName_TextChanged;
            // A one-pixel list hides the native items so the popup selector takes their place.
            cboManager.DropDownHeight = 1;
            cboManager.Click += cboManager_Click;
            cboManager.KeyDown += cboManager_KeyDown;
            cboManager.KeyUp += cboManager_KeyUp;
            cboManager.TextChanged += cboManager_TextChanged;
            //事件
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;
            tabLayout.Selected += tabLayout_Selected;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // Trimming stores "  Sales " as "Sales", and text of only spaces becomes an empty name
            // that Valid rejects with a warning.
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }

        #region 负责人

        private void cboManager_Click(object sender, EventArgs e)
        {
            // A click opens the popup only while the one-pixel list is open, which happens after
            // typing or a click on the arrow.
            if (cboManager.DroppedDown) ShowManagerSelector();
        }

        private void cboManager_KeyDown(object sender, KeyEventArgs e)
        {
            // _Typing is true only between a key's down and up events, so only keyboard edits open
            // the drop-down in cboManager_TextChanged; text set by code does not.
            _Typing = true;
        }

        private void cboManager_KeyUp(object sender, KeyEventArgs e)
        {
            _Typing = false;
        }

        private void cboManager_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // Clearing the text clears the manager.
            if (string.IsNullOrEmpty(cboManager.Text.Trim()) && !string.IsNullOrEmpty(_Current.Manager.ID))
            {
                _Current.Manager = new System.Entity.Employee.General(string.Empty);
                UpdateUI();
            }
            // Opening the one-pixel list here makes the next click on the combo open the selector.
            if (_Typing) cboManager.DroppedDown = true;
        }

        private void ShowManagerSelector()
        {
            // The height is set again before every popup, keeping the native list hidden.
            cboManager.DropDownHeight = 1;
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisEmployee), cboManager.Text.Trim(), false);
            // The popup's right edge lines up with the combo's right edge, and its top sits below
            // the combo plus the panel and tab offsets and 40 pixels. Example: with a combo Left
            // of 100, a combo Width of 200 and a selector Width of 350, X is shifted by -50.
            Point p = PointToScreen(new Point(Left, Top));
            p.X += cboManager.Left + cboManager.Width - selector.Width;
            p.Y += cboManager.Top + cboManager.Height + pnlLayout.Top + tabLayout.Top + 40;
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                // Only items whose Tag is exactly Employee.General count; if several are selected,
                // the last one becomes the manager. The popup closes even when nothing matched.
                foreach (ListViewItem item in selected)
                {
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        System.Entity.Employee.General employee = (System.Entity.Employee.General)item.Tag;
                        _Current.Manager = employee;
                        // Setting the text raises TextChanged, but _Typing is false here, so the
                        // drop-down stays closed.
                        cboManager.Text = employee.Name;
                        UpdateUI();
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        #endregion

        #region 扩展操作按钮菜单

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The Contains check keeps repeated clicks from adding the page a second time;
            // selecting the tab then attaches its panel through tabLayout_Selected.
            if (!tabLayout.TabPages.Contains(pgVisibility))
                tabLayout.TabPages.Add(pgVisibility);
            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            tabLayout.SelectedTab = pgVisibility;
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgWorklog))
                tabLayout.TabPages.Add(pgWorklog);
            pgWorklog.BackColor = SystemColors.Window;
            pgWorklog.Text = "日志";
            tabLayout.SelectedTab = pgWorklog;
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // The panel is rebound on every selection, so it always shows the current _Current,
            // including a record that was rebound after saving.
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
            // Hovering opens the split button's menu, which exposes miSave and miSaveAndNew.
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Only a successful save closes the control; on failure it stays open with the
                // message that Save has shown.
                if (Save().Result == CommandResult.Success)
                {
                    Dispose();
                }
            }
            catch
            {
            }
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                var context = Save();
                if (context.Result == CommandResult.Success)
                {
                    // Rebinding through Current resets the snapshot, the flag and the statistics;
                    // if the service returned no General entity, the edited object is bound again.
                    Current = (context.Entity as System.Entity.Organization.General) ?? _Current;
                }
            }
            catch
            {
            }
        }

        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {
                    //新建一个新的实体对象，继承上一个实体的上级
                    var entity = new System.Entity.Organization.General();
                    // The new record is returned in context.Data, not in Entity as with the save
                    // result.
                    entity.ID = _Current.Parent;
                    var context = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.Organization.Handler(),
                        Command = CommandType.New,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    context = Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        Current = context.Data as System.Entity.Organization.General;
                    }
                    else
                        Program.ShowException(context.Exception);
                }
            }
            catch
            {
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without any Dirty check, so unsaved edits are discarded.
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
            // When validation fails, the service is never called; the caller gets a context whose
            // Result is Failure and the warning is shown.
            var context = new Context();
            if (!Valid)
            {
                lblInfo.Text = _Warning;
                context.Result = CommandResult.Failure;
                return context;
            }
            try
            {
                context.ActiveHandler = new Client.Entity.Organization.Handler();
                context.Command = CommandType.Save;
                context.Entity = _Current;
                // The service returns the context that is used from here on, so Result, Entity and
                // Exception come from the call.
                context = Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // Notifies the host with the saved context, for example so that a new record
                    // appears in its list.
                    if (Execute != null) Execute(context);
                }
                else
                    Program.ShowException(context.Exception);
            }
            catch
            {
            }
            // Returns the service's context on a normal path; if the call throws, the context
            // built before the call is returned.
            return context;
        }

        #endregion

        #endregion
    }
}
