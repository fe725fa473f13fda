/*
 * Edits one company record in a WinForms user control. Assigning Current fills in missing
 * Organization and Currency, snapshots the entity into _Original and writes it into the controls.
 * The same object goes to the entity and term panels, which edit it in place. Each control's
 * change handler writes its value back into _Current and calls UpdateUI, which enables Save only
 * when Valid and Dirty both hold. The department and salesman combos open a popup selector in
 * place of their own list. Save runs through Client.Global.Execute and raises Execute; the toolbar
 * then closes the control, reloads the saved entity or loads a newly created one.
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
    /// 往来单位资料: creates or edits one System.Entity.Company.General, a customer or supplier (names,
    /// type, department, salesman, bank, contacts, and currency and limits on the 条件设置 page).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityCompany : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// The instance being edited. The text handlers, the selectors and the entity and term
        /// panels all write into this same object, so there is no separate buffer to copy back on
        /// save.
        /// </summary>
        private System.Entity.Company.General _Current;
        /// <summary>
        /// Baseline for Dirty, taken with Copy() when Current is assigned. Reassigning Current, as
        /// miSave_Click does after a save, retakes it so the form counts as unchanged again.
        /// </summary>
        private System.Entity.Company.General _Original;
        /// <summary>
        /// Forces Dirty to true for changes no field comparison can see. Only the visibility panel
        /// handler and the Dirty setter set it, and assigning Current clears it.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// 正在录入(所属部门、业务员)
        /// </summary>
        private bool _Typing;
        /// <summary>
        /// The term panel changes the currency inside the shared Currency object, so its ID is kept
        /// apart for Dirty.
        /// </summary>
        private string _OriginalCurrency;
        /// <summary>
        /// 不能保存的原因，显示在工具栏上
        /// </summary>
        private string _Warning = string.Empty;

        /// <summary>
        /// These panels are created once and reused for every entity. The Current setter reparents
        /// and rebinds the entity and term panels on each assignment.
        /// </summary>
        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly UI.Win.Forms.Panels.Company.Term _pgTerm = new UI.Win.Forms.Panels.Company.Term();
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        /// <summary>
        /// These tab pages are not in tabLayout at first. The menu handlers add them on demand, and
        /// keeping the instances lets TabPages.Contains stop a second copy being added.
        /// </summary>
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityCompany()
        {
            InitializeComponent();
            // 资料类型: in the order of System.Entity.Company.Type, whose value is the index.
            cboCompanyType.Items.AddRange(Enum.GetNames(typeof(System.Entity.Company.Type)));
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
        /// Unlike the other panels, this one's changes are not among the fields Dirty compares, so
        /// the flag is raised explicitly before the refresh.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Properties 设置与读取

        public System.Entity.Company.General Current
        {
            get { return _Current; }
            set
            {
                // The value must not be null: the next line reads its Organization, so assigning
                // null throws NullReferenceException.
                _Current = value;
                // The service saves Organization.ID and Currency.ID, so a company always has both.
                if (_Current.Organization == null) _Current.Organization = new System.Entity.Organization.General(string.Empty);
                // The copy shares Organization; choosing another replaces the reference, which Dirty sees.
                if (_Current.Currency == null) _Current.Currency = new System.Entity.Currency.General();
                // The copy is taken after the null-fills, so _Original also has non-null
                // Organization and Currency and Dirty can compare them.
                _Original = _Current.Copy();
                _OriginalCurrency = _Current.Currency.ID;
                // A freshly loaded entity starts clean even if the previous one had unsaved
                // visibility changes.
                _Dirty = false;
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Removing before adding keeps exactly one subscription however often Current is
                // reassigned. Otherwise each save-and-reload would add another UpdateUI call per
                // change.
                _pgEntity.AutoValidateChanged -= _pgEntity_AutoValidateChanged;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                _pgTerm.Parent = pgTerm;
                _pgTerm.Dock = DockStyle.Fill;
                _pgTerm.Entity = _Current;
                _pgTerm.AutoValidateChanged -= _pgTerm_AutoValidateChanged;
                _pgTerm.AutoValidateChanged += _pgTerm_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // Once UserControl_Load has wired the handlers, these assignments raise
                // TextChanged whenever the text differs. Each handler then writes trimmed text
                // into _Current, while _Original still holds the untrimmed value. Example: a
                // stored name " A " becomes "A", and Dirty then reports true.
                txtName.Text = _Current.Name;
                txtFullName.Text = _Current.FullName;
                txtCode.Text = _Current.Code;
                // The enum value is used as the list position, matching the order the constructor
                // added the names in. A value with no matching position makes SelectedIndex throw
                // ArgumentOutOfRangeException.
                cboCompanyType.SelectedIndex = (int)_Current.CompanyType;
                cboOrganization.Text = _Current.Organization.Name;
                // Only the name is shown. The ID in Employee is what Dirty compares and what the
                // selector sets.
                cboEmployee.Text = _Current.EmployeeName;
                txtTaxCode.Text = _Current.TaxCode;
                txtBankName.Text = _Current.BankName;
                txtBankNo.Text = _Current.BankNo;
                txtContact.Text = _Current.Contact;
                txtPhone.Text = _Current.Phone;
                txtMobile.Text = _Current.Mobile;
                txtFax.Text = _Current.Fax;
                txtEmail.Text = _Current.Email;
                txtQQ.Text = _Current.QQ;
                txtAddress.Text = _Current.Address;
                txtPostCode.Text = _Current.PostCode;
                txtURL.Text = _Current.URL;
                txtComment.Text = _Current.Comment;

                // Rebuilt from scratch on every assignment. Items.Add returns the row carrying the
                // label, and SubItems.Add returns the second column, whose Text receives the
                // amount.
                lvwStatistics.Items.Clear();
                lvwStatistics.Items.Add("应收").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AR.ToString();
                lvwStatistics.Items.Add("应付").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AP.ToString();
                lvwStatistics.Items.Add("预收").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.AFC.ToString();
                lvwStatistics.Items.Add("预付").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.PTS.ToString();
                lvwStatistics.Items.Add("采购").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Purchase.ToString();
                lvwStatistics.Items.Add("销售").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Sale.ToString();
                // Runs last, so the caption, warning and Save button reflect the entity just
                // loaded.
                UpdateUI();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Has side effects: it clears _Warning and sets it again on failure, and UpdateUI and Save
        /// read it right afterwards. It fails before any entity is loaded. Because the handlers
        /// trim, a name made only of spaces is stored as empty and fails here.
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
                    _Warning = "请输入往来单位简称";
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns true at the first difference it finds. Reading it needs both _Current and
        /// _Original; callers reach it only after Valid has confirmed both are set.
        /// </summary>
        public bool Dirty
        {
            get
            {
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.FullName != _Original.FullName) return true;
                if (_Current.Code != _Original.Code) return true;
                if (_Current.CompanyType != _Original.CompanyType) return true;
                if (_Current.Organization != _Original.Organization) return true;
                if (_Current.Employee != _Original.Employee) return true;
                if (_Current.TaxCode != _Original.TaxCode) return true;
                if (_Current.BankName != _Original.BankName) return true;
                if (_Current.BankNo != _Original.BankNo) return true;
                if (_Current.Contact != _Original.Contact) return true;
                if (_Current.Phone != _Original.Phone) return true;
                if (_Current.Mobile != _Original.Mobile) return true;
                if (_Current.Fax != _Original.Fax) return true;
                if (_Current.Email != _Original.Email) return true;
                if (_Current.QQ != _Original.QQ) return true;
                if (_Current.Address != _Original.Address) return true;
                if (_Current.PostCode != _Original.PostCode) return true;
                if (_Current.URL != _Original.URL) return true;
                if (_Current.Comment != _Original.Comment) return true;
                // Compared by ID against the string stored at load time, because _Original shares
                // the Currency object the term panel edits.
                if (_Current.Currency.ID != _OriginalCurrency) return true;
                // These limit fields and the ones that follow are edited by the term and entity
                // panels, not by controls in this form. Only comparing them here makes those edits
                // enable Save.
                if (_Current.AR_MAX != _Original.AR_MAX) return true;
                if (_Current.AP_MAX != _Original.AP_MAX) return true;
                if (_Current.AFC_MAX != _Original.AFC_MAX) return true;
                if (_Current.PTS_MAX != _Original.PTS_MAX) return true;
                if (_Current.RP_MAX != _Original.RP_MAX) return true;
                if (_Current.TLP != _Original.TLP) return true;
                if (_Current.TLR != _Original.TLR) return true;
                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                // The entity's own Dirty number. UpdateUI treats a negative value as a record not
                // yet saved.
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;
                return false;
            }
            // Setting false clears only the forced flag: any field that still differs from
            // _Original keeps the getter true.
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
            // Change events can arrive before any entity is assigned, and there is nothing to show
            // yet.
            if (_Current == null) return;
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            lblInfo.Text = _Warning;
            //显示实体的文字描述
            lblCaption.Text = "往来单位资料";
            //缺省情况下隐藏关联操作的按钮
            btnAction.Visible = false;
            // A negative entity Dirty number means a new record: the caption gets 新建, and the
            // statistics and the action button stay at their defaults. A saved record gets 编辑 and
            // shows them.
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
        /// Handlers are wired here, not in the constructor, so a Current assigned before Load fills
        /// the controls without writing back into the entity.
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
            txtFullName.TextChanged += txtFullName_TextChanged;
            txtCode.TextChanged += txtCode_TextChanged;
            cboCompanyType.SelectedIndexChanged += cboCompanyType_SelectedIndexChanged;
            txtTaxCode.TextChanged += txtTaxCode_TextChanged;
            txtBankName.TextChanged += txtBankName_TextChanged;
            txtBankNo.TextChanged += txtBankNo_TextChanged;
            txtContact.TextChanged += txtContact_TextChanged;
            txtPhone.TextChanged += txtPhone_TextChanged;
            txtMobile.TextChanged += txtMobile_TextChanged;
            txtFax.TextChanged += txtFax_TextChanged;
            txtEmail.TextChanged += txtEmail_TextChanged;
            txtQQ.TextChanged += txtQQ_TextChanged;
            txtAddress.TextChanged += txtAddress_TextChanged;
            txtPostCode.TextChanged += txtPostCode_TextChanged;
            txtURL.TextChanged += txtURL_TextChanged;
            txtComment.TextChanged += txtComment_TextChanged;
            // A one-pixel list hides the native items so the popup selector takes their place.
            cboOrganization.DropDownHeight = 1;
            // The click opens the selector only while the one-pixel list is dropped down, and
            // TextChanged drops it down during typing.
            cboOrganization.Click += cboOrganization_Click;
            cboOrganization.KeyDown += cboOrganization_KeyDown;
            cboOrganization.KeyUp += cboOrganization_KeyUp;
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboEmployee.DropDownHeight = 1;
            cboEmployee.Click += cboEmployee_Click;
            // The salesman combo reuses the department key handlers because they only toggle the
            // shared _Typing flag.
            cboEmployee.KeyDown += cboOrganization_KeyDown;
            cboEmployee.KeyUp += cboOrganization_KeyUp;
            cboEmployee.TextChanged += cboEmployee_TextChanged;
            //事件
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;
            // Panels on the log and visibility tabs are bound when their tab is selected, not when
            // they are added.
            tabLayout.Selected += tabLayout_Selected;
        }

        /// <summary>
        /// All the text handlers follow this pattern: skip until an entity is loaded, store the
        /// trimmed text, then refresh. The refresh recomputes Valid and Dirty.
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

        private void txtFullName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.FullName = txtFullName.Text.Trim();
            UpdateUI();
        }

        private void cboCompanyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. Returning here keeps -1 from being
            // cast into CompanyType.
            if (_Current == null || cboCompanyType.SelectedIndex < 0) return;
            _Current.CompanyType = (System.Entity.Company.Type)cboCompanyType.SelectedIndex;
            UpdateUI();
        }

        private void txtTaxCode_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.TaxCode = txtTaxCode.Text.Trim();
            UpdateUI();
        }

        private void txtBankName_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.BankName = txtBankName.Text.Trim();
            UpdateUI();
        }

        private void txtBankNo_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.BankNo = txtBankNo.Text.Trim();
            UpdateUI();
        }

        #region 联系方式

        private void txtContact_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Contact = txtContact.Text.Trim();
            UpdateUI();
        }

        private void txtFax_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Fax = txtFax.Text.Trim();
            UpdateUI();
        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.URL = txtURL.Text.Trim();
            UpdateUI();
        }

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
            // Unlike the other fields, the comment is stored untrimmed, so surrounding spaces and
            // line breaks are kept.
            _Current.Comment = txtComment.Text;
            UpdateUI();
        }

        #endregion

        #region 所属部门

        private void cboOrganization_Click(object sender, EventArgs e)
        {
            if (cboOrganization.DroppedDown) ShowOrganizationSelector();
        }

        private void cboOrganization_KeyDown(object sender, KeyEventArgs e)
        {
            // _Typing is true only between a key's down and up events. Text set in code, by the
            // Current setter or a selector, therefore never drops the list open.
            _Typing = true;
        }

        private void cboOrganization_KeyUp(object sender, KeyEventArgs e)
        {
            _Typing = false;
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            // Typing non-empty text leaves Organization as it was; only an item picked in the
            // selector changes it. Example: typing a department name changes nothing until a row
            // is chosen.
            if (_Current == null) return;
            // Clearing the text clears the department.
            if (string.IsNullOrEmpty(cboOrganization.Text.Trim()) && !string.IsNullOrEmpty(_Current.Organization.ID))
            {
                // A blank department becomes an Organization with an empty ID, never null, because
                // the Current setter and the service read its Name and ID.
                _Current.Organization = new System.Entity.Organization.General(string.Empty);
                UpdateUI();
            }
            // Dropping the list while the user types makes the next click on the combo open the
            // selector, filtered by the typed text.
            if (_Typing) cboOrganization.DroppedDown = true;
        }

        private void ShowOrganizationSelector()
        {
            cboOrganization.DropDownHeight = 1;
            // The selector lists departments filtered by the combo's current text. The false
            // argument is passed as it stands.
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), false);
            Point p = PointToScreen(new Point(Left, Top));
            // Aligns the selector's right edge with the combo's right edge. Example: combo Left
            // 100, Width 200 and selector Width 400 add -100, so the popup extends left of the
            // combo.
            p.X += cboOrganization.Left + cboOrganization.Width - selector.Width;
            // Places the popup below the combo, adding the layout panel and tab control offsets
            // plus the fixed 40.
            p.Y += cboOrganization.Top + cboOrganization.Height + pnlLayout.Top + tabLayout.Top + 40;
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    // Only rows tagged with an Organization.General are taken. With several
                    // selected, the last one wins. The popup closes even when nothing matched.
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        System.Entity.Organization.General organization = (System.Entity.Organization.General)item.Tag;
                        _Current.Organization = organization;
                        // Setting the text raises TextChanged with _Typing false and non-empty
                        // text, so it neither clears the department nor reopens the list.
                        cboOrganization.Text = organization.Name;
                        UpdateUI();
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        #endregion

        #region 业务员

        private void cboEmployee_Click(object sender, EventArgs e)
        {
            if (cboEmployee.DroppedDown) ShowEmployeeSelector();
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // Clearing the text clears the salesman.
            if (string.IsNullOrEmpty(cboEmployee.Text.Trim()) && !string.IsNullOrEmpty(_Current.Employee))
            {
                _Current.Employee = string.Empty;
                _Current.EmployeeName = string.Empty;
                UpdateUI();
            }
            if (_Typing) cboEmployee.DroppedDown = true;
        }

        private void ShowEmployeeSelector()
        {
            cboEmployee.DropDownHeight = 1;
            // Same popup flow as the department selector, listing employees filtered by the typed
            // text.
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisEmployee), cboEmployee.Text.Trim(), false);
            Point p = PointToScreen(new Point(Left, Top));
            p.X += cboEmployee.Left + cboEmployee.Width - selector.Width;
            p.Y += cboEmployee.Top + cboEmployee.Height + pnlLayout.Top + tabLayout.Top + 40;
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        System.Entity.Employee.General employee = (System.Entity.Employee.General)item.Tag;
                        // Both ID and name are written. Dirty compares only the ID, so picking the
                        // same employee again changes nothing.
                        _Current.Employee = employee.ID;
                        _Current.EmployeeName = employee.Name;
                        cboEmployee.Text = employee.Name;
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
            // The tab is added only once; later clicks just select it again.
            if (!tabLayout.TabPages.Contains(pgVisibility))
                tabLayout.TabPages.Add(pgVisibility);
            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            // Selecting the tab raises tabLayout.Selected, which binds the visibility panel to the
            // current entity.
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
            // The panels are rebound each time their tab is selected, so after Current changes
            // they show the new entity the next time the tab is chosen.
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
            // Hovering opens the drop-down holding the save-and-stay and save-and-new items.
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // On success the control disposes itself. On failure Save has already shown the
                // warning or exception, and the form stays open.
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
                    // Reloading through the Current setter retakes _Original and clears the flag,
                    // so the Save button turns off until the next edit. It falls back to _Current
                    // when the returned entity is not a company.
                    Current = (context.Entity as System.Entity.Company.General) ?? _Current;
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
                    var entity = new System.Entity.Company.General();
                    // Per the existing comment, the new entity inherits the saved company's
                    // parent; that Parent value is placed in the new entity's ID before the Create
                    // command.
                    entity.ID = _Current.Parent;
                    var context = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.Company.Handler(),
                        Command = CommandType.Create,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    // Create returns its entity in Data, not Entity, and that entity is loaded on
                    // success. On failure the saved record stays in the form and the exception is
                    // shown.
                    context = Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        Current = context.Data as System.Entity.Company.General;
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
            // Closes at once without checking Dirty, so unsaved edits are dropped.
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
            // An invalid entity never reaches the service. The returned context carries Failure,
            // and the warning from Valid is shown in the toolbar.
            var context = new Context();
            if (!Valid)
            {
                lblInfo.Text = _Warning;
                context.Result = CommandResult.Failure;
                return context;
            }
            try
            {
                context.ActiveHandler = new Client.Entity.Company.Handler();
                context.Command = CommandType.Save;
                context.Entity = _Current;
                // The returned context replaces the local one. Callers read its Result and Entity,
                // and miSave_Click reloads from it.
                context = Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // Raised only on success, so the list or grid behind this control sees only
                    // saved records.
                    if (Execute != null) Execute(context);
                }
                else
                    Program.ShowException(context.Exception);
            }
            catch
            {
            }
            // Every caller checks Result before acting, so a failed or invalid save never closes
            // the form or reloads it.
            return context;
        }

        #endregion

        #endregion
    }
}
