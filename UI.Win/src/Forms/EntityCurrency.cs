/*
 * A WinForms user control that edits one currency entity. Setting Current stores the entity, takes
 * a copy as the baseline and fills the fields. Each field's change handler writes the trimmed
 * value back into the entity and calls UpdateUI, which enables Save only when the entity is both
 * Valid and Dirty. The save commands send an Update through Client.Global.Execute and raise
 * Execute on success. Current must be set before any field changes, because UpdateUI and Dirty
 * dereference both the entity and its baseline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infrastructure;
using Microsoft.VisualBasic;
using UI.Win.Forms.Panels;
using UI.Win.Resources;

namespace UI.Win.Forms
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityCurrency : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// The entity being edited. The change handlers write into it directly, so it always
        /// reflects what is on screen.
        /// </summary>
        private System.Entity.Currency.General _Current;
        /// <summary>
        /// Snapshot taken when Current is set. Dirty compares against it field by field.
        /// </summary>
        private System.Entity.Currency.General _Original;
        /// <summary>
        /// Change flag for edits that field comparison cannot see, such as those made in the
        /// visibility panel.
        /// </summary>
        private bool _Dirty;

        /// <summary>
        /// The panels below are created once and reattached to their tab pages when needed.
        /// pgWorklog and pgVisibility are only added to tabLayout when their menu items are
        /// clicked.
        /// </summary>
        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityCurrency()
        {
            InitializeComponent();
        }


        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        #endregion



        #region Properties 设置与读取

        public System.Entity.Currency.General Current
        {
            get { return _Current; }
            set
            {
                _Current = value;
                // The copy is taken before the text boxes are filled. Any change their handlers
                // then make to _Current shows up in Dirty.
                _Original = (System.Entity.Currency.General) _Current.Copy();
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = Current;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                // Removing the handler before adding it keeps exactly one subscription, even when
                // Current is set again by Save and New.
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // txtName's handler is wired in InitializeComponent, so this assignment already
                // runs UpdateUI. The other handlers are only wired in Load.
                txtName.Text = _Current.Name;
                txtCode.Text = _Current.Code;
                txtSymbol.Text = _Current.Symbol;
                txtExchangeRate.Text = _Current.ExchangeRate.ToString();
                chkLocal.Checked = _Current.Local;
                // The local-currency flag is shown but cannot be changed here.
                chkLocal.Enabled = false;
                if (chkLocal.Checked)
                {
                    // A local currency always shows a rate of 1. Once Load has wired the rate
                    // handler, this assignment also sets _Current.ExchangeRate to 1.
                    txtExchangeRate.Text = "1";
                    txtExchangeRate.Enabled = false;
                }
                else
                    txtExchangeRate.Enabled = true;
            }
        }

        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            // Visibility changes live in the panel, not in the compared fields, so they are marked
            // through the flag.
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Public Properties

        private bool Valid
        {
            get
            {
                if (_Original == null) return false;
                if (_Current == null) return false;
                //名称合法有效性验证
                if (string.IsNullOrEmpty(_Current.Name)) return false;
                //符号合法有效性验证
                if (string.IsNullOrEmpty(_Current.Symbol)) return false;
                //代码合法有效性验证
                if (string.IsNullOrEmpty(_Current.Code)) return false;
                // Conversion.Val turns the decimal rate into a number, and zero makes the entity
                // invalid. The rate handler replaces 0 with 1, so a zero normally comes only from
                // the entity that was loaded.
                if (Conversion.Val(_Current.ExchangeRate) == 0) return false;
                return true;
            }
        }

        public bool Dirty
        {
            get
            {
                // Returns true on the first difference: either the explicit flag or any compared
                // field differing from the snapshot, including status, lock, enable and
                // description.
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.Code != _Original.Code) return true;
                if (_Current.Symbol != _Original.Symbol) return true;
                if (_Current.ExchangeRate != _Original.ExchangeRate) return true;
                if (_Current.Local != _Original.Local) return true;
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
                // Setting the flag also refreshes the Save button and caption at once.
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
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            //显示实体的文字描述
            lblCaption.Text = "货币资料";
            //缺省情况下隐藏关联操作的按钮 
            btnAction.Visible = false;
            // The caption is rebuilt from its base text on each call, so prefixes never pile up. A
            // Created entity shows "新建 - 货币资料". Any other status shows "编辑 - 货币资料" and reveals the
            // related-actions button.
            if (_Current.Dirty == System.Entity.Status.Created)
            {
                lblCaption.Text = "新建 - " + lblCaption.Text;
            }
            else
            {
                lblCaption.Text = "编辑 - " + lblCaption.Text;
                btnAction.Visible = true;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Trimmed, so "  ABC " is stored as "ABC". A name of only spaces becomes empty and
            // makes Valid false.
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }


        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            _Current.Code = txtCode.Text.Trim();
            UpdateUI();
        }


        private void UserControl_Load(object sender, EventArgs e)
        {
            //工具栏按钮的显示图标初始化
            btnAction.Image = (Image) IconResources.GetBitmapCommon(IconResources.Icons.Action);
            // The designer's images are replaced by the shared icon set at load time.
            btnSave.Image = (Image) IconResources.GetBitmapCommon(IconResources.Icons.Save);
            btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            //建立事件联结
            btnSave.MouseHover += btnSave_MouseHover;
            btnSave.ButtonClick += btnSave_ButtonClick;
            miSave.Click += miSave_Click;
            miSaveAndNew.Click += miSaveAndNew_Click;
            btnClose.Click += btnClose_Click;
            // These handlers are wired here rather than in the designer. Setting Current before
            // Load does not push the code, symbol, rate or local flag back into the entity.
            txtCode.TextChanged += txtCode_TextChanged;
            txtSymbol.TextChanged += txtSymbol_TextChanged;
            txtExchangeRate.TextChanged += txtExchangeRate_TextChanged;
            chkLocal.CheckedChanged += chkLocal_CheckedChanged;
            //事件
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;
            tabLayout.Selected += tabLayout_Selected;
        }

        #region 扩展操作按钮菜单

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The tab is added only once, however often the menu is clicked. Selecting it raises
            // tabLayout_Selected, which attaches the panel.
            if (!tabLayout.TabPages.Contains(pgVisibility))
                tabLayout.TabPages.Add(pgVisibility);
            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            tabLayout.SelectedTab = pgVisibility;
        }


        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (tabLayout.SelectedTab == pgWorklog)
            {
                // EntityData is reassigned on every selection, so after Save and New the panel
                // shows the new entity.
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


        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgWorklog))
                tabLayout.TabPages.Add(pgWorklog);
            pgWorklog.BackColor = SystemColors.Window;
            pgWorklog.Text = "日志";
            tabLayout.SelectedTab = pgWorklog;
        }

        #endregion

        private void chkLocal_CheckedChanged(object sender, EventArgs e)
        {
            // Local is written back, but the rate box's enabled state is only set in the Current
            // setter.
            _Current.Local = chkLocal.Checked;
            UpdateUI();
        }

        #region 工具栏操作

        /// <summary>
        ///     鼠标划过工具栏是要显示DropDown弹出子菜单
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            // Hovering opens the split button's menu, which offers save-without-closing and
            // save-and-new.
            btnSave.ShowDropDown();
        }

        /// <summary>
        ///     按钮单击后执行保存并关闭子窗口
        /// </summary>
        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                var cmdContext = Save();
                if (cmdContext.Result == CommandResult.Success)
                {
                    // Disposing the control on success closes it. Failures were already reported
                    // inside Save.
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
                var cmdContext = Save();
                if (cmdContext.Result == CommandResult.Success)
                {
                    // The control stays open. The caption switches to edit mode if the saved
                    // entity's status is no longer Created.
                    UpdateUI();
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
                //先保存当前这个实体
                var cmdContext = Save();
                //如果当前这个实体已经被成功保存（不是Created状态）才可以新建
                if (cmdContext.Result == CommandResult.Success)
                {
                    //清空当前编辑的【实体对象】->新建一个新的实体对象
                    var entity = new System.Entity.Currency.General();
                    // The new entity's ID is taken from the current entity's Parent value.
                    entity.ID = _Current.Parent; //继承上一个实体的ParentID
                    entity.Namespace = entity.GetType().Namespace.ToString();
                    var vContext = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.Currency.Handler(Client.Global.Session),
                        Command = CommandType.CreateNew,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    // CreateNew runs through the handler with Parameter false. The returned Data
                    // becomes the next entity to edit.
                    vContext = Client.Global.Execute(vContext); //执行Handler的执行【取回新增实体】
                    if (vContext.Result == CommandResult.Success)
                    {
                        //调入新的Context
                        Current = vContext.Data as System.Entity.Currency.General;
                        UpdateUI();
                    }
                    else
                        Program.ShowException(vContext.Exception);
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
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
        ///     数据是否被用户修改的标志成为无效
        /// </summary>
        private Context Save()
        {
            // If an exception is thrown, this context is returned as built. Callers therefore
            // check Result rather than assume success.
            var entityContext = new Context();
            try
            {
                entityContext.ActiveHandler = new Client.Entity.Currency.Handler(Client.Global.Session);
                // Update is sent whatever the entity's status, including newly created ones.
                entityContext.Command = CommandType.Update;
                entityContext.Entity = Current;
                entityContext = Client.Global.Execute(entityContext);
                if (entityContext.Result == CommandResult.Success)
                {
                    // Listeners such as the calling list receive the result context so they can
                    // show the saved record.
                    if (Execute != null) Execute(entityContext);
                }
                else
                    Program.ShowException(entityContext.Exception);
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
            return entityContext;
        }

        #endregion

        #region 符号 txtSymbol修改后

        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            _Current.Symbol = txtSymbol.Text.Trim();
            UpdateUI();
        }

        #endregion

        #region 汇率

        private void txtExchangeRate_TextChanged(object sender, EventArgs e)
        {
            // Conversion.Val reads the leading number, so "6.9" gives 6.9, "12.5abc" gives 12.5,
            // and "" or "abc" gives 0.
            _Current.ExchangeRate = (decimal) Conversion.Val(txtExchangeRate.Text);
            // A rate of 0 is stored as 1. Valid therefore never fails on a rate typed here, but an
            // empty box still saves a rate of 1.
            if (_Current.ExchangeRate == 0)
                _Current.ExchangeRate = 1;
            UpdateUI();
        }

        #endregion

        #endregion
    }
}
