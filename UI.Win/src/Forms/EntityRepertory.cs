/*
 * Provides an editing panel for one warehouse record, shown as a caption, a tab control and a
 * bottom toolbar. Setting Current binds that entity to the name box, the term and system pages and
 * the statistics list; after that, every edit writes straight into the same object. Each edit or
 * page notification calls UpdateUI, which enables Save only when Valid and Dirty both hold and
 * sets the new or edit caption. The save button, its two menu items and the Init reload all go
 * through Save, which runs a command context through Client.Global.Execute. Current must be set
 * before the control can be edited, because UpdateUI and Dirty read the entity without a null
 * check of their own.
 */
namespace UI.Win.Forms
{
    using Client.Entity.Repertory;
    using Client.Interface;
    using Infrastructure;
    using CommandType = Infrastructure.CommandType;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Entity;
    using System.Windows.Forms;
    using UI.Win.Controls;
    using UI.Win.Controls.TabControl;
    using UI.Win.Forms.Panels;
    using UI.Win.Forms.Panels.Repertory;
    using UI.Win.Resources;

    /// <summary>
    /// Panel for creating or editing one warehouse record. It keeps the edited entity beside a copy
    /// taken when Current is set, and compares the two to decide whether Save is enabled.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class EntityRepertory : UserControl
    {
        /// <summary>
        /// The entity being edited. The text box and the hosted pages write into this object
        /// directly.
        /// </summary>
        private System.Entity.Repertory.General _Current;
        /// <summary>
        /// Extra change marker that forces Dirty to true whatever the field comparison says; only
        /// the Dirty setter and the visibility handler write it.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// Copy of _Current taken in the Current setter; Dirty compares against it field by field.
        /// </summary>
        private System.Entity.Repertory.General _Original;
        private IContainer components;
        private TabPage pgGeneral;
        private Label lblStatistics;
        private ListView lvwStatistics;
        private ColumnHeader ParaName;
        private ColumnHeader ParaValue;
        private Label lblName;
        private TextBox txtName;
        /// <summary>
        /// Starts with the general, term and system pages; the log and visibility pages are added
        /// later by the action menu.
        /// </summary>
        private FlatTabControl tabLayout;
        private Label lblCaption;
        private Panel pnlLayout;
        private ToolStrip ToolBar;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton btnClose;
        /// <summary>
        /// Starts hidden, and UpdateUI shows it only for records that are already stored.
        /// </summary>
        private ToolStripDropDownButton btnAction;
        /// <summary>
        /// The main part of this split button saves and closes, and its drop-down holds the
        /// save-and-stay and save-and-new items.
        /// </summary>
        private ToolStripSplitButton btnSave;
        private ToolStripMenuItem miSave;
        private ToolStripMenuItem miSaveAndNew;
        private TabPage pgTerm;
        private ToolStripMenuItem mnuLog;
        private ToolStripMenuItem mnuVisibility;
        private TabPage pgSystem;
        /// <summary>
        /// Raised only after a save reports Success, with the context returned by the save.
        /// </summary>
        public event ExecuteEventHandler Execute;

        /// <summary>
        /// Only the designer controls are built here; the toolbar, menu and tab handlers are
        /// attached in UserControl_Load.
        /// </summary>
        public EntityRepertory()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The system page reports changes through this handler, and Save is re-evaluated from
        /// Valid and Dirty alone, without setting the _Dirty flag.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Like the system page handler, this relies on the field comparison in Dirty to notice
        /// term changes.
        /// </summary>
        private void _pgTerm_AutoValidateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Closing saves nothing, but edits have already been written into the entity object, so
        /// any other holder of that same object still sees them.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Dispose();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Save already shows any failure, so the panel closes only on success and
                // otherwise stays open with the edits intact.
                if (this.Save().Result == CommandResult.Success)
                {
                    base.Dispose();
                }
            }
            catch
            {
            }
        }

        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            // Opening the drop-down on hover shows the stay-open and save-and-new choices without
            // a click on the arrow.
            this.btnSave.ShowDropDown();
        }

        /// <summary>
        /// Runs the save command for the live entity and shows any failure to the user. The caller
        /// then decides whether to close, stay or start a new record.
        /// </summary>
        private Context Save()
        {
            Context context = new Context();
            try
            {
                // A new handler is created for every call, bound to the client's session.
                context.ActiveHandler = new Handler(global::Client.Global.Session);
                context.Command = CommandType.Save;
                context.Entity = Current;
                // The returned context replaces the local one, so Result and Exception below come
                // from the executed command.
                context = global::Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // Subscribers run synchronously here, before the calling click handler closes
                    // the panel or loads a new record.
                    if (Execute != null)
                    {
                        Execute(context);
                    }
                }
                else
                {
                    Program.ShowException(context.Exception);
                }
            }
            catch
            {
            }
            return context;
        }

        private void UpdateUI()
        {
            // Valid is checked first so that Dirty, which reads both _Current and _Original, is
            // skipped when either is null.
            this.btnSave.Enabled = this.Valid && this.Dirty;
            // The caption is reset on every call so that the new or edit prefix is added once, not
            // stacked.
            this.lblCaption.Text = "仓库资料";
            // The action button is hidden first and then shown again only in the edit branch, so a
            // new record never offers the log or visibility actions.
            this.btnAction.Visible = false;
            // An entity Dirty value of -1 marks a record not yet stored; any other value is
            // treated as an edit.
            if (this._Current.Dirty == System.Entity.Dirty.New)
            {
                this.lblCaption.Text = "新建 - " + this.lblCaption.Text;
            }
            else
            {
                this.lblCaption.Text = "编辑 - " + this.lblCaption.Text;
                this.lblStatistics.Visible = true;
                this.lvwStatistics.Visible = true;
                this.btnAction.Visible = true;
            }
        }

        /// <summary>
        /// Replaces the designer images with shared icons and wires every toolbar, menu and tab
        /// handler, so these controls respond only after Load has run.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            this.btnAction.Image = IconResources.GetBitmapCommon(IconResources.Icons.Action);
            this.btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSave.MouseHover += new EventHandler(this.btnSave_MouseHover);
            this.btnSave.ButtonClick += new EventHandler(this.btnSave_ButtonClick);
            this.miSave.Click += new EventHandler(this.miSave_Click);
            this.miSaveAndNew.Click += new EventHandler(this.miSaveAndNew_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.mnuLog.Click += new EventHandler(this.mnuLog_Click);
            this.mnuVisibility.Click += new EventHandler(this.mnuVisibility_Click);
            // Log and visibility panels are attached lazily through this event rather than when
            // Current is set.
            this.tabLayout.Selected += new TabControlEventHandler(this.tabLayout_Selected);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The name box handler is attached only after its initial Text is
        /// set, so that assignment does not reach txtName_TextChanged before Current exists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityRepertory));
            this.pgGeneral = new TabPage();
            this.lblStatistics = new Label();
            this.lvwStatistics = new ListView();
            this.ParaName = new ColumnHeader();
            this.ParaValue = new ColumnHeader();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.tabLayout = new FlatTabControl();
            this.pgTerm = new TabPage();
            this.pgSystem = new TabPage();
            this.lblCaption = new Label();
            this.pnlLayout = new Panel();
            this.ToolBar = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.btnClose = new ToolStripButton();
            this.btnAction = new ToolStripDropDownButton();
            this.mnuLog = new ToolStripMenuItem();
            this.btnSave = new ToolStripSplitButton();
            this.miSave = new ToolStripMenuItem();
            this.miSaveAndNew = new ToolStripMenuItem();
            this.mnuVisibility = new ToolStripMenuItem();
            this.pgGeneral.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            this.ToolBar.SuspendLayout();
            base.SuspendLayout();
            this.pgGeneral.BackColor = SystemColors.Window;
            this.pgGeneral.Controls.Add(this.lblStatistics);
            this.pgGeneral.Controls.Add(this.lvwStatistics);
            this.pgGeneral.Controls.Add(this.lblName);
            this.pgGeneral.Controls.Add(this.txtName);
            this.pgGeneral.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.pgGeneral.Location = new Point(4, 0x22);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new Size(0x1af, 0x195);
            this.pgGeneral.TabIndex = 9;
            this.pgGeneral.Text = "常规";
            this.lblStatistics.AutoSize = true;
            this.lblStatistics.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblStatistics.Location = new Point(0x2b, 0x72);
            this.lblStatistics.Name = "lblStatistics";
            this.lblStatistics.Size = new Size(0x3b, 12);
            this.lblStatistics.TabIndex = 7;
            this.lblStatistics.Text = "统计信息:";
            this.lblStatistics.Visible = false;
            this.lvwStatistics.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvwStatistics.BackColor = SystemColors.InactiveBorder;
            this.lvwStatistics.BorderStyle = BorderStyle.None;
            this.lvwStatistics.Columns.AddRange(new ColumnHeader[] { this.ParaName, this.ParaValue });
            this.lvwStatistics.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lvwStatistics.GridLines = true;
            this.lvwStatistics.Location = new Point(0x6c, 0x6d);
            this.lvwStatistics.Name = "lvwStatistics";
            this.lvwStatistics.Size = new Size(0x10b, 0xde);
            this.lvwStatistics.TabIndex = 6;
            this.lvwStatistics.UseCompatibleStateImageBehavior = false;
            this.lvwStatistics.View = View.Details;
            this.lvwStatistics.Visible = false;
            this.ParaName.Text = "参数名";
            this.ParaName.Width = 150;
            this.ParaValue.Text = "参数值";
            this.ParaValue.Width = 0x77;
            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("SimSun", 9f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblName.Location = new Point(0x2b, 0x3f);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(0x3b, 12);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "仓库(*):";
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.BackColor = SystemColors.InactiveBorder;
            this.txtName.BorderStyle = BorderStyle.None;
            this.txtName.ForeColor = SystemColors.MenuText;
            this.txtName.Location = new Point(0x6c, 0x3f);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(0x10c, 14);
            this.txtName.TabIndex = 0;
            this.txtName.Text = "张三";
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.tabLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabLayout.Controls.Add(this.pgGeneral);
            this.tabLayout.Controls.Add(this.pgTerm);
            this.tabLayout.Controls.Add(this.pgSystem);
            this.tabLayout.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.tabLayout.HotTrack = true;
            this.tabLayout.ItemSize = new Size(80, 30);
            this.tabLayout.Location = new Point(2, 7);
            this.tabLayout.myBackColor = SystemColors.Window;
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new Size(0x1b7, 0x1bb);
            this.tabLayout.TabIndex = 13;
            this.pgTerm.BackColor = SystemColors.Window;
            this.pgTerm.Location = new Point(4, 0x22);
            this.pgTerm.Name = "pgTerm";
            this.pgTerm.Size = new Size(0x1af, 0x195);
            this.pgTerm.TabIndex = 10;
            this.pgTerm.Text = "条件设置";
            this.pgSystem.BackColor = SystemColors.Window;
            this.pgSystem.Location = new Point(4, 0x22);
            this.pgSystem.Name = "pgSystem";
            this.pgSystem.Size = new Size(0x1af, 0x195);
            this.pgSystem.TabIndex = 3;
            this.pgSystem.Text = "系统信息";
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new Font("SimSun", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblCaption.Location = new Point(6, 13);
            this.lblCaption.Margin = new Padding(6, 0, 6, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(0x59, 0x13);
            this.lblCaption.TabIndex = 13;
            this.lblCaption.Text = "仓库资料";
            this.pnlLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlLayout.BackColor = SystemColors.Window;
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Controls.Add(this.tabLayout);
            this.pnlLayout.Location = new Point(10, 0x30);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new Size(0x1bc, 0x1ea);
            this.pnlLayout.TabIndex = 14;
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = Color.Transparent;
            this.ToolBar.Dock = DockStyle.Bottom;
            this.ToolBar.Font = new Font("Segoe UI", 9f);
            this.ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new ToolStripItem[] { this.toolStripLabel1, this.btnClose, this.btnAction, this.btnSave });
            this.ToolBar.Location = new Point(0, 0x1c9);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = ToolStripRenderMode.System;
            this.ToolBar.Size = new Size(0x1bc, 0x21);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 0x11;
            this.toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(0x10, 30);
            this.toolStripLabel1.Text = "   ";
            this.btnClose.Alignment = ToolStripItemAlignment.Right;
            this.btnClose.Image = (Image)resources.GetObject("btnClose.Image");
            this.btnClose.ImageScaling = ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x33, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";
            this.btnAction.DropDownItems.AddRange(new ToolStripItem[] { this.mnuLog, this.mnuVisibility });
            this.btnAction.Image = (Image)resources.GetObject("btnAction.Image");
            this.btnAction.ImageScaling = ToolStripItemImageScaling.None;
            this.btnAction.ImageTransparentColor = Color.Magenta;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new Size(0x54, 30);
            this.btnAction.Text = "关联操作";
            this.btnAction.Visible = false;
            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new Size(0x9e, 0x16);
            this.mnuLog.Text = "查看操作日志";
            this.btnSave.Alignment = ToolStripItemAlignment.Right;
            this.btnSave.BackgroundImageLayout = ImageLayout.None;
            this.btnSave.DropDownItems.AddRange(new ToolStripItem[] { this.miSave, this.miSaveAndNew });
            this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            this.btnSave.ImageScaling = ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Overflow = ToolStripItemOverflow.Never;
            this.btnSave.RightToLeft = RightToLeft.No;
            this.btnSave.Size = new Size(0x3f, 30);
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = "保存并关闭本窗口";
            this.miSave.Name = "miSave";
            this.miSave.Size = new Size(0x86, 0x16);
            this.miSave.Text = "保存不关闭";
            this.miSaveAndNew.Name = "miSaveAndNew";
            this.miSaveAndNew.Size = new Size(0x86, 0x16);
            this.miSaveAndNew.Text = "保存并新建";
            this.mnuVisibility.Name = "mnuVisibility";
            this.mnuVisibility.Size = new Size(0x9e, 0x16);
            this.mnuVisibility.Text = "指定用户可见";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.lblCaption);
            base.Controls.Add(this.pnlLayout);
            base.Name = "EntityRepertory";
            base.Size = new Size(460, 550);
            base.Load += new EventHandler(this.UserControl_Load);
            this.pgGeneral.ResumeLayout(false);
            this.pgGeneral.PerformLayout();
            this.tabLayout.ResumeLayout(false);
            this.pnlLayout.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Saves and keeps the panel open. _Original is not re-copied here, so Dirty still compares
        /// against the copy taken when Current was last set.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Save().Result == CommandResult.Success)
                {
                    // The panel stays open; refreshing shows the state after the save.
                    this.UpdateUI();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves, then asks the command layer to initialise a fresh record and loads it in place of
        /// the saved one. No new record is requested if the save fails.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Save().Result == CommandResult.Success)
                {
                    // The current record's Parent goes in as the ID of the entity sent to Init.
                    System.Entity.Repertory.General entity = new System.Entity.Repertory.General { 
                        ID = this.Current.Parent
                    };
                    // For this type the value is "System.Entity.Repertory".
                    entity.Namespace = entity.GetType().Namespace.ToString();
                    Context context = new Context {
                        Entity = entity,
                        ActiveHandler = new global::Client.Entity.Repertory.Handler(global::Client.Global.Session),
                        Command = CommandType.Init,
                        Parameter = false
                    };
                    context = global::Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        // Data must be a General, because the Current setter dereferences the
                        // value at once. If Init fails, the saved record stays loaded.
                        this.Current = context.Data as System.Entity.Repertory.General;
                        // Refreshes the caption and Save state for the freshly initialised record;
                        // its Dirty value decides the new or edit prefix.
                        this.UpdateUI();
                    }
                    else
                    {
                        Program.ShowException(context.Exception);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selecting the page raises tabLayout.Selected, which is where the log panel is attached
        /// to the page and given the current record.
        /// </summary>
        private void mnuLog_Click(object sender, EventArgs e)
        {
            // The page is added on first use only, so repeated clicks never add a second tab.
            if (!this.tabLayout.TabPages.Contains(this.pgWorklog))
            {
                this.tabLayout.TabPages.Add(this.pgWorklog);
            }
            this.pgWorklog.BackColor = SystemColors.Window;
            this.pgWorklog.Text = "日志";
            this.tabLayout.SelectedTab = this.pgWorklog;
        }

        /// <summary>
        /// Follows the same add-once-then-select pattern as the log page. The panel itself is bound
        /// in tabLayout_Selected.
        /// </summary>
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            if (!this.tabLayout.TabPages.Contains(this.pgVisibility))
            {
                this.tabLayout.TabPages.Add(this.pgVisibility);
            }
            this.pgVisibility.BackColor = SystemColors.Window;
            this.pgVisibility.Text = "指定用户可见";
            this.tabLayout.SelectedTab = this.pgVisibility;
        }

        /// <summary>
        /// The log and visibility panels are bound only when their page is selected. EntityData is
        /// set again each time, so it follows a record swapped in by save-and-new.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            if (this.tabLayout.SelectedTab == this.pgWorklog)
            {
                this._pgWorklog.Parent = this.pgWorklog;
                this._pgWorklog.Dock = DockStyle.Fill;
                this._pgWorklog.EntityData = this._Current;
            }
            if (this.tabLayout.SelectedTab == this.pgVisibility)
            {
                this._pgVisibility.Parent = this.pgVisibility;
                this._pgVisibility.Dock = DockStyle.Fill;
                this._pgVisibility.EntityData = this._Current;
            }
        }

        /// <summary>
        /// Each keystroke writes into the live entity and re-evaluates the Save button.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The name is trimmed before storing: "  A1 " is stored as "A1", and a blank entry
            // becomes empty, which fails Valid.
            this._Current.Name = this.txtName.Text.Trim();
            this.UpdateUI();
        }

        /// <summary>
        /// Assigning this property is what loads a record into the panel. The getter returns the
        /// live edited object, not the copy.
        /// </summary>
        public System.Entity.Repertory.General Current
        {
            get
            {
                return this._Current;
            }
            set
            {
                this._Current = value;
                // The copy must exist before txtName.Text is set. The TextChanged handler calls
                // UpdateUI, which reads Dirty from both objects.
                this._Original = this._Current.Copy();
                // This round-trips through Trim, so a stored name " A " becomes "A" and Dirty is
                // true at once.
                this.txtName.Text = this._Current.Name;
                // The term panel edits the same object as the name box, so its changes show up in
                // Dirty's comparison of limit fields.
                this._pgTerm.Parent = this.pgTerm;
                this._pgTerm.Dock = DockStyle.Fill;
                this._pgTerm.Entity = this._Current;
                this._pgTerm.AutoValidateChanged += new EventHandler(this._pgTerm_AutoValidateChanged);
                // The system page gets the same reference through the public getter, since Current
                // already returns _Current at this point.
                this._pgEntity.Parent = this.pgSystem;
                this._pgEntity.Dock = DockStyle.Fill;
                this._pgEntity.EntityData = this.Current;
                this._pgEntity.AutoValidateChanged += new EventHandler(this._pgEntity_AutoValidateChanged);
                // Removing before adding keeps exactly one subscription however often Current is
                // set.
                this._pgVisibility.AutoValidateChanged -= new EventHandler(this._pgVisibility_AutoValidateChanged);
                this._pgVisibility.AutoValidateChanged += new EventHandler(this._pgVisibility_AutoValidateChanged);
                // The list is cleared so that setting Current again replaces the rows instead of
                // appending another set.
                this.lvwStatistics.Items.Clear();
                // Items.Add puts the label in the first column and returns the row; SubItems.Add
                // appends a second cell, and its Text gets the value.
                this.lvwStatistics.Items.Add("库存").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.Inventory.ToString();
                this.lvwStatistics.Items.Add("预留数量").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.Reserve.ToString();
                this.lvwStatistics.Items.Add("在途数量").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.Afloat.ToString();
                this.lvwStatistics.Items.Add("应收").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.AR.ToString();
                this.lvwStatistics.Items.Add("应付").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.AP.ToString();
                this.lvwStatistics.Items.Add("采购").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.Purchase.ToString();
                this.lvwStatistics.Items.Add("销售").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.Sale.ToString();
                this.lvwStatistics.Items.Add("成本").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = this._Current.Cost.ToString();
                // Example: inventory 1000, receivable 200, payable 300 give 1000 + 200 - 300 =
                // 900.
                this.lvwStatistics.Items.Add("投资额(库存+应收-应付)").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = ((this._Current.Inventory + this._Current.AR) - this._Current.AP).ToString();
            }
        }

        /// <summary>
        /// True when the flag is set or any listed field differs from the copy. Statistic values
        /// such as Inventory or Sale are not compared.
        /// </summary>
        public bool Dirty
        {
            // Both _Current and _Original must be non-null here. UpdateUI checks Valid first, so
            // this getter is not reached when either is missing.
            get
            {
                if (this._Dirty)
                {
                    return true;
                }
                if (this._Current.Name != this._Original.Name)
                {
                    return true;
                }
                if (this._Current.AR_MAX != this._Original.AR_MAX)
                {
                    return true;
                }
                if (this._Current.AP_MAX != this._Original.AP_MAX)
                {
                    return true;
                }
                if (this._Current.Inventory_MIN != this._Original.Inventory_MIN)
                {
                    return true;
                }
                if (this._Current.Inventory_MAX != this._Original.Inventory_MAX)
                {
                    return true;
                }
                if (this._Current.RP_MAX != this._Original.RP_MAX)
                {
                    return true;
                }
                if (this._Current.IRP_MAX != this._Original.IRP_MAX)
                {
                    return true;
                }
                if (this._Current.Namespace != this._Original.Namespace)
                {
                    return true;
                }
                if (this._Current.Index != this._Original.Index)
                {
                    return true;
                }
                // The entity's own state marker counts as a change too, so any change to it
                // between the copy and now enables Save.
                if (this._Current.Dirty != this._Original.Dirty)
                {
                    return true;
                }
                if (this._Current.Locked != this._Original.Locked)
                {
                    return true;
                }
                if (this._Current.Enable != this._Original.Enable)
                {
                    return true;
                }
                // Description is the last field compared, and its result is returned directly.
                return (this._Current.Description != this._Original.Description);
            }
            set
            {
                // Setting false clears only the flag; field differences still report true.
                this._Dirty = value;
                this.UpdateUI();
            }
        }

        /// <summary>
        /// Valid says only whether the panel has a loaded record with a name. UpdateUI pairs it
        /// with Dirty to decide whether Save is enabled.
        /// </summary>
        private bool Valid
        {
            get
            {
                // Requires both entities and a non-empty name. Names are trimmed on entry, so
                // whitespace alone counts as empty.
                return ((((this._Original != null) && (this._Current != null)) && !string.IsNullOrEmpty(this._Current.Name)) ? true : false);
            }
        }

        /// <summary>
        /// Sets the backing field rather than the Dirty property, then refreshes explicitly; the
        /// property setter would also call UpdateUI.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            // Visibility changes are not among the fields Dirty compares, so the flag marks them
            // instead.
            this._Dirty = true;
            this.UpdateUI();
        }

        /// <summary>
        /// Created with the control, but the log and visibility pages join tabLayout only through
        /// the action menu.
        /// </summary>
        private TabPage pgWorklog = new TabPage();
        /// <summary>
        /// The log panel is created with the control but gets a parent only when its page is first
        /// selected.
        /// </summary>
        private pnlWorklog _pgWorklog = new pnlWorklog();
        /// <summary>
        /// The visibility panel's change event is subscribed in the Current setter, while its
        /// parent and data are set in tabLayout_Selected.
        /// </summary>
        private pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();
        /// <summary>
        /// Attached to the system page in the Current setter, which also gives it the entity.
        /// </summary>
        private pnlEntity _pgEntity = new pnlEntity();
        /// <summary>
        /// Attached to the term page, and given the entity, each time Current is set. Field
        /// initializers run before the constructor, so all these panels exist before any handler
        /// touches them.
        /// </summary>
        private UI.Win.Forms.Panels.Repertory.Term _pgTerm = new UI.Win.Forms.Panels.Repertory.Term();
    }
}
