/*
 * Edits one item record. The Current setter fills in a missing brand, colour or size, keeps a copy
 * in _Original, binds the record to the system, price and web panels and to the fields, and fills
 * the statistics list. Text boxes, the check box, the combos and the panels write their edits
 * straight into _Current and then call UpdateUI. UpdateUI enables Save only when Valid passes and
 * Dirty finds a difference from _Original. Save sends _Current through Client.Global.Execute with
 * the item handler. After a successful save the three save commands close the editor, reload the
 * saved record, or start a new record under the same parent.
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
    /// 产品资料: creates or edits one System.Entity.Item.General (name, codes, brand, colour, size, the
    /// prices on the 价格 page and the shop settings on the 网店 page).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class EntityItem : UserControl
    {
        #region Event Declare

        /// <summary>
        ///     反馈给前端表格或列表的事件Handler(主要用于新建一条记录显示在前端之用)
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region Private Properties

        /// <summary>
        /// The record being edited. The fields and panels change it in place, so it always holds
        /// the unsaved state.
        /// </summary>
        private System.Entity.Item.General _Current;
        /// <summary>
        /// Snapshot taken each time Current is assigned; Dirty compares against it. It stays null
        /// until Current is first set, and Valid returns false while it is.
        /// </summary>
        private System.Entity.Item.General _Original;
        /// <summary>
        /// Forces Dirty to true for changes that no compared field shows, such as the visibility
        /// panel. Only assigning Current or the Dirty setter clears it.
        /// </summary>
        private bool _Dirty;
        /// <summary>
        /// 正在录入(品牌、颜色、尺寸)
        /// </summary>
        private bool _Typing;
        /// <summary>
        /// 不能保存的原因，显示在工具栏上
        /// </summary>
        private string _Warning = string.Empty;

        /// <summary>
        /// These three panels are created once and reused. Every assignment of Current parents them
        /// again and gives them the new record.
        /// </summary>
        private readonly pnlEntity _pgEntity = new pnlEntity();
        private readonly UI.Win.Forms.Panels.Item.Price _pgPrice = new UI.Win.Forms.Panels.Item.Price();
        private readonly UI.Win.Forms.Panels.Item.Web _pgWeb = new UI.Win.Forms.Panels.Item.Web();
        private readonly pnlWorklog _pgWorklog = new pnlWorklog();
        /// <summary>
        /// Created here but added to tabLayout only by mnuLog_Click. The Contains check there keeps
        /// it from being added twice.
        /// </summary>
        private TabPage pgWorklog = new TabPage();
        private readonly pnlVisibility _pgVisibility = new pnlVisibility();
        /// <summary>
        /// Added to tabLayout only by mnuVisibility_Click, in the same way as the log page.
        /// </summary>
        private TabPage pgVisibility = new TabPage();

        #endregion

        #region Constructor, Private Function

        public EntityItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes the Save state only. A change on this panel enables Save just when it shows in
        /// one of the fields Dirty compares.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void _pgPrice_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void _pgWeb_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Visibility is not among the fields Dirty compares, so the flag is raised to let the
        /// change be saved.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        #endregion

        #region Properties 设置与读取

        public System.Entity.Item.General Current
        {
            get { return _Current; }
            // The value must not be null, because the Brand check below dereferences it. The
            // setter runs again after miSave and miSaveAndNew, so everything below must bear
            // repeating.
            set
            {
                _Current = value;
                // The service saves Brand, Color and Size by ID and name, so an item always has all three.
                if (_Current.Brand == null) _Current.Brand = new System.Entity.Item.Brand { ID = string.Empty };
                if (_Current.Color == null) _Current.Color = new System.Entity.Item.Color { ID = string.Empty };
                if (_Current.Size == null) _Current.Size = new System.Entity.Item.Size { ID = string.Empty };
                // The copy shares Brand, Color and Size; choosing another replaces the reference,
                // which Dirty sees.
                _Original = _Current.Copy();
                // A newly assigned record starts clean, even if the previous one had forced
                // changes.
                _Dirty = false;
                //以下显示此Entity的基础属性
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Removing the handler before adding it keeps exactly one subscription, however
                // often Current is reassigned.
                _pgEntity.AutoValidateChanged -= _pgEntity_AutoValidateChanged;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;
                _pgPrice.Parent = pgPrice;
                _pgPrice.Dock = DockStyle.Fill;
                _pgPrice.Entity = _Current;
                _pgPrice.AutoValidateChanged -= _pgPrice_AutoValidateChanged;
                _pgPrice.AutoValidateChanged += _pgPrice_AutoValidateChanged;
                _pgWeb.Parent = pgWeb;
                _pgWeb.Dock = DockStyle.Fill;
                _pgWeb.Entity = _Current;
                _pgWeb.AutoValidateChanged -= _pgWeb_AutoValidateChanged;
                _pgWeb.AutoValidateChanged += _pgWeb_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;
                // Once Load has wired the handlers, each assignment raises TextChanged, which
                // writes the trimmed text back. A stored name " Pen " becomes "Pen" in _Current,
                // no longer equals _Original.Name, and makes Dirty true.
                txtName.Text = _Current.Name;
                txtCode.Text = _Current.Code;
                txtBarCode.Text = _Current.BarCode;
                txtSpec.Text = _Current.Spec;
                txtCategory.Text = _Current.Category;
                // This raises cbo_TextChanged with _Typing false, so no list drops down. An empty
                // name with a non-empty ID is replaced by an empty brand there.
                cboBrand.Text = _Current.Brand.Name;
                cboColor.Text = _Current.Color.Name;
                cboSize.Text = _Current.Size.Name;
                chkShowOnWeb.Checked = _Current.ShowOnWeb;

                // Clearing first keeps rows from piling up on reassignment. Each line adds a
                // labelled row, adds a second-column subitem and sets that subitem's text to the
                // value.
                lvwStatistics.Items.Clear();
                lvwStatistics.Items.Add("库存").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Inventory.ToString();
                lvwStatistics.Items.Add("预留数量").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Reserve.ToString();
                lvwStatistics.Items.Add("在途数量").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Afloat.ToString();
                lvwStatistics.Items.Add("采购").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Purchase.ToString();
                lvwStatistics.Items.Add("销售").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Sale.ToString();
                lvwStatistics.Items.Add("成本").SubItems.Add(new ListViewItem.ListViewSubItem()).Text = _Current.Cost.ToString();
                // Sets the caption, the visibility of the statistics and action menu, and whether
                // Save is enabled.
                UpdateUI();
            }
        }

        #endregion

        #region Public Properties

        private bool Valid
        {
            get
            {
                // Each read clears the warning first, so a message never outlives its cause.
                // UpdateUI and Save read _Warning right after calling this.
                _Warning = string.Empty;
                // Before Current is assigned nothing can be saved.
                if (_Original == null || _Current == null) return false;
                //名称合法有效性验证
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    // Names are trimmed when typed, so a name of only spaces is stored as empty
                    // and stops here.
                    _Warning = "请输入产品名称";
                    return false;
                }
                return true;
            }
        }

        public bool Dirty
        {
            get
            {
                // The forced flag wins before any field is compared.
                if (_Dirty) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.Code != _Original.Code) return true;
                if (_Current.BarCode != _Original.BarCode) return true;
                if (_Current.Spec != _Original.Spec) return true;
                if (_Current.Category != _Original.Category) return true;
                if (_Current.Brand != _Original.Brand) return true;
                if (_Current.Color != _Original.Color) return true;
                if (_Current.Size != _Original.Size) return true;
                if (_Current.ShowOnWeb != _Original.ShowOnWeb) return true;
                //价格
                if (_Current.Price != _Original.Price) return true;
                if (_Current.PriceForSupplier != _Original.PriceForSupplier) return true;
                if (_Current.PriceForSupplierMax != _Original.PriceForSupplierMax) return true;
                if (_Current.PriceForCustomer != _Original.PriceForCustomer) return true;
                if (_Current.PriceForCustomerMin != _Original.PriceForCustomerMin) return true;
                if (_Current.TaxRate != _Original.TaxRate) return true;
                //网店
                if (_Current.PriceForWebMedium != _Original.PriceForWebMedium) return true;
                if (_Current.PriceForWebMember != _Original.PriceForWebMember) return true;
                if (_Current.Cheep != _Original.Cheep) return true;
                if (_Current.Choice != _Original.Choice) return true;
                if (_Current.Popular != _Original.Popular) return true;
                if (_Current.Recommend != _Original.Recommend) return true;
                if (_Current.Comment != _Original.Comment) return true;
                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                // This compares the record's own Dirty value, which UpdateUI reads as negative for
                // a record not yet saved.
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;
                return false;
            }
            set
            {
                // Setting false clears only the forced flag. Field differences from _Original
                // still make the getter return true.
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
            // The caption check below reads _Current, so nothing runs before a record is assigned.
            if (_Current == null) return;
            //保存按钮是否显示
            btnSave.Enabled = Valid && Dirty;
            lblInfo.Text = _Warning;
            //显示实体的文字描述
            lblCaption.Text = "产品资料";
            //缺省情况下隐藏关联操作的按钮
            btnAction.Visible = false;
            // A negative value marks a new record: the caption reads "新建 - 产品资料" and the action
            // menu stays hidden. Otherwise it reads "编辑 - 产品资料" and the statistics and action menu
            // are shown.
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
        /// Handlers are wired here rather than in the constructor. A Current assigned before Load
        /// fills the fields without their change handlers writing back.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            //建立事件联结
            btnSave.MouseHover += btnSave_MouseHover;
            // A click on the button part saves and closes; the two drop-down items keep the editor
            // open.
            btnSave.ButtonClick += btnSave_ButtonClick;
            miSave.Click += miSave_Click;
            miSaveAndNew.Click += miSaveAndNew_Click;
            btnClose.Click += btnClose_Click;
            txtName.TextChanged += txtName_TextChanged;
            txtCode.TextChanged += txtCode_TextChanged;
            txtBarCode.TextChanged += txtBarCode_TextChanged;
            txtSpec.TextChanged += txtSpec_TextChanged;
            txtCategory.TextChanged += txtCategory_TextChanged;
            chkShowOnWeb.CheckedChanged += chkShowOnWeb_CheckedChanged;
            // A one-pixel list hides the native items so the popup selector takes their place.
            foreach (ComboBox combo in new ComboBox[] { cboBrand, cboColor, cboSize })
            {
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

        /// <summary>
        /// Trimming applies only to the record. Typing "A " leaves the space in the box but stores
        /// "A".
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

        private void txtBarCode_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.BarCode = txtBarCode.Text.Trim();
            UpdateUI();
        }

        private void txtSpec_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Spec = txtSpec.Text.Trim();
            UpdateUI();
        }

        private void txtCategory_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.Category = txtCategory.Text.Trim();
            UpdateUI();
        }

        private void chkShowOnWeb_CheckedChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            _Current.ShowOnWeb = chkShowOnWeb.Checked;
            UpdateUI();
        }

        #region 品牌、颜色、尺寸

        /// <summary>
        /// The selector opens only on a click that finds the one-pixel list dropped down.
        /// </summary>
        private void cbo_Click(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            if (combo.DroppedDown) ShowSelector(combo);
        }

        /// <summary>
        /// Marks text changes made by a key press, so cbo_TextChanged can tell typing from text set
        /// in code.
        /// </summary>
        private void cbo_KeyDown(object sender, KeyEventArgs e)
        {
            _Typing = true;
        }

        private void cbo_KeyUp(object sender, KeyEventArgs e)
        {
            _Typing = false;
        }

        /// <summary>
        /// Typing other non-empty text does not change the brand, colour or size. Only the selector
        /// or clearing the text does.
        /// </summary>
        private void cbo_TextChanged(object sender, EventArgs e)
        {
            if (_Current == null) return;
            ComboBox combo = (ComboBox)sender;
            // Clearing the text clears the brand, colour or size.
            if (string.IsNullOrEmpty(combo.Text.Trim()))
            {
                // A new empty object replaces the old one only if an ID was set. Repeated clears
                // therefore create no new reference, while the first clear makes Dirty see a
                // change.
                if (combo == cboBrand && !string.IsNullOrEmpty(_Current.Brand.ID)) _Current.Brand = new System.Entity.Item.Brand { ID = string.Empty };
                if (combo == cboColor && !string.IsNullOrEmpty(_Current.Color.ID)) _Current.Color = new System.Entity.Item.Color { ID = string.Empty };
                if (combo == cboSize && !string.IsNullOrEmpty(_Current.Size.ID)) _Current.Size = new System.Entity.Item.Size { ID = string.Empty };
                UpdateUI();
            }
            // While typing, the one-pixel list drops down. A later click then passes the
            // DroppedDown check and opens the selector with the typed text.
            if (_Typing) combo.DroppedDown = true;
        }

        /// <summary>
        /// The brand, colour or size is chosen in the popup selector of its folder.
        /// </summary>
        private void ShowSelector(ComboBox combo)
        {
            // Keeps the native list empty-looking in case the height was changed.
            combo.DropDownHeight = 1;
            // Brand is the default. The checks below switch to the colour or size folder according
            // to the combo that asked.
            Type folder = typeof(UI.Win.Folders.EntityBasisItemBrand);
            if (combo == cboColor) folder = typeof(UI.Win.Folders.EntityBasisItemColor);
            if (combo == cboSize) folder = typeof(UI.Win.Folders.EntityBasisItemSize);
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(folder, combo.Text.Trim(), false);
            Point p = PointToScreen(new Point(Left, Top));
            // Right-aligns the popup with the combo. A combo at Left 100 and 200 wide with a
            // 250-wide selector adds 100 + 200 - 250 = 50 to X.
            p.X += combo.Left + combo.Width - selector.Width;
            p.Y += combo.Top + combo.Height + pnlLayout.Top + tabLayout.Top + 40;
            // An item counts only if its Tag type matches the combo that opened the selector;
            // other tags are ignored. With several items selected, the last match wins, and
            // UpdateUI runs once per item.
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    if (item.Tag is System.Entity.Item.Brand && combo == cboBrand)
                    {
                        _Current.Brand = (System.Entity.Item.Brand)item.Tag;
                        // Setting the text raises cbo_TextChanged. A non-empty name leaves the
                        // chosen object in place.
                        combo.Text = _Current.Brand.Name;
                    }
                    if (item.Tag is System.Entity.Item.Color && combo == cboColor)
                    {
                        _Current.Color = (System.Entity.Item.Color)item.Tag;
                        combo.Text = _Current.Color.Name;
                    }
                    if (item.Tag is System.Entity.Item.Size && combo == cboSize)
                    {
                        _Current.Size = (System.Entity.Item.Size)item.Tag;
                        combo.Text = _Current.Size.Name;
                    }
                    UpdateUI();
                }
                // The popup closes after any selection, even one that matched nothing.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        #endregion

        #region 扩展操作按钮菜单

        /// <summary>
        /// Selecting the page raises tabLayout_Selected when the selection changes, and that binds
        /// the panel.
        /// </summary>
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// The log and visibility panels are bound only when their page is selected, each time with
        /// the current record.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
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

        /// <summary>
        /// Hovering opens the drop-down, so the two save-without-closing choices are visible.
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            btnSave.ShowDropDown();
        }

        /// <summary>
        /// On success the editor disposes itself. On failure Save has already shown the reason, and
        /// any exception is swallowed so the editor stays open.
        /// </summary>
        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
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
        /// Reloading through the Current setter takes a new snapshot, so Dirty turns false and Save
        /// is disabled until the next edit.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                var context = Save();
                if (context.Result == CommandResult.Success)
                {
                    // Uses the record returned by the service if it is a General, otherwise keeps
                    // the edited one.
                    Current = (context.Entity as System.Entity.Item.General) ?? _Current;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After a successful save, a Create command is sent for a new record. Its ID carries the
        /// saved record's Parent, and the result replaces the shown record.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {
                    //新建一个新的实体对象，继承上一个实体的上级
                    var entity = new System.Entity.Item.General();
                    entity.ID = _Current.Parent;
                    var context = new Context
                    {
                        Entity = entity,
                        ActiveHandler = new Client.Entity.Item.Handler(),
                        Command = CommandType.Create,
                        Parameter = false //不需要弹出窗口中设置
                    };
                    context = Client.Global.Execute(context);
                    if (context.Result == CommandResult.Success)
                    {
                        // The new record is read from Data, whereas miSave reads Entity.
                        Current = context.Data as System.Entity.Item.General;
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
        /// Disposes the editor without checking Dirty, so unsaved edits are dropped.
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
            // An invalid record returns Failure without calling the service and shows the warning
            // on the toolbar.
            var context = new Context();
            if (!Valid)
            {
                lblInfo.Text = _Warning;
                context.Result = CommandResult.Failure;
                return context;
            }
            try
            {
                context.ActiveHandler = new Client.Entity.Item.Handler();
                context.Command = CommandType.Save;
                context.Entity = _Current;
                // The returned context replaces the local one. Callers read Result, Entity and
                // Data from it.
                context = Client.Global.Execute(context);
                if (context.Result == CommandResult.Success)
                {
                    // The event is raised only on success, with the service's context.
                    if (Execute != null) Execute(context);
                }
                else
                    Program.ShowException(context.Exception);
            }
            catch
            {
            }
            // If the call throws, the catch falls through and the context last assigned is
            // returned.
            return context;
        }

        #endregion

        #endregion
    }
}
