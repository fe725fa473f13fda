/*
 * Lets a user view and edit one chart-of-account record of type General in a tabbed panel with a
 * save toolbar. Assigning Current binds the record to the name and code boxes, the DC combo and a
 * three-row statistics list, and takes a snapshot. The input handlers write trimmed values
 * straight back into the record and call UpdateUI, which enables saving only when the record is
 * valid and differs from the snapshot. Save sends the record through Global.Execute and raises
 * Execute on success. The three save commands then close the control, stay open, or load a default
 * record for a new entry. Current must be assigned before any input handler runs, since each one
 * dereferences it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Entity.ChartOfAccount;
using System.Windows.Forms;
using Client;
using Client.Interface;
using Infrastructure;

namespace UI.Win.Forms
{
    /// <summary>
    /// Editor for one chart-of-account record. Edits go straight into Current and are compared
    /// against a snapshot to decide when saving is allowed.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class EntityChartOfAccount : UserControl
    {
        /// <summary>
        /// Save raises this with the context returned from Global.Execute, and only when that
        /// context's Result is Success.
        /// </summary>
        public event ExecuteEventHandler Execute;
        /// <summary>
        /// _pgEntity goes on the system tab and is rebound whenever Current is set. The worklog and
        /// visibility panels and their pages are built here but join tabLayout only through the
        /// action menu.
        /// </summary>
        Panels.pnlEntity _pgEntity = new Panels.pnlEntity();
        Panels.pnlWorklog _pgWorklog = new Panels.pnlWorklog();
        TabPage pgWorklog = new TabPage();

        Panels.pnlVisibility _pgVisibility = new Panels.pnlVisibility();
        TabPage pgVisibility = new TabPage();


        /// <summary>
        /// _Current is the record being edited in place. _Original is the copy taken when Current
        /// was last assigned, and Dirty compares against it.
        /// </summary>
        General _Current, _Original;

        /// <summary>
        /// Only the visibility handler and the Dirty setter write this flag. Assigning Current does
        /// not reset it.
        /// </summary>
        bool _Dirty;

        private IContainer components;
        private Label lblCaption;
        private Panel pnlLayout;
        private UI.Win.Controls.TabControl.FlatTabControl tabLayout;
        private TabPage pgGeneral;
        private TabPage pgSystem;
        private ToolStrip ToolBar;
        private ToolStripButton btnClose;
        private Label lblName;
        private TextBox txtName;
        private ComboBox cboDC;
        private Label lblDC;
        private Label lblCode;
        private TextBox txtCode;
        private ListView lvwStatistics;
        private ColumnHeader ParaName;
        private ColumnHeader ParaValue;
        private Label lblStatistics;
        private ToolStripLabel toolStripLabel1;
        private ToolStripDropDownButton btnAction;
        private ToolStripSplitButton btnSave;
        private ToolStripMenuItem miSave;
        private ToolStripMenuItem miSaveAndNew;
        private ToolStripMenuItem mnuLog;
        private ToolStripMenuItem mnuVisibility;

        public EntityChartOfAccount()
        {
            // Builds the controls only. No record is bound until Current is assigned, and the
            // toolbar click handlers are attached later in UserControl_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes the toolbar when the system panel raises AutoValidateChanged. Unlike the
        /// visibility handler, it does not set the dirty flag.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        public General Current
        {
            get
            {
                return _Current;
            }
            set
            {
                _Current = value;
                // The copy is the baseline for Dirty. Every assignment of Current, including after
                // save-and-new, resets it so the panel starts unmodified.
                _Original = _Current.Copy();

                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = Current;
                _pgEntity.AutoValidateChanged += new EventHandler(_pgEntity_AutoValidateChanged);

                // Removing before adding keeps one subscription however many times Current is set.
                // The removal matches because delegates for the same instance method compare
                // equal.
                _pgVisibility.AutoValidateChanged -= new EventHandler(_pgVisibility_AutoValidateChanged);
                _pgVisibility.AutoValidateChanged += new EventHandler(_pgVisibility_AutoValidateChanged);

                // Assigning the boxes fires their TextChanged handlers, which write the trimmed
                // text back into _Current and refresh the toolbar.
                txtName.Text = _Current.Name;
                txtCode.Text = _Current.Code;
                // Only 1, -1 and 0 select an entry. Any other DC leaves the previous selection in
                // place.
                if(_Current.DC == 1)
                {
                    cboDC.SelectedIndex = 0;
                }
                if(_Current.DC == -1)
                {
                    cboDC.SelectedIndex = 1;
                }
                if(_Current.DC == 0)
                {
                    cboDC.SelectedIndex = 2;
                }

                // Clearing first keeps exactly three rows when Current is set again.
                lvwStatistics.Items.Clear();
                // Each row is a caption plus one added subitem, and the Text assignment lands on
                // that subitem. For example, a Debit of 100 shows "100" in the value column. The
                // rows stay hidden until UpdateUI sees an existing record.
                lvwStatistics.Items.Add("借方").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Debit.ToString();
                lvwStatistics.Items.Add("贷方").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Credit.ToString();
                lvwStatistics.Items.Add("余额").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Balance.ToString();
            }
        }

        /// <summary>
        /// A change on the visibility panel counts as an edit, so saving becomes possible even when
        /// no compared field differs from the snapshot.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        /// <summary>
        /// Requires only a bound record and a non-empty name. Code and DC have no requirement here.
        /// </summary>
        private bool Valid
        {
            get
            {
                if(_Original == null || _Current == null)
                {
                    return false;
                }
                // Name is stored trimmed, so a name of only spaces also fails here.
                if(string.IsNullOrEmpty(_Current.Name))
                {
                    return false;
                }

                return true;
            }
        }

        public bool Dirty
        {
            // The flag covers edits the field comparisons below cannot see, such as visibility
            // changes. Debit, Credit and Balance are not compared.
            get
            {
                // Fields are checked in order and the first difference returns true. Both _Current
                // and _Original must be set, or the comparisons throw.
                if (_Dirty)
                {
                    return true;
                }
                if (_Current.Name != _Original.Name)
                {
                    return true;
                }
                if (_Current.Code != _Original.Code)
                {
                    return true;
                }
                if (_Current.DC != _Original.DC)
                {
                    return true;
                }

                if (_Current.Namespace != _Original.Namespace)
                {
                    return true;
                }
                if (_Current.Index != _Original.Index)
                {
                    return true;
                }
                if (_Current.Dirty != _Original.Dirty)
                {
                    return true;
                }
                if (_Current.Locked != _Original.Locked)
                {
                    return true;
                }
                if (_Current.Enable != _Original.Enable)
                {
                    return true;
                }
                if (_Current.Description != _Original.Description)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // Only the flag is written, so setting false still reports true while any compared
                // field differs from the snapshot.
                _Dirty = value;
                UpdateUI();
            }
        }

        private void UpdateUI()
        {
            // Valid is evaluated first so that Dirty, which dereferences both _Current and
            // _Original, is only read when neither is null. Swapping the operands would throw
            // before a record is assigned.
            btnSave.Enabled = Valid && Dirty;
            // The caption is rebuilt from its base text on each call, so the prefixes do not pile
            // up.
            lblCaption.Text = "会计科目";
            btnAction.Visible = false;
            // A Dirty value of -1 marks an unsaved record. The caption gets the new prefix, and
            // the early return leaves the statistics and action menu hidden.
            if (_Current.Dirty == System.Entity.Dirty.New)
            {
                lblCaption.Text = "新建 - " + lblCaption.Text;
                return;
            }
            else
            {
                lblCaption.Text = "编辑 - " + lblCaption.Text;
                // Only btnAction is hidden again at the top of each call. The statistics label and
                // list stay visible once shown, even if a new record is assigned later.
                lblStatistics.Visible = true;
                lvwStatistics.Visible = true;
                btnAction.Visible = true;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke. For example, typing "  Cash " stores "Cash", and Valid and
            // Dirty then see the trimmed value.
            _Current.Name = txtName.Text.Trim();
            UpdateUI();
        }

        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            _Current.Code = txtCode.Text.Trim();
            UpdateUI();
        }

        private void cboDC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (借) stores 1, index 2 (平) stores 0 and any other index stores -1.
            if(cboDC.SelectedIndex == 0)
            {
                _Current.DC = 1;
            }
            else if(cboDC.SelectedIndex == 2)
            {
                _Current.DC = 0;
            }
            else
            {
                _Current.DC = -1;
            }

            UpdateUI();
        }

        private void UserControl_Load(object sender, EventArgs e)
        {
            // These images replace the designer images for the two buttons when the control loads.
            btnAction.Image = IconResources.GetBitmapCommon(IconResources.Icons.Action);
            btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;

            // These handlers are attached on Load, so the toolbar does nothing until the control
            // has loaded.
            btnSave.MouseHover += new EventHandler(btnSave_MouseHover);
            btnSave.ButtonClick += new EventHandler(btnSave_ButtonClick);
            miSave.Click += new EventHandler(miSave_Click);
            miSaveAndNew.Click += new EventHandler(miSaveAndNew_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            mnuLog.Click += new EventHandler(mnuLog_Click);
            mnuVisibility.Click += new EventHandler(mnuVisibility_Click);
            tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
        }

        void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The check keeps a second click from adding the tab twice. Selecting the tab raises
            // Selected, which binds the panel.
            if (!tabLayout.TabPages.Contains(pgVisibility))
            {
                tabLayout.TabPages.Add(pgVisibility);
            }

            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            tabLayout.SelectedTab = pgVisibility;
        }

        /// <summary>
        /// The log and visibility panels are parented and bound only when their tab is selected,
        /// and are rebound to the current record each time.
        /// </summary>
        void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (tabLayout.SelectedTab == pgWorklog)
            {
                _pgWorklog.Parent = pgWorklog;
                _pgWorklog.Dock = DockStyle.Fill;
                // The panel receives the record as it is now, unsaved edits included.
                _pgWorklog.EntityData = _Current;
            }
            if (tabLayout.SelectedTab == pgVisibility)
            {
                _pgVisibility.Parent = pgVisibility;
                _pgVisibility.Dock = DockStyle.Fill;
                _pgVisibility.EntityData = _Current;
            }
        }

        void mnuLog_Click(object sender, EventArgs e)
        {
            // Follows the mnuVisibility_Click pattern: the tab is added once, and selecting it
            // makes tabLayout_Selected bind the worklog panel.
            if (!tabLayout.TabPages.Contains(pgWorklog))
            {
                tabLayout.TabPages.Add(pgWorklog);
            }

            pgWorklog.BackColor = SystemColors.Window;
            pgWorklog.Text = "日志";
            tabLayout.SelectedTab = pgWorklog;
        }

        void btnSave_MouseHover(object sender, EventArgs e)
        {
            // Hovering opens the menu with the save-and-stay and save-and-new choices.
            btnSave.ShowDropDown();
        }

        void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Save has already shown any error, so a failed result only leaves the control
                // open.
                Context _Feedback = Save();
                if (_Feedback.Result == CommandResult.Success)
                {
                    // Closing happens only on success. A failed save leaves the panel open with
                    // its edits.
                    Dispose();
                }
            }
            catch
            {
            }
        }

        void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                Context _Feedback = Save();
                if (_Feedback.Result == CommandResult.Success)
                {
                    // This path does not reassign Current, so _Original is not retaken. Dirty
                    // still compares against the values from the last assignment.
                    UpdateUI();
                }
            }
            catch
            {
            }
        }

        void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                Context _Feedback = Save();
                if (_Feedback.Result == CommandResult.Success)
                {
                    // The new record takes the saved one's Parent as its ID and is filled by
                    // LoadDefault. Assigning Current then rebinds the inputs and takes a fresh
                    // snapshot.
                    General _New = new General();
                    _New.ID = _Current.Parent;
                    // Namespace is set to the CLR namespace of General before the LoadDefault
                    // request.
                    _New.Namespace = _New.GetType().Namespace.ToString();

                    Context _Context = new Context();
                    _Context.Entity = _New;
                    _Context.ActiveHandler = new Client.Entity.ChartOfAccount.Handler(Global.Session);
                    _Context.Command = CommandType.LoadDefault;
                    _Context.Parameter = false;
                    _Feedback = Global.Execute(_Context);
                    if (_Feedback.Result == CommandResult.Success)
                    {
                        // If Data is not a General, the cast yields null and the Current setter
                        // throws on Copy. The catch below then reports it.
                        Current = _Feedback.Data as General;
                        UpdateUI();
                    }
                    else
                    {
                        Program.ShowException(_Feedback.Exception);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            // Disposing takes the control off its parent, and the edits are dropped without a
            // prompt.
            Dispose();
        }

        Context Save()
        {
            // If the request throws, this locally built context is returned. Callers then read its
            // initial Result rather than a result from the handler.
            Context _Feedback = new Context();
            try
            {
                // A new handler is created for each save from the shared Global.Session.
                _Feedback.ActiveHandler = new Client.Entity.ChartOfAccount.Handler(Global.Session);
                _Feedback.Command = CommandType.Save;
                _Feedback.Entity = Current;
                // The context returned by Execute replaces the one built here, so callers see its
                // Result and Exception.
                _Feedback = Global.Execute(_Feedback);
                if (_Feedback.Result == CommandResult.Success)
                {
                    // Listeners hear only about successful saves.
                    if (Execute != null)
                    {
                        Execute(_Feedback);
                    }
                }
                else
                {
                    Program.ShowException(_Feedback.Exception);
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
            return _Feedback;
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here. Child controls are handled by
            // base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The general tab holds the name, code and DC inputs and the hidden statistics list, and
        /// the toolbar docks at the bottom. The cboDC item order (借, 贷, 平) matches the index
        /// mapping in cboDC_SelectedIndexChanged. Only the TextChanged, SelectedIndexChanged and
        /// Load handlers are wired here, and each is attached after its initial value is set, so
        /// building the control does not touch _Current.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EntityChartOfAccount));
            this.lblCaption = new Label();
            this.pnlLayout = new Panel();
            this.tabLayout = new UI.Win.Controls.TabControl.FlatTabControl();
            this.pgGeneral = new TabPage();
            this.lblStatistics = new Label();
            this.lvwStatistics = new ListView();
            this.ParaName = new ColumnHeader();
            this.ParaValue = new ColumnHeader();
            this.lblCode = new Label();
            this.txtCode = new TextBox();
            this.lblDC = new Label();
            this.cboDC = new ComboBox();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.pgSystem = new TabPage();
            this.ToolBar = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.btnClose = new ToolStripButton();
            this.btnAction = new ToolStripDropDownButton();
            this.mnuLog = new ToolStripMenuItem();
            this.btnSave = new ToolStripSplitButton();
            this.miSave = new ToolStripMenuItem();
            this.miSaveAndNew = new ToolStripMenuItem();
            this.mnuVisibility = new ToolStripMenuItem();
            this.pnlLayout.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new Font("SimSun", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new Point(4, 13);
            this.lblCaption.Margin = new Padding(6, 0, 6, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(89, 19);
            this.lblCaption.TabIndex = 9;
            this.lblCaption.Text = "会计科目";
            // 
            // pnlLayout
            // 
            this.pnlLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlLayout.BackColor = SystemColors.Window;
            this.pnlLayout.Controls.Add(this.tabLayout);
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Location = new Point(8, 50);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new Size(444, 490);
            this.pnlLayout.TabIndex = 10;
            // 
            // tabLayout
            // 
            this.tabLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabLayout.Controls.Add(this.pgGeneral);
            this.tabLayout.Controls.Add(this.pgSystem);
            this.tabLayout.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tabLayout.HotTrack = true;
            this.tabLayout.ItemSize = new Size(80, 30);
            this.tabLayout.Location = new Point(2, 7);
            this.tabLayout.myBackColor = SystemColors.Window;
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new Size(439, 447);
            this.tabLayout.TabIndex = 6;
            // 
            // pgGeneral
            // 
            this.pgGeneral.BackColor = SystemColors.Window;
            this.pgGeneral.Controls.Add(this.lblStatistics);
            this.pgGeneral.Controls.Add(this.lvwStatistics);
            this.pgGeneral.Controls.Add(this.lblCode);
            this.pgGeneral.Controls.Add(this.txtCode);
            this.pgGeneral.Controls.Add(this.lblDC);
            this.pgGeneral.Controls.Add(this.cboDC);
            this.pgGeneral.Controls.Add(this.lblName);
            this.pgGeneral.Controls.Add(this.txtName);
            this.pgGeneral.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.pgGeneral.Location = new Point(4, 34);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new Size(431, 409);
            this.pgGeneral.TabIndex = 9;
            this.pgGeneral.Text = "常规";
            // 
            // lblStatistics
            // 
            this.lblStatistics.AutoSize = true;
            this.lblStatistics.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblStatistics.Location = new Point(44, 152);
            this.lblStatistics.Name = "lblStatistics";
            this.lblStatistics.Size = new Size(59, 12);
            this.lblStatistics.TabIndex = 7;
            this.lblStatistics.Text = "统计信息:";
            this.lblStatistics.Visible = false;
            // 
            // lvwStatistics
            // 
            this.lvwStatistics.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwStatistics.BackColor = SystemColors.InactiveBorder;
            this.lvwStatistics.BorderStyle = BorderStyle.None;
            this.lvwStatistics.Columns.AddRange(new ColumnHeader[] {
            this.ParaName,
            this.ParaValue});
            this.lvwStatistics.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lvwStatistics.GridLines = true;
            this.lvwStatistics.Location = new Point(109, 147);
            this.lvwStatistics.Name = "lvwStatistics";
            this.lvwStatistics.Size = new Size(267, 193);
            this.lvwStatistics.TabIndex = 4;
            this.lvwStatistics.UseCompatibleStateImageBehavior = false;
            this.lvwStatistics.View = View.Details;
            this.lvwStatistics.Visible = false;
            // 
            // ParaName
            // 
            this.ParaName.Text = "参数名";
            this.ParaName.Width = 150;
            // 
            // ParaValue
            // 
            this.ParaValue.Text = "参数值";
            this.ParaValue.Width = 147;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblCode.Location = new Point(44, 76);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new Size(59, 12);
            this.lblCode.TabIndex = 5;
            this.lblCode.Text = "科目代码:";
            // 
            // txtCode
            // 
            this.txtCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCode.BackColor = SystemColors.InactiveBorder;
            this.txtCode.BorderStyle = BorderStyle.None;
            this.txtCode.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtCode.ForeColor = SystemColors.MenuText;
            this.txtCode.Location = new Point(109, 76);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(268, 14);
            this.txtCode.TabIndex = 1;
            this.txtCode.TextChanged += new EventHandler(this.txtCode_TextChanged);
            // 
            // lblDC
            // 
            this.lblDC.AutoSize = true;
            this.lblDC.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblDC.Location = new Point(44, 108);
            this.lblDC.Name = "lblDC";
            this.lblDC.Size = new Size(59, 12);
            this.lblDC.TabIndex = 3;
            this.lblDC.Text = "余额方向:";
            // 
            // cboDC
            // 
            this.cboDC.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboDC.BackColor = SystemColors.InactiveBorder;
            this.cboDC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDC.FlatStyle = FlatStyle.Flat;
            this.cboDC.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cboDC.FormattingEnabled = true;
            this.cboDC.Items.AddRange(new object[] {
            "借",
            "贷",
            "平"});
            this.cboDC.Location = new Point(109, 108);
            this.cboDC.Name = "cboDC";
            this.cboDC.Size = new Size(268, 20);
            this.cboDC.TabIndex = 2;
            this.cboDC.SelectedIndexChanged += new EventHandler(this.cboDC_SelectedIndexChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new Point(18, 47);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(85, 12);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "科目名称(*):";
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.BackColor = SystemColors.InactiveBorder;
            this.txtName.BorderStyle = BorderStyle.None;
            this.txtName.ForeColor = SystemColors.MenuText;
            this.txtName.Location = new Point(109, 47);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(268, 14);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "现金";
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // 
            // pgSystem
            // 
            this.pgSystem.BackColor = SystemColors.Window;
            this.pgSystem.Location = new Point(4, 34);
            this.pgSystem.Name = "pgSystem";
            this.pgSystem.Size = new Size(431, 409);
            this.pgSystem.TabIndex = 3;
            this.pgSystem.Text = "系统信息";
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = Color.Transparent;
            this.ToolBar.Dock = DockStyle.Bottom;
            this.ToolBar.Font = new Font("Segoe UI", 9F);
            this.ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.btnClose,
            this.btnAction,
            this.btnSave});
            this.ToolBar.Location = new Point(0, 457);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = ToolStripRenderMode.System;
            this.ToolBar.Size = new Size(444, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 5;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(16, 30);
            this.toolStripLabel1.Text = "   ";
            // 
            // btnClose
            // 
            this.btnClose.Alignment = ToolStripItemAlignment.Right;
            this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageScaling = ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(51, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";
            // 
            // btnAction
            // 
            this.btnAction.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuLog,
            this.mnuVisibility});
            this.btnAction.Image = ((Image)(resources.GetObject("btnAction.Image")));
            this.btnAction.ImageScaling = ToolStripItemImageScaling.None;
            this.btnAction.ImageTransparentColor = Color.Magenta;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new Size(84, 30);
            this.btnAction.Text = "关联操作";
            this.btnAction.Visible = false;
            // 
            // mnuLog
            // 
            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new Size(158, 22);
            this.mnuLog.Text = "查看操作日志";
            // 
            // btnSave
            // 
            this.btnSave.Alignment = ToolStripItemAlignment.Right;
            this.btnSave.BackgroundImageLayout = ImageLayout.None;
            this.btnSave.DropDownItems.AddRange(new ToolStripItem[] {
            this.miSave,
            this.miSaveAndNew});
            this.btnSave.Image = ((Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Overflow = ToolStripItemOverflow.Never;
            this.btnSave.RightToLeft = RightToLeft.No;
            this.btnSave.Size = new Size(63, 30);
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = "保存并关闭本窗口";
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Size = new Size(134, 22);
            this.miSave.Text = "保存不关闭";
            // 
            // miSaveAndNew
            // 
            this.miSaveAndNew.Name = "miSaveAndNew";
            this.miSaveAndNew.Size = new Size(134, 22);
            this.miSaveAndNew.Text = "保存并新建";
            // 
            // mnuVisibility
            // 
            this.mnuVisibility.Name = "mnuVisibility";
            this.mnuVisibility.Size = new Size(158, 22);
            this.mnuVisibility.Text = "指定用户可见";
            // 
            // EntityChartOfAccount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlLayout);
            this.Controls.Add(this.lblCaption);
            this.Name = "EntityChartOfAccount";
            this.Size = new Size(460, 550);
            this.Load += new EventHandler(this.UserControl_Load);
            this.pnlLayout.ResumeLayout(false);
            this.tabLayout.ResumeLayout(false);
            this.pgGeneral.ResumeLayout(false);
            this.pgGeneral.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
