/*
 * Edits one fund account record. Assigning Current loads an Account.General, keeps a copy in
 * _Original and fills the name, bank, number and currency fields and a three-row statistics list.
 * Each text edit writes the trimmed value back into _Current and calls UpdateUI, which enables
 * Save only while Valid and Dirty both hold and locks the currency of an existing account once it
 * has any debit, credit or balance. The toolbar, menu, tab and currency handlers are attached in
 * UserControl_Load, and the edit handlers dereference _Current, so Current must be assigned before
 * the user types. Save runs the Save command through Global.Execute and raises Execute on success;
 * the three save actions then dispose the control, refresh it, or load a newly created account.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infrastructure;
using CommandType = Infrastructure.CommandType;
using Client;
using Client.Entity.ChartOfAccount.Account;
using Account = System.Entity.ChartOfAccount.Account;

using UI.Win;
using UI.Win.Common;
using UI.Win.Forms;
using UI.Win.Forms.Panels;
using UI.Win.Folders;
using UI.Win.Forms.Popup;
using UI.Win.Controls.TabControl;

namespace UI.Win.Forms
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public partial class EntityAccount : UserControl
    {
        public EntityAccount()
        {
            // The designer sets txtName to its default text before attaching txtName_TextChanged,
            // so building the controls does not touch the still-null _Current.
            InitializeComponent();
        }

        /// <summary>
        /// 自动验证状态已改变
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            // Only refreshes the buttons and caption; unlike the visibility panel's handler, it
            // does not set _Dirty.
            UpdateUI();
        }

        /// <summary>
        /// Raised by Save only after the Save command returns Success, with the resulting context
        /// as its argument.
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        /// <summary>
        /// 命令日志面板
        /// </summary>
        private pnlWorklog _pgWorklog = new UI.Win.Forms.Panels.pnlWorklog();

        /// <summary>
        /// 命令日志页面
        /// </summary>
        private TabPage pgWorklog = new TabPage();

        /// <summary>
        /// 可见性面板
        /// </summary>
        private UI.Win.Forms.Panels.pnlVisibility _pgVisibility = new UI.Win.Forms.Panels.pnlVisibility();

        /// <summary>
        /// 可见性页面
        /// </summary>
        private TabPage pgVisibility = new TabPage();

        /// <summary>
        /// 实体属性对话框
        /// </summary>
        private UI.Win.Forms.Panels.pnlEntity _pgEntity = new UI.Win.Forms.Panels.pnlEntity();

        /// <summary>
        /// 正在录入
        /// </summary>
        private bool _Typing;

        /// <summary>
        /// 脏位
        /// </summary>
        private bool _Dirty;

        /// <summary>
        /// 当前实体数据
        /// </summary>
        private Account.General _Current;

        /// <summary>
        /// 原始数据，用来判断是否“脏数据”
        /// </summary>
        private Account.General _Original;

        #region 属性

        public Account.General Current
        {
            get { return _Current; }
            // _Current and _Original are set before any control text is assigned, because those
            // assignments raise TextChanged and the handlers read both fields.
            set
            {
                _Current = value;
                // _Original is the baseline that the Dirty getter compares against field by field;
                // it is replaced only when Current is assigned again.
                _Original = (Account.General)_Current.Copy();

                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = Current;
                _pgEntity.AutoValidateChanged += new System.EventHandler(_pgEntity_AutoValidateChanged);
                // Removing the handler before adding it keeps a single subscription to the
                // visibility panel, however many times Current is assigned.
                _pgVisibility.AutoValidateChanged -= new System.EventHandler(this._pgVisibility_AutoValidateChanged);
                _pgVisibility.AutoValidateChanged += new System.EventHandler(this._pgVisibility_AutoValidateChanged);

                // Assigning text raises txtName_TextChanged, which writes the trimmed text back
                // into _Current.Name and calls UpdateUI.
                this.txtName.Text = _Current.Name;
                this.txtBank.Text = _Current.Bank;
                this.txtNo.Text = _Current.No;
                // Once UserControl_Load has attached cboCurrency_TextChanged, this raises it too;
                // _Typing is false here, so the drop-down does not open.
                this.cboCurrency.Text = _Current.Currency.Name;

                // Clearing first keeps the list at exactly three rows when Current is assigned
                // again. SubItems.Add returns the new sub-item, so each chained statement puts the
                // label in the name column and the amount in the value column.
                lvwStatistics.Items.Clear();
                // 借方
                lvwStatistics.Items.Add("借方")
                    .SubItems.Add(new ListViewItem.ListViewSubItem()).Text =
                    _Current.Debit.ToString();
                // 贷方
                lvwStatistics.Items.Add("贷方")
                    .SubItems.Add(new ListViewItem.ListViewSubItem()).Text =
                    _Current.Credit.ToString();
                // 余额
                lvwStatistics.Items.Add("余额")
                    .SubItems.Add(new ListViewItem.ListViewSubItem()).Text =
                    _Current.Balance.ToString();
            }
        }

        #endregion 属性

        /// <summary>
        /// 可见性已改变
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            // A change on the visibility page is not captured by the field comparisons, so it
            // forces Dirty to true through the flag.
            _Dirty = true;
            UpdateUI();
        }

        /// <summary>
        /// 控制的有效性
        /// </summary>
        private bool Valid
        {
            get
            {
                // Also guards Dirty: UpdateUI evaluates Valid && Dirty, so Dirty, which
                // dereferences both objects without a null check, runs only after this test
                // passes.
                if (_Original == null || _Current == null)
                {
                    return false;
                }
                // 账户名
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    // The name is trimmed on every edit, so a name of only spaces ends up empty
                    // here and keeps Save disabled.
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 脏数据标志
        /// </summary>
        public bool Dirty
        {
            get
            {
                // Once set, the flag makes the record dirty whatever the field comparisons would
                // give.
                if (this._Dirty)
                {
                    return true;
                }
                // 账户名
                if (_Current.Name != _Original.Name)
                {
                    return true;
                }
                // 借贷方向
                if (_Current.DC != _Original.DC)
                {
                    return true;
                }
                // 银行名称
                if (_Current.Bank != _Original.Bank)
                {
                    return true;
                }
                // 银行账号
                if (_Current.No != _Original.No)
                {
                    return true;
                }
                // 货币
                if (_Current.Currency != _Original.Currency)
                {
                    return true;
                }
                // 命名空间
                if (_Current.Namespace != _Original.Namespace)
                {
                    return true;
                }
                // 排序
                if (_Current.Index != _Original.Index)
                {
                    return true;
                }
                // 脏位
                if (_Current.Dirty != _Original.Dirty)
                {
                    return true;
                }
                // 是否锁定
                if (_Current.Locked != _Original.Locked)
                {
                    return true;
                }
                // 是否可用
                if (_Current.Enable != _Original.Enable)
                {
                    return true;
                }
                // 备注
                if (_Current.Description != _Original.Description)
                {
                    return true;
                }

                return false;
            }
            set
            {
                // Setting false does not make the record clean when a field still differs from
                // _Original.
                _Dirty = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// 更新界面数据
        /// </summary>
        public void UpdateUI()
        {
            // 启用保存按钮
            this.btnSave.Enabled = this.Valid && this.Dirty;

            // 标题
            this.lblCaption.Text = "资金账户";
            this.btnAction.Visible = false;

            // 货币。 统计金额大于零时， 禁止修改币种
            this.cboCurrency.Enabled =
                _Current.Debit == decimal.Zero &&
                _Current.Credit == decimal.Zero &&
                _Current.Balance == decimal.Zero;

            // 新建时
            if (_Current.Dirty == System.Entity.Dirty.New)
            {
                // For a new entity the currency stays editable, overriding the amount check above.
                this.lblCaption.Text = "新建 - " + this.lblCaption.Text;

                this.cboCurrency.Enabled = true;
            }
            else // 编辑时
            {
                // 标签
                lblCaption.Text = "编辑 - " + this.lblCaption.Text;

                // 显示统计信息窗格
                this.lblStatistics.Visible = true;
                // The statistics list and the related-actions button are shown only when editing;
                // nothing here hides them again, so they stay visible afterwards.
                this.lvwStatistics.Visible = true;

                // 关联操作菜单按钮
                this.btnAction.Visible = true;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke updates the entity directly; the trimmed text, not the raw text, is
            // what Dirty and Valid see.
            _Current.Name = this.txtName.Text.Trim();
            UpdateUI();
        }

        private void txtBank_TextChanged(object sender, EventArgs e)
        {
            _Current.Bank = this.txtBank.Text.Trim();
            UpdateUI();
        }

        private void txtNo_TextChanged(object sender, EventArgs e)
        {
            _Current.No = this.txtNo.Text.Trim();
            UpdateUI();
        }

        private void UserControl_Load(object sender, EventArgs e)
        {
            // 标题图标
            this.btnAction.Image = (Image)IconResources.GetBitmapCommon(IconResources.Icons.Action);
            // The designer images are replaced by icons from the shared resources when the control
            // loads.
            this.btnSave.Image = (Image)IconResources.GetBitmapCommon(IconResources.Icons.Save);

            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;

            btnSave.MouseHover += new EventHandler(btnSave_MouseHover);
            btnSave.ButtonClick += new EventHandler(btnSave_ButtonClick);

            miSave.Click += new EventHandler(miSave_Click);
            miSaveAndNew.Click += new EventHandler(miSaveAndNew_Click);
            btnClose.Click += new EventHandler(btnClose_Click);

            // A drop-down height of 1 leaves the combo's own list with almost no visible area;
            // choices come from the popup Selector that cboCurrency_Click opens.
            this.cboCurrency.DropDownHeight = 1;
            this.cboCurrency.Click += new EventHandler(cboCurrency_Click);
            this.cboCurrency.KeyDown += new KeyEventHandler(cboCurrency_KeyDown);
            this.cboCurrency.KeyUp += new KeyEventHandler(cboCurrency_KeyUp);
            this.cboCurrency.TextChanged += new EventHandler(cboCurrency_TextChanged);
            this.cboCurrency.DropDown += new EventHandler(cboCurrency_DropDown);

            this.mnuLog.Click += new EventHandler(mnuLog_Click);
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);

            this.mnuVisibility.Click += new EventHandler(mnuVisibility_Click);
        }

        /// <summary>
        /// 单击可见性菜单
        /// </summary>
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The page is added only on the first click, so repeated clicks do not duplicate the
            // tab.
            if (!tabLayout.TabPages.Contains(this.pgVisibility))
            {
                tabLayout.TabPages.Add(this.pgVisibility);
            }

            // 默认背景，初始化
            this.pgVisibility.BackColor = SystemColors.Window;
            this.pgVisibility.Text = "指定用户可见";

            // 激活选项
            tabLayout.SelectedTab = this.pgVisibility;
        }

        /// <summary>
        /// 选中标签
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // 命令日志
            if (tabLayout.SelectedTab == this.pgWorklog)
            {
                // The panel is attached only when its tab is selected, and EntityData is
                // reassigned each time, so after Save and New it shows the new entity.
                _pgWorklog.Parent = this.pgWorklog;
                _pgWorklog.Dock = DockStyle.Fill;

                _pgWorklog.EntityData = _Current;
            }

            // 可见性
            if (tabLayout.SelectedTab == this.pgVisibility)
            {
                this._pgVisibility.Parent = this.pgVisibility;
                this._pgVisibility.Dock = DockStyle.Fill;

                this._pgVisibility.EntityData = this._Current;
            }
        }

        /// <summary>
        /// 打开命令日志页面
        /// </summary>
        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgWorklog))
            {
                tabLayout.TabPages.Add(pgWorklog);
            }

            // 默认背景，初始化
            this.pgWorklog.BackColor = SystemColors.Window;
            this.pgWorklog.Text = "日志";

            // 激活选项
            tabLayout.SelectedTab = this.pgWorklog;
        }
        private void cboCurrency_Click(object sender, EventArgs e)
        {
            // 货币下拉表生成
            if (this.cboCurrency.DroppedDown)
            {
                ShowCurrencySelector();
            }
        }
        private void cboCurrency_KeyDown(object sender, KeyEventArgs e)
        {
            // 进入录入状态
            _Typing = true;
        }
        private void cboCurrency_KeyUp(object sender, KeyEventArgs e)
        {
            // 退出录入状态
            _Typing = false;
        }

        /// <summary>
        /// 货币名称文本改变事件
        /// </summary>
        private void cboCurrency_TextChanged(object sender, EventArgs e)
        {
            // 如果货币名称文字区为空， 清空主键数据
            if (string.IsNullOrEmpty(this.cboCurrency.Text.Trim()))
            {
                this._Current.Currency.ID = string.Empty;
            }
            // 代码或界面控件属性导致已更改其文本
            OnAutoValidateChanged(e);

            // 如果不是键盘触发
            if (!_Typing)
            {
                return;
            }

            // Only a change made while a key is held opens the drop-down; text set by Current or
            // by the selector never does.
            cboCurrency.DroppedDown = true;
        }

        /// <summary>
        /// 显示下拉表时触发该事件
        /// </summary>
        private void cboCurrency_DropDown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 选择货币
        /// </summary>
        private void ShowCurrencySelector()
        {
            cboCurrency.DropDownHeight = 1;

            // The selector is filtered by the text currently in the combo, trimmed.
            Selector Selector = new Selector(typeof(EntityBasisCurrency), this.cboCurrency.Text.Trim(), false);

            Point pWindowPoint = PointToScreen(new Point(this.Left, this.Top));
            // Aligns the selector's right edge with the combo's right edge: with the combo at Left
            // 109 and Width 255 and a selector 300 wide, X moves by 64.
            pWindowPoint.X += this.cboCurrency.Left + this.cboCurrency.Width - Selector.Width;
            // Places the popup under the combo: Top 76 plus Height 20 plus the panel top 46 and
            // the tab control top 7, plus the fixed 40, moves Y down by 189.
            pWindowPoint.Y += this.cboCurrency.Top + this.cboCurrency.Height + this.pnlLayout.Top + this.tabLayout.Top + 40;

            Selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {

                foreach (ListViewItem item in selected)
                {
                    // The exact type must match, so items whose Tag is any other type are skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Currency.General))
                    {
                        System.Entity.Currency.General Tag = (System.Entity.Currency.General)item.Tag;
                        // 设置主键
                        this._Current.Currency.ID = Tag.ID;
                        // 设置名称
                        this.cboCurrency.Text = Tag.Name;
                        UpdateUI();
                    }
                }

                // The popup closes after the selection is handled, whether or not any item
                // matched.
                Program.PopupWindowHelper().ClosePopup();
            });

            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), Selector, pWindowPoint);
        }

        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // On success the control disposes itself, which closes the editor; any exception
                // is discarded.
                if (Save().Result == CommandResult.Success)
                {
                    this.Dispose();
                }
            }
            catch { }
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {
                    // _Original is not replaced here, so Dirty still compares against the values
                    // loaded by the last Current assignment.
                    UpdateUI();
                }
            }
            catch { }
        }

        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {

                    // 新实体
                    Account.General noItem = new Account.General();
                    // The new account's ID is set from the saved account's Parent, and its
                    // Namespace from its own type's namespace.
                    noItem.ID = _Current.Parent;
                    noItem.Namespace = noItem.GetType().Namespace.ToString();

                    Context context = new Context();
                    context.Entity = noItem;
                    context.ActiveHandler = new Handler(Global.Session);
                    context.Command = CommandType.New;
                    context.Parameter = false;

                    // 提交处理
                    context = Global.Execute(context);

                    if (context.Result == CommandResult.Success)
                    {
                        // Assigning Current reloads every field, takes a fresh _Original snapshot
                        // and rebuilds the statistics list.
                        Current = context.Data as Account.General;
                        UpdateUI();
                    }
                    else
                    {
                        Program.ShowException(context.Exception);
                    }
                }
            }
            catch { }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private Context Save()
        {
            Context context = new Context();

            try
            {
                // A new handler bound to the global session runs the Save command for the current
                // entity.
                context.ActiveHandler = new Client.Entity.ChartOfAccount.Account.Handler(Global.Session);
                context.Command = CommandType.Save;
                context.Entity = Current;
                // If Global.Execute throws, the catch below discards the exception and the context
                // created above is returned unchanged, so callers compare its Result against
                // Success.
                context = Global.Execute(context);

                if (context.Result == CommandResult.Success)
                {
                    // 当操作成功时 触发这个事件
                    if (Execute != null)
                    {
                        // Subscribers hear only about successful saves; on failure the exception
                        // is shown instead.
                        Execute(context);
                    }
                }
                else
                {
                    // 提示错误信息
                    Program.ShowException(context.Exception);
                }
            }
            catch
            {

            }

            return context;
        }
    }
}
