/*
 * Edits one user record on a tabbed panel. Setting Current loads the entity, takes a copy as
 * _Original, binds the entity, rights and visibility panels, and fills the fields. Handlers wired
 * in UserControl_Load write each edit straight into _Current and call UpdateUI, which enables
 * saving only when Valid and Dirty both hold. Department, employee and currency come from a popup
 * selector, not from the combo lists. Save merges the rights page into _Current.Registry, runs the
 * Save command through Client.Global.Execute and raises Execute on success; the three save actions
 * then close, reload or start a new record.
 */
using System;
using System.Collections.Generic;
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
    /// 用户资料: creates or edits one System.Entity.User.General (names, password, department,
    /// employee, currency, data scope, and the rights on the 权限 page).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityUser : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// _Current is the object every handler edits in place; _Original is the copy taken when
        /// Current is set, which Dirty compares against.
        /// </summary>
        private System.Entity.User.General _Current;
        private System.Entity.User.General _Original;
        /// <summary>
        /// Marks changes that the field comparison in Dirty cannot see. The rights and visibility
        /// panels set it, and setting Current clears it.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// 正在录入(所属部门、对应职员、默认货币)
        /// </summary>
        private bool _Typing;
        /// <summary>
        /// 不能保存的原因，显示在工具栏上
        /// </summary>
        private string _Warning = string.Empty;

        /// <summary>
        /// These panels are created once and reused. Setting Current only moves them into their
        /// pages and rebinds them.
        /// </summary>
        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly pnlRegistry _pgRegistry = new pnlRegistry();
        /// <summary>
        /// The user's rights, read from and written back to User.Registry.
        /// </summary>
        private Client.Registry.Registry _Registry;
        /// <summary>
        /// The worklog and visibility pages start outside the tab control. The 关联操作 menu adds them,
        /// and tabLayout_Selected fills them.
        /// </summary>
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityUser()
        {
            // InitializeComponent must run first because it creates cboDataScope. Until Current
            // sets it, SelectedIndex stays at -1.
            InitializeComponent();
            // 数据范围: in the order of System.Entity.User.DataScope, whose value is the index.
            cboDataScope.Items.AddRange(new object[] { "全部数据", "本部门及下属部门", "仅本人" });
        }

        /// <summary>
        /// Does not set _Dirty. An edit in the entity panel counts only if it changes one of the
        /// fields that Dirty compares, such as Namespace, Locked or Description.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void _pgRegistry_AutoValidateChanged(object sender, EventArgs e)
        {
            // Rights are not among the fields Dirty compares, so this flag marks their change.
            _Dirty = true;
            UpdateUI();
        }

        /// <summary>
        /// Visibility settings have no field in Dirty's comparison, so this flag records their
        /// change.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Properties 设置与读取

        public System.Entity.User.General Current
        {
            get { return _Current; }
            set
            {
                _Current = value;
                // Precondition: value must not be null, because this line dereferences it. The
                // empty list lets Load and Save's FindAll run on a user without rights.
                if (_Current.Registry == null) _Current.Registry = new List<System.Registry.Record>();
                // The copy is taken before any field is written back, so Dirty measures later
                // edits against the values as loaded.
                _Original = _Current.Copy();
                _Dirty = false;
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Removing before adding keeps exactly one subscription, however often Current is
                // set, for example after 保存不关闭 reloads it.
                _pgEntity.AutoValidateChanged -= _pgEntity_AutoValidateChanged;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                // A record the list lacks keeps its default right.
                _Registry = new Client.Registry.Registry().Load(_Current.Registry);
                _pgRegistry.Parent = pgRegistry;
                _pgRegistry.Dock = DockStyle.Fill;
                _pgRegistry.Editable = true;
                _pgRegistry.Registry = _Registry;
                _pgRegistry.AutoValidateChanged -= _pgRegistry_AutoValidateChanged;
                _pgRegistry.AutoValidateChanged += _pgRegistry_AutoValidateChanged;
                // Filling the rights grid may raise the panel's change signal; that is no edit.
                _Dirty = false;
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // Once UserControl_Load has wired the handlers, each assignment below raises its
                // change handler. The handler writes the value back, trimmed where it trims, and
                // refreshes the UI.
                txtName.Text = _Current.Name;
                txtUserName.Text = _Current.UserName;
                // The password is stored as its MD5 and never shown; typing one replaces it.
                txtPassword.Text = string.Empty;
                // An empty name here makes cbo_TextChanged clear the matching ID as well, if the
                // text actually changes.
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboCurrency.Text = _Current.CurrencyName;
                // The cast assumes DataScope lies within 0 to 2. A larger value makes
                // SelectedIndex throw ArgumentOutOfRangeException.
                cboDataScope.SelectedIndex = (int)_Current.DataScope;
                txtComment.Text = _Current.Comment;
                UpdateUI();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Has a side effect: it resets _Warning and fills it with the first failed rule, which
        /// UpdateUI and Save then display. With both names empty, only "请输入用户名称" is reported. The
        /// stored names are already trimmed, so a name made only of spaces fails.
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
                    _Warning = "请输入用户名称";
                    return false;
                }
                //登录名合法有效性验证
                if (string.IsNullOrEmpty(_Current.UserName))
                {
                    _Warning = "请输入登录名";
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns at the first difference it finds. Registry is not compared, so an edit to the
        /// rights relies on _Dirty. _Current.Dirty here is the entity's own field and is unrelated
        /// to this property.
        /// </summary>
        public bool Dirty
        {
            get
            {
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.UserName != _Original.UserName) return true;
                if (_Current.Password != _Original.Password) return true;
                if (_Current.Organization != _Original.Organization) return true;
                if (_Current.Employee != _Original.Employee) return true;
                if (_Current.Currency != _Original.Currency) return true;
                if (_Current.DataScope != _Original.DataScope) return true;
                if (_Current.Comment != _Original.Comment) return true;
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
                // Lets the host clear or force the flag; the save button refreshes at once.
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
            if (_Current == null) return;
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            lblInfo.Text = _Warning;
            //显示实体的文字描述
            lblCaption.Text = "用户资料";
            //缺省情况下隐藏关联操作的按钮
            btnAction.Visible = false;
            // An entity whose Dirty is below zero gets the caption "新建 - 用户资料" and the action menu
            // stays hidden. Otherwise the caption reads "编辑 - 用户资料" and 关联操作 is shown.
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

        /// <summary>
        /// Handlers are attached here. Values that Current assigns before Load therefore raise none
        /// of them.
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
            txtUserName.TextChanged += txtUserName_TextChanged;
            txtPassword.TextChanged += txtPassword_TextChanged;
            cboDataScope.SelectedIndexChanged += cboDataScope_SelectedIndexChanged;
            txtComment.TextChanged += txtComment_TextChanged;
            // A one-pixel list hides the native items so the popup selector takes their place.
            foreach (ComboBox combo in new ComboBox[] { cboOrganization, cboEmployee, cboCurrency })
            {
                // The popup height is set again in ShowSelector before each popup opens.
                combo.DropDownHeight = 1;
                combo.Click += cbo_Click;
                combo.KeyDown += cbo_KeyDown;
                combo.KeyUp += cbo_KeyUp;
                combo.TextChanged += cbo_TextChanged;
            }
            //事件
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;
            tabLayout.Selected += tabLayout_Selected;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // Only the stored value is trimmed; the box keeps what was typed. "  Tom " is stored
            // as "Tom".
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.UserName = txtUserName.Text.Trim();
            UpdateUI();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // An empty box keeps the stored password; the entity turns a typed one into its MD5.
            _Current.Password = string.IsNullOrEmpty(txtPassword.Text) ? _Original.Password : txtPassword.Text;
            UpdateUI();
        }

        private void cboDataScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1, which occurs when nothing is selected, is ignored, so the cast never
            // receives it.
            if (_Current == null || cboDataScope.SelectedIndex < 0) return;
            _Current.DataScope = (System.Entity.User.DataScope)cboDataScope.SelectedIndex;
            UpdateUI();
        }

        private void txtComment_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Comment = txtComment.Text;
            UpdateUI();
        }

        #region 所属部门、对应职员、默认货币

        private void cbo_Click(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // The selector opens only if the click left the one-pixel list dropped down.
            if (combo.DroppedDown) ShowSelector(combo);
        }

        private void cbo_KeyDown(object sender, KeyEventArgs e)
        {
            // _Typing is true only while a key is down. cbo_TextChanged uses it to tell typed text
            // from text set by code.
            _Typing = true;
        }

        private void cbo_KeyUp(object sender, KeyEventArgs e)
        {
            _Typing = false;
        }

        private void cbo_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            ComboBox combo = (ComboBox)sender;
            // Clearing the text clears the department, employee or currency.
            if (string.IsNullOrEmpty(combo.Text.Trim()))
            {
                if (combo == cboOrganization) { _Current.Organization = string.Empty; _Current.OrganizationName = string.Empty; }
                if (combo == cboEmployee) { _Current.Employee = string.Empty; _Current.EmployeeName = string.Empty; }
                if (combo == cboCurrency) { _Current.Currency = string.Empty; _Current.CurrencyName = string.Empty; }
                UpdateUI();
            }
            // Typing drops the list down, which is the state cbo_Click checks before it opens the
            // selector.
            if (_Typing) combo.DroppedDown = true;
        }

        /// <summary>
        /// The department, employee or currency is chosen in the popup selector of its folder.
        /// </summary>
        private void ShowSelector(ComboBox combo)
        {
            combo.DropDownHeight = 1;
            // The organization folder is the default; the two lines that follow switch it for the
            // employee and currency boxes. The trimmed box text is passed to the selector.
            Type folder = typeof(UI.Win.Folders.EntityBasisOrganization);
            if (combo == cboEmployee) folder = typeof(UI.Win.Folders.EntityBasisEmployee);
            if (combo == cboCurrency) folder = typeof(UI.Win.Folders.EntityBasisCurrency);
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(folder, combo.Text.Trim(), false);
            Point p = PointToScreen(new Point(Left, Top));
            // Aligns the selector's right edge with the combo's right edge. With the designer
            // sizes (Left 109, Width 437) and a selector 400 wide, X moves by 146.
            p.X += combo.Left + combo.Width - selector.Width;
            // Places the selector below the combo inside the panel and tab offsets. For
            // cboOrganization with the designer values, this is 101 + 20 + 49 + 7 + 40 = 217.
            p.Y += combo.Top + combo.Height + pnlLayout.Top + tabLayout.Top + 40;
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    // Items without a Tag, and Tags of another entity type, are skipped. If
                    // several items match, the last one wins.
                    if (item.Tag == null) continue;
                    if (combo == cboOrganization && item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        System.Entity.Organization.General organization = (System.Entity.Organization.General)item.Tag;
                        _Current.Organization = organization.ID;
                        _Current.OrganizationName = organization.Name;
                        // Setting Text raises cbo_TextChanged. A non-empty name leaves the ID just
                        // stored untouched.
                        combo.Text = organization.Name;
                    }
                    if (combo == cboEmployee && item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        System.Entity.Employee.General employee = (System.Entity.Employee.General)item.Tag;
                        _Current.Employee = employee.ID;
                        _Current.EmployeeName = employee.Name;
                        combo.Text = employee.Name;
                    }
                    if (combo == cboCurrency && item.Tag.GetType() == typeof(System.Entity.Currency.General))
                    {
                        System.Entity.Currency.General currency = (System.Entity.Currency.General)item.Tag;
                        _Current.Currency = currency.ID;
                        _Current.CurrencyName = currency.Name;
                        combo.Text = currency.Name;
                    }
                    UpdateUI();
                }
                // The popup closes after the selection is processed, even when no item matched.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        #endregion

        #region 扩展操作按钮菜单

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The Contains check keeps repeated clicks from adding a second tab. Selecting the tab
            // raises Selected, which fills the page.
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
            // The panel is rebound on every selection, so it always shows the present _Current,
            // including after 保存并新建.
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
            // Hovering opens the split button's menu with 保存不关闭 and 保存并新建.
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Only a successful save disposes the control. On failure, the editor stays open
                // with the message that Save showed.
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
                    // Reloading resets _Original and _Dirty, so saving stays disabled until the
                    // next edit. If the result carries no user entity, the same object is
                    // reloaded.
                    Current = (context.Entity as System.Entity.User.General) ?? _Current;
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
                    var entity = new System.Entity.User.General();
                    // The new entity's ID carries the saved record's Parent into the New command.
                    entity.ID = _Current.Parent;
                    var context = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.User.Handler(),
                        Command = CommandType.New,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    context = Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        // The new record is read from context.Data, whereas Save reads back
                        // context.Entity.
                        Current = context.Data as System.Entity.User.General;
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
            var context = new Context();
            // A record that fails validation never reaches the handler. The warning is shown and
            // Failure is returned.
            if (!Valid)
            {
                lblInfo.Text = _Warning;
                context.Result = CommandResult.Failure;
                return context;
            }
            try
            {
                Client.Registry.Registry registry = _pgRegistry.Registry;
                if (registry != null)
                {
                    List<System.Registry.Record> records = registry.Recordset;
                    // Keeps the stored records whose ID the rights page does not list, then
                    // appends the page's records, so the page wins on shared IDs. For example,
                    // stored A and B merged with the page's B' and C gives A, C, B'.
                    List<System.Registry.Record> kept = _Current.Registry.FindAll(delegate(System.Registry.Record r)
                    {
                        return !records.Exists(delegate(System.Registry.Record i) { return i.ID == r.ID; });
                    });
                    kept.AddRange(records);
                    _Current.Registry = kept;
                }
                context.ActiveHandler = new Client.Entity.User.Handler();
                context.Command = CommandType.Save;
                context.Entity = _Current;
                // The context is replaced by the one the handler returns. The caller reads Result
                // and Entity from it.
                context = Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // Hands the saved context to the host, so a list can show a new or changed
                    // user.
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
