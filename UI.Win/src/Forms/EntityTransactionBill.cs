/*
 * Edits one bill entity inside a WinForms user control: header fields sit in combo boxes and text
 * boxes, write-off rows sit in an XPTable grid, and toolbar commands send the bill to a handler
 * through Client.Global.Execute. Setting Current fills the controls and then snapshots the bill
 * into _Original. Control handlers write edits back into _Current, and Calculate pulls the grid
 * into _Current by reading the Current getter. Many handlers return early while _Original is null,
 * so events raised before the first snapshot leave the entity alone. UpdateUI derives every button
 * and field state from _Current.Posting, the bill type, Valid and Dirty.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;

using Microsoft.VisualBasic;

using System.Entity;
using Entities = System.Entity;

using Infrastructure;

using UI.Win.Controls;
using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Renderers;
using UI.Win.Controls.XPTable.Editors;
using UI.Win.Controls.XPTable.Events;
using UI.Win.Folders;
using UI.Win.Forms.Panels;
using UI.Win.Forms.Popup;
using UI.Win.Resources;

namespace UI.Win.Forms
{
    /// <summary>
    /// DesignTimeVisible(false) and ToolboxItem(false) keep the control out of the designer's
    /// toolbox and component lists.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class EntityTransactionBill : UserControl
    {
        #region 声明变量
        /// <summary>
        /// These two panels are parented into the pgSystem and pgTransaction tabs each time Current
        /// is set, and each is handed _Current.
        /// </summary>
        pnlEntity _pgEntity = new Panels.pnlEntity();
        pnlTransaction _pgEntityTransaction = new Panels.pnlTransaction();

        /// <summary>
        /// These panels are created up front but attached lazily. A menu item adds the matching
        /// page to tabLayout, and tabLayout_Selected then docks the panel into it.
        /// </summary>
        pnlReference _pgReference = new Panels.pnlReference();
        pnlWorklog _pgWorklog = new Panels.pnlWorklog();
        pnlVisibility _pgVisibility = new Panels.pnlVisibility();

        /// <summary>
        /// InitializeComponent does not add these pages to tabLayout. They appear only through the
        /// mnu*_Click handlers, which check Contains first so a page is never added twice.
        /// </summary>
        System.Windows.Forms.TabPage pgReference = new TabPage();
        System.Windows.Forms.TabPage pgWorklog = new TabPage();
        System.Windows.Forms.TabPage pgVisibility = new TabPage();

        /// <summary>
        /// 当前实体对象数据
        /// </summary>
        Entities.Transaction.Bill.General _Current = null;

        /// <summary>
        /// 原始实体对象数据（调入数据时）
        /// 该数据用于判断是否发生了更新
        /// </summary>
        Entities.Transaction.Bill.General _Original = null;

        /// <summary>
        /// 列表编辑状态指示
        /// </summary>
        Boolean _Editing = false;

        /// <summary>
        /// 是否发生改变
        /// </summary>
        Boolean _Dirty = false;

        /// <summary>
        /// 往来单位联系人
        /// </summary>
        private String m_strContact = String.Empty;

        #region 冲销明细的格列表
        /// <summary>
        /// Each column is kept as a field so code can look up its current position with IndexOf.
        /// The row-number column is a ButtonColumn, so clicking it raises CellButtonClicked and
        /// opens the detail popup.
        /// </summary>
        private ButtonColumn COL_ROWNO = new ButtonColumn();
        /// <summary>
        /// ID, Reference and Type are hidden in UserControl_Load but still carry the data that the
        /// Current getter reads back into each WriteOffRow.
        /// </summary>
        private TextColumn COL_ID = new TextColumn();
        private TextColumn COL_REFERENCE = new TextColumn();
        private TextColumn COL_TYPE = new TextColumn();
        private TextColumn COL_EXPLANATION = new TextColumn();
        /// <summary>
        /// AMT, WriteOff and Net are display-only amounts. Only COL_AMOUNT, COL_COMPLETED and
        /// COL_MEM are left without Editable = false in UserControl_Load.
        /// </summary>
        private NumberColumn COL_AMT = new NumberColumn();
        private NumberColumn COL_WRITEOFF = new NumberColumn();
        private NumberColumn COL_NET = new NumberColumn();
        /// <summary>
        /// Holds the amount written off by this bill for the row. Calculate sums it, and
        /// grdList_CellPropertyChanged rounds it to two places after every edit.
        /// </summary>
        private NumberColumn COL_AMOUNT = new NumberColumn();
        /// <summary>
        /// The row's sign, stored as an int in Data. Calculate multiplies the amount by it.
        /// </summary>
        private NumberColumn COL_FLAG = new NumberColumn();
        private TextColumn COL_MEM = new TextColumn();
        /// <summary>
        /// Ticking this column copies the row's Net into the amount, and unticking sets the amount
        /// to 0.
        /// </summary>
        private CheckBoxColumn COL_COMPLETED = new CheckBoxColumn();
        #endregion
        #endregion

        public EntityTransactionBill()
        {
            // Only the layout is built here. Most event wiring and the grid columns are set up in
            // UserControl_Load, and a bill arrives through Current.
            InitializeComponent();
        }

        /// <summary>
        /// Brings every control into line with the bill's state. Save needs the bill to be both
        /// valid and changed. Posted bills become read-only and offer print and 反审核 instead of
        /// save.
        /// </summary>
        private void UpdateUI()
        {
            // Valid is evaluated first, and it returns false while _Original is null, so the short
            // circuit keeps Dirty from comparing against a missing snapshot during the first load.
            btnSave.Enabled = Valid && Dirty;
            // Save-and-post shares save's enabled state, so a bill can be posted from here only if
            // it passes the same checks.
            btnSaveAndPosting.Enabled = btnSave.Enabled;

            // A posted bill swaps the save button for print. The two are never visible together.
            btnSave.Visible = !_Current.Posting;
            btnPrint.Visible = _Current.Posting;

            // Both are shown by default. They are hidden again below only for a bill that has not
            // been saved yet.
            btnAction.Visible = true;
            btnPosting.Visible = true;

            //快速操作按钮
            lblCaption.Text = "往来账单";
            // The caption prefix tells the user whether the bill is being viewed, created or
            // edited.
            if (_Current.Posting)
            {
                //已审核
                lblCaption.Text = "查看 - " + lblCaption.Text;

                // btnPosting_Click runs the same Posting() call in both states. Only the caption
                // and display style differ here.
                btnPosting.Text = "反审核";
                btnPosting.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else
            {
                // A Dirty value of -1 is shown as a new bill. The related-action and posting
                // buttons stay hidden until it has been saved.
                if (_Current.Dirty == System.Entity.Dirty.New)
                {
                    lblCaption.Text = "新建 - " + lblCaption.Text;

                    btnAction.Visible = false;
                    btnPosting.Visible = false;
                }
                else
                {
                    lblCaption.Text = "编辑 - " + lblCaption.Text;
                }

                // The image is set again because the posted branch switches the button to text
                // only.
                btnPosting.Text = "审核";
                btnPosting.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                btnPosting.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            }                        //可否编辑

            // A posted bill is locked. Combo boxes are disabled and text boxes are made read-only,
            // so their text stays selectable.
            cboType.Enabled = !_Current.Posting;
            cboCompany.Enabled = !_Current.Posting;
            txtNote.ReadOnly = _Current.Posting;
            txtAmount.ReadOnly = _Current.Posting;
            cboCurrency.Enabled = !_Current.Posting;
            txtExchangeRate.ReadOnly = _Current.Posting;
            cboAccount.Enabled = !_Current.Posting;
            chkPayment.Enabled = !_Current.Posting;
            dtpPaymentDate.Enabled = !_Current.Posting;
            chkWriteOff.Enabled = !_Current.Posting;

            // The list toolbar follows the same lock. RemoveSelection also checks Posting, because
            // the Delete key reaches it without these buttons.
            btnAddItem.Enabled = !_Current.Posting;
            btnLoadAll.Enabled = !_Current.Posting;
            btnRemoveItem.Enabled = !_Current.Posting;

            // Disabling the columns stops cell edits on a posted bill. The detail popup gets the
            // posted state separately in ShowBillDetail.
            COL_ID.Enabled = !_Current.Posting;
            COL_REFERENCE.Enabled = !_Current.Posting;
            COL_TYPE.Enabled = !_Current.Posting;
            COL_EXPLANATION.Enabled = !_Current.Posting;
            COL_AMT.Enabled = !_Current.Posting;
            COL_WRITEOFF.Enabled = !_Current.Posting;
            COL_NET.Enabled = !_Current.Posting;
            COL_AMOUNT.Enabled = !_Current.Posting;
            COL_MEM.Enabled = !_Current.Posting;
            COL_COMPLETED.Enabled = !_Current.Posting;

            // Save-and-post is offered only while the bill is unposted.
            btnSaveAndPosting.Visible = !_Current.Posting;
            // The tooltip follows the button text, so it reads either 审核 or 反审核.
            btnPosting.ToolTipText = btnPosting.Text;

            //状态行
            lblNo.Text = "No." + _Current.NO;
            // SN is padded to four digits: 7 gives "#0007", and 12345 stays "#12345". Nothing is
            // appended when SN is 0 or less.
            if (_Current.SN > 0) lblNo.Text += "#" + _Current.SN.ToString("000#");

            //列表区状态位置调整
            AdjustFooter();

            //账户概要
            Boolean v = this.AccountRequired;

            // The account box and its label appear only for types that need a cash account.
            cboAccount.Visible = v;
            // This overrides the Enabled state set above. The account box is usable only when the
            // type needs an account and the bill is not posted.
            cboAccount.Enabled = v && !_Current.Posting;

            lblAccount.Visible = v;
            chkPayment.Visible = v;
            // The payment date is shown only while chkPayment is unchecked, and only for types
            // that show the account.
            dtpPaymentDate.Visible = v && !chkPayment.Checked ;
            // The date label follows the picker so the two never disagree.
            lblPaymentDate.Visible = dtpPaymentDate.Visible;

            v = this.AllowWriteOff;

            // Unchecking here fires chkWriteOff_CheckedChanged. That hides the grid and takes the
            // amount back from the text box.
            if(!v) chkWriteOff.Checked = false;
            // For types without write-off the box is both disabled and hidden. The grid panel is
            // already hidden by the uncheck above.
            chkWriteOff.Enabled = v;
            chkWriteOff.Visible = v;
        }

        /// <summary>
        /// Types whose bills may carry write-off rows. 销应收 and 销应付 also need a cash account, so
        /// they appear in both lists.
        /// </summary>
        private Boolean AllowWriteOff
        {
            get
            {
                // Each type is compared by its Key, which is the string
                // cboType_SelectedIndexChanged stores in _Current.Type.
                return (_Current.Type == Entities.Transaction.Bill.Type.销应收.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.销应付.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.预收抵应收.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.预付抵应付.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.应收抵应付.Key);
            }
        }

        /// <summary>
        /// Types that must name a cash account. It gates the account controls, the Valid check and
        /// the building of AccountList.
        /// </summary>
        private Boolean AccountRequired
        {
            get
            {
                // 收预收 and 付预付 need an account but are not in AllowWriteOff. For those types
                // UpdateUI unchecks and hides the write-off box.
                return (_Current.Type == Entities.Transaction.Bill.Type.销应收.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.销应付.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.收预收.Key ||
                        _Current.Type == Entities.Transaction.Bill.Type.付预付.Key);
            }
        }

        private void _pgEntityTransaction_AutoValidateChanged(object sender, EventArgs e)
        {
            // Changes in the transaction panel only refresh the UI. They count as edits only if
            // they alter a field that Dirty compares.
            UpdateUI();
        }

        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            // Like the transaction panel, this handler does not set _Dirty. The system fields it
            // may change are in Dirty's comparison list.
            UpdateUI();
        }

        /// <summary>
        /// 当前实体对象数据
        /// </summary>
        public Entities.Transaction.Bill.General Current
        {
            #region 读
            // Reading this property has side effects. It clears _Current.List and rebuilds it from
            // the grid on every read, and it rebuilds AccountList when an account applies. Save,
            // Posting and both Request calls read it, so the grid is what gets sent.
            get
            {
                // Indexes are looked up on every read, so the getter keeps working if the columns
                // are reordered.
                ColumnCollection cs = grdList.ColumnModel.Columns;
                int cRowNo = cs.IndexOf(COL_ROWNO);
                int cId = cs.IndexOf(COL_ID);
                int cReference = cs.IndexOf(COL_REFERENCE);
                int cType = cs.IndexOf(COL_TYPE);
                int cExplanation = cs.IndexOf(COL_EXPLANATION);
                int cAMT = cs.IndexOf(COL_AMT);
                int cWriteOff = cs.IndexOf(COL_WRITEOFF);
                int cNet = cs.IndexOf(COL_NET);
                int cAmount = cs.IndexOf(COL_AMOUNT);
                int cCompleted = cs.IndexOf(COL_COMPLETED);
                int cMem = cs.IndexOf(COL_MEM);
                int cFlag = cs.IndexOf(COL_FLAG);

                // The profile value is read as text through Conversion.Val and truncated to int.
                // For example, "20" gives 20, and text with no leading number gives 0.
                _Current.RowsPerPage = (int)Conversion.Val((Client.Global.Profile.Transaction.RowsPerPage.Value).ToString());
                // The list is cleared even when write-off is off. With the box unchecked, rows
                // still shown in the grid are dropped from the entity.
                _Current.List.Clear();

                // W records whether write-off is on, so the entity carries the checkbox state
                // along with its rows.
                _Current.W = chkWriteOff.Checked;

                if (chkWriteOff.Checked)
                {
                    foreach (Row r in grdList.TableModel.Rows)
                    {
                        Entities.Transaction.Bill.General.WriteOffRow v = new Entities.Transaction.Bill.General.WriteOffRow();

                        // Each row is tied to the bill by the bill's own ID.
                        v.Transaction = _Current.ID;

                        // RowNo comes from the row-number text, which RemoveSelection renumbers
                        // after deletions.
                        v.RowNo = (int)Conversion.Val(r.Cells[cRowNo].Text);
                        v.ID = r.Cells[cId].Text ;
                        v.Reference = r.Cells[cReference].Text ;
                        v.Type = r.Cells[cType].Text ;
                        v.Explanation = r.Cells[cExplanation].Text ;
                        // The numeric cells keep their values in Data. Conversion.Val returns a
                        // double, which is cast back to decimal here.
                        v.AMT = (decimal)Conversion.Val(r.Cells[cAMT].Data) ;
                        v.WriteOff = (decimal)Conversion.Val(r.Cells[cWriteOff].Data);
                        v.Net = (decimal)Conversion.Val(r.Cells[cNet].Data);
                        v.Amount = (decimal)Conversion.Val(r.Cells[cAmount].Data);
                        v.Mem = r.Cells[cMem].Text ;
                        // Flag is read back as an int, the type that Calculate unboxes.
                        v.Flag = (int)Conversion.Val(r.Cells[cFlag].Data);
                        // AddRow stores the row's detail list in Row.Tag, and this cast reads it
                        // back. Anything else put in Tag breaks this read and the Count check
                        // below.
                        v.WriteOfRowDetailCollection = (List<Entities.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail>)r.Tag;

                        // A row goes into the list only if it has a nonzero amount this time or
                        // carries detail lines. Zero-amount rows without details stay in the grid
                        // but are not sent.
                        if (v.Amount != 0 || v.WriteOfRowDetailCollection.Count > 0) _Current.List.Add(v);
                    }
                }

                // The account row is rebuilt only when an account has been picked and the type
                // needs one. Otherwise this getter does not touch AccountList.
                if (!String.IsNullOrEmpty (m_strAccount) && this.AccountRequired)
                {
                    Entities.Transaction.General.AccountRow r = new Entities.Transaction.General.AccountRow();

                    // A new GUID is made on every read, so the account row's ID changes each time
                    // Current is read.
                    r.ID = Infrastructure.Utility.NewGUID();
                    r.Transaction = _Current.ID;
                    r.Account = m_strAccount;
                    r.AccountName = this.cboAccount.Text;

                    // The sign follows the bill type: 销应付 and 付预付 give -1, 销应收 and 收预收 give 1.
                    // These are exactly the four AccountRequired types, so DC is always set when
                    // this block runs.
                    if (_Current.Type == Entities.Transaction.Bill.Type.销应付.Key) r.DC = -1;
                    if (_Current.Type == Entities.Transaction.Bill.Type.付预付.Key) r.DC = -1;
                    if (_Current.Type == Entities.Transaction.Bill.Type.销应收.Key) r.DC = 1;
                    if (_Current.Type == Entities.Transaction.Bill.Type.收预收.Key) r.DC = 1;

                    // The amount comes from _Current.Amount, which txtAmount_TextChanged keeps in
                    // step with the amount box.
                    r.Amount = _Current.Amount;
                    // There is only ever one account row, so its number is fixed at 1.
                    r.RowNo = 1;
                    r.Mem = string.Empty;
                    r.Currency = _Current.Currency;
                    r.CurrencyName = _Current.CurrencyName;
                    r.ExchangeRate = _Current.ExchangeRate;

                    // The list is cleared before the add, so repeated reads still leave exactly
                    // one account row.
                    _Current.AccountList.Clear();
                    _Current.AccountList.Add(r);
                }

                // A bill with no name gets the default caption text, so Name is never sent empty.
                if (string.IsNullOrEmpty(_Current.Name)) _Current.Name = "往来账单";

                // The same object is returned. Calculate's "_Current = this.Current" therefore
                // assigns _Current to itself after the rebuild.
                return _Current;
            }
            #endregion
            #region 写
            set
            {
                // _Original still holds the previous bill's snapshot until the end of this setter.
                // On a reload, handlers fired below compare against it.
                _Current = value;

                // Both panels are re-parented and re-bound on every load, so they always show the
                // bill just set.
                this._pgEntity.Parent = pgSystem;
                this._pgEntity.Dock = DockStyle.Fill;
                this._pgEntity.EntityData = _Current;

                // The handler is removed before it is added, so setting Current repeatedly never
                // leaves it subscribed twice.
                this._pgEntity.AutoValidateChanged -= this._pgEntity_AutoValidateChanged;
                this._pgEntity.AutoValidateChanged += this._pgEntity_AutoValidateChanged;

                this._pgEntityTransaction.Parent = pgTransaction;
                this._pgEntityTransaction.Dock = DockStyle.Fill;
                this._pgEntityTransaction.TransactionData = _Current;

                this._pgEntityTransaction.AutoValidateChanged -= this._pgEntityTransaction_AutoValidateChanged;
                this._pgEntityTransaction.AutoValidateChanged += this._pgEntityTransaction_AutoValidateChanged;

                this._pgVisibility.AutoValidateChanged -= this._pgVisibility_AutoValidateChanged;
                this._pgVisibility.AutoValidateChanged += this._pgVisibility_AutoValidateChanged;

                // Setting these texts raises their TextChanged handlers once UserControl_Load has
                // wired them. The guarded handlers return early on the first load, while _Original
                // is still null.
                cboCompany.Text = _Current.CompanyName; 
                txtNote.Text = _Current.Note;

                // The type list holds KeyValuePair items added in UserControl_Load. The one whose
                // Key matches the bill is selected. If none matches, the previous selection stays.
                foreach (KeyValuePair<string, string> kv in cboType.Items)
                {
                    if (kv.Key == _Current.Type)
                    {
                        cboType.SelectedItem = kv;
                        break;
                    }
                }

                // cboCurrency_TextChanged runs here even on the first load. It clears Currency
                // only when the name is blank.
                cboCurrency .Text = _Current.CurrencyName ;
                // This fires txtExchangeRate_TextChanged, which parses the text back into
                // _Current.ExchangeRate and turns 0 into 1.
                txtExchangeRate.Text = _Current.ExchangeRate.ToString();

                dtpPaymentDate.Value = _Current.PaymentDate;
                // Setting the checkbox fires chkPayment_CheckedChanged, which shows or hides the
                // payment date before its own guard.
                chkPayment.Checked = _Current.P;
                txtAmount.Text = _Current.Amount.ToString();
                // The write-off box is derived from whether the loaded bill has rows. Because
                // chkWriteOff_CheckedChanged is wired in InitializeComponent, this also shows or
                // hides the grid panel.
                chkWriteOff.Checked = _Current.List.Count > 0;

                // The grid is emptied first so that reloading a bill does not duplicate its rows.
                grdList.TableModel.Rows.Clear();
                foreach (Entities.Transaction.Bill.General.WriteOffRow r in _Current.List) AddRow(r);

                // Calculate ends with UpdateUI, so exactly one of the two runs here.
                if (_Current.List.Count > 0) Calculate();
                else UpdateUI();

                // Only the first account row is shown, because the getter writes back at most one.
                if (_Current.AccountList.Count > 0)
                {
                    // cboAccount.Tag holds the account loaded with the bill. Dirty compares
                    // m_strAccount against it, so picking another account in the selector counts
                    // as a change.
                    this.cboAccount.Tag = _Current.AccountList[0].Account;
                    this.cboAccount.Text = _Current.AccountList[0].AccountName;
                    m_strAccount = this.cboAccount.Tag.ToString();
                }

                // This snapshot is the baseline for Dirty. It must be taken after the controls are
                // filled, since their handlers can still change _Current on reloads.
                _Original = _Current.Copy();
            }
            #endregion
        }

        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            // Visibility settings are not in Dirty's field list, so the change is flagged here
            // directly.
            _Dirty = true;
            UpdateUI();
        }

        /// <summary>
        /// Builds cells in column order so each cell's position matches its column index. Read-only
        /// columns get a grey background. The amount is green for AR rows and red for AP rows.
        /// </summary>
        private void AddRow(Entities.Transaction.Bill.General.WriteOffRow r)
        {
            // Indexes are looked up by column object, so each value lands in its column wherever
            // that column sits.
            ColumnCollection cs = grdList.ColumnModel.Columns;

            int cRowNo = cs.IndexOf(COL_ROWNO);
            int cId = cs.IndexOf(COL_ID);
            int cReference = cs.IndexOf(COL_REFERENCE);
            int cType = cs.IndexOf(COL_TYPE);
            int cExplanation = cs.IndexOf(COL_EXPLANATION);
            int cAMT = cs.IndexOf(COL_AMT);
            int cWriteOff = cs.IndexOf(COL_WRITEOFF);
            int cNet = cs.IndexOf(COL_NET);
            int cAmount = cs.IndexOf(COL_AMOUNT);
            int cCompleted = cs.IndexOf(COL_COMPLETED);
            int cMem = cs.IndexOf(COL_MEM);
            int cFlag = cs.IndexOf(COL_FLAG);

            Row row = new Row();

            // Every column gets a cell, hidden ones included, so Cells[index] is valid for any
            // column index.
            for (int i = 0; i < cs.Count; i ++)
            {
                Cell c = new Cell();

                // The grey background marks the display-only columns. The hidden columns get no
                // style.
                if (i == cRowNo || i == cExplanation || i == cAMT || i == cWriteOff || i == cNet)
                {
                    c.CellStyle = new CellStyle();
                    c.CellStyle.BackColor = SystemColors.InactiveBorder;
                }

                if (i == cAmount)
                {
                    c.CellStyle = new CellStyle ();
                    // The type is trimmed before comparing, and the trimmed text is what goes into
                    // the type cell. Calculate's exact "AR" and "AP" tests then match without
                    // trailing spaces.
                    if (r.Type.Trim() == "AR")
                    {
                        c.CellStyle.ForeColor = Color.Green;
                    }
                    else if (r.Type.Trim() == "AP")
                    {
                        c.CellStyle.ForeColor = Color.Red ;
                    }
                }

                if (i == cRowNo) c.Text = r.RowNo.ToString();
                if (i == cId) c.Text = r.ID ;
                if (i == cReference) c.Text = r.Reference;
                if (i == cType) c.Text = r.Type .Trim ();
                if (i == cExplanation) c.Text = r.Explanation;
                // Numeric columns keep their values in Data as decimals, which Calculate and
                // grdList_CellPropertyChanged unbox directly.
                if (i == cAMT) c.Data = r.AMT;
                if (i == cWriteOff) c.Data = r.WriteOff;
                if (i == cNet) c.Data = r.Net;
                if (i == cAmount) c.Data = r.Amount;
                // Rows loaded from a bill always start with the completion box ticked.
                if (i == cCompleted) c.Data = true;
                if (i == cMem) c.Text = r.Mem;
                // Flag is stored as the row's int, the type Calculate casts it to.
                if (i == cFlag) c.Data = r.Flag;

                row.Cells.Add(c);
            }

            // The detail list travels with the row in Tag. The Current getter and the amount-edit
            // handler read it back from there.
            row.Tag = r.WriteOfRowDetailCollection;

            // Adding a row changes only the grid. _Current.List catches up at the next read of
            // Current, which Calculate performs.
            grdList.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Rules for enabling save. There must be a loaded bill and a company ID and name. An
        /// account is needed when the type requires one, and at least one row is needed when
        /// write-off is on. 应收抵应付 needs Debit equal to Credit. A bill with amount 0 and no rows is
        /// rejected.
        /// </summary>
        private Boolean Valid
        {
            #region 体
            get
            {
                // With no snapshot yet, the bill is treated as invalid, which also keeps UpdateUI
                // from reading Dirty during loading.
                if (_Original == null || _Current == null) return false;
                // Both the company ID and name must be present. Clearing the company box sets the
                // ID to DEFAULT but leaves the name.
                if (String.IsNullOrEmpty(_Current.Company)) return false;
                if (String.IsNullOrEmpty(_Current.CompanyName)) return false;
                // For account types, the picked account in m_strAccount is checked, not
                // AccountList.
                if (AccountRequired && String.IsNullOrEmpty (m_strAccount)) return false;
                // _Current.List is the list last rebuilt from the grid. Zero-amount rows without
                // details are left out of it, so a grid holding only such rows still fails here.
                if (_Current.List.Count == 0 && chkWriteOff.Checked) return false;

                //应收抵应付数据合计为零
                if (_Current.Type == Entities.Transaction.Bill.Type.应收抵应付.Key && Debit != Credit) return false;

                // A bill needs either a nonzero amount or some write-off rows to be saveable.
                if (_Current.Amount == 0 && _Current.List.Count == 0) return false;
              
                return true;
            }
            #endregion
        }

        /// <summary>
        /// The bill counts as changed if _Dirty was set, or if any listed header field differs from
        /// the snapshot taken at load. Write-off rows are not compared field by field; grid edits
        /// set _Dirty in grdList_CellPropertyChanged instead.
        /// </summary>
        public Boolean Dirty
        {
            #region 读
            get
            {
                // _Dirty catches changes the field comparison cannot see, such as grid edits and
                // visibility changes.
                if (_Dirty) return true;

                // These header fields are compared with the snapshot taken when the bill was
                // loaded, so changing a value and then changing it back counts as clean again.
                if (_Current.Type != _Original.Type) return true;
                if (_Current.Company != _Original.Company) return true;
                if (_Current.CompanyName != _Original.CompanyName) return true;
                if (_Current.Note != _Original.Note) return true;
                if (_Current.Amount != _Original.Amount) return true;
                if (_Current.P != _Original.P) return true;
                if (_Current.PaymentDate != _Original.PaymentDate) return true;
                if (_Current.Currency != _Original.Currency) return true;
                if (_Current.ExchangeRate != _Original.ExchangeRate) return true;

                // A null Tag counts as no account, so a bill loaded without one is clean as long
                // as m_strAccount stays empty.
                if (m_strAccount != (this.cboAccount.Tag == null ? string.Empty : this.cboAccount.Tag.ToString())) return true;

                // These fields are compared as well, so edits made through the panels on the other
                // tabs also enable save.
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
                // The entity's own Dirty marker is compared too, so a change to that marker alone
                // counts as a change.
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
                // Setting Dirty forces the flag and refreshes the buttons straight away.
                _Dirty = value;
                UpdateUI();
            }
            #endregion
        }

        #region IEntityForm Members

        /// <summary>
        /// Raised with the result context after every successful save or posting.
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        /// <summary>
        /// Write-only; the company selector overwrites it. Notice uses it as the SMS recipient.
        /// </summary>
        public String Contact { set { m_strContact = value; } }

        #endregion


        /// <summary>
        /// Events for most controls are wired here rather than in InitializeComponent. Setting
        /// DropDownHeight to 1 keeps the native lists of the company, account and currency boxes
        /// out of sight, so clicking them opens the popup selectors instead.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            // The footer labels are realigned whenever the control is resized.
            this.SizeChanged += new EventHandler(UserControl_SizeChanged);

            cboCompany.DropDownHeight = 1;
            // A click shows the popup company selector. Typing is tracked by the key handlers
            // below.
            cboCompany.Click += new EventHandler(cboCompany_Click);
            cboCompany.DropDown += new EventHandler(cboCompany_DropDown);
            // KeyDown and KeyUp bracket _Editing, so cboCompany_TextChanged can tell typed text
            // from text set by code.
            cboCompany.KeyDown += new KeyEventHandler(cboCompany_KeyDown);
            cboCompany.KeyUp += new KeyEventHandler(cboCompany_KeyUp);
            // Its handler updates the company ID only when the text is cleared.
            cboCompany.TextChanged += new EventHandler(cboCompany_TextChanged);

            cboAccount.DropDownHeight = 1;
            cboAccount.Click += new EventHandler(cboAccount_Click);
            cboAccount.DropDown += new EventHandler(cboAccount_DropDown);
            cboAccount.KeyDown += new KeyEventHandler(cboAccount_KeyDown);
            cboAccount.KeyUp += new KeyEventHandler(cboAccount_KeyUp);
            cboAccount.TextChanged += new EventHandler(cboAccount_TextChanged);

            //列表工具按钮
            btnAddItem.Click += new EventHandler(btnAddItem_Click);
            // Loads every open trade for the company, replacing whatever the grid holds.
            btnLoadAll.Click += new EventHandler(btnLoadAll_Click);
            btnRemoveItem.Click += new EventHandler(btnRemoveItem_Click);
            // The grid's KeyDown handler covers arrows, Delete and starting an edit.
            grdList.KeyDown += new KeyEventHandler(grdList_KeyDown);

            // A click puts the clicked cell straight into edit mode.
            grdList.CellClick += new CellMouseEventHandler(grdList_CellClick);
            grdList.CellDoubleClick += new CellMouseEventHandler(grdList_CellDoubleClick);
            grdList.CellMouseEnter += new CellMouseEventHandler(grdList_CellMouseEnter);
            // Every cell change recalculates the totals and marks the bill dirty.
            grdList.CellPropertyChanged += new CellEventHandler(grdList_CellPropertyChanged);
            // Column resizes and moves realign the footer labels under their columns.
            grdList.ColumnPropertyChanged += new ColumnEventHandler(grdList_ColumnPropertyChanged);
            // The remove button is shown only while rows are selected.
            grdList.SelectionChanged += new SelectionEventHandler(grdList_SelectionChanged);
            grdList.MouseMove += new MouseEventHandler(grdList_MouseMove);
            grdList.CellButtonClicked += new CellButtonEventHandler(grdList_CellButtonClicked);
            // MouseUp and KeyUp both reset _Editing, so a guard left raised by an edit does not
            // block later cell changes.
            grdList.MouseUp += new MouseEventHandler(GrdList_MouseUp);
            grdList.KeyUp += new KeyEventHandler(GrdList_KeyUp);

            // Full-row multi-select lets RemoveSelection delete several rows at once.
            grdList.SelectionStyle = SelectionStyle.ListView;
            grdList.FullRowSelect = true;
            grdList.MultiSelect = true;
            // The flat header gets a light background to set it apart from the rows.
            grdList.HeaderRenderer = new FlatHeaderRenderer();
            grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            // Cells enter edit mode on Return, or through the CellClick and KeyDown handlers
            // below.
            grdList.EditStartAction = EditStartAction.CustomKey;
            grdList.CustomEditKey = Keys.Return;
            grdList.SelectionBackColor = SystemColors.Info;
            grdList.SelectionForeColor = SystemColors.HotTrack;

            // Column setup is wrapped in BeginUpdate and EndUpdate, so the grid redraws once
            // instead of for each property change.
            grdList.BeginUpdate();
            #region 定义表格列
            COL_ROWNO.Text = "行号";
            COL_ROWNO.Width = 30 ;
            COL_ROWNO.Sortable = false;
            COL_ROWNO.Editable = false;

            // These three columns are hidden but still hold data the Current getter reads back.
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

            COL_AMT.Text = "应结金额";
            COL_AMT.Alignment = ColumnAlignment.Right;
            COL_AMT.Sortable = false;
            COL_AMT.Editable = false;
            // Maximum is raised to Decimal.MaxValue on every amount column, so the column limit
            // does not cap large amounts.
            COL_AMT.Maximum = Decimal.MaxValue;

            COL_WRITEOFF.Text = "已结金额";
            COL_WRITEOFF.Alignment = ColumnAlignment.Right;
            COL_WRITEOFF.Sortable = false;
            COL_WRITEOFF.Editable = false;
            COL_WRITEOFF.Maximum = Decimal.MaxValue;

            COL_NET.Text = "未结金额";
            COL_NET.Alignment = ColumnAlignment.Right;
            COL_NET.Sortable=false;
            COL_NET.Editable = false;
            COL_NET.Maximum = Decimal.MaxValue;

            // This is the one amount column not marked read-only, and edits to it are handled by
            // grdList_CellPropertyChanged.
            COL_AMOUNT.Text = "本次金额";
            COL_AMOUNT.Alignment = ColumnAlignment.Right;
            COL_AMOUNT.Sortable = false;
            COL_AMOUNT.Maximum = Decimal.MaxValue;

            // The completion checkbox column has no header text and is kept narrow.
            COL_COMPLETED.Text = "";
            COL_COMPLETED.Width = 20;

            COL_MEM.Text = "备注";

            COL_FLAG.Text = "正/负";
            COL_FLAG.Width = 40;

            // Flag is limited to -1 through 1. Calculate multiplies each row's amount by it.
            COL_FLAG.Maximum = 1;
            COL_FLAG.Minimum = -1;

            COL_FLAG.Alignment = ColumnAlignment.Right;
            COL_FLAG.Editable = false;
            COL_FLAG.Sortable = false;

            // A fresh ColumnModel is built on each load, with the fields above as its columns.
            grdList.ColumnModel = new ColumnModel();
            // Every reader looks columns up by IndexOf, so this order controls only the display.
            // COL_FLAG sits before COL_AMOUNT.
            grdList.ColumnModel.Columns.AddRange(new Column[] { COL_ROWNO ,COL_ID , COL_REFERENCE , COL_TYPE , COL_EXPLANATION , 
                COL_AMT, COL_WRITEOFF , COL_NET , COL_FLAG, COL_AMOUNT, COL_COMPLETED , COL_MEM});
            #endregion

            // The TableModel starts empty. Rows arrive later through AddRow.
            grdList.TableModel = new TableModel();
            grdList.EndUpdate();

            //其它工具条按钮
            btnAction.Image = IconResources.GetBitmapCommon(IconResources.Icons.Action);
            // Toolbar images come from the shared icon resources rather than the designer's
            // resource file.
            btnPrint.Image = IconResources.GetBitmapCommon(IconResources.Icons.Print);

            btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            btnPosting.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);

            btnAddItem.Image = IconResources.GetBitmapMisc(IconResources.Icons.AddItem);
            btnRemoveItem.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);

            // Close and save-and-post are shown as text only.
            btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSaveAndPosting.DisplayStyle = ToolStripItemDisplayStyle.Text;
            
            // Hovering over the split button opens its menu of save variants.
            btnSave.MouseHover += new EventHandler(btnSave_MouseHover);
            // The main part of the split button saves and closes. The menu items save without
            // closing, or save and start a new bill.
            btnSave.ButtonClick += new EventHandler(btnSave_ButtonClick);
            miSave.Click += new EventHandler(miSave_Click );
            miSaveAndNew.Click += new EventHandler(miSaveAndNew_Click);

            btnClose.Click += new EventHandler(btnClose_Click);
            btnPosting.Click += new EventHandler(btnPosting_Click);
            btnSaveAndPosting.Click += new EventHandler(btnSaveAndPosting_Click);

            // Note edits flow into _Current.Note once a bill is loaded.
            txtNote.TextChanged += new EventHandler(txtNote_TextChanged);

            // cboType is a DropDownList, so a type can only be chosen from these pairs.
            cboType.Items.Clear();
            foreach (KeyValuePair<string, string> kv in Entities.Transaction.Bill.Type.List) cboType.Items.Add(kv);
            // The list shows each pair's Value and keeps its Key, the string compared against
            // _Current.Type.
            cboType.DisplayMember = "Value" ;
            cboType.ValueMember = "Key";
            cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);

            // Amount, payment date and payment flag each write back into _Current and refresh the
            // UI.
            txtAmount.TextChanged += new EventHandler(txtAmount_TextChanged);

            dtpPaymentDate.ValueChanged += new EventHandler(dtpPaymentDate_ValueChanged);
            chkPayment.CheckedChanged += new EventHandler(chkPayment_CheckedChanged);

            #region 预览表单
            // Print serialises the bill to a temporary file and lets DocumentCompleted open the
            // print dialog.
            btnPrint.Click += new EventHandler(btnPrint_Click);

            // The browser's Tag decides what happens once a document loads. "Print" opens the
            // print dialog, and null just shows the page in the preview tab.
            WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(delegate(Object Sender, WebBrowserDocumentCompletedEventArgs E)
            {
                #region 当加载完成执行打印预览或打印
                if (WebBrowser.Tag != null)
                {
                    if (WebBrowser.Tag.ToString() == "Print")
                    {
                        WebBrowser.ShowPrintDialog();
                    }
                    else if (WebBrowser.Tag.ToString() == "Preview")
                    {
                        tabLayout.SelectTab(pgPreview);
                        WebBrowser.ShowPrintPreviewDialog();
                    }
                }
                #endregion
            });
            // Selecting a tab builds the preview or attaches the lazily created panels.
            tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            #endregion

            // Disposal removes the temporary preview file.
            this.Disposed += new EventHandler(UserControl_Disposed);

            #region 货币
            // The currency box works like the company box: the native list is kept to one pixel,
            // and the popup selector does the choosing.
            cboCurrency.DropDownHeight = 1;
            cboCurrency.Click += new EventHandler(cboCurrency_Click);

            cboCurrency.KeyDown += new KeyEventHandler(cboCurrency_KeyDown);
            cboCurrency.KeyUp += new KeyEventHandler(cboCurrency_KeyUp);
            cboCurrency.TextChanged += new EventHandler(cboCurrency_TextChanged);
            cboCurrency.DropDown += new EventHandler(cboCurrency_DropDown);

            // Exchange rate edits are parsed straight into _Current.
            txtExchangeRate.TextChanged += new EventHandler(txtExchangeRate_TextChanged);
            #endregion

            #region 右键关联操作
            // Each related-action menu item adds its tab the first time it is used and then
            // selects it.
            mnuReference.Click += new EventHandler(mnuReference_Click);
            mnuLog.Click += new EventHandler(mnuLog_Click);
            mnuVisibility.Click += new EventHandler(mnuVisibility_Click);
            #endregion
        }

        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            // Selecting the page raises tabLayout.Selected, which docks _pgVisibility into it and
            // binds the current bill.
            if (!tabLayout.TabPages.Contains(pgVisibility)) tabLayout.TabPages.Add(pgVisibility);
            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            tabLayout.SelectedTab = pgVisibility;
        }

        private void grdList_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the default arrow cursor over the grid.
            grdList.Cursor = Cursors.Default;
        }

        private void mnuLog_Click(object sender, EventArgs e)
        {
            // Same pattern as the visibility page. The log panel is attached in
            // tabLayout_Selected.
            if (!tabLayout.TabPages.Contains(pgWorklog)) tabLayout.TabPages.Add(pgWorklog);
            pgWorklog.BackColor = SystemColors.Window;
            pgWorklog.Text = "日志";
            tabLayout.SelectedTab = pgWorklog;
        }

        private void mnuReference_Click(object sender, EventArgs e)
        {
            // Same pattern again, for the document-relationship panel.
            if (!tabLayout.TabPages.Contains(pgReference)) tabLayout.TabPages.Add(pgReference);
            pgReference.BackColor = SystemColors.Window;
            pgReference.Text = "单据关系";
            tabLayout.SelectedTab = pgReference;
        }

        /// <summary>
        /// The rate is parsed with Conversion.Val, which reads only a leading number: "6.8x" gives
        /// 6.8 and "abc" gives 0. A rate of 0 is replaced by 1.
        /// </summary>
        private void txtExchangeRate_TextChanged(object sender, EventArgs e)
        {
            _Current.ExchangeRate = (decimal)Conversion.Val(txtExchangeRate.Text);
            if (_Current.ExchangeRate == 0) _Current.ExchangeRate = 1;

            // Dirty compares ExchangeRate with the snapshot, so this refresh can enable save.
            UpdateUI();
        }

        private void cboCurrency_Click(object sender, EventArgs e)
        {
            // The selector opens only when the click has dropped the list down.
            if (cboCurrency.DroppedDown)
            {
                //每次点击都是设置为 下拉状态
                ShowCurrencySelector();
            }
        }

        private void cboCurrency_KeyDown(object sender, KeyEventArgs e)
        {
            // Marks typing in progress so cboCurrency_TextChanged opens the list.
            _Editing = true;
        }

        private void cboCurrency_KeyUp(object sender, KeyEventArgs e)
        {
            // Typing is over once the key is released.
            _Editing = false;
        }

        /// <summary>
        /// Unlike the other text handlers this has no _Original guard, so it also runs while a bill
        /// is being loaded.
        /// </summary>
        private void cboCurrency_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboCurrency.Text.Trim()))
            {
                //清空了，则设为目录项目都不选择
                _Current.Currency = string.Empty;
            }

            // Raises this control's own AutoValidateChanged event for any outside listener. It
            // does not refresh the UI itself.
            OnAutoValidateChanged(e);

            // _Editing is true only between KeyDown and KeyUp, so the box drops down while the
            // user types but not when code sets the text.
            if (!_Editing) return;
            cboCurrency.DroppedDown = true;
        }

        /// <summary>
        /// Left empty. The selector is opened from the Click handler instead.
        /// </summary>
        private void cboCurrency_DropDown(object sender, EventArgs e)
        {
        }

        private void ShowCurrencySelector()
        {
            // The one-pixel height is set again before every popup, so the native list stays out
            // of sight.
            cboCurrency.DropDownHeight = 1;

            // The selector starts from whatever text is in the currency box.
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(EntityBasisCurrency), cboCurrency.Text.Trim(), false);

            // Screen coordinates are built from this control's origin plus the layout offsets,
            // because the popup is placed in screen space.
            Point pt = this.PointToScreen(new Point(this.Left, this.Top));
            // The selector is right-aligned with the currency box: its X is the box's right edge
            // minus the selector's width.
            pt.X = pt.X + cboCurrency.Left + cboCurrency.Width - selector.Width;
            pt.Y = pt.Y + cboCurrency.Top + cboCurrency.Height + pnlLayout.Top + tabLayout.Top + 40;

            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (System.Windows.Forms.ListViewItem item in selected)
                {
                    // Only items tagged with a currency entity are used. Other items are skipped.
                    if (item.Tag.GetType() == typeof(Entities.Currency.General))
                    {
                        Entities.Currency.General c = (Entities.Currency.General)item.Tag;

                        // The ID and name go into _Current before the text is set, so the
                        // TextChanged handler sees non-empty text and keeps the ID.
                        _Current.Currency = c.ID;
                        _Current.CurrencyName = c.Name;

                        cboCurrency.Text = c.Name;
                        // Setting the rate text fires txtExchangeRate_TextChanged, which stores
                        // the currency's rate in _Current.
                        txtExchangeRate.Text = c.ExchangeRate.ToString() ;

                        UpdateUI();
                    }
                }

                // The popup is closed after the loop, even if no currency item was picked.
                Program.PopupWindowHelper().ClosePopup() ;
            });

            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), selector, pt);
        }

        /// <summary>
        /// Replaces the grid with every open trade for the company in the bill's currency. The rows
        /// are filtered by AR or AP only for the four types mapped below, so other types get both.
        /// </summary>
        private void btnLoadAll_Click(object sender, EventArgs e)
        {
            #region 加入对应币种的所有交易数据
            String strType = String.Empty;
            // 销应收 and 预收抵应收 ask for AR rows, and 销应付 and 预付抵应付 ask for AP rows.
            if (_Current.Type == Entities.Transaction.Bill.Type.销应收.Key || _Current.Type == Entities.Transaction.Bill.Type.预收抵应收.Key) strType = "AR";
            if (_Current.Type == Entities.Transaction.Bill.Type.销应付.Key || _Current.Type == Entities.Transaction.Bill.Type.预付抵应付.Key) strType = "AP";

            List<KeyValuePair<String, Object>> lp = new List<KeyValuePair<string, object>>();
            // The Type filter is added only when a side was mapped. For other types the request
            // carries no Type entry.
            if (!String.IsNullOrEmpty(strType)) lp.Add(new KeyValuePair<string, object>("Type", strType));
            lp.Add(new KeyValuePair<string, object>("Company", this._Current.Company));
            // The currency is passed as a Currency.General built from the ID. btnAddItem_Click
            // instead passes the plain ID string and adds a Pend filter.
            lp.Add(new KeyValuePair<string, object>("Currency", new Entities.Currency.General(_Current.Currency)));

            Context c = new Context();
            c.ActiveHandler = new Client.Entity.Transaction.Bill.Handler(Client.Global.Session);
            c.Command = CommandType.Request;
            // Reading Current rebuilds the bill from the grid before it is sent with the request.
            c.Entity = Current;
            c.Parameter = lp;
            c = Client.Global.Execute(c);

            // If the result is not Ok, the grid is left unchanged and nothing is reported here.
            if (c.Result == CommandResult.Ok)
            {
                Entities.Transaction.Bill.General r1 = c.Data as Entities.Transaction.Bill.General;

                // Both the entity list and the grid are emptied, so the server's rows replace
                // rather than add to the current ones.
                _Current.List.Clear();
                grdList.TableModel.Rows.Clear();

                foreach (Entities.Transaction.Bill.General.WriteOffRow r in r1.List)
                {
                    AddRow(r);
                }
                // Calculate reads the new grid back into _Current.List and updates the totals.
                Calculate();
            }
            #endregion
        }

        /// <summary>
        /// Deletes the temporary preview file named after the bill ID. Failures are ignored so that
        /// disposal always completes.
        /// </summary>
        private void UserControl_Disposed(object sender, EventArgs e)
        {
            //尝试删除预览的旧数据（因为预览是直接进入临时文件的）
            try
            {
                // The path comes from the same GetTempFile call used by preview and print.
                if (System.IO.File.Exists(Program.GetTempFile(_Current.ID)))
                {
                    System.IO.File.Delete(Program.GetTempFile(_Current.ID));
                }
            }
            catch { }
        }

        /// <summary>
        /// Tag is cleared first so that loading the preview does not reopen a print dialog left
        /// from an earlier print. The side panels are attached only when their tab is first shown.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            WebBrowser.Tag = null;
            if (tabLayout.SelectedTab == pgPreview)
            {
                #region 打印预览
                //产生临时文件，用于预览
                //预览的页数是按当前打印机显示的
                String strTempFile = Program.GetTempFile(_Current.ID);

                // The preview is rebuilt from the current bill each time the tab is opened, so
                // unsaved edits show up in it.
                Serialize(strTempFile);
                // With Tag cleared, DocumentCompleted does nothing, and the page simply appears in
                // the preview tab.
                WebBrowser.Navigate(strTempFile);
                #endregion
            }
            if (tabLayout.SelectedTab == pgReference)
            {
                // The reference panel is re-bound on every selection, so it always shows the
                // current bill.
                _pgReference.Parent = pgReference;
                _pgReference.Dock = DockStyle.Fill;
                _pgReference.TransactionData = _Current;
            }
            if (tabLayout.SelectedTab == pgWorklog)
            {
                // The log panel follows the same pattern with EntityData.
                _pgWorklog.Parent = pgWorklog;
                _pgWorklog.Dock = DockStyle.Fill;
                _pgWorklog.EntityData = _Current;
            }
            if (tabLayout.SelectedTab == pgVisibility)
            {
                // Visibility changes made in this panel raise AutoValidateChanged, which the
                // Current setter wires to _pgVisibility_AutoValidateChanged.
                _pgVisibility.Parent = pgVisibility;
                _pgVisibility.Dock = DockStyle.Fill;
                _pgVisibility.EntityData = _Current;
            }
        }

        /// <summary>
        /// Printing writes the same temporary file as the preview. The print dialog opens from
        /// DocumentCompleted after navigation finishes.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                //产生临时文件，用于打印
                //打印的页数是按当前打印机显示的
                String strTempFile = Program.GetTempFile(_Current.ID);

                Serialize(strTempFile);
                // Tag must be set before Navigate, because DocumentCompleted reads it when loading
                // finishes.
                WebBrowser.Tag = "Print";
                WebBrowser.Navigate(strTempFile);
            }
            catch { }
        }

        /// <summary>
        /// Writes the bill as XML with a stylesheet instruction for the preview and print browser.
        /// Any file already at that path is deleted first.
        /// </summary>
        private void Serialize(String pathFile)
        {
            // An earlier file at this path is removed before the new one is written.
            if (System.IO.File.Exists(pathFile))
            {
                System.IO.File.Delete(pathFile);
            }

            System.IO.FileStream f = null;
            try
            {
                #region 用系统特定XSL进行操作
                // The serializer is built for the bill type, so the whole entity, rows included,
                // goes into the XML.
                System.Xml.Serialization.XmlSerializer s = new System.Xml.Serialization.XmlSerializer(typeof(Entities.Transaction.Bill.General));

                // FileMode.Create creates the file or truncates an existing one.
                f = new System.IO.FileStream(pathFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                // The bill is serialised to a string first, so it can be loaded into an
                // XmlDocument and given the stylesheet instruction before anything reaches the
                // file.
                System.IO.StringWriter writer = new System.IO.StringWriter();
                // OwnerCompany is set on the object returned by Copy(), not on _Current, so
                // serialising for print leaves the bill being edited as it was.
                Entities.Transaction.Bill.General c = _Current.Copy();

                c.OwnerCompany = Client.Global.Profile.OwnerCompany;
                s.Serialize(writer, c);

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Loading the text gives a document tree in which the processing instruction can
                // be inserted.
                doc.LoadXml(writer.ToString());
                // The href names the stylesheet returned by Program.GetTransactionXSLT for this
                // entity type.
                String strRef = "type='text/xsl' href='" + Program.GetTransactionXSLT(string.Empty, typeof(Entities.Transaction.Bill.General)) + "'";

                System.Xml.XmlProcessingInstruction pi = doc.CreateProcessingInstruction("xml-stylesheet", strRef);
                // The XmlSerializer output starts with an XML declaration. The stylesheet
                // instruction goes after it and before the root element, because nothing may come
                // before the declaration.
                doc.InsertBefore(pi, doc.FirstChild.NextSibling );

                // The finished document, stylesheet instruction included, is written to the open
                // stream.
                doc.Save(f);

                f.Close();
                #endregion
            }
            catch 
            {
                // Any exception is swallowed after the stream is closed. Callers go on to navigate
                // to the path either way.
                if (f != null) f.Close(); 
            }
        }

        private void dtpPaymentDate_ValueChanged(object sender, EventArgs e)
        {
            if (_Original == null) return;

            // Once a bill is loaded, the picked date goes straight into _Current.
            _Current.PaymentDate = dtpPaymentDate.Value;
            UpdateUI();
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            if (_Original == null) return;
            // Conversion.Val stops at the first character it cannot read, so "1,200" gives 1 and
            // an empty box gives 0.
            _Current.Amount = (decimal)Conversion.Val(txtAmount.Text);

            UpdateUI();
        }

        /// <summary>
        /// Changing type clears any write-off rows, because the AR or AP filter for candidate rows
        /// depends on the type.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Original == null) return;
            // The selected item is a KeyValuePair, and its Key becomes the bill's type.
            _Current.Type = ((KeyValuePair<String, String>)cboType.SelectedItem).Key;

            #region 清除交易项目
            if (chkWriteOff.Checked)
            {
                grdList.TableModel.Rows.Clear();
                _Current.List.Clear();

                // Calculate ends with UpdateUI, which may uncheck write-off if the new type does
                // not allow it.
                Calculate();
            }
            else
            {
                UpdateUI();
            }
            #endregion
        }

        #region 快捷操作区
        private void btnSaveAndPosting_Click(object sender, EventArgs e)
        {
            try
            {
                // Posting runs only after Save reports Ok. Posting reads Current again, so the
                // grid is rebuilt a second time before the posting command.
                if (Save().Result == CommandResult.Ok)
                {
                    // After a successful posting the reloaded bill is posted, so UpdateUI locks
                    // the fields and shows print.
                    if (Posting().Result == CommandResult.Ok) UpdateUI();
                }
            }
            catch { }
        }

        private void btnPosting_Click(object sender, EventArgs e)
        {
            try
            {
                // Failures are shown by Posting itself, and any exception is swallowed here.
                if (Posting().Result == CommandResult.Ok) UpdateUI();
            }
            catch { }
        }

        /// <summary>
        /// Sends a posting command for the bill built from the screen. On success, Execute is
        /// raised before the returned bill replaces Current. The notice is shown only when the
        /// reloaded bill reports Posting as true, so an unposted result shows none.
        /// </summary>
        private Context Posting()
        {
            // The context is created outside the try, so it is returned even when an exception
            // stops the command part-way.
            Context c = new Context();

            try
            {
                c.ActiveHandler = new Client.Entity.Transaction.Bill.Handler(Client.Global.Session);
                c.Command = CommandType.Posting;
                c.Entity = Current;
                c = Client.Global.Execute(c);
                if (c.Result == CommandResult.Ok)
                {
                    // Execute is raised while the control still holds the bill from before
                    // posting. The returned bill is loaded on the next line.
                    if (Execute != null) Execute(c);

                    // Assigning Current reloads every control and takes a new snapshot, so the
                    // posted bill starts out clean.
                    Current = c.Data as Entities.Transaction.Bill.General;

                    if (_Current.Posting) Notice();
                }
                else
                {
                    // A failed command shows its exception and leaves the bill as it was.
                    Program.ShowException(c.Exception);
                }
            }
            catch { }

            return c;
        }

        /// <summary>
        /// Fills the profile's SMS template placeholders and shows the posting notice with a
        /// prepared letter.
        /// </summary>
        private void Notice()
        {
            // The default name is kept for every type other than the two mapped below, and that
            // default also decides the letter's recipient.
            String strType = "往来账单";
            // 销应收 and 销应付 get their own names in the message text.
            if (_Current.Type == Entities.Transaction.Bill.Type.销应收.Key) strType = "应收销账单";
            if (_Current.Type == Entities.Transaction.Bill.Type.销应付.Key) strType = "应付销账单";

            // SN is formatted with at least two digits: 5 gives "05" and 123 gives "123".
            String strBody = Client.Global.Profile.SmsBill.Value.ToString().Replace("{companyname}", _Current.CompanyName)
                                                    .Replace("{billname}", strType)
                                                    .Replace("{billno}", _Current.Datetime.ToString("yyyy-MM-dd") + "#" + _Current.SN.ToString("0#"))
                                                    .Replace("{amount}", _Current.Amount.ToString())
                                                    .Replace("{owner}", Client.Global.Profile.OwnerCompany.Name);

            // The notice panel is created fresh for each successful posting.
            UI.Win.Forms.Popup.Notice.PostingSuccessful pnl = new UI.Win.Forms.Popup.Notice.PostingSuccessful();
            // Toggling the SMS box saves the choice at once into the registry setting read on the
            // next line.
            pnl.SMSCheckBox.CheckedChanged += new EventHandler(delegate(Object sender, EventArgs e)
            {
                Client.Global.Registry.Transaction.Finance.Bill.AllowSMS.Value = pnl.SMSCheckBox.Checked;
            });

            // Boolean.Parse accepts only "True" or "False" text, ignoring case and surrounding
            // spaces. Any other stored value throws here.
            pnl.AllowSMS = Boolean.Parse(Client.Global.Registry.Transaction.Finance.Bill.AllowSMS.Value.ToString());

            // The company contact is addressed only for 销应收 and 销应付 bills. For every other type
            // the recipient is left empty.
            Entities.IM.Letter letter = new Entities.IM.Letter(strBody, Client.Global.Context.User.UserName + "@" + Client.Global.Context.Database, string.Empty, string.Empty, strType == "往来账单" ? string.Empty : m_strContact);
            // The posted bill travels with the letter as an attachment.
            letter.Attachments.Add(_Current);

            pnl.Letter = letter;
            // The panel is shown with this control as its owner.
            pnl.Show (this);

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // Placed after Show so the panel's size is known. Its bottom-right corner sits at the
            // posting button's top-left, so the notice opens above and to the left of it.
            pnl.Left = p.X + btnPosting.Bounds.Left - pnl.Width;
            pnl.Top = p.Y + btnPosting.Bounds.Top + pnlLayout.Top + tabLayout.Top + ToolBar.Top - pnl.Height;
        }

        #endregion

        #region 保存类按钮
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            // The drop-down opens on hover so the save variants are reachable without a click.
            btnSave.ShowDropDown();
        }

        /// <summary>
        /// A successful save closes the whole control by disposing it.
        /// </summary>
        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            #region 默认保存并关闭窗口
            try
            {
                // Any result other than Ok leaves the control open. Save has already shown the
                // exception.
                if (Save().Result == CommandResult.Ok)
                {
                    base.Dispose();
                }
            }
            catch { }
            #endregion
        }

        private void miSave_Click(object sender, EventArgs e)
        {
            #region 保存不关闭窗口
            try
            {
                // Save without closing. A successful save just refreshes the buttons.
                if (Save().Result == CommandResult.Ok)
                {
                    UpdateUI();
                }
            }
            catch { }
            #endregion
        }

        /// <summary>
        /// After saving, the returned bill is replaced by one activated from the current bill's
        /// Parent ID, with Parameter set to false.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            #region 保存并新建
            try
            {
                if (Save().Result == CommandResult.Ok)
                {
                    Entities.Transaction.Bill.General entity = new Entities.Transaction.Bill.General();

                    // The next bill is requested by activating the saved bill's Parent ID, not its
                    // own ID.
                    entity.ID = _Current.Parent;
                    // The namespace is taken from the entity type itself.
                    entity.Namespace = entity.GetType().Namespace.ToString();

                    Context c = new Context();
                    c.Entity = entity;
                    c.ActiveHandler = new Client.Entity.Transaction.Bill.Handler(Client.Global.Session);
                    c.Command = CommandType.Activate;
                    c.Parameter = false;

                    c = Client.Global.Execute(c);

                    if (c.Result == CommandResult.Ok)
                    {
                        // Loading the new bill resets every control and takes a fresh snapshot.
                        Current = c.Data as Entities.Transaction.Bill.General;
                    }
                    else
                    {
                        #region 命令调用失败
                        // The save has already succeeded at this point. Only the activation of the
                        // next bill failed.
                        Program.ShowException(c.Exception);
                        #endregion
                    }
                }
            }
            catch { }
            #endregion
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Disposing raises Disposed, whose handler deletes the preview file.
            this.Dispose();
        }

        /// <summary>
        /// Exceptions are swallowed and the context is still returned. Callers act only when Result
        /// is Ok.
        /// </summary>
        private Context Save()
        {
            // The context is created before the try, so the caller always receives a Context
            // object.
            Context c = new Context();

            try
            {
                c.ActiveHandler = new Client.Entity.Transaction.Bill.Handler(Client.Global.Session);
                c.Command = CommandType.Save;
                // Reading Current rebuilds the write-off and account lists from the screen before
                // sending.
                c.Entity = Current;
                c = Client.Global.Execute(c);
                if (c.Result == CommandResult.Ok)
                {
                    // Listeners are told only about successful saves.
                    if (Execute != null) Execute(c);
                }
                else
                {
                    Program.ShowException(c.Exception);
                }
            }
            catch { }

            return c;
        }

        private void grdList_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            #region 列展示详细单据的情况
            // Only the read-only columns open the detail popup on double-click. The amount and
            // checkbox columns keep their own click behaviour.
            if (e.Column == grdList.ColumnModel.Columns.IndexOf(COL_EXPLANATION) ||
                e.Column == grdList.ColumnModel.Columns.IndexOf(COL_AMT)||
                e.Column == grdList.ColumnModel.Columns.IndexOf (COL_WRITEOFF) ||
                e.Column == grdList.ColumnModel.Columns.IndexOf(COL_NET))
            {
                ShowBillDetail(e.Cell);
            }
            #endregion
        }

        private void grdList_CellButtonClicked(object sender, CellButtonEventArgs e)
        {
            #region 展示单据明细
            // Clicking a row-number button opens the same detail popup.
            ShowBillDetail(e.Cell);
            #endregion
        }

        /// <summary>
        /// Opens the detail popup below the clicked cell, aligned with the row's first cell. The
        /// popup gets the row, the amount column index and the posted state.
        /// </summary>
        private void ShowBillDetail(Cell cell)
        {
            try
            {
                // The popup's screen position is built from this control's origin plus each
                // container's offset down to the grid.
                Point p = this.PointToScreen(new Point(this.Left, this.Top));
                p.X = p.X + pnlLayout.Left + tabLayout.Left + pgGeneral.Left + pnlList.Left + grdList.Left;
                p.Y = p.Y + pnlLayout.Top + tabLayout.Top + pgGeneral.Top + pnlList.Top + grdList.Top;

                // X is taken from the row's first cell, so the popup lines up with the start of
                // the row.
                p.X = p.X + grdList.CellRect(cell.Row.Cells[0]).Left;
                // Y is the clicked cell's bottom edge, so the popup opens just under it.
                p.Y = p.Y + grdList.CellRect(cell).Bottom;

                UI.Win.Controls.PopupWindowHelper h = Program.PopupWindowHelper();

                UI.Win.Forms.Popup.BillDetail o = new Popup.BillDetail();
                // The popup is shown before it receives its data.
                h.ShowPopup((Form)this.Parent, o, p);

                // The popup gets the amount column index and the grid row, so it can work with
                // that row's cells.
                o.INDEXOF_AMOUNT = grdList.ColumnModel.Columns.IndexOf(COL_AMOUNT);
                o.Row = cell.Row;
                o.Posting = _Current.Posting;
            }
            catch { }
        }

        /// <summary>
        /// Picking a company also switches the bill to that company's currency and exchange rate.
        /// Any write-off rows are cleared, because they were loaded for the previous company.
        /// </summary>
        private void ShowCompanySelector()
        {
            // The one-pixel height is set again before each popup, so the native list stays out of
            // sight.
            cboCompany.DropDownHeight = 1;

            Point pt = this.PointToScreen(new Point(this.Left, this.Top));
            pt.X = pt.X + pnlLayout.Left + tabLayout.Left + pgGeneral.Left + cboCompany.Left;
            // The selector opens directly below the company box, aligned with its left edge.
            pt.Y = pt.Y + pnlLayout.Top + tabLayout.Top + pgGeneral.Top + cboCompany.Top + cboCompany.Height;

            // The selector starts from the text currently in the company box.
            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(EntityBasisCompany), cboCompany.Text.Trim (), false);
            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (System.Windows.Forms.ListViewItem item in selected)
                {
                    // Only company entities are used. Other tags are skipped.
                    if (item.Tag.GetType() == typeof(Entities.Company.General))
                    {
                        Entities.Company.General c = (Entities.Company.General)item.Tag;

                        // The company's ID and name go into _Current directly. The text change
                        // below only clears the ID when the text is blank.
                        _Current.Company = c.ID;
                        _Current.CompanyName = c.Name;
                        // The bill takes the company's currency along with its name.
                        _Current.Currency = c.Currency.ID;
                        _Current.CurrencyName = c.Currency.Name;

                        // cboCurrency_TextChanged runs here but keeps the ID just set, because the
                        // text is not blank.
                        cboCurrency.Text = c.Currency.Name;
                        // Setting the text fires txtExchangeRate_TextChanged, which stores the
                        // rate in _Current.
                        txtExchangeRate.Text = c.Currency.ExchangeRate.ToString();

                        // The box text is set last, after all _Current fields are in place.
                        cboCompany.Text = c.Name;
                        // Kept as "contact(phone)" for the SMS letter sent after posting.
                        m_strContact = c.Contact + "(" + c.Phone + ")";

                        #region 如果已清除交易数据，则全部需要重新加载
                        if (chkWriteOff.Checked)
                        {
                            grdList.TableModel.Rows.Clear();
                            _Current.List.Clear();

                            Calculate();
                        }
                        else
                        {
                            UpdateUI();
                        }
                        #endregion
                    }
                }

                // The popup is closed once the selection has been applied.
                Program.PopupWindowHelper().ClosePopup();
            });

            Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, pt);
        }

        /// <summary>
        /// 当前选择的资金账户
        /// </summary>
        private String m_strAccount = String.Empty;

        private void cboCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // As with the currency box, only a click that has dropped the list down opens the
                // selector.
                if (cboCompany.DroppedDown)
                {
                    //每次点击都是设置为 下拉状态
                    ShowCompanySelector();
                }
            }
            catch {}
        }

        /// <summary>
        /// Left empty. The selector opens from Click.
        /// </summary>
        private void cboCompany_DropDown(object sender, EventArgs e)
        {
        }

        private void cboCompany_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown and KeyUp bracket typing in the company box.
            _Editing = true;
        }

        private void cboCompany_KeyUp(object sender, KeyEventArgs e)
        {
            _Editing = false;
        }

        /// <summary>
        /// Clearing the text resets the company ID to Company.General.DEFAULT. The company name is
        /// left as it was.
        /// </summary>
        private void cboCompany_TextChanged(object sender, EventArgs e)
        {
            // No action is taken until a bill has been loaded.
            if (_Original == null) return;
            if (string.IsNullOrEmpty(cboCompany.Text.Trim()))
            {
                //清空了，则设为目录项目都不选择
                _Current.Company = Entities.Company.General.DEFAULT ;
            }

            // Only typed text drops the list down. Text set by code stops here.
            if (!_Editing) return;
            cboCompany.DroppedDown = true;
        }

        private void ShowAccountSelector()
        {
            // The one-pixel height is set again before each popup.
            cboAccount.DropDownHeight = 1;

            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(EntityBasisAccount), cboAccount.Text.Trim(), false);

            Point pt = this.PointToScreen(new Point(this.Left, this.Top));
            // The selector is right-aligned with the account box.
            pt.X = pt.X + pnlLayout.Left + tabLayout.Left + pgGeneral.Left + cboAccount.Left + cboAccount.Width - selector.Width;
            pt.Y = pt.Y + pnlLayout.Top + tabLayout.Top + pgGeneral.Top + cboAccount.Top + cboAccount.Height;

            selector.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (System.Windows.Forms.ListViewItem item in selected)
                {
                    // Only chart-of-accounts entries are used. Other tags are skipped.
                    if (item.Tag.GetType() == typeof(Entities.ChartOfAccount.Account.General))
                    {
                        Entities.ChartOfAccount.Account.General c = (Entities.ChartOfAccount.Account.General)item.Tag;

                        // Only m_strAccount and the box text change here. The account reaches
                        // _Current.AccountList at the next read of Current.
                        m_strAccount = c.ID;
                        cboAccount.Text = c.Name;

                        // Dirty compares m_strAccount with cboAccount.Tag, so picking a different
                        // account enables save.
                        UpdateUI();
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            });

            Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, pt);
        }

        private void cboAccount_Click(object sender, EventArgs e)
        {
            try
            {
                // Same click rule as the other selector boxes.
                if (cboAccount.DroppedDown)
                {
                    //每次点击都是设置为 下拉状态
                    ShowAccountSelector();
                }
            }
            catch { }
        }

        /// <summary>
        /// Left empty. The selector opens from Click.
        /// </summary>
        private void cboAccount_DropDown(object sender, EventArgs e)
        {
        }

        private void cboAccount_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown and KeyUp bracket typing in the account box.
            _Editing = true;
        }

        private void cboAccount_KeyUp(object sender, KeyEventArgs e)
        {
            _Editing = false;
        }

        private void cboAccount_TextChanged(object sender, EventArgs e)
        {
            // Typing only drops the list down. m_strAccount changes only when an account is picked
            // in the selector.
            if (!_Editing) return;
            cboAccount.DroppedDown = true;
        }

        /// <summary>
        /// Opens the trade picker under the list toolbar. It is limited to the bill's company and
        /// currency, to pending trades, and to AR or AP by type as in btnLoadAll_Click. Any open
        /// popup is closed first so only one picker is shown.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker opens just under the list toolbar, at the left edge of the list
                // panel.
                Point pt = this.PointToScreen(new Point(this.Left, this.Top));
                pt.X = pt.X + pnlLayout.Left + tabLayout.Left + pgGeneral.Left + pnlList.Left;
                pt.Y = pt.Y + pnlLayout.Top + tabLayout.Top + pgGeneral.Top + pnlList.Top + ToolBar.Height;

                //加入最新的交易对象
                String strType = String.Empty;
                // Same type-to-side mapping as btnLoadAll_Click.
                if (_Current.Type == Entities.Transaction.Bill.Type.销应收.Key || _Current.Type == Entities.Transaction.Bill.Type.预收抵应收.Key) strType = "AR";
                if (_Current.Type == Entities.Transaction.Bill.Type.销应付.Key || _Current.Type == Entities.Transaction.Bill.Type.预付抵应付.Key) strType = "AP";

                List<KeyValuePair<String, Object>> lp = new List<KeyValuePair<string, object>>();
                if (!String.IsNullOrEmpty(strType)) lp.Add(new KeyValuePair<string, object>("Type", strType));
                lp.Add(new KeyValuePair<string, object>("Company", this._Current.Company));
                // Pend limits the picker to pending trades.
                lp.Add(new KeyValuePair<string, object>("Pend", true));
                lp.Add(new KeyValuePair<string, object>("Currency", this._Current.Currency));

                // AR bills write off sale documents, the others purchase documents.
                UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(strType == "AR" ? typeof(EntityTransactionSaleDoc) : typeof(EntityTransactionPurchaseDoc), lp);
                // The picked trades are handled in TradeSelector_ItemSelected.
                selector.ItemSelected += new ItemSelectedHandler(TradeSelector_ItemSelected);

                Program.PopupWindowHelper().ClosePopup();
                Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, pt);
            }
            catch { }
        }

        /// <summary>
        /// For each picked trade, the server is asked for that trade's write-off rows, and rows not
        /// already listed are appended.
        /// </summary>
        void TradeSelector_ItemSelected(ListView.SelectedListViewItemCollection selected)
        {
            foreach (System.Windows.Forms.ListViewItem item in selected)
            {
                // Only trade entities are used. Other tags are skipped.
                if (item.Tag.GetType() == typeof(Entities.Transaction.Trade.General))
                {
                    List<KeyValuePair<String, Object>> lp = new List<KeyValuePair<string, object>>();

                    Entities.Transaction.Trade.General t = (item.Tag as Entities.Transaction.Trade.General);
                    // The request carries only the trade's ID as a parameter, along with the whole
                    // bill as its entity.
                    lp.Add(new KeyValuePair<string, object>("TradeID", t.ID));

                    Context c = new Context();
                    c.ActiveHandler = new Client.Entity.Transaction.Bill.Handler(Client.Global.Session);
                    c.Command = CommandType.Request;
                    // Reading Current here rebuilds _Current.List from the grid before each
                    // request.
                    c.Entity = Current;
                    c.Parameter = lp;
                    c = Client.Global.Execute(c);

                    if (c.Result == CommandResult.Ok)
                    {
                        Entities.Transaction.Bill.General c1 = c.Data as Entities.Transaction.Bill.General;
                        foreach (Entities.Transaction.Bill.General.WriteOffRow w in c1.List)
                        {
                            // Contains looks only at _Current.List, which Calculate rebuilds from
                            // the grid. Rows added in this loop become visible to it only after
                            // the Calculate that follows, and zero-amount rows without details
                            // never enter that list.
                            if (!Contains(w)) AddRow(w);
                        }
                        // Calculate runs once per trade, so rows from one trade are in
                        // _Current.List before the next trade's rows go through Contains.
                        Calculate();
                    }
                }
            }

            // The buttons are refreshed even when no trade rows were added.
            UpdateUI();

            // The picker closes after all selected trades have been processed.
            Program.PopupWindowHelper().ClosePopup() ;
        }

        /// <summary>
        /// Rows match by Reference alone; ID and other fields are ignored.
        /// </summary>
        private Boolean Contains(Entities.Transaction.Bill.General.WriteOffRow row)
        {
            foreach (Entities.Transaction.Bill.General.WriteOffRow r  in _Current.List)
            {
                // The first matching Reference ends the search.
                if (r.Reference == row.Reference) return true;
            }
            return false;
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            #region 删除当前表格选择的行
            // The toolbar button and the Delete key share RemoveSelection.
            RemoveSelection();
            #endregion
        }

        /// <summary>
        /// Removes the selected rows, then renumbers the rest from 1. Removing row 2 of 3 leaves
        /// rows numbered 1 and 2.
        /// </summary>
        private void RemoveSelection()
        {
            // Nothing is removed from a posted bill, even when the Delete key reaches this method.
            if (_Current == null || _Current.Posting) return;

            // Every selected row is removed in a single call.
            grdList.TableModel.Rows.RemoveRange(grdList.SelectedItems);

            foreach (Row r in grdList.TableModel.Rows)
            {
                // Only the displayed number changes. The Current getter reads RowNo back from this
                // text.
                r.Cells[grdList.ColumnModel.Columns.IndexOf(COL_ROWNO)].Text = (r.Index + 1).ToString();
            }

            // Recalculating rebuilds _Current.List without the removed rows.
            Calculate();
        }

        /// <summary>
        /// Set only by Calculate. Valid reads Debit and Credit for the 应收抵应付 balance check.
        /// </summary>
        Decimal Debit = 0;
        /// <summary>
        /// Credit is the signed total of AP rows, set only by Calculate.
        /// </summary>
        Decimal Credit = 0;
        /// <summary>
        /// Amount is the signed total of all rows. It is shown in the footer and copied into
        /// txtAmount.
        /// </summary>
        Decimal Amount = 0;
        /// <summary>
        /// Sums the write-off grid into Debit, Credit and Amount, refreshes the footer and the
        /// amount box, then rebuilds _Current from the grid. Each row counts as Amount × Flag. AR
        /// rows go to Debit, AP rows go to Credit, and every row goes to Amount. Example: AR 100
        /// with flag 1 plus AP 30 with flag 1 gives Debit 100, Credit 30 and Amount 130. The footer
        /// then reads "100 - 30 = 70" and txtAmount gets 130.
        /// </summary>
        private void Calculate()
        {
            ColumnCollection cs = grdList.ColumnModel.Columns;
            int cAmount = cs.IndexOf(COL_AMOUNT);
            int cType = cs.IndexOf(COL_TYPE);
            int cFlag = cs.IndexOf(COL_FLAG);

            // The totals are reset before every pass, so they always reflect the grid as it is
            // now.
            Debit = Credit = Amount = 0;
            foreach (Row r in grdList.TableModel.Rows)
            {
                // The casts unbox, so the flag cell's Data must hold an int and the amount cell's
                // Data a decimal. AddRow and grdList_CellPropertyChanged store exactly those
                // types; anything else throws InvalidCastException.
                int v = (int)r.Cells[cFlag].Data;

                // The type is compared as exact text, which AddRow trims when it fills the cell.
                if (r.Cells[cType].Text == "AR")
                {
                    Debit = Debit + (decimal)r.Cells[cAmount].Data * v;
                }
                if (r.Cells[cType].Text == "AP")
                {
                    Credit = Credit + (decimal)r.Cells[cAmount].Data * v;
                }
                // Amount includes every row, AR, AP or neither. For example, AR 100 with flag -1
                // adds -100.
                Amount = Amount + (decimal)r.Cells[cAmount].Data * v;
            }
            lblAmount.Text = "";
            // Only when both sides are nonzero does the footer show the subtraction. Otherwise it
            // shows the signed total.
            if (Debit != 0 && Credit != 0)
            {
                lblAmount.Text = Debit.ToString() + " - " + Credit.ToString() + " = ";
                lblAmount.Text = lblAmount.Text + (Debit - Credit).ToString();
            }
            else
            {
                lblAmount.Text = Amount.ToString();
            }

            // This must come before the Current read below. Setting the text fires
            // txtAmount_TextChanged, which copies the total into _Current.Amount, and the account
            // row built by the getter takes its amount from there.
            txtAmount.Text = Amount.ToString();

            // Reading Current is what pushes grid edits into _Current.List and AccountList.
            // Without it, Valid and Contains would keep looking at the old list.
            _Current = this.Current;
            // The final refresh re-runs Valid against the rebuilt list.
            UpdateUI();
        }

        /// <summary>
        /// Lines up the footer labels with the grid columns. The total's right edge is kept at the
        /// amount column's right edge.
        /// </summary>
        void AdjustFooter()
        {
            // The total label sits under the explanation column, and the amount label's right edge
            // meets the amount column's right edge.
            lblStat.Left = COL_EXPLANATION.Left;
            lblAmount.Left = COL_AMOUNT.Left + COL_AMOUNT.Width - lblAmount.Width;

            // Each label is hidden whenever its column is hidden.
            lblStat.Visible = COL_EXPLANATION.Visible;
            lblAmount.Visible = COL_AMOUNT.Visible;
        }

        /// <summary>
        /// Recomputes a row's amount after a cell edit. Ticking the completion box sets the amount
        /// to the row's outstanding Net, and unticking sets it to 0. The result is always rounded
        /// to two places, e.g. 12.345 becomes 12.34 and 12.355 becomes 12.36 under decimal's
        /// default rounding to even.
        /// </summary>
        private void grdList_CellPropertyChanged(object sender, CellEventArgs e)
        {
            try
            {
                // No recalculation happens before the first snapshot exists.
                if (_Original == null) return;
                // This guard returns when the handler's own write below raises CellPropertyChanged
                // again.
                if (_Editing) return;

                ColumnCollection cs = grdList.ColumnModel.Columns;
                // d starts as the row's current amount. An edit in another column, such as the
                // memo, therefore just re-rounds the existing amount and still recalculates.
                Decimal d = (decimal)e.Cell.Row.Cells[cs.IndexOf(COL_AMOUNT)].Data;

                if (e.Column == cs.IndexOf(COL_COMPLETED))
                {
                    // For example, ticking a row whose Net is 250.00 sets the amount to 250.00.
                    // Net is unboxed from Data as a decimal.
                    d = e.Cell.Checked ? (decimal)e.Cell.Row.Cells[cs.IndexOf(COL_NET)].Data : 0;
                }
                else if (e.Column == cs.IndexOf(COL_AMOUNT) && e.Cell.Row.Enabled)
                {
                    #region 如果修改了本次金额，则冲销明细的金额回复为零
                    // Typing a new amount by hand sets every detail line's amount to zero. Each
                    // detail is read, zeroed and stored back into the list, and the list is then
                    // put back in Tag.
                    List<Entities.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail> ds = e.Cell.Row.Tag as List<Entities.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail>;
                    // Each detail is read, zeroed and written back at its index.
                    for (int i = 0; i < ds.Count;i ++)
                    {
                        Entities.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail d1 = ds [i];
                        d1.Amount = 0;
                        ds [i] = d1;
                    }
                    e.Cell.Row.Tag = ds;
                    #endregion
                }

                // _Editing is raised around the write because setting Data raises
                // CellPropertyChanged again, and the guard above makes that nested call return at
                // once.
                _Editing = true;
                e.Cell.Row.Cells[cs.IndexOf(COL_AMOUNT)].Data = Math.Round(d, 2);
                _Editing = false;

                // Grid edits are not part of the field comparison in Dirty, so the change is
                // recorded here.
                _Dirty = true;

                // Calculate pushes the new amount into the totals, the amount box and
                // _Current.List.
                Calculate();
            }
            catch { }
        }

        void grdList_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The remove button appears while at least one row is selected.
            btnRemoveItem.Visible = e.NewSelectedIndicies.Length > 0;
        }

        private void grdList_CellClick(object sender, CellMouseEventArgs e)
        {
            // One click is enough to start editing, because EditStartAction is set to a custom
            // key.
            grdList.EditCell(e.Row, e.Column);
        }

        private void grdList_CellMouseEnter(object sender, CellMouseEventArgs e)
        {
            // Resets the cursor when the pointer enters a cell.
            grdList.Cursor = Cursors.Default;
        }

        private void GrdList_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears _Editing after mouse edits, so the next cell change is handled.
            _Editing = false;
        }

        private void GrdList_KeyUp(object sender, KeyEventArgs e)
        {
            // Clears _Editing after keyboard input in the grid.
            _Editing = false;
        }

        /// <summary>
        /// Arrow keys are left to the grid for navigation. Delete outside edit mode removes the
        /// selection, and any other key starts editing the focused cell.
        /// </summary>
        private void grdList_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys return at once, so navigation never opens an editor.
            if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down)) return;
            // Delete removes rows only when no cell is being edited, so Delete inside an editor
            // still deletes text.
            if (!grdList.IsEditing && e.KeyCode == Keys.Delete) RemoveSelection();
            // Any other key, while rows are selected, opens the focused cell for editing.
            if (grdList.SelectedItems.Length > 0) grdList.EditCell(grdList.FocusedCell);
        }

        private void grdList_ColumnPropertyChanged(object sender, ColumnEventArgs e)
        {
            // Keeps the footer labels under their columns after a column change.
            AdjustFooter();
        }

        private void UserControl_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the footer labels aligned after a resize.
            AdjustFooter();
        }

        /// <summary>
        /// Visibility is set before the guard so it also follows the value loaded into the box.
        /// </summary>
        private void chkPayment_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is checked, the payment date is hidden along with its label.
            lblPaymentDate.Visible = !chkPayment.Checked;
            dtpPaymentDate.Visible = !chkPayment.Checked;

            if (_Original == null) return;

            // The flag goes into _Current.P, which Dirty compares with the snapshot.
            _Current.P = chkPayment.Checked;
            UpdateUI();
        }

        /// <summary>
        /// The panel is shown or hidden before the guard so loading a bill sets it too. Unchecking
        /// takes the amount from the text box, which the last Calculate filled with the grid total.
        /// </summary>
        private void chkWriteOff_CheckedChanged(object sender, EventArgs e)
        {
            // The grid panel follows the box, so it is hidden whenever write-off is off.
            pnlList.Visible = chkWriteOff.Checked;

            if (_Original == null) return;

            if (chkWriteOff.Checked)
            {
                // Turning write-off on recomputes the amount from the grid rows.
                Calculate();
            }
            else
            {
                // Turning it off takes the amount from the text box, which the last Calculate
                // filled with the grid total.
                _Current.Amount = (decimal)Conversion.Val(txtAmount.Text);
                UpdateUI();
            }
        }

        private void txtNote_TextChanged(object sender, EventArgs e)
        {
            if (_Original == null) return;
            // The note is stored trimmed, so added leading or trailing spaces alone do not make
            // the bill dirty.
            _Current.Note = txtNote.Text.Trim();

            UpdateUI();
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// The designer's component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The tab control holding the general, transaction, system and preview pages. Its offsets
        /// are used when positioning popups.
        /// </summary>
        private UI.Win.Controls.TabControl.FlatTabControl tabLayout;
        private System.Windows.Forms.TabPage pgGeneral;
        private System.Windows.Forms.TabPage pgTransaction;
        private System.Windows.Forms.TabPage pgSystem;
        private System.Windows.Forms.ToolStripDropDownButton btnAction;
        private System.Windows.Forms.ToolStripSplitButton btnSave;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        /// <summary>
        /// The outer layout panel. Its Left and Top offsets feed every popup-position calculation.
        /// </summary>
        private System.Windows.Forms.Panel pnlLayout;
        /// <summary>
        /// The main toolbar, docked at the bottom of pnlLayout. Notice uses its Top to place the
        /// posting notice.
        /// </summary>
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.CheckBox chkPayment;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.ComboBox cboAccount;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.ComboBox cboCompany;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.DateTimePicker dtpPaymentDate;
        private System.Windows.Forms.Label lblPaymentDate;
        private System.Windows.Forms.CheckBox chkWriteOff;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label lblAMT;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Panel pnlList;
        /// <summary>
        /// The write-off grid. Columns are built in UserControl_Load, and rows are added only
        /// through AddRow.
        /// </summary>
        private UI.Win.Controls.XPTable.Models.Table grdList;
        private System.Windows.Forms.ToolStrip ToolBarForList;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Label lblStat;
        private System.Windows.Forms.ToolStripButton btnRemoveItem;
        private System.Windows.Forms.ToolStripButton btnLoadAll;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAndNew;
        private System.Windows.Forms.ToolStripButton btnSaveAndPosting;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnPosting;
        private System.Windows.Forms.TabPage pgPreview;
        /// <summary>
        /// Shared by preview and print. Each navigation loads the same temporary XML file.
        /// </summary>
        private System.Windows.Forms.WebBrowser WebBrowser;
        private System.Windows.Forms.TextBox txtExchangeRate;
        private System.Windows.Forms.ComboBox cboCurrency;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.ToolStripMenuItem mnuLog;
        private System.Windows.Forms.ToolStripMenuItem mnuReference;
        private System.Windows.Forms.ToolStripMenuItem mnuVisibility;

        /// <summary>
        /// Standard dispose pattern. Designer components are released only on explicit disposal,
        /// and the base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout only. Of the event handlers, only chkWriteOff.CheckedChanged is wired here, so it
        /// already fires during the first load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityTransactionBill));
            this.tabLayout = new UI.Win.Controls.TabControl.FlatTabControl();
            this.pgGeneral = new System.Windows.Forms.TabPage();
            this.txtExchangeRate = new System.Windows.Forms.TextBox();
            this.cboCurrency = new System.Windows.Forms.ComboBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lblStat = new System.Windows.Forms.Label();
            this.grdList = new UI.Win.Controls.XPTable.Models.Table();
            this.ToolBarForList = new System.Windows.Forms.ToolStrip();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnLoadAll = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.lblAMT = new System.Windows.Forms.Label();
            this.chkWriteOff = new System.Windows.Forms.CheckBox();
            this.dtpPaymentDate = new System.Windows.Forms.DateTimePicker();
            this.lblPaymentDate = new System.Windows.Forms.Label();
            this.chkPayment = new System.Windows.Forms.CheckBox();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.cboAccount = new System.Windows.Forms.ComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.cboCompany = new System.Windows.Forms.ComboBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.pgTransaction = new System.Windows.Forms.TabPage();
            this.pgSystem = new System.Windows.Forms.TabPage();
            this.pgPreview = new System.Windows.Forms.TabPage();
            this.WebBrowser = new System.Windows.Forms.WebBrowser();
            this.btnAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReference = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave = new System.Windows.Forms.ToolStripSplitButton();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
            this.lblCaption = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.pnlLayout = new System.Windows.Forms.Panel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAndPosting = new System.Windows.Forms.ToolStripButton();
            this.btnPosting = new System.Windows.Forms.ToolStripButton();
            this.lblNo = new System.Windows.Forms.Label();
            this.mnuVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.tabLayout.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.ToolBarForList.SuspendLayout();
            this.pgPreview.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLayout
            // 
            this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabLayout.Controls.Add(this.pgGeneral);
            this.tabLayout.Controls.Add(this.pgTransaction);
            this.tabLayout.Controls.Add(this.pgSystem);
            this.tabLayout.Controls.Add(this.pgPreview);
            this.tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabLayout.HotTrack = true;
            this.tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            this.tabLayout.Location = new System.Drawing.Point(2, 7);
            this.tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new System.Drawing.Size(864, 454);
            this.tabLayout.TabIndex = 13;
            // 
            // pgGeneral
            // 
            this.pgGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.pgGeneral.Controls.Add(this.txtExchangeRate);
            this.pgGeneral.Controls.Add(this.cboCurrency);
            this.pgGeneral.Controls.Add(this.lblCurrency);
            this.pgGeneral.Controls.Add(this.pnlList);
            this.pgGeneral.Controls.Add(this.txtAmount);
            this.pgGeneral.Controls.Add(this.lblAMT);
            this.pgGeneral.Controls.Add(this.chkWriteOff);
            this.pgGeneral.Controls.Add(this.dtpPaymentDate);
            this.pgGeneral.Controls.Add(this.lblPaymentDate);
            this.pgGeneral.Controls.Add(this.chkPayment);
            this.pgGeneral.Controls.Add(this.txtNote);
            this.pgGeneral.Controls.Add(this.lblNote);
            this.pgGeneral.Controls.Add(this.cboAccount);
            this.pgGeneral.Controls.Add(this.lblAccount);
            this.pgGeneral.Controls.Add(this.cboCompany);
            this.pgGeneral.Controls.Add(this.lblCompany);
            this.pgGeneral.Controls.Add(this.cboType);
            this.pgGeneral.Controls.Add(this.lblType);
            this.pgGeneral.Location = new System.Drawing.Point(4, 34);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new System.Drawing.Size(856, 416);
            this.pgGeneral.TabIndex = 10;
            this.pgGeneral.Text = "常规";
            // 
            // txtExchangeRate
            // 
            this.txtExchangeRate.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtExchangeRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtExchangeRate.Location = new System.Drawing.Point(656, 23);
            this.txtExchangeRate.Name = "txtExchangeRate";
            this.txtExchangeRate.Size = new System.Drawing.Size(69, 14);
            this.txtExchangeRate.TabIndex = 54;
            this.txtExchangeRate.Text = "1.0000";
            this.txtExchangeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboCurrency
            // 
            this.cboCurrency.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboCurrency.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCurrency.FormattingEnabled = true;
            this.cboCurrency.Location = new System.Drawing.Point(466, 20);
            this.cboCurrency.Name = "cboCurrency";
            this.cboCurrency.Size = new System.Drawing.Size(184, 20);
            this.cboCurrency.TabIndex = 52;
            this.cboCurrency.Text = "默认<本位币>";
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrency.Location = new System.Drawing.Point(389, 23);
            this.lblCurrency.Name = "lblCurrency";
            this.lblCurrency.Size = new System.Drawing.Size(71, 12);
            this.lblCurrency.TabIndex = 53;
            this.lblCurrency.Text = "货币与汇率:";
            // 
            // pnlList
            // 
            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlList.Controls.Add(this.lblAmount);
            this.pnlList.Controls.Add(this.lblStat);
            this.pnlList.Controls.Add(this.grdList);
            this.pnlList.Controls.Add(this.ToolBarForList);
            this.pnlList.Location = new System.Drawing.Point(36, 171);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(801, 232);
            this.pnlList.TabIndex = 15;
            this.pnlList.Visible = false;
            // 
            // lblAmount
            // 
            this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAmount.AutoEllipsis = true;
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(585, 212);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(29, 12);
            this.lblAmount.TabIndex = 27;
            this.lblAmount.Text = "金额";
            // 
            // lblStat
            // 
            this.lblStat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStat.AutoEllipsis = true;
            this.lblStat.AutoSize = true;
            this.lblStat.Location = new System.Drawing.Point(115, 212);
            this.lblStat.Name = "lblStat";
            this.lblStat.Size = new System.Drawing.Size(41, 12);
            this.lblStat.TabIndex = 26;
            this.lblStat.Text = "[合计]";
            // 
            // grdList
            // 
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.BackColor = System.Drawing.SystemColors.Window;
            this.grdList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdList.GridLines = GridLines.Columns;
            this.grdList.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grdList.Location = new System.Drawing.Point(5, 30);
            this.grdList.Name = "grdList";
            this.grdList.NoItemsText = "";
            this.grdList.Size = new System.Drawing.Size(793, 176);
            this.grdList.TabIndex = 13;
            this.grdList.Text = "table1";
            this.grdList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.InactiveBorder;
            // 
            // ToolBarForList
            // 
            this.ToolBarForList.AutoSize = false;
            this.ToolBarForList.BackColor = System.Drawing.Color.Transparent;
            this.ToolBarForList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBarForList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddItem,
            this.btnLoadAll,
            this.btnRemoveItem});
            this.ToolBarForList.Location = new System.Drawing.Point(0, 0);
            this.ToolBarForList.Name = "ToolBarForList";
            this.ToolBarForList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBarForList.Size = new System.Drawing.Size(801, 30);
            this.ToolBarForList.TabIndex = 0;
            this.ToolBarForList.Text = "toolStrip1";
            // 
            // btnAddItem
            // 
            this.btnAddItem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddItem.Image")));
            this.btnAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(121, 27);
            this.btnAddItem.Text = "选择未结账交易...";
            // 
            // btnLoadAll
            // 
            this.btnLoadAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLoadAll.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadAll.Image")));
            this.btnLoadAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadAll.Name = "btnLoadAll";
            this.btnLoadAll.Size = new System.Drawing.Size(120, 27);
            this.btnLoadAll.Text = "加载所有未结账交易";
            this.btnLoadAll.ToolTipText = "加载所有未结账交易";
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveItem.Image")));
            this.btnRemoveItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(88, 27);
            this.btnRemoveItem.Text = "删除选择行";
            this.btnRemoveItem.Visible = false;
            // 
            // txtAmount
            // 
            this.txtAmount.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtAmount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAmount.Location = new System.Drawing.Point(103, 136);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(206, 14);
            this.txtAmount.TabIndex = 14;
            // 
            // lblAMT
            // 
            this.lblAMT.AutoSize = true;
            this.lblAMT.Location = new System.Drawing.Point(62, 139);
            this.lblAMT.Name = "lblAMT";
            this.lblAMT.Size = new System.Drawing.Size(35, 12);
            this.lblAMT.TabIndex = 13;
            this.lblAMT.Text = "金额:";
            // 
            // chkWriteOff
            // 
            this.chkWriteOff.AutoSize = true;
            this.chkWriteOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkWriteOff.Location = new System.Drawing.Point(466, 136);
            this.chkWriteOff.Name = "chkWriteOff";
            this.chkWriteOff.Size = new System.Drawing.Size(93, 16);
            this.chkWriteOff.TabIndex = 11;
            this.chkWriteOff.Text = "核销交易明细";
            this.chkWriteOff.UseVisualStyleBackColor = true;
            this.chkWriteOff.CheckedChanged += new System.EventHandler(this.chkWriteOff_CheckedChanged);
            // 
            // dtpPaymentDate
            // 
            this.dtpPaymentDate.Location = new System.Drawing.Point(466, 90);
            this.dtpPaymentDate.Name = "dtpPaymentDate";
            this.dtpPaymentDate.Size = new System.Drawing.Size(184, 21);
            this.dtpPaymentDate.TabIndex = 10;
            // 
            // lblPaymentDate
            // 
            this.lblPaymentDate.AutoSize = true;
            this.lblPaymentDate.Location = new System.Drawing.Point(401, 93);
            this.lblPaymentDate.Name = "lblPaymentDate";
            this.lblPaymentDate.Size = new System.Drawing.Size(59, 12);
            this.lblPaymentDate.TabIndex = 9;
            this.lblPaymentDate.Text = "到款日期:";
            // 
            // chkPayment
            // 
            this.chkPayment.AutoSize = true;
            this.chkPayment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkPayment.Location = new System.Drawing.Point(656, 55);
            this.chkPayment.Name = "chkPayment";
            this.chkPayment.Size = new System.Drawing.Size(69, 16);
            this.chkPayment.TabIndex = 8;
            this.chkPayment.Text = "立即到款";
            this.chkPayment.UseVisualStyleBackColor = true;
            // 
            // txtNote
            // 
            this.txtNote.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.txtNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNote.Location = new System.Drawing.Point(100, 86);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(209, 34);
            this.txtNote.TabIndex = 7;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(56, 88);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(35, 12);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "备注:";
            // 
            // cboAccount
            // 
            this.cboAccount.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboAccount.FormattingEnabled = true;
            this.cboAccount.Location = new System.Drawing.Point(466, 54);
            this.cboAccount.Name = "cboAccount";
            this.cboAccount.Size = new System.Drawing.Size(184, 20);
            this.cboAccount.TabIndex = 5;
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(401, 54);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(59, 12);
            this.lblAccount.TabIndex = 4;
            this.lblAccount.Text = "资金账户:";
            // 
            // cboCompany
            // 
            this.cboCompany.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboCompany.FormattingEnabled = true;
            this.cboCompany.Location = new System.Drawing.Point(98, 52);
            this.cboCompany.Name = "cboCompany";
            this.cboCompany.Size = new System.Drawing.Size(211, 20);
            this.cboCompany.TabIndex = 3;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(33, 52);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(59, 12);
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "往来单位:";
            // 
            // cboType
            // 
            this.cboType.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(97, 18);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(212, 20);
            this.cboType.TabIndex = 1;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(32, 20);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(59, 12);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "账单类型:";
            // 
            // pgTransaction
            // 
            this.pgTransaction.BackColor = System.Drawing.SystemColors.Window;
            this.pgTransaction.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pgTransaction.Location = new System.Drawing.Point(4, 34);
            this.pgTransaction.Name = "pgTransaction";
            this.pgTransaction.Size = new System.Drawing.Size(856, 416);
            this.pgTransaction.TabIndex = 9;
            this.pgTransaction.Text = "开单信息";
            // 
            // pgSystem
            // 
            this.pgSystem.BackColor = System.Drawing.SystemColors.Window;
            this.pgSystem.Location = new System.Drawing.Point(4, 34);
            this.pgSystem.Name = "pgSystem";
            this.pgSystem.Size = new System.Drawing.Size(856, 416);
            this.pgSystem.TabIndex = 3;
            this.pgSystem.Text = "系统信息";
            // 
            // pgPreview
            // 
            this.pgPreview.BackColor = System.Drawing.SystemColors.Window;
            this.pgPreview.Controls.Add(this.WebBrowser);
            this.pgPreview.Location = new System.Drawing.Point(4, 34);
            this.pgPreview.Name = "pgPreview";
            this.pgPreview.Size = new System.Drawing.Size(856, 416);
            this.pgPreview.TabIndex = 11;
            this.pgPreview.Text = "打印预览";
            // 
            // WebBrowser
            // 
            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.Size = new System.Drawing.Size(856, 416);
            this.WebBrowser.TabIndex = 0;
            // 
            // btnAction
            // 
            this.btnAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVisibility,
            this.mnuLog,
            this.mnuReference});
            this.btnAction.Image = ((System.Drawing.Image)(resources.GetObject("btnAction.Image")));
            this.btnAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(84, 30);
            this.btnAction.Text = "关联操作";
            this.btnAction.Visible = false;
            // 
            // mnuLog
            // 
            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new System.Drawing.Size(158, 22);
            this.mnuLog.Text = "查看操作日志";
            // 
            // mnuReference
            // 
            this.mnuReference.Name = "mnuReference";
            this.mnuReference.Size = new System.Drawing.Size(158, 22);
            this.mnuReference.Text = "查看单据关系";
            // 
            // btnSave
            // 
            this.btnSave.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSave,
            this.miSaveAndNew});
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnSave.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnSave.Size = new System.Drawing.Size(63, 30);
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = "保存并关闭本窗口";
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Size = new System.Drawing.Size(134, 22);
            this.miSave.Text = "保存不关闭";
            // 
            // miSaveAndNew
            // 
            this.miSaveAndNew.Name = "miSaveAndNew";
            this.miSaveAndNew.Size = new System.Drawing.Size(134, 22);
            this.miSaveAndNew.Text = "保存并新建";
            // 
            // lblCaption
            // 
            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(6, 9);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(89, 19);
            this.lblCaption.TabIndex = 19;
            this.lblCaption.Text = "往来账单";
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(51, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(16, 30);
            this.toolStripLabel1.Text = "   ";
            // 
            // pnlLayout
            // 
            this.pnlLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Controls.Add(this.tabLayout);
            this.pnlLayout.Location = new System.Drawing.Point(10, 44);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new System.Drawing.Size(869, 501);
            this.pnlLayout.TabIndex = 20;
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.Transparent;
            this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolBar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.btnClose,
            this.btnSave,
            this.btnAction,
            this.btnPrint,
            this.btnSaveAndPosting,
            this.btnPosting});
            this.ToolBar.Location = new System.Drawing.Point(0, 468);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(869, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 17;
            // 
            // btnPrint
            // 
            this.btnPrint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(51, 30);
            this.btnPrint.Text = "打印";
            // 
            // btnSaveAndPosting
            // 
            this.btnSaveAndPosting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSaveAndPosting.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAndPosting.Image")));
            this.btnSaveAndPosting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveAndPosting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAndPosting.Name = "btnSaveAndPosting";
            this.btnSaveAndPosting.Size = new System.Drawing.Size(87, 30);
            this.btnSaveAndPosting.Text = "保存并审核";
            // 
            // btnPosting
            // 
            this.btnPosting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPosting.Image = ((System.Drawing.Image)(resources.GetObject("btnPosting.Image")));
            this.btnPosting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPosting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPosting.Name = "btnPosting";
            this.btnPosting.Size = new System.Drawing.Size(51, 30);
            this.btnPosting.Text = "审核";
            this.btnPosting.Visible = false;
            // 
            // lblNo
            // 
            this.lblNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNo.AutoSize = true;
            this.lblNo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.Location = new System.Drawing.Point(669, 14);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(207, 14);
            this.lblNo.TabIndex = 21;
            this.lblNo.Text = "No.20120807-234523-1#0001\r\n";
            // 
            // mnuVisibility
            // 
            this.mnuVisibility.Name = "mnuVisibility";
            this.mnuVisibility.Size = new System.Drawing.Size(158, 22);
            this.mnuVisibility.Text = "指定用户可见";
            // 
            // EntityTransactionBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNo);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pnlLayout);
            this.Name = "EntityTransactionBill";
            this.Size = new System.Drawing.Size(889, 550);
            this.Load += new System.EventHandler(this.UserControl_Load);
            this.tabLayout.ResumeLayout(false);
            this.pgGeneral.ResumeLayout(false);
            this.pgGeneral.PerformLayout();
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.ToolBarForList.ResumeLayout(false);
            this.ToolBarForList.PerformLayout();
            this.pgPreview.ResumeLayout(false);
            this.pnlLayout.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
