/*
 * A user control for editing one expense account entity. Setting Current binds the entity to the
 * text boxes and the statistics list and keeps a copy to compare against. Each edit writes back
 * into the entity and calls UpdateUI, which enables saving only while the entity is both valid and
 * dirty. Save sends the entity through Client.Global.Execute and raises Execute on success. The
 * log and visibility tabs are added on demand from the action menu and get their panels when
 * selected. Current must be assigned before any event reaches UpdateUI, because UpdateUI reads
 * _Current.Dirty without a null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Entity;
using Infrastructure;
using Client;
using UI.Win.Resources;
using UI.Win.Forms.Panels;

namespace UI.Win.Forms
{
    /// <summary>
    /// Client分层中定义各实体业务实现,该文件仅处理用户界面操作
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class EntityExpense : System.Windows.Forms.UserControl
    {
        #region 字段
        
        /// <summary>
        /// One panel instance per control is reused for every entity shown. The log and visibility
        /// tab pages are not in tabLayout until their menu items are clicked.
        /// </summary>
        Panels.pnlWorklog _pgWorklog = new Panels.pnlWorklog();
        TabPage pgWorklog = new TabPage();
        Panels.pnlVisibility _pgVisibility = new Panels.pnlVisibility();
        TabPage pgVisibility = new TabPage();
        Panels.pnlEntity _pgEntity = new Panels.pnlEntity();

        /// <summary>
        ///  当前实体对象
        /// </summary>
        private System.Entity.ChartOfAccount.Expense.General _Current;
        /// <summary>
        /// 当前实体对象原始值(可恢复)
        /// </summary>
        private System.Entity.ChartOfAccount.Expense.General _Original;
        /// <summary>
        /// 当前实体对象是否被修改
        /// </summary>
        private bool _Dirty = false;
        #endregion

        #region 基本操作

        /// <summary>
        /// 将业务实现(增删改)处理提交到Client分层业务处理实现
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EntityExpense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes the save button and caption when the system-info panel reports a change.
        /// Unlike the visibility handler, it does not set _Dirty.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// 当前实体对象
        /// </summary>
        public System.Entity.ChartOfAccount.Expense.General Current
        {
            get { return _Current; }
            set
            {
                _Current = value;
                // The snapshot is taken before the text boxes are filled, so Dirty has something
                // to compare against once the TextChanged handlers run.
                _Original = _Current.Copy();

                // The generic entity panel fills the system-info tab and shows the same entity
                // object that the text boxes edit.
                this._pgEntity.Parent = this.pgSystem;
                this._pgEntity.Dock = System.Windows.Forms.DockStyle.Fill;
                this._pgEntity.EntityData = this.Current;
                this._pgEntity.AutoValidateChanged += new EventHandler(_pgEntity_AutoValidateChanged);


                // Removing the handler before adding it keeps a single subscription when Current
                // is assigned again, as Save and New does.
                _pgVisibility.AutoValidateChanged -= new EventHandler(_pgVisibility_AutoValidateChanged);
                _pgVisibility.AutoValidateChanged += new EventHandler(_pgVisibility_AutoValidateChanged);

                // Assigning Text raises TextChanged only when the text actually changes. The
                // handler then writes the trimmed text back into _Current and calls UpdateUI, with
                // _Current and _Original already set.
                this.txtName.Text = _Current.Name;
                this.txtNo.Text = _Current.No;

                // Clearing first stops rows from piling up when another entity is assigned.
                lvwStatistics.Items.Clear();
                // Items.Add returns the new row and SubItems.Add returns the value cell, so each
                // line adds one row: a label in the first column and the amount as text in the
                // second.
                lvwStatistics.Items.Add("借方").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Debit.ToString();
                lvwStatistics.Items.Add("贷方").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Credit.ToString();
                lvwStatistics.Items.Add("余额").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Balance.ToString();

            }
        }

        /// <summary>
        /// A change in the visibility panel cannot be seen by the field comparison in Dirty, so it
        /// is recorded in the _Dirty flag.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            this._Dirty = true;
            UpdateUI();
        }


        /// <summary>
        /// A name made only of spaces counts as empty, because the TextChanged handler trims it
        /// before storing it. The null checks mean UpdateUI's (Valid &amp;&amp; Dirty) skips Dirty,
        /// which has no null checks.
        /// </summary>
        private Boolean Valid
        {
            get
            {
                if (_Original == null || _Current == null)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 脏数据
        /// </summary>
        public Boolean Dirty
        {
            // Dirty is true when the flag is set or when any listed field differs from the
            // snapshot. For example, changing No from "A1" back to "A1" gives false again, because
            // only the values are compared.
            get
            {
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;

                if (_Current.DC != _Original.DC) return true;
                if (_Current.No != _Original.No) return true;

                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;


                return false;
            }
            // Setting the value also refreshes the UI so the save button follows it.
            set
            {
                _Dirty = value;
                this.UpdateUI();
            }
        }

        /// <summary>
        /// 更新用户界面
        /// </summary>
        public void UpdateUI()
        {
            // For a new entity with an empty name, Valid is false, so the save button stays
            // disabled whatever Dirty would say.
            btnSave.Enabled = (Valid && Dirty);
            // The caption is reset on every call so the "New" or "Edit" prefix is never added
            // twice.
            lblCaption.Text = "费用";
            this.btnAction.Visible = false;
            // A new entity returns early, so the statistics and the action menu stay hidden; they
            // only become visible for an existing entity.
            if (_Current.Dirty == System.Entity.Dirty.New)
            {
                lblCaption.Text = "新建 - " + lblCaption.Text;
                return;
            }
            lblCaption.Text = "编辑 - " + lblCaption.Text;
            this.lblStatistics.Visible = true;
            this.lvwStatistics.Visible = true;
            this.btnAction.Visible = true;

        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The trimmed text is stored, so surrounding spaces never reach the entity or the Name
            // check in Valid.
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }
        private void txtNo_TextChanged(object sender, EventArgs e)
        {
            _Current.No = txtNo.Text.Trim();
            UpdateUI();
        }

        /// <summary>
        /// Icons are swapped for shared resource bitmaps, and the toolbar handlers are attached
        /// here, once per control load.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            this.btnAction.Image = IconResources.GetBitmapCommon(IconResources.Icons.Action);
            this.btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;

            this.btnSave.MouseHover += new EventHandler(btnSave_MouseHover);
            this.btnSave.ButtonClick += new EventHandler(btnSave_ButtonClick);
            this.miSave.Click += new EventHandler(miSave_Click);
            this.miSaveAndNew.Click += new EventHandler(miSaveAndNew_Click);
            this.btnClose.Click += new EventHandler(btnClose_Click);

            this.mnuLog.Click += new EventHandler(mnuLog_Click);
            this.mnuVisibility.Click += new EventHandler(mnuVisibility_Click);
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
        }

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The Contains check means repeated clicks select the existing page instead of adding
            // duplicates.
            if (!this.tabLayout.TabPages.Contains(this.pgVisibility))
            {
                this.tabLayout.TabPages.Add(this.pgVisibility);
            }
            this.pgVisibility.BackColor = SystemColors.Window;
            this.pgVisibility.Text = "指定用户可见";
            this.tabLayout.SelectedTab = this.pgVisibility;
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // Panels are attached only when their tab is selected, and the current entity is
            // handed over on every selection, so they follow an entity replaced by Save and New.
            if (this.tabLayout.SelectedTab == this.pgWorklog)
            {
                this._pgWorklog.Parent = this.pgWorklog;
                this._pgWorklog.Dock = System.Windows.Forms.DockStyle.Fill;
                this._pgWorklog.EntityData = this._Current;
            }

            if (this.tabLayout.SelectedTab == this.pgVisibility)
            {
                this._pgVisibility.Parent = this.pgVisibility;
                this._pgVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
                this._pgVisibility.EntityData = this._Current;
            }
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!this.tabLayout.TabPages.Contains(this.pgWorklog))
            {
                this.tabLayout.TabPages.Add(this.pgWorklog);
            }
            this.pgWorklog.BackColor = SystemColors.Window;
            this.pgWorklog.Text = "日志";
            this.tabLayout.SelectedTab = this.pgWorklog;
        }

        /// <summary>
        /// Opening the drop-down on hover shows the "save without closing" and "save and new"
        /// choices without a click on the arrow.
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Save reports its own failures, so the control is only disposed, and thus closed,
                // when the result is Success.
                Infrastructure.Context eResult = Save();
                if (eResult.Result == CommandResult.Success)
                {
                    this.Dispose();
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
                Infrastructure.Context eResult = Save();
                if (eResult.Result == CommandResult.Success)
                {
                    // The control stays open; UpdateUI re-reads Valid and Dirty so the buttons and
                    // caption match the saved entity.
                    this.UpdateUI();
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
                Infrastructure.Context eResult = Save();
                if (eResult.Result == CommandResult.Success)
                {
                    // The request entity carries only the parent ID and the type's namespace, so
                    // the new expense is created under the same parent as the one just saved.
                    System.Entity.ChartOfAccount.Expense.General Parent = new System.Entity.ChartOfAccount.Expense.General();
                    Parent.ID = this._Current.Parent;
                    Parent.Namespace = Parent.GetType().Namespace.ToString();
                    Infrastructure.Context eReturn = new Infrastructure.Context();

                    eReturn.Entity = Parent;
                    eReturn.ActiveHandler = new Client.Entity.ChartOfAccount.Expense.Handler(Client.Global.Session);
                    // GetNew asks the handler for a fresh entity, and its Data is assigned through
                    // Current, which rebinds the text boxes, the panels and the statistics.
                    eReturn.Command = CommandType.GetNew;
                    eReturn.Parameter = false;
                    eReturn = Client.Global.Execute(eReturn);
                    if (eReturn.Result == CommandResult.Success)
                    {
                        this.Current = eReturn.Data as System.Entity.ChartOfAccount.Expense.General;
                        UpdateUI();
                    }
                    else
                    {
                        Program.ShowException(eReturn.Exception);
                    }
                }
                
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Callers check Result on the returned context. If Execute throws, the exception is shown
        /// and the context built locally, not an executed one, is returned.
        /// </summary>
        private Infrastructure.Context Save()
        {
            Infrastructure.Context eResult = new Infrastructure.Context();
            try
            {
                eResult.ActiveHandler = new Client.Entity.ChartOfAccount.Expense.Handler(Client.Global.Session);
                eResult.Command = Infrastructure.CommandType.Save;
                eResult.Entity = this.Current;
                eResult = Client.Global.Execute(eResult);
                if (eResult.Result == CommandResult.Success)
                {
                    // Subscribers are told only about successful saves and receive the result
                    // context returned by Client.Global.Execute.
                    if (Execute != null)
                    {
                        Execute(eResult);
                    }
                }
                else
                {
                    Program.ShowException(eResult.Exception);
                }
            }
            
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
            return eResult;
        }

        #endregion
    }
}
