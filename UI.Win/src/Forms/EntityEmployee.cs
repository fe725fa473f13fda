/*
 * Edits one employee record. Setting Current loads an entity, keeps a copy as the baseline, fills
 * the controls and hands the same entity to the attached panels. Each control's TextChanged
 * handler then writes its value straight back into that entity and calls UpdateUI. UpdateUI
 * enables saving only when Valid and Dirty both hold, and Dirty compares the entity field by field
 * with the copy. The department is chosen through a popup selector that stands in for the combo
 * box's own list. Save sends the entity through Client.Global.Execute and raises Execute on
 * success, after which the toolbar closes the control, reloads it or starts a new record.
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
    /// 职员资料: creates or edits one System.Entity.Employee.General (name, code, department,
    /// contacts and the limits on the 条件设置 page).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityEmployee : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// The entity being edited. Every TextChanged handler and the panels receive and write into
        /// this same instance.
        /// </summary>
        private System.Entity.Employee.General _Current;
        /// <summary>
        /// Baseline copy taken each time Current is set. Dirty compares against it, so setting
        /// Current again after a save makes the form clean.
        /// </summary>
        private System.Entity.Employee.General _Original;
        /// <summary>
        /// Makes Dirty report true without any field comparison. The visibility panel and the Dirty
        /// setter set it, and only setting Current clears it.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// 正在录入(所属部门)
        /// </summary>
        private bool _Typing;
        /// <summary>
        /// 不能保存的原因，显示在工具栏上
        /// </summary>
        private string _Warning = string.Empty;

        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly UI.Win.Forms.Panels.Employee.Term _pgTerm = new UI.Win.Forms.Panels.Employee.Term();
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        /// <summary>
        /// The log and visibility pages do not start out on the tab control: the menu handlers add
        /// them on demand and tabLayout_Selected fills them.
        /// </summary>
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityEmployee()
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

        /// <summary>
        /// Unlike the other two panel handlers, this one sets _Dirty. Once the visibility panel
        /// reports a change, the save button stays enabled while Valid holds, until Current is set
        /// again.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Properties 设置与读取

        public System.Entity.Employee.General Current
        {
            get { return _Current; }
            set
            {
                _Current = value;
                // The service saves Organization.ID, so an employee always has one.
                if (_Current.Organization == null) _Current.Organization = new System.Entity.Organization.General(string.Empty);
                // The copy shares Organization; choosing another replaces the reference, which Dirty sees.
                _Original = _Current.Copy();
                // Cleared after the copy is taken, so a freshly loaded entity starts clean and the
                // next UpdateUI leaves the save button disabled.
                _Dirty = false;
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Removing before adding keeps exactly one subscription per panel, because Current
                // is set again after every save and every save-and-new.
                _pgEntity.AutoValidateChanged -= _pgEntity_AutoValidateChanged;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                _pgTerm.Parent = pgTerm;
                _pgTerm.Dock = DockStyle.Fill;
                _pgTerm.Entity = _Current;
                _pgTerm.AutoValidateChanged -= _pgTerm_AutoValidateChanged;
                _pgTerm.AutoValidateChanged += _pgTerm_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // Once UserControl_Load has wired the TextChanged handlers, each assignment below
                // fires its handler, which writes the trimmed text back into _Current and calls
                // UpdateUI. Before Load the controls are only filled.
                txtName.Text = _Current.Name;
                txtCode.Text = _Current.Code;
                txtTitle.Text = _Current.Title;
                cboSex.Text = _Current.Sex;
                txtEducation.Text = _Current.Education;
                // Organization was made non-null above, so reading its Name here does not depend
                // on what the caller passed in.
                cboOrganization.Text = _Current.Organization.Name;
                txtPhone.Text = _Current.Phone;
                txtMobile.Text = _Current.Mobile;
                txtEmail.Text = _Current.Email;
                txtQQ.Text = _Current.QQ;
                txtAddress.Text = _Current.Address;
                txtPostCode.Text = _Current.PostCode;
                txtComment.Text = _Current.Comment;

                // Clearing first keeps one row per figure when Current is set again. Each row
                // shows a caption, with the amount's ToString text in the second column.
                lvwStatistics.Items.Clear();
                lvwStatistics.Items.Add("应收").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AR.ToString();
                lvwStatistics.Items.Add("应付").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AP.ToString();
                lvwStatistics.Items.Add("采购").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Purchase.ToString();
                lvwStatistics.Items.Add("销售").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Sale.ToString();
                lvwStatistics.Items.Add("成本").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Cost.ToString();
                lvwStatistics.Items.Add("费用").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Expense.ToString();
                lvwStatistics.Items.Add("收入").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Income.ToString();
                UpdateUI();
            }
        }

        #endregion

        #region Public Properties

        private bool Valid
        {
            get
            {
                // The warning is reset first, so a stale message disappears once the name is
                // filled in. UpdateUI reads _Warning right after evaluating this property.
                _Warning = string.Empty;
                // With no entity loaded, nothing can be saved.
                if (_Original == null || _Current == null) return false;
                //名称合法有效性验证
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    _Warning = "请输入职员姓名";
                    return false;
                }
                // Only the name is required; code, department and the other fields may stay empty.
                return true;
            }
        }

        public bool Dirty
        {
            get
            {
                // A forced flag wins without looking at any field.
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.Code != _Original.Code) return true;
                if (_Current.Title != _Original.Title) return true;
                if (_Current.Sex != _Original.Sex) return true;
                if (_Current.Education != _Original.Education) return true;
                // Clearing the department text also counts as a change here, because it installs a
                // new empty organization instance.
                if (_Current.Organization != _Original.Organization) return true;
                if (_Current.Phone != _Original.Phone) return true;
                if (_Current.Mobile != _Original.Mobile) return true;
                if (_Current.Email != _Original.Email) return true;
                if (_Current.QQ != _Original.QQ) return true;
                if (_Current.Address != _Original.Address) return true;
                if (_Current.PostCode != _Original.PostCode) return true;
                if (_Current.Comment != _Original.Comment) return true;
                // The MAX limits are compared as well, so changes to them in _Current make the
                // form dirty without a flag of their own.
                if (_Current.AR_MAX != _Original.AR_MAX) return true;
                if (_Current.AP_MAX != _Original.AP_MAX) return true;
                if (_Current.AFC_MAX != _Original.AFC_MAX) return true;
                if (_Current.PTS_MAX != _Original.PTS_MAX) return true;
                if (_Current.RP_MAX != _Original.RP_MAX) return true;
                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                // The entity's own Dirty value is compared too; UpdateUI also reads it to tell a
                // new record from an existing one.
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;
                return false;
            }
            set
            {
                // Lets the host force or clear the flag. Clearing it does not hide field
                // differences, which the getter still finds.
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
            // Dirty reads fields of _Current, so without an entity the controls are left as they
            // are.
            if (_Current == null) return;
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            // Valid was evaluated in the line above and has just refreshed _Warning, so this label
            // shows the current reason or nothing. Because && short-circuits, Dirty is only
            // checked when the record is valid.
            lblInfo.Text = _Warning;
            //显示实体的文字描述
            lblCaption.Text = "职员资料";
            //缺省情况下隐藏关联操作的按钮
            btnAction.Visible = false;
            // A negative entity Dirty value marks a record that has not been saved yet. The
            // caption then reads 新建 and the action button stays hidden. Otherwise it reads 编辑 and
            // the statistics and action button are shown. Nothing in this method hides the
            // statistics again.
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
        /// Handlers are attached here rather than in the constructor, so they exist only after the
        /// control has loaded. Setting Current before that fills the controls without writing
        /// anything back.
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
            txtCode.TextChanged += txtCode_TextChanged;
            txtTitle.TextChanged += txtTitle_TextChanged;
            cboSex.Items.AddRange(new object[] { "男", "女" });
            cboSex.TextChanged += cboSex_TextChanged;
            txtEducation.TextChanged += txtEducation_TextChanged;
            txtPhone.TextChanged += txtPhone_TextChanged;
            txtMobile.TextChanged += txtMobile_TextChanged;
            txtEmail.TextChanged += txtEmail_TextChanged;
            txtQQ.TextChanged += txtQQ_TextChanged;
            txtAddress.TextChanged += txtAddress_TextChanged;
            txtPostCode.TextChanged += txtPostCode_TextChanged;
            txtComment.TextChanged += txtComment_TextChanged;
            // A one-pixel list hides the native items so the popup selector takes their place.
            cboOrganization.DropDownHeight = 1;
            // Click opens the selector only while the list is dropped down. The key handlers set
            // _Typing so that typing in the box drops the list down.
            cboOrganization.Click += cboOrganization_Click;
            cboOrganization.KeyDown += cboOrganization_KeyDown;
            cboOrganization.KeyUp += cboOrganization_KeyUp;
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            //事件
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;
            tabLayout.Selected += tabLayout_Selected;
        }

        /// <summary>
        /// Every text handler follows the same pattern: ignore events before an entity exists,
        /// store the trimmed text, then refresh the save state. For example, typing " abc " stores
        /// "abc".
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }

        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Code = txtCode.Text.Trim();
            UpdateUI();
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Title = txtTitle.Text.Trim();
            UpdateUI();
        }

        private void cboSex_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Sex = cboSex.Text.Trim();
            UpdateUI();
        }

        private void txtEducation_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Education = txtEducation.Text.Trim();
            UpdateUI();
        }

        #region 联系方式

        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Phone = txtPhone.Text.Trim();
            UpdateUI();
        }

        private void txtMobile_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Mobile = txtMobile.Text.Trim();
            UpdateUI();
        }

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Email = txtEmail.Text.Trim();
            UpdateUI();
        }

        private void txtQQ_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.QQ = txtQQ.Text.Trim();
            UpdateUI();
        }

        private void txtAddress_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Address = txtAddress.Text.Trim();
            UpdateUI();
        }

        private void txtPostCode_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.PostCode = txtPostCode.Text.Trim();
            UpdateUI();
        }

        private void txtComment_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // The comment is stored as typed, without Trim, so leading and trailing spaces and
            // line breaks are kept.
            _Current.Comment = txtComment.Text;
            UpdateUI();
        }

        #endregion

        #region 所属部门

        private void cboOrganization_Click(object sender, EventArgs e)
        {
            // DroppedDown is true when the user has opened the list, or after typing, because
            // TextChanged drops the list down then.
            if (cboOrganization.DroppedDown) ShowOrganizationSelector();
        }

        private void cboOrganization_KeyDown(object sender, KeyEventArgs e)
        {
            // _Typing is true only between KeyDown and KeyUp. This lets TextChanged tell keyboard
            // edits apart from text set by code, such as by the selector or by Current.
            _Typing = true;
        }

        private void cboOrganization_KeyUp(object sender, KeyEventArgs e)
        {
            _Typing = false;
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // Clearing the text clears the department.
            if (string.IsNullOrEmpty(cboOrganization.Text.Trim()) && !string.IsNullOrEmpty(_Current.Organization.ID))
            {
                // This only runs when an ID is present, so repeated empty edits do not keep
                // creating instances. The new instance differs from _Original's reference, which
                // makes Dirty true.
                _Current.Organization = new System.Entity.Organization.General(string.Empty);
                UpdateUI();
            }
            // The list is only one pixel high, so dropping it down while typing shows almost
            // nothing. Its purpose is that the next click on the box opens the selector.
            if (_Typing) cboOrganization.DroppedDown = true;
        }

        private void ShowOrganizationSelector()
        {
            // Reset before the popup is shown, so the native list stays effectively hidden behind
            // it.
            cboOrganization.DropDownHeight = 1;
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), false);
            // The screen point starts from this control's Left and Top. X is shifted so the
            // popup's right edge lines up with the combo box's right edge: with the box at Left
            // 100, Width 200 and a selector 250 wide, X moves by 100 + 200 - 250 = 50. Y places
            // the popup below the box, adding the layout panel and tab offsets and a fixed 40.
            Point p = PointToScreen(new Point(Left, Top));
            p.X += cboOrganization.Left + cboOrganization.Width - selector.Width;
            p.Y += cboOrganization.Top + cboOrganization.Height + pnlLayout.Top + tabLayout.Top + 40;
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    // Only tags whose exact type is Organization.General are taken. If several
                    // items are selected, the last matching one becomes the department.
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        System.Entity.Organization.General organization = (System.Entity.Organization.General)item.Tag;
                        _Current.Organization = organization;
                        // Setting the text raises TextChanged, but a non-empty name skips the
                        // clearing branch there, and _Typing is false, so the list is not dropped
                        // down.
                        cboOrganization.Text = organization.Name;
                        UpdateUI();
                    }
                }
                // The popup is closed whether or not any selected item matched.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        #endregion

        #region 扩展操作按钮菜单

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The page is added once; later clicks only switch to it.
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
            // The panels are parented and given the entity only when their tab is selected.
            // EntityData is set again on each selection, so the panels follow whatever Current
            // holds at that moment.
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
            // Hovering opens the drop-down that offers the save and save-and-new choices.
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A successful save closes the editor by disposing the control. On failure the
                // control stays open showing the message that Save displayed.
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
                    // Reassigning Current takes a new baseline copy and clears _Dirty, so the save
                    // button turns off. The entity returned by the service is preferred when there
                    // is one.
                    Current = (context.Entity as System.Entity.Employee.General) ?? _Current;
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
                    var entity = new System.Entity.Employee.General();
                    // The new entity's ID is seeded from the saved employee's Parent before the
                    // New command runs.
                    entity.ID = _Current.Parent;
                    var context = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.Employee.Handler(),
                        Command = CommandType.New,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    // The New command runs without a popup (Parameter false), and the record it
                    // returns in Data becomes the form's entity through the Current setter.
                    context = Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        Current = context.Data as System.Entity.Employee.General;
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
            // Closing disposes the control without checking Dirty, so unsaved edits are dropped.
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
            // An invalid record never reaches the service: the caller gets a Failure context and
            // the warning set by Valid is shown.
            if (!Valid)
            {
                lblInfo.Text = _Warning;
                context.Result = CommandResult.Failure;
                return context;
            }
            try
            {
                context.ActiveHandler = new Client.Entity.Employee.Handler();
                context.Command = CommandType.Save;
                context.Entity = _Current;
                // The returned context replaces the local one, so its Result, Entity and Exception
                // are what callers inspect.
                context = Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // Listeners receive the service's context, for example to show a newly created
                    // row in their list.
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
