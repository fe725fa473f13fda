/*
 * Edits one invoice in a WinForms user control. The user picks a type and a company, then adds
 * that company's pending trade documents as lines in an XPTable grid and sets how much of each to
 * invoice; the invoice can then be saved, posted or printed. The Current setter loads a document
 * into the header boxes and the grid and keeps a copy in _Original. The Current getter rebuilds
 * the line list from the grid, so every command sends what the screen shows. Handlers write edits
 * into _Current, Calculate totals the lines, and UpdateUI sets buttons and editability from the
 * posting state and Dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.VisualBasic;

using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Events;
using UI.Win.Controls.XPTable.Renderers;
using UI.Win.Controls.XPTable.Editors;

namespace UI.Win.Forms
{
    /// <summary>
    /// 发票：发票类型、往来单位、备注，开票行由该单位未开完票的交易单据选入，合计金额，保存、审核、打印。
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class EntityTransactionInvoice : UserControl
    {
        #region 声明变量
        /// <summary>
        /// The general and transaction panels are made once with the control and are handed each
        /// new document in the Current setter.
        /// </summary>
        private Panels.pnlEntity _pgEntity = new UI.Win.Forms.Panels.pnlEntity();
        private Panels.pnlTransaction _pgEntityTransaction = new UI.Win.Forms.Panels.pnlTransaction();
        // The reference, work log and visibility panels are made when their tab is first shown.
        private Panels.pnlReference _pgReference = null;
        private Panels.pnlWorklog _pgWorklog = null;
        private Panels.pnlVisibility _pgVisibility = null;

        /// <summary>
        /// These tab pages are not in tabLayout at first; the menu handlers add each one on first
        /// use.
        /// </summary>
        private TabPage pgReference = new TabPage();
        private TabPage pgWorklog = new TabPage();
        private TabPage pgVisibility = new TabPage();

        /// <summary>
        /// 当前实体对象数据
        /// </summary>
        private System.Entity.Transaction.Invoice.General _Current = null;

        /// <summary>
        /// 原始实体对象数据（调入数据时）
        /// 该数据用于判断是否发生了更新
        /// </summary>
        private System.Entity.Transaction.Invoice.General _Original = null;

        /// <summary>
        /// 列表编辑状态指示
        /// </summary>
        private bool _Editing = false;

        /// <summary>
        /// 是否发生改变（表格的修改不逐项比较，由此记录）
        /// </summary>
        private bool _Dirty = false;

        #region 明细的格列表
        /// <summary>
        /// The column objects are kept as fields so every method finds a cell by calling IndexOf on
        /// the column. Hidden columns still carry row data.
        /// </summary>
        private NumberColumn COL_ROWNO = new NumberColumn();
        private TextColumn COL_ID = new TextColumn();
        private TextColumn COL_REFERENCE = new TextColumn();
        private TextColumn COL_TYPE = new TextColumn();
        private TextColumn COL_EXPLANATION = new TextColumn();
        private NumberColumn COL_AMT = new NumberColumn();
        private NumberColumn COL_INVOICED = new NumberColumn();
        private NumberColumn COL_NET = new NumberColumn();
        private NumberColumn COL_FLAG = new NumberColumn();
        private NumberColumn COL_AMOUNT = new NumberColumn();
        private TextColumn COL_MEM = new TextColumn();
        #endregion
        #endregion

        /// <summary>
        /// Fills the type box with KeyValuePair items: the box shows Value, and the code reads Key
        /// as the document's type.
        /// </summary>
        public EntityTransactionInvoice()
        {
            InitializeComponent();
            // The columns are built here, not in Load, so Current can be set before the control
            // is shown.
            InitGrid();

            this.cboType.Items.Clear();
            foreach (KeyValuePair<string, string> kv in System.Entity.Transaction.Invoice.Type.List) this.cboType.Items.Add(kv);
            this.cboType.DisplayMember = "Value";
            this.cboType.ValueMember = "Key";
        }

        /// <summary>
        /// 单据名称（按命名空间区分）
        /// </summary>
        private string Caption
        {
            // A fixed caption, used in the title label, as the default document name and in the
            // posting notice.
            get
            {
                return "发票";
            }
        }

        #region 界面状态
        /// <summary>
        /// Brings every control into line with the document's state. Save needs a change; the
        /// checks of ValidMessage run when saving, so a refused save names what is missing.
        /// Posted documents become read-only and offer print and 反审核 instead of save.
        /// </summary>
        private void UpdateUI()
        {
            // UpdateUI can run from handlers before a document has been set; with no document
            // there is nothing to show.
            if (_Current == null) return;

            // Save and save-and-post are offered only for an unposted document that Dirty reports
            // as changed.
            this.btnSave.Enabled = !_Current.Posting && this.Dirty;
            this.btnSaveAndPosting.Enabled = this.btnSave.Enabled;

            this.btnSave.Visible = !_Current.Posting;
            this.btnPrint.Visible = _Current.Posting;

            this.lblCaption.Text = this.Caption;
            this.btnAction.Visible = true;
            this.btnPosting.Visible = true;
            if (_Current.Posting) //已审核
            {
                this.lblCaption.Text = "查看 - " + this.lblCaption.Text;
                this.btnPosting.Text = "反审核";
            }
            else //未审核
            {
                if (_Current.Dirty == System.Entity.Dirty.New) //新建
                {
                    this.lblCaption.Text = "新建 - " + this.lblCaption.Text;

                    // A document that has never been saved cannot be posted yet, so the action and
                    // posting buttons stay hidden until the first successful save.
                    this.btnAction.Visible = false;
                    this.btnPosting.Visible = false;
                }
                else //编辑中
                {
                    this.lblCaption.Text = "编辑 - " + this.lblCaption.Text;
                }

                this.btnPosting.Text = "审核";
            }
            this.btnPosting.ToolTipText = this.btnPosting.Text;
            this.btnSaveAndPosting.Visible = !_Current.Posting;

            //可否编辑
            this.cboType.Enabled = !_Current.Posting;
            this.cboCompany.Enabled = !_Current.Posting;
            this.txtNote.ReadOnly = _Current.Posting;

            this.btnAddItem.Enabled = !_Current.Posting;
            this.btnRemoveItem.Enabled = !_Current.Posting;

            // Every column follows the posting state. Columns made non-editable in InitGrid stay
            // read-only even while enabled.
            COL_ROWNO.Enabled = !_Current.Posting;
            COL_ID.Enabled = !_Current.Posting;
            COL_REFERENCE.Enabled = !_Current.Posting;
            COL_TYPE.Enabled = !_Current.Posting;
            COL_EXPLANATION.Enabled = !_Current.Posting;
            COL_AMT.Enabled = !_Current.Posting;
            COL_INVOICED.Enabled = !_Current.Posting;
            COL_NET.Enabled = !_Current.Posting;
            COL_FLAG.Enabled = !_Current.Posting;
            COL_AMOUNT.Enabled = !_Current.Posting;
            COL_MEM.Enabled = !_Current.Posting;

            //状态行
            this.lblNo.Text = "No." + _Current.NO;
            // The serial number is padded to at least four digits, so SN 7 shows as "#0007" and SN
            // 12345 as "#12345"; a zero or negative SN adds nothing.
            if (_Current.SN > 0) this.lblNo.Text += "#" + _Current.SN.ToString("000#");

            // The label text and the visible buttons may have changed, so the footer is lined up
            // again.
            this.AdjustFooter();
        }

        private void _pgEntityTransaction_AutoValidateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Visibility changes are not among the fields Dirty compares, so the flag is raised here
        /// to enable saving.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            this.UpdateUI();
        }
        #endregion

        #region 当前单据
        /// <summary>
        /// 当前实体对象数据
        /// </summary>
        public System.Entity.Transaction.Invoice.General Current
        {
            #region 读
            // Reading rebuilds List from the grid on every read, so Save, Posting and Calculate
            // always send what the grid shows. Rows failing CheckRow stay in the grid but are left
            // out of the document.
            get
            {
                // Columns are found by position because each row's cells are stored in column
                // order; see AddRow.
                ColumnCollection cs = grdList.ColumnModel.Columns;
                int cRowno = cs.IndexOf(COL_ROWNO);
                int cId = cs.IndexOf(COL_ID);
                int cReference = cs.IndexOf(COL_REFERENCE);
                int cType = cs.IndexOf(COL_TYPE);
                int cExplanation = cs.IndexOf(COL_EXPLANATION);
                int cAmt = cs.IndexOf(COL_AMT);
                int cInvoiced = cs.IndexOf(COL_INVOICED);
                int cNet = cs.IndexOf(COL_NET);
                int cFlag = cs.IndexOf(COL_FLAG);
                int cAmount = cs.IndexOf(COL_AMOUNT);
                int cMem = cs.IndexOf(COL_MEM);

                // The page size comes from the user's profile and is applied on every read.
                _Current.RowsPerPage = (int)Conversion.Val(Client.Global.Profile.Transaction.RowsPerPage.Value.ToString());

                // The list is emptied and rebuilt, so rows removed from the grid also drop out of
                // the document.
                _Current.List.Clear();
                foreach (Row r in grdList.TableModel.Rows)
                {
                    if (!CheckRow(r)) continue;

                    System.Entity.Transaction.Invoice.General.InvoiceRow v = new System.Entity.Transaction.Invoice.General.InvoiceRow();
                    v.Transaction = _Current.ID;
                    // Conversion.Val reads numeric cell data as a double. Text that does not start
                    // with a number reads as 0, which CheckRow then treats as an empty amount.
                    v.RowNo = (int)Conversion.Val(r.Cells[cRowno].Data);
                    v.ID = r.Cells[cId].Text;
                    v.Reference = r.Cells[cReference].Text;
                    v.Type = r.Cells[cType].Text;
                    v.Explanation = r.Cells[cExplanation].Text;
                    v.AMT = (decimal)Conversion.Val(r.Cells[cAmt].Data);
                    v.Invoiced = (decimal)Conversion.Val(r.Cells[cInvoiced].Data);
                    v.Net = (decimal)Conversion.Val(r.Cells[cNet].Data);
                    v.Flag = (int)Conversion.Val(r.Cells[cFlag].Data);
                    v.Amount = (decimal)Conversion.Val(r.Cells[cAmount].Data);
                    v.Mem = r.Cells[cMem].Text;

                    _Current.List.Add(v);
                }

                // An unnamed document takes the caption as its name, so the getter can change
                // Name. This is one of the fields Dirty compares.
                if (string.IsNullOrEmpty(_Current.Name)) _Current.Name = this.Caption;

                return _Current;
            }
            #endregion
            #region 写
            set
            {
                // A saved document handed over by a list carries only its header; it is read
                // again with its rows before it is shown.
                if (value != null && value.Dirty != System.Entity.Dirty.New && !string.IsNullOrEmpty(value.ID) && (value.List == null || value.List.Count == 0))
                {
                    // Reload falls back to the header-only document if loading fails, so the
                    // setter still goes on with an empty list.
                    value = Reload(value);
                }

                // The rest of the setter works on _Current, so every step below sees the document
                // that was really loaded.
                _Current = value;
                // Handlers of the header boxes return while _Original is null, so filling the
                // boxes below does not count as a change.
                _Original = null;
                _Dirty = false;
                if (_Current.List == null) _Current.List = new List<System.Entity.Transaction.Invoice.General.InvoiceRow>();

                _pgEntity.Parent = this.pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                // Removing the handler before adding it keeps one subscription, even though
                // Current is set many times on the same panel.
                _pgEntity.AutoValidateChanged -= new EventHandler(_pgEntity_AutoValidateChanged);
                _pgEntity.AutoValidateChanged += new EventHandler(_pgEntity_AutoValidateChanged);

                _pgEntityTransaction.Parent = this.pgTransaction;
                _pgEntityTransaction.Dock = DockStyle.Fill;
                _pgEntityTransaction.TransactionData = _Current;
                _pgEntityTransaction.AutoValidateChanged -= new EventHandler(_pgEntityTransaction_AutoValidateChanged);
                _pgEntityTransaction.AutoValidateChanged += new EventHandler(_pgEntityTransaction_AutoValidateChanged);

                // Note is set to empty rather than null so that Dirty's Note comparison and the
                // text box agree after loading.
                if (_Current.Note == null) _Current.Note = string.Empty;

                // A type outside the list (a new invoice starts as "ART") becomes the first type.
                this.cboType.SelectedIndex = -1;
                foreach (KeyValuePair<string, string> kv in this.cboType.Items)
                {
                    if (kv.Key == _Current.Type)
                    {
                        this.cboType.SelectedItem = kv;
                        break;
                    }
                }
                if (this.cboType.SelectedIndex < 0 && this.cboType.Items.Count > 0)
                {
                    this.cboType.SelectedIndex = 0;
                    // The type from the box is written back to the document, so the fallback type
                    // is what gets saved.
                    _Current.Type = ((KeyValuePair<string, string>)this.cboType.SelectedItem).Key;
                }

                this.cboCompany.Text = _Current.CompanyName;
                this.txtNote.Text = _Current.Note;

                // _Editing stays raised while rows are added, so grdList_CellPropertyChanged
                // ignores the cells filled by code.
                _Editing = true;
                grdList.TableModel.Rows.Clear();
                foreach (System.Entity.Transaction.Invoice.General.InvoiceRow r in _Current.List) AddRow(r);
                _Editing = false;

                lblMessage.Text = string.Empty;

                // Calculate rebuilds the list from the grid and fills the totals before the
                // snapshot is taken, so a freshly loaded document starts out not dirty.
                Calculate();

                // The snapshot is taken after Calculate, so the totals and the rebuilt list are
                // part of the baseline that Dirty compares against.
                _Original = _Current.Copy();
                UpdateUI();
            }
            #endregion
        }

        /// <summary>
        /// 重新读取单据（含明细行）。If the read fails, the document is kept as it was handed over.
        /// </summary>
        private System.Entity.Transaction.Invoice.General Reload(System.Entity.Transaction.Invoice.General entity)
        {
            try
            {
                // A blank document carrying only ID and Namespace is sent with the Load command;
                // the handler returns the full document in context.Data.
                System.Entity.Transaction.Invoice.General load = new System.Entity.Transaction.Invoice.General();
                load.ID = entity.ID;
                load.Namespace = entity.Namespace;

                Infrastructure.Context context = new Infrastructure.Context();
                context.ActiveHandler = new Client.Entity.Transaction.Invoice.Handler();
                context.Command = Infrastructure.CommandType.Load;
                context.Entity = load;
                context = Client.Global.Execute(context);
                // Both a successful result and a document of the right type are required; any
                // other outcome, or an exception, falls through to the original.
                if (context.Result == Infrastructure.CommandResult.Success && context.Data is System.Entity.Transaction.Invoice.General)
                {
                    return (System.Entity.Transaction.Invoice.General)context.Data;
                }
            }
            catch { }
            return entity;
        }

        /// <summary>
        /// Builds cells in column order so each cell's position matches its column index.
        /// Read-only columns get a grey background.
        /// </summary>
        private void AddRow(System.Entity.Transaction.Invoice.General.InvoiceRow r)
        {
            // Indexes are looked up once per call; the loop below compares each position with them
            // to fill the matching cell.
            ColumnCollection cs = grdList.ColumnModel.Columns;
            int cRowno = cs.IndexOf(COL_ROWNO);
            int cId = cs.IndexOf(COL_ID);
            int cReference = cs.IndexOf(COL_REFERENCE);
            int cType = cs.IndexOf(COL_TYPE);
            int cExplanation = cs.IndexOf(COL_EXPLANATION);
            int cAmt = cs.IndexOf(COL_AMT);
            int cInvoiced = cs.IndexOf(COL_INVOICED);
            int cNet = cs.IndexOf(COL_NET);
            int cFlag = cs.IndexOf(COL_FLAG);
            int cAmount = cs.IndexOf(COL_AMOUNT);
            int cMem = cs.IndexOf(COL_MEM);

            Row row = new Row();
            for (int i = 0; i < cs.Count; i++)
            {
                Cell c = new Cell();

                // The grey columns are the ones made non-editable in InitGrid, so grey marks what
                // the user cannot type into.
                if (i == cRowno || i == cExplanation || i == cAmt || i == cInvoiced || i == cNet)
                {
                    c.CellStyle = new CellStyle();
                    c.CellStyle.BackColor = SystemColors.InactiveBorder;
                }

                // Numeric values go into Data and text values into Text. This matches how the
                // Current getter and Calculate read them back.
                if (i == cRowno) c.Data = r.RowNo;
                if (i == cId) c.Text = r.ID;
                if (i == cReference) c.Text = r.Reference;
                if (i == cType) c.Text = r.Type;
                if (i == cExplanation) c.Text = r.Explanation;
                if (i == cAmt) c.Data = r.AMT;
                if (i == cInvoiced) c.Data = r.Invoiced;
                if (i == cNet) c.Data = r.Net;
                if (i == cFlag) c.Data = r.Flag;
                if (i == cAmount) c.Data = r.Amount;
                if (i == cMem) c.Text = r.Mem;

                row.Cells.Add(c);
            }
            // Adding the row can raise cell events. Callers that must not trigger recalculation
            // raise _Editing first.
            grdList.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// 有效的明细行
        /// </summary>
        private bool CheckRow(Row r)
        {
            // Example: a row with a reference and an amount of 0 is dropped, as is a row with an
            // amount of 150 but no reference.
            ColumnCollection cs = grdList.ColumnModel.Columns;
            // A line is kept when it refers to a document and has an amount.
            if (string.IsNullOrEmpty(r.Cells[cs.IndexOf(COL_REFERENCE)].Text)) return false;

            return (decimal)Conversion.Val(r.Cells[cs.IndexOf(COL_AMOUNT)].Data) != 0;
        }

        /// <summary>
        /// 保存前的校验。Returns the editor's message for the first rule the document breaks,
        /// or an empty string when it may be saved.
        /// </summary>
        private string ValidMessage
        {
            get
            {
                // With no snapshot, the document was never fully loaded, and saving is refused.
                if (_Original == null || _Current == null) return "单据尚未载入";
                // Both the company ID and its name must be set. Clearing the company box empties
                // both in cboCompany_TextChanged.
                if (string.IsNullOrEmpty(_Current.Company) || string.IsNullOrEmpty(_Current.CompanyName)) return "请选择往来单位";
                // List holds only rows that passed CheckRow. Rows whose amount was set to 0 do not
                // count, so an invoice whose every line is 0 fails here.
                if (_Current.List.Count == 0) return "请选择开票的交易单据";

                return string.Empty;
            }
        }

        /// <summary>
        /// The document counts as changed if _Dirty was set, or if a header field differs from
        /// the snapshot taken at load. Grid rows are not compared field by field; grid edits set
        /// _Dirty instead.
        /// </summary>
        public bool Dirty
        {
            #region 读
            get
            {
                // Before loading finishes nothing counts as changed, so no save button is offered.
                if (_Original == null || _Current == null) return false;
                // Grid edits, added or removed rows and visibility changes set _Dirty, which makes
                // the field checks below unnecessary.
                if (_Dirty) return true;

                if (_Current.Type != _Original.Type) return true;
                if (_Current.Company != _Original.Company) return true;
                if (_Current.CompanyName != _Original.CompanyName) return true;
                if (_Current.Note != _Original.Note) return true;

                if (_Current.Datetime != _Original.Datetime) return true;
                if (_Current.Approved != _Original.Approved) return true;
                if (_Current.NO != _Original.NO) return true;
                if (_Current.Organization != _Original.Organization) return true;
                if (_Current.OrganizationName != _Original.OrganizationName) return true;
                if (_Current.Employee != _Original.Employee) return true;
                if (_Current.EmployeeName != _Original.EmployeeName) return true;
                if (_Current.Name != _Original.Name) return true;
                if (_Current.Comment != _Original.Comment) return true;
                if (_Current.Namespace != _Original.Namespace) return true;
                if (_Current.Index != _Original.Index) return true;
                // After a first save, Save resets _Current.Dirty and takes a new snapshot, so this
                // comparison does not keep the document dirty.
                if (_Current.Dirty != _Original.Dirty) return true;
                if (_Current.Locked != _Original.Locked) return true;
                if (_Current.Enable != _Original.Enable) return true;
                if (_Current.Description != _Original.Description) return true;

                return false;
            }
            #endregion
            #region 写
            set
            {
                // Setting the flag refreshes the buttons at once.
                _Dirty = value;
                UpdateUI();
            }
            #endregion
        }
        #endregion

        #region IEntityForm Members

        /// <summary>
        /// Raised after a successful save or posting with the returned context, before the screen
        /// is updated.
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region 初始化
        private void InitGrid()
        {
            // Several rows can be selected at once, so RemoveSelection can drop them together.
            grdList.SelectionStyle = SelectionStyle.ListView;
            grdList.FullRowSelect = true;
            grdList.MultiSelect = true;
            grdList.HeaderRenderer = new FlatHeaderRenderer();
            grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            // Cells enter edit mode on Return, or through the CellClick and KeyDown handlers.
            grdList.EditStartAction = EditStartAction.CustomKey;
            grdList.CustomEditKey = Keys.Return;
            grdList.SelectionBackColor = SystemColors.Info;
            grdList.SelectionForeColor = SystemColors.HotTrack;

            // BeginUpdate and EndUpdate enclose the column setup so the grid is redrawn once.
            grdList.BeginUpdate();
            #region 定义表格列
            COL_ROWNO.Text = "行号";
            COL_ROWNO.Width = 30;
            COL_ROWNO.Sortable = false;
            COL_ROWNO.Editable = false;

            // Row ID, document reference, trade type and sign are hidden. They carry data for
            // saving, for duplicate checks and for the sign used in totals.
            COL_ID.Visible = false;
            COL_ID.Text = "行标识";
            COL_ID.Sortable = false;
            COL_ID.Editable = false;

            COL_REFERENCE.Visible = false;
            COL_REFERENCE.Text = "交易标识";
            COL_REFERENCE.Sortable = false;
            COL_REFERENCE.Editable = false;

            COL_TYPE.Visible = false;
            COL_TYPE.Text = "交易类型";
            COL_TYPE.Sortable = false;
            COL_TYPE.Editable = false;

            COL_EXPLANATION.Text = "交易单据";
            COL_EXPLANATION.Width = 200;
            COL_EXPLANATION.Sortable = false;
            COL_EXPLANATION.Editable = false;

            COL_AMT.Text = "应开金额";
            COL_AMT.Alignment = ColumnAlignment.Right;
            COL_AMT.Sortable = false;
            COL_AMT.Editable = false;
            // The bounds span the whole decimal range. Negative amounts must be allowed because
            // lines with a negative outstanding amount are clamped to negative values.
            COL_AMT.Maximum = Decimal.MaxValue;
            COL_AMT.Minimum = Decimal.MinValue;

            COL_INVOICED.Text = "已开金额";
            COL_INVOICED.Alignment = ColumnAlignment.Right;
            COL_INVOICED.Sortable = false;
            COL_INVOICED.Editable = false;
            COL_INVOICED.Maximum = Decimal.MaxValue;
            COL_INVOICED.Minimum = Decimal.MinValue;

            COL_NET.Text = "未开金额";
            COL_NET.Alignment = ColumnAlignment.Right;
            COL_NET.Sortable = false;
            COL_NET.Editable = false;
            COL_NET.Maximum = Decimal.MaxValue;
            COL_NET.Minimum = Decimal.MinValue;

            COL_FLAG.Visible = false;
            COL_FLAG.Text = "正/负";
            COL_FLAG.Sortable = false;
            COL_FLAG.Editable = false;

            // The amount to invoice and the remark are the only columns left editable.
            COL_AMOUNT.Text = "本次金额";
            COL_AMOUNT.Alignment = ColumnAlignment.Right;
            COL_AMOUNT.Sortable = false;
            COL_AMOUNT.Maximum = Decimal.MaxValue;
            COL_AMOUNT.Minimum = Decimal.MinValue;

            COL_MEM.Text = "备注";
            COL_MEM.Width = 120;
            COL_MEM.Sortable = false;

            grdList.ColumnModel = new ColumnModel();
            // This order sets every column index that IndexOf returns elsewhere; cells in AddRow
            // are created in the same order.
            grdList.ColumnModel.Columns.AddRange(new Column[] { COL_ROWNO, COL_ID, COL_REFERENCE, COL_TYPE, COL_EXPLANATION, COL_AMT, COL_INVOICED, COL_NET, COL_FLAG, COL_AMOUNT, COL_MEM });
            #endregion

            // A new table model starts with no rows; rows arrive when Current is set.
            grdList.TableModel = new TableModel();
            grdList.EndUpdate();
        }

        /// <summary>
        /// Events for most controls are wired here. Setting DropDownHeight to 1 keeps the native
        /// lists of the selector boxes out of sight, so clicking them opens the popup selectors.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            // Handlers are attached here rather than in the constructor, so setting Current before
            // the control loads raises no change handlers.
            this.SizeChanged += new EventHandler(UserControl_SizeChanged);

            this.cboCompany.DropDownHeight = 1;
            this.cboCompany.Click += new EventHandler(cboCompany_Click);
            this.cboCompany.KeyDown += new KeyEventHandler(cboCompany_KeyDown);
            this.cboCompany.KeyUp += new KeyEventHandler(cboCompany_KeyUp);
            this.cboCompany.TextChanged += new EventHandler(cboCompany_TextChanged);
            this.cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
            this.txtNote.TextChanged += new EventHandler(txtNote_TextChanged);

            //列表工具按钮
            this.btnAddItem.Click += new EventHandler(btnAddItem_Click);
            this.btnRemoveItem.Click += new EventHandler(btnRemoveItem_Click);

            this.grdList.KeyDown += new KeyEventHandler(grdList_KeyDown);
            this.grdList.CellClick += new CellMouseEventHandler(grdList_CellClick);
            this.grdList.CellMouseEnter += new CellMouseEventHandler(grdList_CellMouseEnter);
            this.grdList.CellPropertyChanged += new CellEventHandler(grdList_CellPropertyChanged);
            this.grdList.ColumnPropertyChanged += new ColumnEventHandler(grdList_ColumnPropertyChanged);
            this.grdList.SelectionChanged += new SelectionEventHandler(grdList_SelectionChanged);
            this.grdList.MouseMove += new MouseEventHandler(grdList_MouseMove);
            this.grdList.MouseUp += new MouseEventHandler(grdList_MouseUp);
            this.grdList.KeyUp += new KeyEventHandler(grdList_KeyUp);
            this.grdList.DragOver += new DragEventHandler(grdList_DragOver);
            this.grdList.DragDrop += new DragEventHandler(grdList_DragDrop);

            //快捷操作区
            this.btnSave.MouseHover += new EventHandler(btnSave_MouseHover);
            this.btnSave.ButtonClick += new EventHandler(btnSave_ButtonClick);
            this.miSave.Click += new EventHandler(miSave_Click);
            this.miSaveAndNew.Click += new EventHandler(miSaveAndNew_Click);
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.btnPosting.Click += new EventHandler(btnPosting_Click);
            this.btnSaveAndPosting.Click += new EventHandler(btnSaveAndPosting_Click);

            #region 预览表单
            this.btnPrint.Click += new EventHandler(btnPrint_Click);

            // The browser's Tag tells what to do once the XML has loaded: "Print" opens the print
            // dialog. With no Tag, as set when the preview tab is chosen, the page is only shown.
            this.WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(delegate(Object Sender, WebBrowserDocumentCompletedEventArgs E)
            {
                if (this.WebBrowser.Tag != null)
                {
                    if (this.WebBrowser.Tag.ToString() == "Print")
                    {
                        this.WebBrowser.ShowPrintDialog();
                    }
                    else if (this.WebBrowser.Tag.ToString() == "Preview")
                    {
                        this.tabLayout.SelectTab(this.pgPreview);
                        this.WebBrowser.ShowPrintPreviewDialog();
                    }
                }
            });
            // Choosing a tab builds the content of the preview, reference, work log and visibility
            // pages on demand.
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            #endregion

            // The temporary preview file is removed when the control goes away.
            this.Disposed += new EventHandler(UserControl_Disposed);

            #region 关联操作
            this.mnuReference.Click += new EventHandler(mnuReference_Click);
            this.mnuLog.Click += new EventHandler(mnuLog_Click);
            this.mnuVisibility.Click += new EventHandler(mnuVisibility_Click);
            #endregion
        }
        #endregion

        #region 关联操作
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // The page is added only if it is missing, so repeated clicks do not add duplicate
            // tabs.
            if (!tabLayout.TabPages.Contains(pgVisibility)) tabLayout.TabPages.Add(pgVisibility);
            this.pgVisibility.BackColor = SystemColors.Window;
            this.pgVisibility.Text = "指定用户可见";
            this.tabLayout.SelectedTab = this.pgVisibility;
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgWorklog)) tabLayout.TabPages.Add(pgWorklog);
            this.pgWorklog.BackColor = SystemColors.Window;
            this.pgWorklog.Text = "日志";
            this.tabLayout.SelectedTab = this.pgWorklog;
        }

        private void mnuReference_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgReference)) tabLayout.TabPages.Add(pgReference);
            this.pgReference.BackColor = SystemColors.Window;
            this.pgReference.Text = "单据关系";
            this.tabLayout.SelectedTab = this.pgReference;
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // The Tag is cleared so that loading the preview does not also open a print dialog.
            WebBrowser.Tag = null;
            if (this.tabLayout.SelectedTab == this.pgPreview)
            {
                //产生临时文件，用于预览
                string pathFile = Program.GetTempFile(_Current.ID);
                Serialize(pathFile);
                this.WebBrowser.Navigate(pathFile);
            }
            if (this.tabLayout.SelectedTab == this.pgReference)
            {
                // Each panel is made the first time its tab is shown and reused after that, but it
                // is handed the current document on every visit.
                if (this._pgReference == null) this._pgReference = new UI.Win.Forms.Panels.pnlReference();
                this._pgReference.Parent = this.pgReference;
                this._pgReference.Dock = DockStyle.Fill;
                this._pgReference.TransactionData = this._Current;
            }
            if (this.tabLayout.SelectedTab == this.pgWorklog)
            {
                if (this._pgWorklog == null) this._pgWorklog = new UI.Win.Forms.Panels.pnlWorklog();
                this._pgWorklog.Parent = this.pgWorklog;
                this._pgWorklog.Dock = DockStyle.Fill;
                this._pgWorklog.EntityData = this._Current;
            }
            if (this.tabLayout.SelectedTab == this.pgVisibility)
            {
                if (this._pgVisibility == null)
                {
                    this._pgVisibility = new UI.Win.Forms.Panels.pnlVisibility();
                    // The handler is attached only when the panel is made, so it is subscribed
                    // exactly once.
                    this._pgVisibility.AutoValidateChanged += new EventHandler(_pgVisibility_AutoValidateChanged);
                }
                this._pgVisibility.Parent = this.pgVisibility;
                this._pgVisibility.Dock = DockStyle.Fill;
                this._pgVisibility.EntityData = this._Current;
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Deletes the temporary preview file named after the document ID. Failures are ignored
        /// so that disposal always completes.
        /// </summary>
        private void UserControl_Disposed(object sender, EventArgs e)
        {
            try
            {
                // The document may never have been set, hence the null check before building the
                // file name.
                if (_Current != null && File.Exists(Program.GetTempFile(_Current.ID)))
                {
                    File.Delete(Program.GetTempFile(_Current.ID));
                }
            }
            catch { }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The same temporary file as the preview is rewritten, so printing always reflects
                // the latest state of the screen.
                string pathFile = Program.GetTempFile(_Current.ID);
                Serialize(pathFile);
                // The Tag is set before Navigate so that the DocumentCompleted handler sees it and
                // opens the print dialog.
                this.WebBrowser.Tag = "Print";
                this.WebBrowser.Navigate(pathFile);
            }
            catch { }
        }

        /// <summary>
        /// Writes the document as XML with a stylesheet instruction for the preview and print
        /// browser. A copy is serialized, so OwnerCompany never reaches the document being edited.
        /// </summary>
        private void Serialize(string pathFile)
        {
            // An older file is removed first; FileMode.Create then writes a fresh one.
            if (File.Exists(pathFile)) File.Delete(pathFile);

            FileStream fs = null;
            try
            {
                // The document is first serialized to a string so that an XmlDocument can take the
                // stylesheet instruction before the XML is written to disk.
                XmlSerializer serializer = new XmlSerializer(typeof(System.Entity.Transaction.Invoice.General));
                fs = new FileStream(pathFile, FileMode.Create, FileAccess.Write);

                StringWriter writer = new StringWriter();
                System.Entity.Transaction.Invoice.General o = _Current.Copy();
                o.OwnerCompany = Client.Global.Profile.OwnerCompany;
                serializer.Serialize(writer, o);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(writer.ToString());
                // The stylesheet path is looked up for the invoice type and placed in the href of
                // the processing instruction.
                string text = "type='text/xsl' href='" + UI.Win.Program.GetTransactionXSLT(string.Empty, typeof(System.Entity.Transaction.Invoice.General)) + "'";
                XmlProcessingInstruction instruction = xmlDoc.CreateProcessingInstruction("xml-stylesheet", text);
                // The stylesheet instruction goes after the XML declaration and before the root.
                xmlDoc.InsertBefore(instruction, xmlDoc.FirstChild.NextSibling);
                xmlDoc.Save(fs);
                fs.Close();
            }
            catch
            {
                // If writing fails, the file is closed and the error is not reported; the browser
                // then loads whatever is on disk.
                if (fs != null) fs.Close();
            }
        }
        #endregion

        #region 快捷操作区
        private void btnSaveAndPosting_Click(object sender, EventArgs e)
        {
            try
            {
                // Posting runs only after a successful save, so the posting command always sends a
                // stored document.
                if (this.Save().Result == Infrastructure.CommandResult.Success)
                {
                    if (this.Posting().Result == Infrastructure.CommandResult.Success) this.UpdateUI();
                }
            }
            catch { }
        }

        private void btnPosting_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Posting().Result == Infrastructure.CommandResult.Success) this.UpdateUI();
            }
            catch { }
        }

        /// <summary>
        /// Sends the posting command for the document built from the screen. On success, Execute
        /// is raised before the returned document replaces Current; the notice is shown only when
        /// the reloaded document is posted.
        /// </summary>
        private Infrastructure.Context Posting()
        {
            Infrastructure.Context context = new Infrastructure.Context();
            try
            {
                context.ActiveHandler = new Client.Entity.Transaction.Invoice.Handler();
                context.Command = Infrastructure.CommandType.Posting;
                // Reading Current rebuilds the line list from the grid before the command is sent.
                context.Entity = this.Current;
                context = Client.Global.Execute(context);
                if (context.Result == Infrastructure.CommandResult.Success)
                {
                    if (Execute != null) Execute(context);

                    // Setting Current reloads the screen from the returned document: header, rows,
                    // totals and a new snapshot.
                    if (context.Data is System.Entity.Transaction.Invoice.General) this.Current = context.Data as System.Entity.Transaction.Invoice.General;

                    if (this._Current.Posting) Notice();
                }
                else
                {
                    // On failure the handler's exception is shown and the screen keeps its state.
                    Program.ShowException(context.Exception);
                }
            }
            catch { }
            return context;
        }

        /// <summary>
        /// 审核成功提示
        /// </summary>
        private void Notice()
        {
            UI.Win.Forms.Popup.Notice.PostingSuccessful n = new UI.Win.Forms.Popup.Notice.PostingSuccessful();
            // The message text joins the caption and document number, and the sender is the user
            // name and database joined by "@". The posted document is attached to the letter.
            System.Entity.IM.Letter letter = new System.Entity.IM.Letter("已审核 '" + this.Caption + "':" + this._Current.NO, Client.Global.Context.User.UserName + "@" + Client.Global.Context.Database, string.Empty, string.Empty, "");
            letter.Attachments.Add(this._Current);
            n.Letter = letter;
            n.Show(this);

            // The popup is placed with its bottom-right corner at the top-left of the posting
            // button, adding the offsets of the containers between them.
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            n.Left = p.X + this.btnPosting.Bounds.Left - n.Width;
            n.Top = p.Y + this.btnPosting.Bounds.Top + pnlLayout.Top + this.tabLayout.Top + this.ToolBar.Top - n.Height;
        }
        #endregion

        #region 保存类按钮
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            // Hovering opens the drop-down that holds save and save-and-new.
            this.btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A successful plain save closes the editor by disposing the control, which also
                // deletes the preview file.
                if (this.Save().Result == Infrastructure.CommandResult.Success) this.Dispose();
            }
            catch { }
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Here the editor stays open, and UpdateUI disables save until something changes
                // again.
                if (this.Save().Result == Infrastructure.CommandResult.Success) this.UpdateUI();
            }
            catch { }
        }

        /// <summary>
        /// After saving, a new document of the same kind is created in the same folder and
        /// replaces the current one.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Save().Result == Infrastructure.CommandResult.Success)
                {
                    System.Entity.Transaction.Invoice.General transaction = new System.Entity.Transaction.Invoice.General();
                    // The Create command gets a blank document whose ID and Parent are both the
                    // saved document's Parent, with the same Namespace. Its answer becomes the new
                    // Current.
                    transaction.ID = this._Current.Parent;
                    transaction.Parent = this._Current.Parent;
                    transaction.Namespace = this._Current.Namespace;

                    Infrastructure.Context context = new Infrastructure.Context();
                    context.Entity = transaction;
                    context.ActiveHandler = new Client.Entity.Transaction.Invoice.Handler();
                    context.Command = Infrastructure.CommandType.Create;
                    context.Parameter = false;
                    context = Client.Global.Execute(context);
                    if (context.Result == Infrastructure.CommandResult.Success && context.Data is System.Entity.Transaction.Invoice.General)
                    {
                        this.Current = context.Data as System.Entity.Transaction.Invoice.General;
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
            // Closing does not ask about unsaved changes; the control is disposed at once.
            this.Dispose();
        }

        /// <summary>
        /// A document breaking a rule of ValidMessage is not sent: the message is shown beside
        /// the caption and a failed context is returned. Exceptions are swallowed and the context
        /// is still returned; callers act only when Result is Success.
        /// </summary>
        private Infrastructure.Context Save()
        {
            Infrastructure.Context context = new Infrastructure.Context();
            try
            {
                // Current is read first so that ValidMessage checks the line list rebuilt from the
                // grid.
                System.Entity.Transaction.Invoice.General entity = this.Current;

                string message = this.ValidMessage;
                if (!string.IsNullOrEmpty(message))
                {
                    // The message is shown beside the caption instead of in a dialog, and the
                    // failed context tells callers to stop.
                    this.lblMessage.Text = message;
                    context.Result = Infrastructure.CommandResult.Failure;
                    context.Exception = new Exception(message);
                    return context;
                }
                this.lblMessage.Text = string.Empty;

                context.ActiveHandler = new Client.Entity.Transaction.Invoice.Handler();
                context.Command = Infrastructure.CommandType.Save;
                context.Entity = entity;
                context = Client.Global.Execute(context);
                if (context.Result == Infrastructure.CommandResult.Success)
                {
                    // Listeners are told before the local state is reset, and they get the
                    // server's context.
                    if (Execute != null) Execute(context);

                    // The document now exists: a later save is an update, and it may be approved.
                    if (_Current.Dirty == System.Entity.Dirty.New) _Current.Dirty = 0;
                    _Dirty = false;
                    // A new snapshot makes Dirty false, so save is disabled until the next edit.
                    _Original = _Current.Copy();
                }
                else
                {
                    Program.ShowException(context.Exception);
                }
            }
            catch { }
            return context;
        }
        #endregion

        #region 选择器

        /// <summary>
        /// 往来单位选择
        /// </summary>
        private void ShowCompanySelector()
        {
            // The height is reset to 1 each time so the native list stays hidden behind the popup.
            this.cboCompany.DropDownHeight = 1;

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // The container offsets are added up so the popup opens just below the box.
            p.X = p.X + pnlLayout.Left + tabLayout.Left + pgGeneral.Left + cboCompany.Left;
            p.Y = p.Y + pnlLayout.Top + tabLayout.Top + pgGeneral.Top + cboCompany.Top + cboCompany.Height;

            // The popup lists companies, filtered by the text typed in the box.
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisCompany), this.cboCompany.Text.Trim(), false);
            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem item in selected)
                {
                    // Only Company.General entries are used. With several picked, each is applied
                    // in turn, so the last one stays.
                    if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Company.General))
                    {
                        System.Entity.Company.General c = (System.Entity.Company.General)item.Tag;

                        // Lines picked for the previous company are dropped.
                        if (_Current.Company != c.ID) grdList.TableModel.Rows.Clear();

                        _Current.Company = c.ID;
                        _Current.CompanyName = c.Name;
                        this.cboCompany.Text = c.Name;

                        // Calculate updates the total, including zero once the rows are cleared,
                        // and rebuilds the list.
                        Calculate();

                        this.UpdateUI();
                    }
                }

                // The popup closes after any selection, even one with no usable company.
                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        private void cboCompany_Click(object sender, EventArgs e)
        {
            try
            {
                //每次点击都是设置为 下拉状态
                if (this.cboCompany.DroppedDown) this.ShowCompanySelector();
            }
            catch { }
        }

        private void cboCompany_KeyDown(object sender, KeyEventArgs e)
        {
            // _Editing is shared with the grid: here it marks text as typed by the user, so
            // TextChanged may open the box.
            this._Editing = true;
        }

        private void cboCompany_KeyUp(object sender, KeyEventArgs e)
        {
            this._Editing = false;
        }

        /// <summary>
        /// Clearing the text clears the choice. The box drops down only while a key is held in
        /// it, so text set from code does not open the selector.
        /// </summary>
        private void cboCompany_TextChanged(object sender, EventArgs e)
        {
            // While Current is being set, _Original is null, so filling the box from the document
            // changes nothing.
            if (this._Original == null) return;
            if (string.IsNullOrEmpty(this.cboCompany.Text.Trim()))
            {
                //清空了，则设为不选择
                _Current.Company = string.Empty;
                // Only the document is cleared; Dirty then sees the change in Company and
                // CompanyName, and save is enabled.
                _Current.CompanyName = string.Empty;
                this.UpdateUI();
            }

            if (!this._Editing) return;
            this.cboCompany.DroppedDown = true;
        }

        /// <summary>
        /// Changing type clears the lines, because the documents offered depend on the type.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check on SelectedItem covers the SelectedIndex = -1 reset in the Current
            // setter.
            if (this._Original == null || this.cboType.SelectedItem == null) return;
            _Current.Type = ((KeyValuePair<string, string>)this.cboType.SelectedItem).Key;

            // Clearing the rows and recalculating pushes the empty list into _Current, so an
            // invoice of a new type cannot carry lines picked for another type.
            grdList.TableModel.Rows.Clear();
            Calculate();
        }

        private void txtNote_TextChanged(object sender, EventArgs e)
        {
            if (this._Original == null) return;
            // The note is trimmed, so only leading or trailing spaces typed make no change under
            // Dirty.
            _Current.Note = this.txtNote.Text.Trim();

            this.UpdateUI();
        }
        #endregion

        #region 明细

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            if (_Current == null) return;
            // Lines are limited to one company's documents, so a company must be chosen before the
            // selector opens.
            if (string.IsNullOrEmpty(_Current.Company))
            {
                this.lblMessage.Text = "请先选择往来单位";
                return;
            }
            ShowRowSelector();
        }

        /// <summary>
        /// 交易单据选择
        /// </summary>
        private void ShowRowSelector()
        {
            // Posted documents cannot gain lines, whether through the button or a drop.
            if (_Current == null || _Current.Posting) return;

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // The popup opens at the top-left of the list panel, just under the list's toolbar.
            p.X = p.X + pnlLayout.Left + tabLayout.Left + pgGeneral.Left + pnlList.Left;
            p.Y = p.Y + pnlLayout.Top + tabLayout.Top + pgGeneral.Top + pnlList.Top + ToolBarForList.Height;

            // 销应付发票 is invoiced against purchase documents, 销应收发票 against sale documents,
            // both limited to the company's documents not yet fully invoiced.
            List<KeyValuePair<string, object>> parameter = new List<KeyValuePair<string, object>>();
            parameter.Add(new KeyValuePair<string, object>("Company", _Current.Company));
            parameter.Add(new KeyValuePair<string, object>("Pend", true));

            // Every type except 销应付发票 opens the sale documents folder.
            Type folder = typeof(UI.Win.Folders.EntityTransactionSaleDoc);
            if (_Current.Type == System.Entity.Transaction.Invoice.Type.销应付发票.Key) folder = typeof(UI.Win.Folders.EntityTransactionPurchaseDoc);

            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(folder, parameter);
            selector.ItemSelected += delegate(ListView.SelectedListViewItemCollection selected)
            {
                try
                {
                    // Rows are added before the popup closes; any error is shown, and the popup
                    // stays open for another try.
                    RowSelector_ItemSelected(selected);

                    Program.PopupWindowHelper().ClosePopup();
                }
                catch (Exception ex)
                {
                    Program.ShowException(ex);
                }
            };

            // A popup that is already open, such as the company selector, is closed before this
            // one is shown.
            Program.PopupWindowHelper().ClosePopup();
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, p);
        }

        /// <summary>
        /// Each picked entry becomes one row numbered after the last; the totals follow.
        /// </summary>
        private void RowSelector_ItemSelected(ListView.SelectedListViewItemCollection selected)
        {
            if (_Current == null || _Current.Posting) return;

            foreach (ListViewItem item in selected)
            {
                // Entries that are not trade documents are skipped without notice.
                if (item.Tag != null && item.Tag.GetType() == typeof(System.Entity.Transaction.Trade.General))
                {
                    System.Entity.Transaction.Trade.General t = (System.Entity.Transaction.Trade.General)item.Tag;
                    // A document already in the grid is not added twice; see Contains.
                    if (Contains(t.ID)) continue;

                    System.Entity.Transaction.Invoice.General.InvoiceRow r = new System.Entity.Transaction.Invoice.General.InvoiceRow();
                    // The new row is numbered one past the rows present, so after three rows it
                    // gets 4; rows added in the same loop count up from there.
                    r.RowNo = grdList.TableModel.Rows.Count + 1;
                    // Each line gets a new ID; its link to the source document is kept in
                    // Reference.
                    r.ID = Infrastructure.Utility.NewGUID();
                    r.Reference = t.ID;
                    r.Type = t.Type;
                    r.Flag = t.Flag;
                    r.Explanation = t.Name + " No." + t.NO;
                    r.AMT = t.Amount;
                    r.Invoiced = t.Invoiced;
                    // Example: a trade of 1000 with 400 already invoiced gives Net 600, and 600 is
                    // proposed as the amount.
                    r.Net = t.Amount - t.Invoiced;
                    // The whole outstanding amount is invoiced unless changed.
                    r.Amount = r.Net;
                    r.Mem = string.Empty;
                    // _Editing keeps the cell-change handler from recalculating for each new cell;
                    // Calculate runs once at the end.
                    _Editing = true;
                    AddRow(r);
                    _Editing = false;
                    _Dirty = true;
                }
            }

            // Totals and the document's list are refreshed even if nothing was added.
            Calculate();
        }

        /// <summary>
        /// Documents match by Reference alone.
        /// </summary>
        private bool Contains(string reference)
        {
            foreach (Row r in grdList.TableModel.Rows)
            {
                // Hidden cells are compared, so the check works even though the reference column
                // is not shown.
                if (r.Cells[grdList.ColumnModel.Columns.IndexOf(COL_REFERENCE)].Text == reference) return true;
            }
            return false;
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            RemoveSelection();
        }

        /// <summary>
        /// Removes the selected rows, then renumbers the rest from 1.
        /// </summary>
        private void RemoveSelection()
        {
            if (_Current == null || _Current.Posting) return;

            // Removing works on the grid alone; the later Calculate pushes the shorter list into
            // _Current.
            this.grdList.TableModel.Rows.RemoveRange(this.grdList.SelectedItems);

            _Editing = true;
            foreach (Row r in this.grdList.TableModel.Rows)
            {
                // Numbers follow the new positions: after removing row 2 of 3, the old row 3
                // becomes 2. _Editing stops the cell handler from firing for each number.
                r.Cells[this.grdList.ColumnModel.Columns.IndexOf(this.COL_ROWNO)].Data = r.Index + 1;
            }
            _Editing = false;

            _Dirty = true;
            Calculate();
        }

        /// <summary>
        /// 合计
        /// </summary>
        private void Calculate()
        {
            // The sum is taken from the grid, not from _Current.List, so rows that CheckRow drops
            // still count; their zero amount adds nothing.
            ColumnCollection cs = grdList.ColumnModel.Columns;
            int cAmount = cs.IndexOf(COL_AMOUNT);
            int cFlag = cs.IndexOf(COL_FLAG);

            // Each line counts as Amount × Flag, so returns reduce the invoice.
            decimal amount = 0;
            foreach (Row r in grdList.TableModel.Rows)
            {
                int flag = (int)Conversion.Val(r.Cells[cFlag].Data);
                // A missing or zero sign counts as positive. Example: lines of 100 with sign 1 and
                // 30 with sign -1 total 70.
                if (flag == 0) flag = 1;
                amount += (decimal)Conversion.Val(r.Cells[cAmount].Data) * flag;
            }

            // The total is shown as the decimal's plain string, with no grouping or fixed number
            // of decimals.
            this.lblAmount.Text = amount.ToString();
            _Current.Amount = amount;

            // Reading Current is what pushes grid edits into _Current.List. Without it, Valid
            // would keep looking at the old list.
            _Current = this.Current;
            // The buttons are refreshed last, after the list and the total are both current.
            UpdateUI();
        }

        /// <summary>
        /// Lines up the footer labels with the grid columns.
        /// </summary>
        private void AdjustFooter()
        {
            // The total's caption label starts at the document column, and the amount label is
            // aligned to the right edge of the amount column.
            lblStat.Left = COL_EXPLANATION.Left;
            // Example: an amount column at Left 400 and Width 80, with a label 60 wide, puts the
            // label at Left 420.
            lblAmount.Left = COL_AMOUNT.Left + COL_AMOUNT.Width - lblAmount.Width;

            lblStat.Visible = COL_EXPLANATION.Visible;
            lblAmount.Visible = COL_AMOUNT.Visible;
        }

        private void grdList_CellPropertyChanged(object sender, CellEventArgs e)
        {
            try
            {
                // Changes made while loading or while code holds _Editing are ignored; this stops
                // the write-back below from calling the handler again.
                if (_Original == null) return;
                if (_Editing) return;

                ColumnCollection cs = grdList.ColumnModel.Columns;
                int cAmount = cs.IndexOf(COL_AMOUNT);
                if (e.Column == cAmount)
                {
                    // No more than the amount not yet invoiced can be invoiced.
                    decimal net = (decimal)Conversion.Val(e.Cell.Row.Cells[cs.IndexOf(COL_NET)].Data);
                    decimal amount = (decimal)Conversion.Val(e.Cell.Row.Cells[cAmount].Data);
                    // Example: with Net 80, typing 100 gives 80; with Net -50, typing -70 gives
                    // -50. A value inside the range is kept.
                    if (net >= 0 && amount > net) amount = net;
                    if (net < 0 && amount < net) amount = net;

                    _Editing = true;
                    // The clamped value is rounded to two decimals, so 12.346 becomes 12.35.
                    // _Editing makes the handler ignore this write.
                    e.Cell.Row.Cells[cAmount].Data = Math.Round(amount, 2);
                    _Editing = false;
                }

                // Any committed cell change, including a remark, marks the document changed and
                // recomputes the total.
                _Dirty = true;

                Calculate();
            }
            catch { _Editing = false; }
        }

        private void grdList_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The remove button is shown only while rows are selected.
            this.btnRemoveItem.Visible = e.NewSelectedIndicies.Length > 0;
        }

        private void grdList_CellClick(object sender, CellMouseEventArgs e)
        {
            if (_Current == null || _Current.Posting) return;
            // A click starts editing at once. Only the amount and remark columns accept edits,
            // because the others are not editable.
            this.grdList.EditCell(e.Row, e.Column);
        }

        private void grdList_CellMouseEnter(object sender, CellMouseEventArgs e)
        {
            this.grdList.Cursor = Cursors.Default;
        }

        private void grdList_MouseMove(object sender, MouseEventArgs e)
        {
            this.grdList.Cursor = Cursors.Default;
        }

        private void grdList_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse or a key clears _Editing, in case a handler left it raised.
            this._Editing = false;
        }

        private void grdList_KeyUp(object sender, KeyEventArgs e)
        {
            this._Editing = false;
        }

        private void grdList_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys move the selection without starting an edit.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) return;
            // Delete removes rows only when no cell is being edited, so deleting text inside a
            // cell does not remove lines.
            if (!this.grdList.IsEditing && e.KeyCode == Keys.Delete) RemoveSelection();
            // Any other key opens the focused cell for editing while rows are selected.
            if (this.grdList.SelectedItems.Length > 0) this.grdList.EditCell(this.grdList.FocusedCell);
        }

        private void grdList_DragOver(object sender, DragEventArgs e)
        {
            // Any drop the source allows is accepted here; grdList_DragDrop decides what is
            // actually used.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Items dragged from a list view are added as rows, as if picked in the selector.
        /// </summary>
        private void grdList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only a selection from a list view is used; other dragged data gives null and is
                // ignored.
                ListView.SelectedListViewItemCollection selected = e.Data.GetData(typeof(ListView.SelectedListViewItemCollection)) as ListView.SelectedListViewItemCollection;
                if (selected != null) RowSelector_ItemSelected(selected);
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        private void grdList_ColumnPropertyChanged(object sender, ColumnEventArgs e)
        {
            // Resizing or hiding a column moves the footer labels with it.
            this.AdjustFooter();
        }

        private void UserControl_SizeChanged(object sender, EventArgs e)
        {
            // Resizing the control can move the grid columns, so the footer is lined up again.
            this.AdjustFooter();
        }
        #endregion
    }
}
