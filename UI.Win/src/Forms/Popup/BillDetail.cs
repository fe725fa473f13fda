/*
 * Shows the write-off details of one bill grid row and lets the user set each detail's 本次金额.
 * LoadDetails copies the detail list into grid rows. An edit is clamped and stored back into the
 * list, and Calculate then pushes the list and its rounded sum into the bill row. The _Editing
 * flag is raised whenever this form writes grid cells itself, so grdList_CellPropertyChanged
 * ignores those writes. Posting disables the amount column and 全部结清.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Events;
using UI.Win.Controls.XPTable.Renderers;

using WriteOffRow = System.Entity.Transaction.Bill.General.WriteOffRow;
using WriteOffRowDetail = System.Entity.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail;

namespace UI.Win.Forms.Popup
{
    /// <summary>
    /// 冲销明细：往来账单中一行交易的明细单据。The bill editor sets INDEXOF_AMOUNT, then Row (whose Tag
    /// holds the row's detail list), then Posting. Editing a detail's 本次金额 writes the details
    /// back into the row's Tag and the sum into the row's amount cell.
    /// </summary>
    public partial class BillDetail : Form
    {
        #region 声明变量
        /// <summary>
        /// 往来账单表格中的当前行
        /// </summary>
        private Row _Row = null;

        /// <summary>
        /// 当前行的冲销明细
        /// </summary>
        private List<WriteOffRowDetail> _Details = new List<WriteOffRowDetail>();

        /// <summary>
        /// 本次金额在往来账单表格中的列位置
        /// </summary>
        private int _IndexOfAmount = -1;

        /// <summary>
        /// 是否已审核（已审核的账单只能查看）
        /// </summary>
        private bool _Posting = false;

        /// <summary>
        /// 本窗口写入单元格时为真，避免重复计算
        /// </summary>
        private bool _Editing = false;

        #region 明细的格列表
        private TextColumn COL_ID = new TextColumn();
        private TextColumn COL_REFERENCE = new TextColumn();
        private TextColumn COL_EXPLANATION = new TextColumn();
        private NumberColumn COL_AMT = new NumberColumn();
        private NumberColumn COL_WRITEOFF = new NumberColumn();
        private NumberColumn COL_NET = new NumberColumn();
        private NumberColumn COL_AMOUNT = new NumberColumn();
        #endregion
        #endregion

        public BillDetail()
        {
            InitializeComponent();
            // InitGrid has to follow InitializeComponent, which creates grdList.
            InitGrid();
        }

        #region 属性
        /// <summary>
        /// 往来账单表格中本次金额的列位置
        /// </summary>
        public int INDEXOF_AMOUNT
        {
            set { _IndexOfAmount = value; }
        }

        /// <summary>
        /// 往来账单表格中的行。Tag 为该行的明细列表。
        /// </summary>
        public Row Row
        {
            set
            {
                _Row = value;

                // When the Tag holds a detail list, _Details is that same list instance, so
                // storing a changed detail into _Details also changes the list the bill row
                // carries. Any other Tag, including null, leaves an empty list, which shows no
                // rows and totals 0.
                _Details = new List<WriteOffRowDetail>();
                if (_Row != null && _Row.Tag is List<WriteOffRowDetail>)
                {
                    _Details = (List<WriteOffRowDetail>)_Row.Tag;
                }

                LoadDetails();
            }
        }

        /// <summary>
        /// 已审核时明细只读
        /// </summary>
        public bool Posting
        {
            set
            {
                _Posting = value;
                // Besides these settings, grdList_CellClick and btnClear_Click also check
                // _Posting, so a posted bill's amounts cannot be changed by clicking or by 全部结清.
                COL_AMOUNT.Editable = !_Posting;
                COL_AMOUNT.Enabled = !_Posting;
                btnClear.Enabled = !_Posting;
            }
        }
        #endregion

        #region 表格
        private void InitGrid()
        {
            grdList.SelectionStyle = SelectionStyle.ListView;
            grdList.FullRowSelect = true;
            grdList.MultiSelect = false;
            grdList.HeaderRenderer = new FlatHeaderRenderer();
            grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            grdList.EditStartAction = UI.Win.Controls.XPTable.Editors.EditStartAction.SingleClick;
            grdList.SelectionBackColor = SystemColors.Info;
            grdList.SelectionForeColor = SystemColors.HotTrack;

            grdList.BeginUpdate();
            COL_ID.Visible = false;
            COL_ID.Text = "标识";
            COL_ID.Editable = false;

            COL_REFERENCE.Visible = false;
            COL_REFERENCE.Text = "引用标识";
            COL_REFERENCE.Editable = false;

            COL_EXPLANATION.Text = "明细单据";
            COL_EXPLANATION.Width = 180;
            COL_EXPLANATION.Sortable = false;
            COL_EXPLANATION.Editable = false;

            COL_AMT.Text = "应结金额";
            COL_AMT.Alignment = ColumnAlignment.Right;
            COL_AMT.Sortable = false;
            COL_AMT.Editable = false;
            COL_AMT.Maximum = Decimal.MaxValue;

            COL_WRITEOFF.Text = "已结金额";
            COL_WRITEOFF.Alignment = ColumnAlignment.Right;
            COL_WRITEOFF.Sortable = false;
            COL_WRITEOFF.Editable = false;
            COL_WRITEOFF.Maximum = Decimal.MaxValue;

            COL_NET.Text = "未结金额";
            COL_NET.Alignment = ColumnAlignment.Right;
            COL_NET.Sortable = false;
            COL_NET.Editable = false;
            COL_NET.Maximum = Decimal.MaxValue;

            COL_AMOUNT.Text = "本次金额";
            COL_AMOUNT.Alignment = ColumnAlignment.Right;
            COL_AMOUNT.Sortable = false;
            COL_AMOUNT.Maximum = Decimal.MaxValue;
            // A negative minimum lets the column hold the amounts of details whose 未结金额 is
            // negative.
            COL_AMOUNT.Minimum = Decimal.MinValue;

            // New column and table models replace any earlier ones inside BeginUpdate/EndUpdate,
            // so the grid redraws once.
            grdList.ColumnModel = new ColumnModel();
            grdList.ColumnModel.Columns.AddRange(new Column[] { COL_ID, COL_REFERENCE, COL_EXPLANATION, COL_AMT, COL_WRITEOFF, COL_NET, COL_AMOUNT });
            grdList.TableModel = new TableModel();
            grdList.EndUpdate();

            // The handlers are attached only after the models exist, because both look up columns
            // through grdList.ColumnModel.
            grdList.CellClick += new CellMouseEventHandler(grdList_CellClick);
            grdList.CellPropertyChanged += new CellEventHandler(grdList_CellPropertyChanged);
        }

        private void LoadDetails()
        {
            ColumnCollection cs = grdList.ColumnModel.Columns;

            // Rebuilding the rows sets cell data, and _Editing keeps those changes from being
            // treated as user edits that would be written back into the bill row.
            _Editing = true;
            grdList.TableModel.Rows.Clear();
            foreach (WriteOffRowDetail d in _Details)
            {
                Row row = new Row();
                for (int i = 0; i < cs.Count; i++)
                {
                    Cell c = new Cell();
                    // Every cell except 本次金额 gets a grey background to mark it as read-only.
                    if (i != cs.IndexOf(COL_AMOUNT))
                    {
                        c.CellStyle = new CellStyle();
                        c.CellStyle.BackColor = SystemColors.InactiveBorder;
                    }

                    // Cells are matched to columns by index, so each grid row has one cell per
                    // column in column order, and grid row i shows _Details[i].
                    if (i == cs.IndexOf(COL_ID)) c.Text = d.ID;
                    if (i == cs.IndexOf(COL_REFERENCE)) c.Text = d.Reference;
                    if (i == cs.IndexOf(COL_EXPLANATION)) c.Text = d.Explanation;
                    if (i == cs.IndexOf(COL_AMT)) c.Data = d.Amt;
                    if (i == cs.IndexOf(COL_WRITEOFF)) c.Data = d.WriteOff;
                    if (i == cs.IndexOf(COL_NET)) c.Data = d.Net;
                    if (i == cs.IndexOf(COL_AMOUNT)) c.Data = d.Amount;

                    row.Cells.Add(c);
                }
                grdList.TableModel.Rows.Add(row);
            }
            _Editing = false;

            // Passing false refreshes only the total label, so loading never writes into the bill
            // row.
            Calculate(false);
        }

        /// <summary>
        /// Sums the details. When write is true, the details go back into the row's Tag and the
        /// sum into the row's amount cell. Row.Enabled is false while the cell is written, so the
        /// bill editor does not zero the details as it does for a hand-typed amount.
        /// </summary>
        private void Calculate(bool write)
        {
            decimal amount = 0;
            foreach (WriteOffRowDetail d in _Details) amount += d.Amount;

            lblAmount.Text = "合计: " + amount.ToString();

            if (!write || _Row == null) return;

            _Row.Tag = _Details;
            if (_IndexOfAmount >= 0)
            {
                _Row.Enabled = false;
                try
                {
                    // Rounding applies to the sum. Example: details of 12.345 and 0 give 12.34,
                    // because decimal Math.Round rounds a midpoint to even.
                    _Row.Cells[_IndexOfAmount].Data = Math.Round(amount, 2);
                }
                finally
                {
                    _Row.Enabled = true;
                }
            }
        }

        private void grdList_CellClick(object sender, CellMouseEventArgs e)
        {
            if (_Posting) return;
            // A click in the amount column opens its editor at once.
            if (e.Column == grdList.ColumnModel.Columns.IndexOf(COL_AMOUNT)) grdList.EditCell(e.Row, e.Column);
        }

        /// <summary>
        /// 修改本次金额：不能超过未结金额（按符号），写回明细并合计。
        /// </summary>
        private void grdList_CellPropertyChanged(object sender, CellEventArgs e)
        {
            // Any exception here is swallowed and only _Editing is reset, so a failed edit cannot
            // leave the grid ignoring later edits.
            try
            {
                // Edits are ignored while this form writes cells itself or when the bill is
                // posted.
                if (_Editing || _Posting) return;

                ColumnCollection cs = grdList.ColumnModel.Columns;
                if (e.Column != cs.IndexOf(COL_AMOUNT)) return;

                int i = e.Cell.Row.Index;
                // The grid row index is used as the index into _Details, matching the order
                // LoadDetails built the rows in.
                if (i < 0 || i >= _Details.Count) return;

                WriteOffRowDetail d = _Details[i];
                // Conversion.Val reads the leading number of the cell's data, so text with no
                // leading number becomes 0.
                decimal v = (decimal)Conversion.Val(e.Cell.Data);
                // Examples: with Net 50, a typed 80 becomes 50; with Net -30, a typed -45 becomes
                // -30.
                if (d.Net >= 0 && v > d.Net) v = d.Net;
                if (d.Net < 0 && v < d.Net) v = d.Net;
                d.Amount = Math.Round(v, 2);
                // The detail is a struct: the changed copy is stored back into the list.
                _Details[i] = d;

                _Editing = true;
                // The clamped, rounded value is shown in the cell, and _Editing stops this write
                // from running the handler again.
                e.Cell.Data = d.Amount;
                _Editing = false;

                Calculate(true);
            }
            catch { _Editing = false; }
        }

        /// <summary>
        /// 全部结清：每条明细的本次金额取其未结金额。
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (_Posting) return;

            for (int i = 0; i < _Details.Count; i++)
            {
                WriteOffRowDetail d = _Details[i];
                // Each detail is set to settle its whole open amount, and the changed copy is
                // stored back into the list.
                d.Amount = d.Net;
                _Details[i] = d;
            }

            // LoadDetails redraws the grid with the new amounts but writes nothing.
            // Calculate(true) then puts the details and their sum into the bill row.
            LoadDetails();
            Calculate(true);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing undoes nothing, because every accepted edit has already been written into
            // the bill row.
            this.Close();
        }
        #endregion
    }
}
