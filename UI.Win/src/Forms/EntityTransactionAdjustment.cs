/*
 * Edits one inventory adjustment voucher: a warehouse header, an immediate-stock flag and a grid
 * that pairs read-only book quantity, price and amount with editable deltas. Assigning Current
 * fills the grid, runs Calculate and snapshots _Original. Later edits, picks and removals call
 * Calculate, which totals the grid, rebuilds the entity's row list by reading Current and
 * refreshes the toolbar through UpdateUI. Save and Posting send Current through Global.Execute and
 * raise Execute on success. Product picks complete asynchronously and add their rows on the UI
 * thread through Invoke. Print and preview serialize a copy of the voucher to an XML file with a
 * stylesheet instruction and load it in the WebBrowser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Entity;
using System.Entity.Item;
using System.Entity.IM;
using System.Entity.Repertory;
using System.Entity.Report;
using System.Entity.Transaction.Adjustment;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Client;
using Client.Entity.Transaction.Adjustment;
using Client.Interface;
using Infrastructure;
using Microsoft.VisualBasic;
using UI.Win.Controls.TabControl;
using UI.Win.Controls.XPTable.Events;
using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Renderers;
using UI.Win.Folders;
using UI.Win.Forms.Panels;
using UI.Win.Forms.Popup;
using UI.Win.Forms.Popup.Notice;
using UI.Win.Resources;
using CommandType = Infrastructure.CommandType;
using AdjustmentEntity = System.Entity.Transaction.Adjustment.General;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

namespace UI.Win.Forms
{
    /// <summary>
    /// The two attributes keep this control out of the designer's toolbox and design-time listing,
    /// so it is only created in code and then handed a voucher through Current.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class EntityTransactionAdjustment: UserControl
    {
        /// <summary>
        /// _Original is the snapshot compared by Dirty. _Editing suppresses recalculation and
        /// programmatic-text reactions. _Dirty records changes the field comparison cannot see.
        /// </summary>
        private AdjustmentEntity _Current;
        private AdjustmentEntity _Original;
        private bool _Editing;
        private bool _Dirty;

        private IContainer components;
        private ToolStripDropDownButton btnAction;
        private TabPage pgTransaction;
        private Panel pnlLayout;
        private ToolStrip ToolBar;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton btnClose;
        private ToolStripSplitButton btnSave;
        private FlatTabControl tabLayout;
        private TabPage pgSystem;
        private Label lblCaption;
        private TabPage pgGeneral;
        private Label lblWarehouse;
        private CheckBox chkInventory;
        private ComboBox cboWarehouse;
        private Label lblNo;
        private Panel pnlList;
        private Table grdList;
        private ToolStrip ToolBarForList;
        private ToolStripButton btnAddItem;
        private ToolStripButton btnLoadFromWarehouse;
        private ToolStripButton btnRemoveItem;
        private Label lblAmount;
        private Label lblStat;
        private Label lblQuantity;
        private ToolStripMenuItem miSaveAndNew;
        private ToolStripMenuItem miSave;
        private ToolStripButton btnSaveAndPosting;
        private ToolStripButton btnPrint;
        private ToolStripButton btnPosting;
        private TabPage pgPreview;
        private WebBrowser WebBrowser;
        private ToolStripMenuItem mnuReference;
        private ToolStripMenuItem mnuLog;
        private ToolTip tipInventory;
        private ToolStripButton btnPrompt;
        private ToolStripMenuItem mnuVisibility;
        private ToolStripTextBox txtCode;

        /// <summary>
        /// Each panel is created once with the control and then parented into its tab page. The
        /// system and transaction panels are attached in the Current setter. The reference, worklog
        /// and visibility panels are attached in tabLayout_Selected, and their tab pages are not in
        /// tabLayout until the matching action menu item adds them.
        /// </summary>
        private pnlEntity _pgEntity = new pnlEntity();
        private pnlTransaction _pgEntityTransaction = new pnlTransaction();
        private pnlReference _pgReference = new pnlReference();
        private pnlWorklog _pgWorklog = new pnlWorklog();
        private TabPage pgReference = new TabPage();
        private TabPage pgWorklog = new TabPage();
        private pnlVisibility _pgVisibility = new pnlVisibility();
        private TabPage pgVisibility = new TabPage();

        /// <summary>
        /// The columns are created here but are only configured and put into a column model in
        /// UserControl_Load. Code that indexes cells through them therefore depends on Load having
        /// run. A trailing underscore marks a book-figure column, and the name without it is the
        /// matching editable delta.
        /// </summary>
        private TextColumn COL_ID = new TextColumn();
        private TextColumn COL_ITEM = new TextColumn();
        private TextColumn COL_DESCRIPTION = new TextColumn();
        private TextColumn COL_SPEC = new TextColumn();
        private NumberColumn COL_QUANTITY_ = new NumberColumn();
        private NumberColumn COL_QUANTITY = new NumberColumn();
        private NumberColumn COL_PRICE_ = new NumberColumn();
        private NumberColumn COL_PRICE = new NumberColumn();
        private NumberColumn COL_AMOUNT_ = new NumberColumn();
        private NumberColumn COL_AMOUNT = new NumberColumn();
        private TextColumn COL_PN = new TextColumn();
        private NumberColumn COL_ROWNO = new NumberColumn();

        /// <summary>
        /// Only the designer layout is built here. Event wiring, the column model and the table
        /// model come in UserControl_Load, and _Current stays null until a voucher is assigned
        /// through Current.
        /// </summary>
        public EntityTransactionAdjustment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Derives every toolbar state, caption, number label and column lock from _Current, so it
        /// needs _Current to be set. It is called after any change that can alter Valid, Dirty or
        /// Posting.
        /// </summary>
        private void UpdateUI()
        {
            // Valid is evaluated first and returns false while _Original is null. So Dirty, which
            // dereferences _Original, is never reached during the setter's own Calculate call,
            // before the snapshot is taken.
            btnSave.Enabled = Valid && Dirty;
            // Save-and-approve follows the same rule as Save, so neither can be pressed for an
            // invalid or unchanged voucher.
            btnSaveAndPosting.Enabled = btnSave.Enabled;
            // Once posted, saving is hidden and printing is offered instead.
            btnSave.Visible = !_Current.Posting;
            btnPrint.Visible = _Current.Posting;
            // The caption is reset to its base text on every call before a prefix is added, so
            // repeated calls never stack prefixes.
            lblCaption.Text = "盘点调节单";

            // Both are made visible first and are hidden again only in the unsaved branch below,
            // so a voucher that gets saved regains them on the next refresh.
            btnAction.Visible = true;
            btnPosting.Visible = true;

            if (_Current.Posting)
            {
                lblCaption.Text = "查看 - " + lblCaption.Text;
                // On a posted voucher the same button becomes the unapprove action and is shown as
                // text only, with no image.
                btnPosting.Text = "反审核";
                btnPosting.DisplayStyle = ToolStripItemDisplayStyle.Text;
            } else
            {
                // A Dirty value of -1 is treated as a voucher never saved. Its action menu and
                // approve button stay hidden until it has been saved.
                if (_Current.Dirty == System.Entity.Dirty.New)
                {
                    lblCaption.Text = "新建 - " + lblCaption.Text;
                    btnAction.Visible = false;
                    btnPosting.Visible = false;
                } else
                {
                    lblCaption.Text = "编辑 - " + lblCaption.Text;
                }
                btnPosting.Text = "审核";
                btnPosting.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                btnPosting.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            }


            // A posted voucher is read-only: the warehouse, inventory flag, row buttons and every
            // column are disabled.
            cboWarehouse.Enabled = !_Current.Posting;
            chkInventory.Enabled = !_Current.Posting;
            btnAddItem.Enabled = !_Current.Posting;
            btnLoadFromWarehouse.Enabled = !_Current.Posting;
            btnRemoveItem.Enabled = !_Current.Posting;
            // Enabled is set on all twelve columns, the hidden identifier and spec columns
            // included.
            COL_ID.Enabled = !_Current.Posting;
            COL_ITEM.Enabled = !_Current.Posting;
            COL_DESCRIPTION.Enabled = !_Current.Posting;
            COL_SPEC.Enabled = !_Current.Posting;
            COL_QUANTITY.Enabled = !_Current.Posting;
            COL_QUANTITY_.Enabled = !_Current.Posting;
            COL_PRICE.Enabled = !_Current.Posting;
            COL_PRICE_.Enabled = !_Current.Posting;
            COL_AMOUNT.Enabled = !_Current.Posting;
            COL_AMOUNT_.Enabled = !_Current.Posting;
            COL_PN.Enabled = !_Current.Posting;
            COL_ROWNO.Enabled = !_Current.Posting;
            // Save-and-approve is hidden for posted vouchers just like Save, while btnPosting
            // stays visible to offer unapproving.
            btnSaveAndPosting.Visible = !_Current.Posting;

            // The tooltip follows whichever label the button was just given.
            btnPosting.ToolTipText = btnPosting.Text;
            lblNo.Text = "No." + _Current.NO;
            if (_Current.SN > 0)
            {
                // The "000#" format pads to at least four digits. 7 becomes "0007" and 12345 stays
                // "12345". A SN of zero or below shows no suffix.
                lblNo.Text += "#" + _Current.SN.ToString("000#");
            }

            // In the usual path Calculate has just rewritten the AutoSize total labels, so their
            // widths are current when AdjustFooter right-aligns them.
            AdjustFooter();
        }

        /// <summary>
        /// Re-evaluates Valid and Dirty after the transaction panel reports a change.
        /// </summary>
        private void _pgEntityTransaction_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Re-evaluates Valid and Dirty after the system panel reports a change.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// The getter has a side effect: every read clears and rebuilds the row list from the grid.
        /// It also fills RowsPerPage and a default Name.
        /// </summary>
        public AdjustmentEntity Current
        {
            get
            {
                // Column positions are looked up by instance on every read, so the getter does not
                // depend on the order in which UserControl_Load adds the columns.
                ColumnCollection cols = grdList.ColumnModel.Columns;
                int idxOfRowNo = cols.IndexOf(COL_ROWNO);
                int idxOfID = cols.IndexOf(COL_ID);
                int idxOfItem = cols.IndexOf(COL_ITEM);
                int idxOfDescription = cols.IndexOf(COL_DESCRIPTION);
                int idxOfSpec = cols.IndexOf(COL_SPEC);
                int idxOfQuantity = cols.IndexOf(COL_QUANTITY);
                int idxOfPrice = cols.IndexOf(COL_PRICE);
                int idxOfAmount = cols.IndexOf(COL_AMOUNT);
                int idxOfPN = cols.IndexOf(COL_PN);

                // Conversion.Val yields 0 for text that does not start with a number, so a
                // non-numeric profile value becomes 0 rows per page.
                _Current.RowsPerPage = (int) Conversion.Val(Global.Profile.Transaction.RowsPerPage.Value.ToString());

                // The list is cleared first so repeated reads, and every Calculate performs one,
                // never duplicate rows.
                _Current.List.Clear();
                foreach (Row row in grdList.TableModel.Rows)
                {
                    // Rows whose quantity, price and amount deltas are all zero are left out of
                    // the entity list. A freshly picked row starts all-zero, so it is not saved
                    // and does not count toward Valid until one delta is edited.
                    if (CheckRow(row))
                    {
                        var r = new AdjustmentEntity.AdjustmentRow();
                        // Each rebuilt row carries the voucher's ID in Transaction.
                        r.Transaction = _Current.ID;
                        // Conversion.Val parses the cell value's text form, so an int 3 stored by
                        // AddRow or RemoveSelection comes back as 3.
                        r.RowNo = (int) Conversion.Val(row.Cells[idxOfRowNo].Data);
                        r.ID = row.Cells[idxOfID].Text.ToString();
                        r.Item = row.Cells[idxOfItem].Text.ToString();
                        r.Explanation = row.Cells[idxOfDescription].Text;
                        r.Spec = row.Cells[idxOfSpec].Text;
                        r.Quantity = (decimal) Conversion.Val(row.Cells[idxOfQuantity].Data);
                        r.Price = (decimal) Conversion.Val(row.Cells[idxOfPrice].Data);
                        r.Amount = (decimal) Conversion.Val(row.Cells[idxOfAmount].Data);
                        r.PN = row.Cells[idxOfPN].Text.ToString();
                        _Current.List.Add(r);
                    }
                }

                // An empty name defaults to the voucher type's caption.
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    _Current.Name = "盘点调节单";
                }

                // The same instance as _Current is returned, so Save and Posting send the very
                // object the control keeps editing.
                return _Current;
            }
            set
            {
                // The assigned voucher replaces _Current before the panels are bound, and the grid
                // and snapshot are then rebuilt from it.
                _Current = value;
                // The system and transaction panels are parented on every assignment, while the
                // reference, worklog and visibility panels wait until their tab is selected.
                _pgEntity.Parent = pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                _pgEntity.AutoValidateChanged += _pgEntity_AutoValidateChanged;

                _pgEntityTransaction.Parent = pgTransaction;
                _pgEntityTransaction.Dock = DockStyle.Fill;
                _pgEntityTransaction.TransactionData = _Current;
                _pgEntityTransaction.AutoValidateChanged += _pgEntityTransaction_AutoValidateChanged;


                // Removing the handler before adding it keeps exactly one subscription however
                // many times a voucher is assigned.
                _pgVisibility.AutoValidateChanged -= _pgVisibility_AutoValidateChanged;
                _pgVisibility.AutoValidateChanged += _pgVisibility_AutoValidateChanged;

                cboWarehouse.Text = _Current.RepertoryName;
                chkInventory.Checked = _Current.IO;

                // The rows are cleared before reloading, so a reassignment after Posting or Save
                // and New does not append to the previous voucher's rows.
                grdList.TableModel.Rows.Clear();
                foreach (AdjustmentEntity.AdjustmentRow r in _Current.List)
                {
                    AddRow(r);
                }

                Calculate();
                // The snapshot is taken after Calculate, so the recomputed Amount and rebuilt list
                // count as the unchanged baseline. While _Original is still null, the combo and
                // checkbox change handlers ignore the events raised by the assignments above.
                _Original = _Current.Copy();
            }
        }

        /// <summary>
        /// Any visibility change marks the voucher as changed and enables Save as long as Valid
        /// also holds.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;
            UpdateUI();
        }

        /// <summary>
        /// Builds one grid row with a cell per column in column-model order, so it depends on the
        /// column model installed in UserControl_Load. Every one of the twelve columns gets its
        /// value from the entity row.
        /// </summary>
        private void AddRow(AdjustmentEntity.AdjustmentRow r)
        {
            ColumnCollection cols = grdList.ColumnModel.Columns;
            int idxOfRowNo = cols.IndexOf(COL_ROWNO);
            int idxOfID = cols.IndexOf(COL_ID);
            int idxOfItem = cols.IndexOf(COL_ITEM);
            int idxOfDescription = cols.IndexOf(COL_DESCRIPTION);
            int idxOfSpec = cols.IndexOf(COL_SPEC);
            int idxOfQuantity = cols.IndexOf(COL_QUANTITY);
            int idxOfQuantity_ = cols.IndexOf(COL_QUANTITY_);
            int idxOfPrice = cols.IndexOf(COL_PRICE);
            int idxOfPrice_ = cols.IndexOf(COL_PRICE_);
            int idxOfAmount = cols.IndexOf(COL_AMOUNT);
            int idxOfAmount_ = cols.IndexOf(COL_AMOUNT_);
            int idxOfPN = cols.IndexOf(COL_PN);

            var row = new Row();
            // Each position is tested against every column index, so the cell at position i
            // receives exactly the value belonging to the column placed there, whatever the column
            // order.
            for (int i = 0; i < cols.Count; i++)
            {
                var cell = new Cell();
                // A grey background marks the read-only columns: row number, product, and the book
                // quantity, price and amount.
                if (i == idxOfRowNo || i == idxOfDescription || i == idxOfQuantity_ || i == idxOfPrice_ ||
                    i == idxOfAmount_)
                {
                    cell.CellStyle = new CellStyle();
                    cell.CellStyle.BackColor = SystemColors.InactiveBorder;
                }
                if (i == idxOfRowNo)
                {
                    // Numeric columns take Data, which CheckRow, Calculate and the edit handler
                    // read back as decimal, while text columns take Text.
                    cell.Data = r.RowNo;
                }

                if (i == idxOfID)
                {
                    cell.Text = r.ID;
                }
                if (i == idxOfItem)
                {
                    cell.Text = r.Item;
                }
                if (i == idxOfDescription)
                {
                    cell.Text = r.Explanation;
                }
                if (i == idxOfSpec)
                {
                    cell.Text = r.Spec;
                }
                if (i == idxOfQuantity)
                {
                    cell.Data = r.Quantity;
                }
                if (i == idxOfQuantity_)
                {
                    cell.Data = r._Quantity;
                }
                if (i == idxOfPrice)
                {
                    cell.Data = r.Price;
                }
                if (i == idxOfPrice_)
                {
                    cell.Data = r._Price;
                }
                if (i == idxOfAmount)
                {
                    cell.Data = r.Amount;
                }
                if (i == idxOfAmount_)
                {
                    cell.Data = r._Amount;
                }
                if (i == idxOfPN)
                {
                    cell.Text = r.PN;
                }
                row.Cells.Add(cell);
            }
            grdList.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Reports whether any of the three delta cells is non-zero. It casts each cell's Data
        /// straight to decimal, so those cells must hold decimals, as AddRow and the edit handler
        /// write them.
        /// </summary>
        private bool CheckRow(Row row)
        {
            ColumnCollection cols = grdList.ColumnModel.Columns;

            if ((decimal) row.Cells[cols.IndexOf(COL_QUANTITY)].Data != decimal.Zero ||
                (decimal) row.Cells[cols.IndexOf(COL_PRICE)].Data != decimal.Zero ||
                (decimal) row.Cells[cols.IndexOf(COL_AMOUNT)].Data != decimal.Zero)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A voucher counts as valid only when a snapshot exists, a warehouse is chosen and the
        /// rebuilt list holds at least one row with a non-zero delta.
        /// </summary>
        private bool Valid
        {
            get
            {
                if (_Original == null || _Current == null)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(_Current.Repertory))
                {
                    return false;
                }

                if (_Current.List.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Only header fields are compared here. Row edits and visibility changes are not detected
        /// by comparison and are reported through _Dirty instead.
        /// </summary>
        private bool Dirty
        {
            // _Original is read without a null check, so callers evaluate Valid first, as UpdateUI
            // does.
            get
            {
                if (_Dirty)
                {
                    return true;
                }

                if (_Current.IO != _Original.IO)
                {
                    return true;
                }

                if (_Current.Repertory != _Original.Repertory)
                {
                    return true;
                }

                if (_Current.RepertoryName != _Original.RepertoryName)
                {
                    return true;
                }

                if (_Current.Datetime != _Original.Datetime)
                {
                    return true;
                }

                if (_Current.Approved != _Original.Approved)
                {
                    return true;
                }

                if (_Current.NO != _Original.NO)
                {
                    return true;
                }

                if (_Current.Organization != _Original.Organization)
                {
                    return true;
                }

                if (_Current.OrganizationName != _Original.OrganizationName)
                {
                    return true;
                }

                if (_Current.Employee != _Original.Employee)
                {
                    return true;
                }

                if (_Current.EmployeeName != _Original.EmployeeName)
                {
                    return true;
                }

                if (_Current.Name != _Original.Name)
                {
                    return true;
                }

                if (_Current.Comment != _Original.Comment)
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

                // Reaching the end means no compared header field differs from the snapshot and no
                // change was flagged.
                return false;
            }
            // Assigning the property forces the flag and refreshes the toolbar at once.
            set
            {
                _Dirty = value;
                UpdateUI();
            }
        }

        #region 窗体事件

        /// <summary>
        /// Raised with the returned context after each successful Save or Posting, and never raised
        /// on failure.
        /// </summary>
        public event ExecuteEventHandler Execute;

        /// <summary>
        /// Wires every runtime handler and builds the grid's column and table models. The Current
        /// setter, AddRow, CheckRow and Calculate all rely on the column model installed here.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            SizeChanged += UserControl_SizeChanged;
            // A drop-down height of 1 keeps the native list from showing. The warehouse Selector
            // popup is shown in its place when the combo is dropped down.
            cboWarehouse.DropDownHeight = 1;
            cboWarehouse.Click += cboWarehouse_Click;
            cboWarehouse.DropDown += cboWarehouse_DropDown;
            cboWarehouse.KeyDown += cboWarehouse_KeyDown;
            cboWarehouse.KeyUp += cboWarehouse_KeyUp;
            cboWarehouse.TextChanged += cboWarehouse_TextChanged;

            btnAddItem.Click += btnAddItem_Click;
            btnLoadFromWarehouse.Click += btnLoadFromWarehouse_Click;
            btnRemoveItem.Click += btnRemoveItem_Click;

            grdList.KeyDown += grdList_KeyDown;
            grdList.CellClick += grdList_CellClick;
            grdList.CellMouseEnter += grdList_CellMouseEnter;
            grdList.CellPropertyChanged += grdList_CellPropertyChanged;
            grdList.ColumnPropertyChanged += grdList_ColumnPropertyChanged;
            grdList.SelectionChanged += grdList_SelectionChanged;
            grdList.MouseMove += grdList_MouseMove;
            grdList.MouseUp += GrdList_MouseUp;
            grdList.DragOver += grdList_DragOver;
            grdList.DragDrop += grdList_DragDrop;
            grdList.KeyUp += GrdList_KeyUp;

            // Full-row ListView selection with multiselect lets RemoveSelection take out several
            // rows at once.
            grdList.SelectionStyle = SelectionStyle.ListView;
            grdList.FullRowSelect = true;
            grdList.MultiSelect = true;

            grdList.HeaderRenderer = new FlatHeaderRenderer();
            grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            grdList.EditStartAction = UI.Win.Controls.XPTable.Editors.EditStartAction.DoubleClick;
            grdList.CustomEditKey = Keys.Return;
            grdList.SelectionBackColor = SystemColors.Info;
            grdList.SelectionForeColor = SystemColors.HotTrack;

            // BeginUpdate and EndUpdate wrap the column setup so the grid redraws once at the end.
            grdList.BeginUpdate();
            COL_ROWNO.Text = "行号";
            COL_ROWNO.Width = 20;
            COL_ROWNO.Sortable = false;
            COL_ROWNO.Editable = false;

            // The row and product identifiers are hidden but kept in the model, because the
            // Current getter and the stock tooltip read them back from their cells.
            COL_ID.Visible = false;
            COL_ID.Text = "行标识";
            COL_ID.Sortable = false;
            COL_ID.Editable = false;
            COL_ITEM.Visible = false;
            COL_ITEM.Text = "产品标识";
            COL_ITEM.Sortable = false;
            COL_ITEM.Editable = false;

            COL_DESCRIPTION.Text = "产品";
            COL_DESCRIPTION.Width = 200;
            COL_DESCRIPTION.Sortable = false;
            COL_DESCRIPTION.Editable = false;

            COL_SPEC.Text = "型号规格";
            COL_SPEC.Width = 200;
            COL_SPEC.Sortable = false;
            // Spec is hidden, yet AddRow still fills it and the Current getter still saves it.
            COL_SPEC.Visible = false;

            // Each book column is read-only and sits just left of its editable delta column.
            COL_QUANTITY_.Text = "账面数量";
            COL_QUANTITY_.Alignment = ColumnAlignment.Right;
            COL_QUANTITY_.Sortable = false;
            COL_QUANTITY_.Editable = false;
            // The range is the full decimal range both ways, because negative deltas (decreases)
            // are valid input.
            COL_QUANTITY_.Minimum = decimal.MinValue;
            COL_QUANTITY_.Maximum = decimal.MaxValue;

            // Delta columns stay editable, and their edits arrive in grdList_CellPropertyChanged,
            // which keeps price and amount consistent.
            COL_QUANTITY.Text = "数量增减";
            COL_QUANTITY.Alignment = ColumnAlignment.Right;
            COL_QUANTITY.Sortable = false;
            COL_QUANTITY.Minimum = decimal.MinValue;
            COL_QUANTITY.Maximum = decimal.MaxValue;

            COL_PRICE_.Text = "成本单价";
            COL_PRICE_.Alignment = ColumnAlignment.Right;
            COL_PRICE_.Sortable = false;
            COL_PRICE_.Editable = false;
            COL_PRICE_.Minimum = decimal.MinValue;
            COL_PRICE_.Maximum = decimal.MaxValue;

            COL_PRICE.Text = "单价增减";
            COL_PRICE.Alignment = ColumnAlignment.Right;
            COL_PRICE.Sortable = false;
            COL_PRICE.Minimum = decimal.MinValue;
            COL_PRICE.Maximum = decimal.MaxValue;

            COL_AMOUNT_.Text = "账面金额";
            COL_AMOUNT_.Alignment = ColumnAlignment.Right;
            COL_AMOUNT_.Sortable = false;
            COL_AMOUNT_.Editable = false;
            COL_AMOUNT_.Minimum = decimal.MinValue;
            COL_AMOUNT_.Maximum = decimal.MaxValue;

            COL_AMOUNT.Text = "金额增减";
            COL_AMOUNT.Alignment = ColumnAlignment.Right;
            COL_AMOUNT.Sortable = false;
            COL_AMOUNT.Minimum = decimal.MinValue;
            COL_AMOUNT.Maximum = decimal.MaxValue;

            COL_PN.Text = "批号";
            COL_PN.Sortable = false;
            COL_PN.Width = 110;

            // The column model is rebuilt here. All code looks up column positions with IndexOf,
            // so reordering this array does not break the index lookups.
            grdList.ColumnModel = new ColumnModel();
            grdList.ColumnModel.Columns.AddRange(new Column[]
            {
                                                    COL_ROWNO,
                                                    COL_ID, COL_ITEM,
                                                    COL_DESCRIPTION, COL_SPEC, COL_QUANTITY_, COL_QUANTITY,
                                                    COL_PRICE_, COL_PRICE, COL_AMOUNT_, COL_AMOUNT, COL_PN
                                                });
            // A fresh TableModel leaves the grid empty. Rows come only from the Current setter,
            // picks and warehouse loads.
            grdList.TableModel = new TableModel();
            grdList.EndUpdate();

            // Images from IconResources replace the designer images on these buttons.
            btnAction.Image = IconResources.GetBitmapCommon(IconResources.Icons.Action);
            btnPrint.Image = IconResources.GetBitmapCommon(IconResources.Icons.Print);
            btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            btnPosting.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            btnAddItem.Image = IconResources.GetBitmapMisc(IconResources.Icons.AddItem);
            btnRemoveItem.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);
            btnPrompt.Image = IconResources.GetBitmapMisc(IconResources.Icons.Balloon);

            btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnSaveAndPosting.DisplayStyle = ToolStripItemDisplayStyle.Text;

            // Hovering over Save opens its drop-down, so the save-only and save-and-new items are
            // reachable without clicking the arrow.
            btnSave.MouseHover += btnSave_MouseHover;
            btnSave.ButtonClick += btnSave_ButtonClick;
            miSave.Click += miSave_Click;
            miSaveAndNew.Click += miSaveAndNew_Click;
            btnClose.Click += btnClose_Click;
            btnPosting.Click += btnPosting_Click;

            btnSaveAndPosting.Click += btnSaveAndPosting_Click;

            btnPrint.Click += btnPrint_Click;

            btnPrompt.CheckedChanged += btnPrompt_CheckedChanged;

            // The Tag chosen before navigating decides what happens once the page loads. "Print"
            // opens the print dialog. Selecting a tab clears the Tag, so the preview tab only
            // shows the document.
            WebBrowser.DocumentCompleted += (Sender, E) =>
                                            {
                                                if (WebBrowser.Tag != null)
                                                {
                                                    if (WebBrowser.Tag.ToString() == "Print")
                                                    {
                                                        WebBrowser.ShowPrintDialog();
                                                    } else if (WebBrowser.Tag.ToString() == "Preview")
                                                    {
                                                        tabLayout.SelectTab(pgPreview);
                                                        WebBrowser.ShowPrintPreviewDialog();
                                                    }
                                                }
                                            };

            // Selecting a tab binds the reference, worklog and visibility panels to _Current and
            // regenerates the preview file.
            tabLayout.Selected += tabLayout_Selected;
            Disposed += UserControl_Disposed;

            mnuReference.Click += mnuReference_Click;
            mnuLog.Click += mnuLog_Click;
            mnuVisibility.Click += mnuVisibility_Click;

            // The code box widens on hover or focus and narrows on leave, and pressing Enter in it
            // looks up a product by code.
            txtCode.MouseEnter += txtCode_MouseEnter;
            txtCode.MouseLeave += txtCode_MouseLeave;
            txtCode.GotFocus += txtCode_GotFocus;
            txtCode.KeyPress += txtCode_KeyPress;
        }

        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // A lookup runs only on Enter with text present. Surrounding spaces are trimmed from
            // the code.
            if (e.KeyChar == '\r' && !string.IsNullOrEmpty(txtCode.Text))
            {
                // A fresh context copies the user, database and client from the global context and
                // carries a product entity holding only the typed ID.
                var context = new Context();

                var item = new System.Entity.Item.General();
                item.ID = txtCode.Text.Trim();

                context.User = Global.Context.User;
                context.Database = Global.Context.Database;
                context.Client = Global.Context.Client;
                // Pick tagged Adjustment is the same request ItemSelector_ItemSelected sends, so
                // both paths end in Pick_ExecuteCompleted.
                context.Command = CommandType.Pick;
                context.Entity = item;
                // The current warehouse and organization go with the pick, so the returned book
                // figures belong to that warehouse.
                context.Value = _Current.Repertory;
                context.Parameter = _Current.Organization;
                context.Tag = "Adjustment";

                // The two-argument overload hands the result to Pick_ExecuteCompleted when it
                // arrives instead of returning it here.
                Global.Execute(context, Pick_ExecuteCompleted);

                // The box is cleared right away, before the asynchronous pick returns, so the next
                // code can be scanned at once.
                txtCode.Text = string.Empty;
            }
        }

        private void txtCode_GotFocus(object sender, EventArgs e)
        {
            AdjustCodeLength(true);
        }

        private void txtCode_MouseEnter(object sender, EventArgs e)
        {
            AdjustCodeLength(true);

            // Hovering also moves focus into the box, so the box stays wide after the pointer
            // leaves until focus moves elsewhere.
            txtCode.Focus();
        }

        private void txtCode_MouseLeave(object sender, EventArgs e)
        {
            AdjustCodeLength(false);
        }

        /// <summary>
        /// Toggles the code box between 100 and 200 pixels wide. A width already above 200 is left
        /// unchanged either way, and one below 200 is widened to exactly 200.
        /// </summary>
        private void AdjustCodeLength(bool expanded)
        {
            if (expanded)
            {
                if (txtCode.Size.Width < 200)
                {
                    txtCode.Size = new Size(200, txtCode.Size.Height);
                }
            } else
            {
                // The box shrinks back only from exactly 200 and only when it is not focused, so
                // it stays wide while being typed in.
                if (txtCode.Size.Width == 200 && !txtCode.Focused)
                {
                    txtCode.Size = new Size(100, txtCode.Size.Height);
                }
            }
        }

        /// <summary>
        /// Adds the visibility tab on first use. Contains keeps repeated clicks from adding it
        /// twice, and selecting it runs tabLayout_Selected, which binds the panel.
        /// </summary>
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgVisibility))
            {
                tabLayout.TabPages.Add(pgVisibility);
            }
            pgVisibility.BackColor = SystemColors.Window;
            pgVisibility.Text = "指定用户可见";
            tabLayout.SelectedTab = pgVisibility;
        }

        /// <summary>
        /// Turning the stock prompt off resets the remembered row and clears the tooltip. Turning
        /// it on does nothing until the pointer next enters a cell.
        /// </summary>
        private void btnPrompt_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnPrompt.Checked)
            {
                tipInventory.Tag = -1;
                tipInventory.SetToolTip(grdList, string.Empty);
            }
        }

        /// <summary>
        /// Queries the stock spread of the hovered row's product when the prompt button is checked,
        /// and shows the result as a balloon tooltip on the grid.
        /// </summary>
        private void grdList_CellMouseEnter(object sender, CellMouseEventArgs e)
        {
            // The product ID comes from the hidden item column of the hovered row.
            string item =
                grdList.TableModel.Rows[e.Row].Cells[grdList.ColumnModel.Columns.IndexOf(COL_ITEM)].Text;
            // The row is compared as text because Tag starts as the string "-1" and is later reset
            // to the integer -1. Both give the same ToString.
            if (tipInventory.Tag.ToString() != e.Row.ToString() && btnPrompt.Checked)
            {
                // Item is the only field this method sets on inv. The organization, warehouse and
                // batch filters below are added only when their values are non-empty.
                var inv = new Inv();
                inv.Item = item;

                var context = new Context
                              {
                                  Command = CommandType.Query,
                                  Tag = "ReportInventory",
                                  Entity = new System.Entity.Report.General(),
                                  User = Global.Context.User,
                                  Database = Global.Context.Database,
                                  Client = Global.Context.Client
                              };
                var parameters = new List<KeyValuePair<string, object>>();

                // The query asks for the first page only, sized by the registry's page size, with
                // field names included and zero-stock rows hidden.
                parameters.Add(new KeyValuePair<string, object>("PageIndex", 1));
                parameters.Add(new KeyValuePair<string, object>("PageSize", Global.Registry.PageSize.Value));
                parameters.Add(new KeyValuePair<string, object>("WithFields", true));
                parameters.Add(new KeyValuePair<string, object>("HideWhenZero", true));

                if (!string.IsNullOrEmpty(inv.Organization))
                {
                    parameters.Add(new KeyValuePair<string, object>("Organization", inv.Organization));
                }
                if (!string.IsNullOrEmpty(inv.Repertory))
                {
                    parameters.Add(new KeyValuePair<string, object>("Repertory", inv.Repertory));
                }
                if (!string.IsNullOrEmpty(inv.Item))
                {
                    parameters.Add(new KeyValuePair<string, object>("Item", inv.Item));
                }
                if (!string.IsNullOrEmpty(inv.PN))
                {
                    parameters.Add(new KeyValuePair<string, object>("PN", inv.PN));
                }

                context.Parameter = parameters;

                Global.Execute(context, PromptInv_ExecuteCompleted);
            }
        }

        /// <summary>
        /// Builds one tooltip line per returned stock row. A failed or empty query leaves tip
        /// empty, and the tooltip already on the grid is then left as it was.
        /// </summary>
        private void PromptInv_ExecuteCompleted(Context context)
        {
            string tip = string.Empty;
            if (context.Result == CommandResult.Success)
            {
                if (context.Data != null)
                {
                    IDataReader r = ((DataTable) context.Data).CreateDataReader();
                    while (r.Read())
                    {
                        // Columns are cast directly, so the query must return OrganizationName and
                        // RepertoryName as strings and Quantity as a decimal, or the cast throws.
                        tip += (string) r["OrganizationName"];
                        // The escaped backslash is one character, so each line reads
                        // "organization\warehouse → quantity".
                        tip += "\\";
                        tip += (string) r["RepertoryName"];
                        tip += " → ";
                        tip += (decimal) r["Quantity"];
                        tip += "\n";
                    }
                }
            }

            // The completion callback may run off the UI thread, so tooltip updates are marshalled
            // through Invoke. Invoke needs a window handle, so a control without one gets no
            // tooltip.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler((e, i) =>
                                        {
                                            if (!string.IsNullOrEmpty(tip))
                                            {
                                                tipInventory.SetToolTip(grdList, tip);
                                            }
                                        }));
            }
        }

        /// <summary>
        /// Accepting whatever effect the source allows lets grdList_DragDrop receive the dragged
        /// data.
        /// </summary>
        private void grdList_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        private void grdList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only a ListView selected-item collection is accepted. Any other dropped data
                // comes back null and is ignored.
                var items = (ListView.SelectedListViewItemCollection) e.Data.GetData(typeof (ListView.SelectedListViewItemCollection));

                if (items != null)
                {
                    // Dropped products take the same path as products chosen in the selector
                    // popup.
                    ItemSelector_ItemSelected(items);
                }
            } catch (Exception exp)
            {
                Program.ShowException(exp);
            }
        }

        /// <summary>
        /// The grid cursor is reset to the default arrow on every mouse move.
        /// </summary>
        private void grdList_MouseMove(object sender, MouseEventArgs e)
        {
            grdList.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Adds the worklog tab the first time the menu item is used and then selects it. Selecting
        /// it binds the worklog panel to _Current.
        /// </summary>
        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgWorklog))
            {
                tabLayout.TabPages.Add(pgWorklog);
            }
            pgWorklog.BackColor = SystemColors.Window;
            pgWorklog.Text = "日志";
            tabLayout.SelectedTab = pgWorklog;
        }

        /// <summary>
        /// Adds the reference tab the first time the menu item is used and then selects it.
        /// Selecting it binds the reference panel to _Current.
        /// </summary>
        private void mnuReference_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgReference))
            {
                tabLayout.TabPages.Add(pgReference);
            }
            pgReference.BackColor = SystemColors.Window;
            pgReference.Text = "单据关系";
            tabLayout.SelectedTab = pgReference;
        }

        private void UserControl_Disposed(object sender, EventArgs e)
        {
            // The temporary print file is named after the voucher ID and is deleted when the
            // control is disposed.
            if (File.Exists(Program.GetTempFile(_Current.ID)))
            {
                File.Delete(Program.GetTempFile(_Current.ID));
            }
        }

        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            WebBrowser.Tag = null;
            if (tabLayout.SelectedTab == pgPreview)
            {
                // The temp file name depends only on the voucher ID, so preview, print and the
                // cleanup in UserControl_Disposed all use the same file.
                string pathFile = Program.GetTempFile(_Current.ID);
                // The file is rewritten from _Current every time the preview tab is selected, so
                // the preview follows edits that have not been saved.
                Serialize(pathFile);
                WebBrowser.Navigate(pathFile);
            }

            if (tabLayout.SelectedTab == pgReference)
            {
                // Panels are parented and rebound on each selection, so they show the voucher as
                // it is at that moment.
                _pgReference.Parent = pgReference;
                _pgReference.Dock = DockStyle.Fill;
                _pgReference.TransactionData = _Current;
            }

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

        /// <summary>
        /// Writes the file and sets Tag to Print before navigating, so the DocumentCompleted
        /// handler opens the print dialog once the page has loaded. Any exception is swallowed
        /// without a message.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string pathFile = Program.GetTempFile(_Current.ID);
                Serialize(pathFile);
                WebBrowser.Tag = "Print";
                WebBrowser.Navigate(pathFile);
            } catch
            {
            }
        }

        /// <summary>
        /// Rewrites pathFile as the XML of a copy of _Current with an xml-stylesheet instruction
        /// added, so the browser renders it through the transaction stylesheet.
        /// </summary>
        private void Serialize(string pathFile)
        {
            // The old file is removed first, so output from an earlier voucher never outlives a
            // failed run.
            if (File.Exists(pathFile))
            {
                File.Delete(pathFile);
            }
            FileStream fs = null;
            try
            {
                var serial = new System.Xml.Serialization.XmlSerializer(typeof (AdjustmentEntity));
                fs = new FileStream(pathFile, FileMode.Create, FileAccess.Write);

                // The entity is serialized to a string first so it can be loaded into an
                // XmlDocument, which allows the processing instruction to be inserted.
                var sw = new StringWriter();

                // The owner company is set on a copy, so printing does not change the voucher
                // being edited.
                AdjustmentEntity e = _Current.Copy();
                e.OwnerCompany = Global.Profile.OwnerCompany;

                serial.Serialize(sw, e);
                var doc = new XmlDocument();

                doc.LoadXml(sw.ToString());
                XmlProcessingInstruction pi;
                // The stylesheet path is chosen by the adjustment voucher type and placed
                // unescaped inside single quotes in the instruction's href.
                string xslt = Program.GetTransactionXSLT(string.Empty, typeof (AdjustmentEntity));
                string target = "xml-stylesheet";
                string data = "type='text/xsl' href='" + xslt + "'";
                pi = doc.CreateProcessingInstruction(target, data);
                // The serializer's first node is the XML declaration. Inserting before its next
                // sibling puts the stylesheet instruction between the declaration and the root
                // element, which is where it has to be.
                doc.InsertBefore(pi, doc.FirstChild.NextSibling);
                doc.Save(fs);
                fs.Close();
            } catch
            {
                // On failure the stream is closed and the error is not reported, so the browser
                // may load an empty or missing file.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Saves and then approves in one click, and exceptions from either step are swallowed.
        /// </summary>
        private void btnSaveAndPosting_Click(object sender, EventArgs e)
        {
            try
            {
                // Posting is attempted only after a successful save.
                Context context = Save();
                if (context.Result == CommandResult.Success)
                {
                    // Posting reads Current again, so the row list is rebuilt a second time from
                    // the grid before approving.
                    context = Posting();
                    if (context.Result == CommandResult.Success)
                    {
                        // The Current setter inside Posting has already refreshed the UI. This
                        // call only runs when posting succeeded.
                        UpdateUI();
                    }
                }
            } catch
            {
            }
        }

        /// <summary>
        /// Approves or unapproves, depending on the voucher's current Posting state, and refreshes
        /// the UI on success.
        /// </summary>
        private void btnPosting_Click(object sender, EventArgs e)
        {
            try
            {
                Context context = Posting();

                if (context.Result == CommandResult.Success)
                {
                    UpdateUI();
                }
            } catch
            {
            }
        }

        /// <summary>
        /// The same posting command serves both approve and unapprove. Exceptions are swallowed and
        /// the context is returned with whatever Result it holds, so callers must check Result.
        /// </summary>
        private Context Posting()
        {
            var c = new Context();
            try
            {
                // The handler wraps the global session, and Save builds its context the same way.
                c.ActiveHandler = new Handler(Global.Session);
                c.Command = CommandType.Posting;
                // Reading Current rebuilds the row list from the grid, so what is posted matches
                // the rows on screen.
                c.Entity = Current;

                c = Global.Execute(c);

                if (c.Result == CommandResult.Success)
                {
                    if (Execute != null)
                    {
                        // Execute is raised before Current is reassigned, so listeners receive the
                        // returned context while the control still shows the old voucher state.
                        Execute(c);
                    }
                    // The entity returned by the server replaces the current one. The setter
                    // reloads the grid and retakes the snapshot, which clears Dirty. The notice
                    // appears only when the result is posted, not after unapproving.
                    Current = c.Data as AdjustmentEntity;
                    if (_Current.Posting)
                    {
                        Notice();
                    }
                } else
                {
                    // On failure the returned exception is shown and the setter is not run, so the
                    // screen keeps its state.
                    Program.ShowException(c.Exception);
                }
            } catch
            {
            }

            return c;
        }

        /// <summary>
        /// Shows a posting notice, addressed from user@database, that carries the posted voucher as
        /// an attachment.
        /// </summary>
        private void Notice()
        {
            var n = new PostingSuccessful();
            // The subject combines the fixed voucher caption with the voucher number.
            var letter = new Letter("已审核 '盘点调节单':" + _Current.NO, Global.Context.User.UserName + "@" + Global.Context.Database,
                                    string.Empty, string.Empty, "");
            letter.Attachments.Add(_Current);
            n.Letter = letter;
            n.Show(this);

            // The notice is placed so that its bottom-right corner sits at the top-left of the
            // approve button.
            Point p = PointToScreen(new Point(Left, Top));
            n.Left = p.X + btnPosting.Bounds.Left - n.Width;
            n.Top = p.Y + btnPosting.Bounds.Top + pnlLayout.Top + tabLayout.Top + ToolBar.Top -
                    n.Height;
        }

        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            btnSave.ShowDropDown();
        }

        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The main save button closes the screen by disposing the control once the save
                // has succeeded.
                if (Save().Result == CommandResult.Success)
                {
                    Dispose();
                }
            } catch
            {
            }
        }

        /// <summary>
        /// Save-only keeps the control open, and UpdateUI refreshes the buttons from whatever state
        /// Save left.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {
                    UpdateUI();
                }
            } catch
            {
            }
        }

        /// <summary>
        /// After a successful save, a new voucher is filled from the server and assigned, which
        /// rebuilds the grid, totals and snapshot for it. Exceptions are swallowed.
        /// </summary>
        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save().Result == CommandResult.Success)
                {
                    var entity = new AdjustmentEntity();
                    // The new voucher is filled from the server using the saved voucher's Parent
                    // as its ID.
                    entity.ID = _Current.Parent;
                    entity.Namespace = entity.GetType().Namespace.ToString();

                    var context = new Context();
                    context.Entity = entity;
                    context.ActiveHandler = new Handler(Global.Session);
                    context.Command = CommandType.Fill;
                    context.Parameter = false;
                    // The synchronous overload returns the result context, which replaces the
                    // request.
                    context = Global.Execute(context);

                    if (context.Result == CommandResult.Success)
                    {
                        Current = context.Data as AdjustmentEntity;
                    } else
                    {
                        Program.ShowException(context.Exception);
                    }
                }
            } catch
            {
            }
        }

        /// <summary>
        /// Closing disposes the control directly without checking for unsaved changes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Errors reported by the server are shown. Exceptions are swallowed and the context is
        /// returned with its current Result.
        /// </summary>
        private Context Save()
        {
            var c = new Context();
            try
            {
                c.ActiveHandler = new Handler(Global.Session);
                c.Command = CommandType.Update;
                // Reading Current here rebuilds the row list from the grid, so rows whose deltas
                // are all zero are dropped from what is sent.
                c.Entity = Current;

                c = Global.Execute(c);

                if (c.Result == CommandResult.Success)
                {
                    if (Execute != null)
                    {
                        Execute(c);
                    }
                } else
                {
                    Program.ShowException(c.Exception);
                }
            } catch
            {
            }

            return c;
        }

        /// <summary>
        /// Shows a warehouse Selector popup just below the combo, starting from the combo's trimmed
        /// text, and writes the chosen warehouse into _Current.
        /// </summary>
        private void ShowWarehouseSelector()
        {
            // The one-pixel drop-down height is applied again so the native list stays suppressed
            // while the popup is open.
            cboWarehouse.DropDownHeight = 1;
            // These nested offsets turn the combo's position into a screen point directly below
            // it, where the popup is anchored.
            Point p = PointToScreen(new Point(Left, Top));
            p.X += pnlLayout.Left + tabLayout.Left + pgGeneral.Left + cboWarehouse.Left;
            p.Y += pnlLayout.Top + tabLayout.Top + pgGeneral.Top + cboWarehouse.Top + cboWarehouse.Height;

            var selector = new Selector(typeof (EntityBasisWarehouse), cboWarehouse.Text.Trim(), false);
            selector.ItemSelected += selected =>
                                     {
                                         // Every warehouse entry in the selection is applied in
                                         // turn, so when several are selected the last one wins.
                                         foreach (ListViewItem item in selected)
                                         {
                                             // Only tags of the warehouse entity type are used.
                                             // Other selected entries are ignored.
                                             if (item.Tag.GetType() == typeof (System.Entity.Repertory.General))
                                             {
                                                 var entity = (System.Entity.Repertory.General) item.Tag;
                                                 // Both ID and name go onto the entity. The combo
                                                 // text is then set while _Editing is false, so
                                                 // TextChanged does not reopen the list.
                                                 _Current.Repertory = entity.ID;
                                                 _Current.RepertoryName = entity.Name;
                                                 cboWarehouse.Text = entity.Name;
                                                 UpdateUI();
                                             }
                                         }
                                         // The popup closes after any selection, even one with no
                                         // warehouse entry in it.
                                         Program.PopupWindowHelper().ClosePopup();
                                     };
            // The popup is owned by the parent form, so the cast requires the control's Parent to
            // be a Form.
            Program.PopupWindowHelper()
                   .ShowPopup((Form) Parent, selector, p);
        }

        /// <summary>
        /// Clicking drops the native list open, and that dropped-down state is what opens the
        /// selector. Errors are swallowed.
        /// </summary>
        private void cboWarehouse_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboWarehouse.DroppedDown)
                {
                    ShowWarehouseSelector();
                }
            } catch
            {
            }
        }

        private void cboWarehouse_DropDown(object sender, EventArgs e)
        {
            if (_Editing)
            {
                return;
            }
        }

        private void cboWarehouse_KeyDown(object sender, KeyEventArgs e)
        {
            // _Editing is true only while a key is held. TextChanged therefore opens the list for
            // typed text, but not when Text is set in code.
            _Editing = true;
        }

        private void cboWarehouse_KeyUp(object sender, KeyEventArgs e)
        {
            _Editing = false;
        }

        private void cboWarehouse_TextChanged(object sender, EventArgs e)
        {
            if (_Original == null)
            {
                return;
            }
            // Clearing the box resets the warehouse to the default before the typing check, so it
            // resets whether the text was typed or set in code.
            if (string.IsNullOrEmpty(cboWarehouse.Text.Trim()))
            {
                _Current.Repertory = System.Entity.Repertory.General.DEFAULT;
            }
            if (!_Editing)
            {
                return;
            }

            // Opening the list while typing means the next click on the combo finds it dropped
            // down and shows the selector.
            cboWarehouse.DroppedDown = true;
        }

        /// <summary>
        /// Opens a product Selector popup just below the list area. Its selection goes through
        /// ItemSelector_ItemSelected and then closes the popup.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // This uses the same chain of nested offsets as ShowWarehouseSelector, ending at
                // the list panel instead of the combo.
                Point p = PointToScreen(new Point(Left, Top));
                p.X += pnlLayout.Left + tabLayout.Left + pgGeneral.Left + pnlList.Left;
                p.Y += pnlLayout.Top + tabLayout.Top + pgGeneral.Top + pnlList.Top + ToolBar.Height;

                var selector = new Selector(typeof (EntityBasisItem), string.Empty, false);
                // If handling the selection throws, the error is shown and the popup stays open,
                // because ClosePopup comes after the handler.
                selector.ItemSelected += selected =>
                                         {
                                             try
                                             {
                                                 ItemSelector_ItemSelected(selected);
                                                 Program.PopupWindowHelper().ClosePopup();
                                             } catch (Exception exp)
                                             {
                                                 Program.ShowException(exp);
                                             }
                                         };
                // Any open popup is closed first, so only one selector is shown at a time.
                Program.PopupWindowHelper().ClosePopup();
                Program.PopupWindowHelper()
                       .ShowPopup((Form) Parent, selector, p);
            } catch
            {
            }
        }

        /// <summary>
        /// Each qualifying product sends its own asynchronous pick, so several rows can arrive in
        /// any order.
        /// </summary>
        private void ItemSelector_ItemSelected(ListView.SelectedListViewItemCollection selected)
        {
            try
            {
                foreach (ListViewItem item in selected)
                {
                    // Each selected product is picked on its own. Entries whose tag is not a
                    // product are skipped.
                    if (item.Tag.GetType() == typeof (System.Entity.Item.General))
                    {
                        var context = new Context();
                        context.User = Global.Context.User;
                        context.Database = Global.Context.Database;
                        context.Client = Global.Context.Client;
                        context.Command = CommandType.Pick;
                        context.Entity = item.Tag;
                        context.Value = _Current.Repertory;
                        context.Parameter = _Current.Organization;
                        context.Tag = "Adjustment";

                        Global.Execute(context, Pick_ExecuteCompleted);
                    }
                }
            } catch (Exception exp)
            {
                Program.ShowException(exp);
            }
        }

        /// <summary>
        /// Turns a successful pick into a new grid row. A failed pick is dropped without a message.
        /// </summary>
        private void Pick_ExecuteCompleted(Context context)
        {
            try
            {
                if (context.Result == CommandResult.Success)
                {
                    // The returned context's entity is the product, now carrying the warehouse's
                    // book figures.
                    var item = (System.Entity.Item.General) context.Entity;

                    var r = new AdjustmentEntity.AdjustmentRow();
                    // The row number is taken when the pick completes. Several picks are therefore
                    // numbered in order of arrival, not order of selection.
                    r.RowNo = grdList.TableModel.Rows.Count + 1;
                    // Each new row gets a fresh GUID in braces as its row ID.
                    r.ID = "{" + Guid.NewGuid().ToString() + "}";
                    r.Item = item.ID;
                    r.Explanation = item.Name;
                    // Spec joins the spec, brand, colour and size names with single spaces, so an
                    // empty part leaves a double space.
                    r.Spec = item.Spec + " " + item.Brand.Name + " " + item.Color.Name + " " + item.Size.Name;
                    // The pick result supplies the book quantity, amount and unit price. The
                    // editable deltas start at zero.
                    r._Quantity = item.Quantity;
                    r._Amount = item.Inventory;
                    r._Price = item.Price;
                    r.Quantity = 0;
                    r.Price = 0;
                    r.Amount = 0;
                    r.PN = string.Empty;

                    _Dirty = true;
                    // Picks complete asynchronously, so the row is added and totals recalculated
                    // on the UI thread. A result arriving once the control has no handle is
                    // dropped, though _Dirty is already set.
                    if (IsHandleCreated)
                    {
                        Invoke(new EventHandler((e, i) =>
                                                {
                                                    AddRow(r);
                                                    // AddRow and Calculate run inside one Invoke, so the
                                                    // totals already include the new row when the UI
                                                    // refreshes.
                                                    Calculate();
                                                }));
                    }
                }
            } catch (Exception exp)
            {
                Program.ShowException(exp);
            }
        }

        /// <summary>
        /// Adds the chosen warehouse's stock (the stock tooltip's query, items in stock only) as
        /// rows: one per item and PN with its book quantity and amount; the book price is derived
        /// as the pick derives it.
        /// </summary>
        private void btnLoadFromWarehouse_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the picks, this query runs synchronously, so rows are added directly on
                // the calling UI thread.
                var context = new Context
                              {
                                  Command = CommandType.Query,
                                  Tag = "ReportInventory",
                                  Entity = new System.Entity.Report.General(),
                                  User = Global.Context.User,
                                  Database = Global.Context.Database,
                                  Client = Global.Context.Client
                              };
                var parameters = new List<KeyValuePair<string, object>>();
                // Organization and warehouse are always passed, even when empty.
                parameters.Add(new KeyValuePair<string, object>("Organization", _Current.Organization));
                parameters.Add(new KeyValuePair<string, object>("Repertory", _Current.Repertory));
                parameters.Add(new KeyValuePair<string, object>("HideWhenZero", true));
                context.Parameter = parameters;
                context = Global.Execute(context);
                // A failed query shows the error and adds no rows.
                if (context.Result != CommandResult.Success)
                {
                    Program.ShowException(context.Exception);
                    return;
                }
                foreach (DataRow d in ((DataTable) context.Data).Rows)
                {
                    var r = new AdjustmentEntity.AdjustmentRow();
                    r.RowNo = grdList.TableModel.Rows.Count + 1;
                    r.ID = "{" + Guid.NewGuid().ToString() + "}";
                    // Columns are cast directly, so the report must return item, itemname and pn
                    // as strings and quantity and amount as decimals.
                    r.Item = (string) d["item"];
                    r.Explanation = (string) d["itemname"];
                    r._Quantity = (decimal) d["quantity"];
                    r._Amount = (decimal) d["amount"];
                    // The book price is amount over quantity. For 4 units worth 10.00 it is 10.00
                    // / 4 = 2.50. With a quantity of zero the amount itself is used as the price.
                    r._Price = r._Quantity != decimal.Zero ? r._Amount / r._Quantity : r._Amount;
                    r.PN = (string) d["pn"];
                    AddRow(r);
                }
                // Calculate runs once after all rows are added instead of once per row.
                _Dirty = true;
                Calculate();
            } catch (Exception exp)
            {
                Program.ShowException(exp);
            }
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            RemoveSelection();
        }

        /// <summary>
        /// Removes every selected row, renumbers what is left and recalculates. A posted voucher,
        /// or no voucher at all, ignores removals from both the button and the Delete key.
        /// </summary>
        private void RemoveSelection()
        {
            if (_Current == null || _Current.Posting) return;

            // Row numbers are renumbered 1..n after removal, so no gaps remain.
            grdList.TableModel.Rows.RemoveRange(grdList.SelectedItems);
            foreach (Row r in grdList.TableModel.Rows)
            {
                // Index is zero-based, so removing row 2 of rows 1, 2, 3 leaves Index values 0 and
                // 1, which are numbered 1 and 2.
                r.Cells[grdList.ColumnModel.Columns.IndexOf(COL_ROWNO)].Data = r.Index + 1;
            }
            Calculate();
        }

        /// <summary>
        /// Sums the quantity and amount deltas over every grid row, including all-zero rows that
        /// the rebuilt list will drop. For example, amount deltas of 10.00 and -2.50 give a total
        /// of 7.50.
        /// </summary>
        private void Calculate()
        {
            decimal quantity = 0;
            // Only the amount total is stored on the entity. The quantity total is only displayed.
            _Current.Amount = 0;
            ColumnCollection cols = grdList.ColumnModel.Columns;
            int idxOfQuantity = cols.IndexOf(COL_QUANTITY);
            int idxOfAmount = cols.IndexOf(COL_AMOUNT);
            foreach (Row r in grdList.TableModel.Rows)
            {
                // Cells are cast to decimal, so every row's delta cells must hold decimals or the
                // cast throws.
                quantity += (decimal) r.Cells[idxOfQuantity].Data;
                _Current.Amount += (decimal) r.Cells[idxOfAmount].Data;
            }

            lblQuantity.Text = quantity.ToString();
            lblAmount.Text = _Current.Amount.ToString();
            // Reading Current rebuilds _Current.List from the grid. This keeps Valid's row count
            // and the saved data in step with what is on screen.
            _Current = Current;
            UpdateUI();
        }

        /// <summary>
        /// Places the footer labels under their columns using each column's Left and Width.
        /// </summary>
        private void AdjustFooter()
        {
            // The caption label starts at the product column's left edge.
            lblStat.Left = COL_DESCRIPTION.Left;
            // Each footer total is right-aligned to the right edge of its column. It is hidden
            // when that column is hidden.
            lblQuantity.Left = COL_QUANTITY.Left + COL_QUANTITY.Width - lblQuantity.Width;
            // For a column at Left 600 and Width 100 with a label 44 pixels wide, the label starts
            // at 600 + 100 − 44 = 656.
            lblAmount.Left = COL_AMOUNT.Left + COL_AMOUNT.Width - lblAmount.Width;

            lblStat.Visible = COL_DESCRIPTION.Visible;
            lblQuantity.Visible = COL_QUANTITY.Visible;
            lblAmount.Visible = COL_AMOUNT.Visible;
        }

        private void grdList_CellPropertyChanged(object sender, CellEventArgs e)
        {
            try
            {
                // This flag is shared with the warehouse combo's KeyDown/KeyUp and with the grid's
                // KeyUp/MouseUp. While it is set, cell edits are not recalculated.
                if (_Editing)
                {
                    return;
                }
                ColumnCollection cols = grdList.ColumnModel.Columns;
                // Book figures are read from the same row as the edited cell, alongside its
                // current deltas.
                var q_ = (decimal) e.Cell.Row.Cells[cols.IndexOf(COL_QUANTITY_)].Data;
                var p_ = (decimal) e.Cell.Row.Cells[cols.IndexOf(COL_PRICE_)].Data;
                var a_ = (decimal) e.Cell.Row.Cells[cols.IndexOf(COL_AMOUNT_)].Data;

                var q = (decimal) e.Cell.Row.Cells[cols.IndexOf(COL_QUANTITY)].Data;
                var p = (decimal) e.Cell.Row.Cells[cols.IndexOf(COL_PRICE)].Data;
                var a = (decimal) e.Cell.Row.Cells[cols.IndexOf(COL_AMOUNT)].Data;

                if (e.Column == cols.IndexOf(COL_QUANTITY) ||
                    e.Column == cols.IndexOf(COL_PRICE)
                    )
                {
                    // A quantity or price delta re-derives the amount delta so that (book qty +
                    // delta qty) × (book price + delta price) equals the new total amount.
                    // Example: book 10 × 5.00 = 50.00, delta qty 2, delta price 0 gives 12 × 5.00
                    // − 50.00 = 10.00.
                    a = (q_ + q) * (p_ + p) - a_;
                } else if (e.Column == cols.IndexOf(COL_AMOUNT))
                {
                    if (q + q_ != Decimal.Zero)
                    {
                        // An amount delta re-derives the price delta from the new total amount
                        // over the new total quantity. Example: book 10 units for 50.00 with delta
                        // qty 2 and delta amount 10.00 gives 60.00 / 12 − 5.00 = 0. When the
                        // resulting quantity is zero there is no unit price, so the price delta is
                        // left as entered.
                        p = (a_ + a)/(q + q_) - p_;
                    }
                }

                // Writing cell Data raises CellPropertyChanged again. The flag makes that nested
                // call return at the guard above, so the handler does not recurse. Only price and
                // amount are written back, each rounded to 2 decimals, and quantity keeps whatever
                // precision was typed.
                _Editing = true;
                e.Cell.Row.Cells[cols.IndexOf(COL_PRICE)].Data = Math.Round(p, 2);
                e.Cell.Row.Cells[cols.IndexOf(COL_AMOUNT)].Data = Math.Round(a, 2);
                _Editing = false;
                _Dirty = true;
                // Calculate then refreshes the totals, rebuilds the row list and re-enables Save
                // if Valid holds.
                Calculate();
            } catch
            {
            }
        }

        private void grdList_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The remove button is shown only while at least one row is selected.
            btnRemoveItem.Visible = (e.NewSelectedIndicies.Length != 0);
        }

        private void grdList_CellClick(object sender, CellMouseEventArgs e)
        {
            // A single click starts editing directly, whatever EditStartAction is set to.
            grdList.EditCell(e.Row, e.Column);
        }

        /// <summary>
        /// Releasing the mouse over the grid clears the shared _Editing flag.
        /// </summary>
        private void GrdList_MouseUp(object sender, MouseEventArgs e)
        {
            _Editing = false;
        }

        /// <summary>
        /// Releasing a key over the grid clears the shared _Editing flag.
        /// </summary>
        private void GrdList_KeyUp(object sender, KeyEventArgs e)
        {
            _Editing = false;
        }

        private void grdList_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys return early so they only move the focus. Delete outside an edit removes
            // the selected rows. Any other key, with a selection present, starts editing the
            // focused cell.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                return;
            }
            if (!grdList.IsEditing && e.KeyCode == Keys.Delete)
            {
                RemoveSelection();
            }
            if (grdList.SelectedItems.Length != 0)
            {
                grdList.EditCell(grdList.FocusedCell);
            }
        }

        /// <summary>
        /// Any column property change, such as a width or visibility change, repositions the footer
        /// labels.
        /// </summary>
        private void grdList_ColumnPropertyChanged(object sender, ColumnEventArgs e)
        {
            AdjustFooter();
        }

        /// <summary>
        /// Resizing the control repositions the footer labels under their columns.
        /// </summary>
        private void UserControl_SizeChanged(object sender, EventArgs e)
        {
            AdjustFooter();
        }

        /// <summary>
        /// The immediate-stock checkbox writes straight to _Current.IO, which Dirty compares
        /// against the snapshot.
        /// </summary>
        private void chkInventory_CheckedChanged(object sender, EventArgs e)
        {
            if (_Original == null)
            {
                return;
            }
            _Current.IO = chkInventory.Checked;
            UpdateUI();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container, which owns the stock tooltip, before disposing the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The bottom toolbar holds close, save, actions, print,
        /// save-and-approve and approve. The general tab holds the warehouse combo, the checkbox
        /// and the list panel with its own toolbar, grid and footer labels. Only the checkbox and
        /// Load handlers are wired here, and the rest are attached in UserControl_Load. The
        /// tooltip's Tag starts as the string "-1".
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof (EntityTransactionAdjustment));
            btnAction = new ToolStripDropDownButton();
            mnuVisibility = new ToolStripMenuItem();
            mnuLog = new ToolStripMenuItem();
            mnuReference = new ToolStripMenuItem();
            pnlLayout = new Panel();
            ToolBar = new ToolStrip();
            toolStripLabel1 = new ToolStripLabel();
            btnClose = new ToolStripButton();
            btnSave = new ToolStripSplitButton();
            miSave = new ToolStripMenuItem();
            miSaveAndNew = new ToolStripMenuItem();
            btnPrint = new ToolStripButton();
            btnSaveAndPosting = new ToolStripButton();
            btnPosting = new ToolStripButton();
            tabLayout = new FlatTabControl();
            pgGeneral = new TabPage();
            pnlList = new Panel();
            lblAmount = new Label();
            lblStat = new Label();
            lblQuantity = new Label();
            ToolBarForList = new ToolStrip();
            btnAddItem = new ToolStripButton();
            btnLoadFromWarehouse = new ToolStripButton();
            btnRemoveItem = new ToolStripButton();
            btnPrompt = new ToolStripButton();
            grdList = new Table();
            chkInventory = new CheckBox();
            cboWarehouse = new ComboBox();
            lblWarehouse = new Label();
            pgTransaction = new TabPage();
            pgSystem = new TabPage();
            pgPreview = new TabPage();
            WebBrowser = new WebBrowser();
            lblCaption = new Label();
            lblNo = new Label();
            tipInventory = new ToolTip(components);
            txtCode = new ToolStripTextBox();
            pnlLayout.SuspendLayout();
            ToolBar.SuspendLayout();
            tabLayout.SuspendLayout();
            pgGeneral.SuspendLayout();
            pnlList.SuspendLayout();
            ToolBarForList.SuspendLayout();
            ((ISupportInitialize) grdList).BeginInit();
            pgPreview.SuspendLayout();
            SuspendLayout();
            // 
            // btnAction
            // 
            btnAction.DropDownItems.AddRange(new ToolStripItem[] {mnuVisibility, mnuLog, mnuReference});
            btnAction.Image = (Image) resources.GetObject("btnAction.Image");
            btnAction.ImageScaling = ToolStripItemImageScaling.None;
            btnAction.ImageTransparentColor = Color.Magenta;
            btnAction.Name = "btnAction";
            btnAction.Size = new Size(117, 47);
            btnAction.Text = "关联操作";
            btnAction.Visible = false;
            // 
            // mnuVisibility
            // 
            mnuVisibility.Name = "mnuVisibility";
            mnuVisibility.Size = new Size(198, 30);
            mnuVisibility.Text = "指定用户可见";
            // 
            // mnuLog
            // 
            mnuLog.Name = "mnuLog";
            mnuLog.Size = new Size(198, 30);
            mnuLog.Text = "查看操作日志";
            // 
            // mnuReference
            // 
            mnuReference.Name = "mnuReference";
            mnuReference.Size = new Size(198, 30);
            mnuReference.Text = "查看单据关系";
            // 
            // pnlLayout
            // 
            pnlLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlLayout.BackColor = SystemColors.Window;
            pnlLayout.Controls.Add(ToolBar);
            pnlLayout.Controls.Add(tabLayout);
            pnlLayout.Location = new Point(15, 68);
            pnlLayout.Margin = new Padding(4, 4, 4, 4);
            pnlLayout.Name = "pnlLayout";
            pnlLayout.Size = new Size(1298, 741);
            pnlLayout.TabIndex = 18;
            // 
            // ToolBar
            // 
            ToolBar.AutoSize = false;
            ToolBar.BackColor = Color.Transparent;
            ToolBar.Dock = DockStyle.Bottom;
            ToolBar.Font = new Font("Segoe UI", 9F);
            ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            ToolBar.Items.AddRange(new ToolStripItem[]
                                   {
                                       toolStripLabel1, btnClose, btnSave, btnAction, btnPrint, btnSaveAndPosting,
                                       btnPosting
                                   });
            ToolBar.Location = new Point(0, 691);
            ToolBar.Name = "ToolBar";
            ToolBar.Padding = new Padding(0, 0, 2, 0);
            ToolBar.RenderMode = ToolStripRenderMode.System;
            ToolBar.Size = new Size(1298, 50);
            ToolBar.Stretch = true;
            ToolBar.TabIndex = 17;
            // 
            // toolStripLabel1
            // 
            toolStripLabel1.Alignment = ToolStripItemAlignment.Right;
            toolStripLabel1.Name = "toolStripLabel1";
            toolStripLabel1.Size = new Size(27, 47);
            toolStripLabel1.Text = "   ";
            // 
            // btnClose
            // 
            btnClose.Alignment = ToolStripItemAlignment.Right;
            btnClose.Image = (Image) resources.GetObject("btnClose.Image");
            btnClose.ImageScaling = ToolStripItemImageScaling.None;
            btnClose.ImageTransparentColor = Color.Magenta;
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(70, 47);
            btnClose.Text = "关闭";
            btnClose.ToolTipText = "关闭";
            // 
            // btnSave
            // 
            btnSave.Alignment = ToolStripItemAlignment.Right;
            btnSave.BackgroundImageLayout = ImageLayout.None;
            btnSave.DropDownItems.AddRange(new ToolStripItem[] {miSave, miSaveAndNew});
            btnSave.Image = (Image) resources.GetObject("btnSave.Image");
            btnSave.ImageScaling = ToolStripItemImageScaling.None;
            btnSave.ImageTransparentColor = Color.Magenta;
            btnSave.Name = "btnSave";
            btnSave.Overflow = ToolStripItemOverflow.Never;
            btnSave.RightToLeft = RightToLeft.No;
            btnSave.Size = new Size(82, 47);
            btnSave.Text = "保存";
            btnSave.ToolTipText = "保存并关闭本窗口";
            // 
            // miSave
            // 
            miSave.Name = "miSave";
            miSave.Size = new Size(179, 30);
            miSave.Text = "保存不关闭";
            // 
            // miSaveAndNew
            // 
            miSaveAndNew.Name = "miSaveAndNew";
            miSaveAndNew.Size = new Size(179, 30);
            miSaveAndNew.Text = "保存并新建";
            // 
            // btnPrint
            // 
            btnPrint.Alignment = ToolStripItemAlignment.Right;
            btnPrint.Image = (Image) resources.GetObject("btnPrint.Image");
            btnPrint.ImageScaling = ToolStripItemImageScaling.None;
            btnPrint.ImageTransparentColor = Color.Magenta;
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new Size(70, 47);
            btnPrint.Text = "打印";
            // 
            // btnSaveAndPosting
            // 
            btnSaveAndPosting.Alignment = ToolStripItemAlignment.Right;
            btnSaveAndPosting.Image = (Image) resources.GetObject("btnSaveAndPosting.Image");
            btnSaveAndPosting.ImageScaling = ToolStripItemImageScaling.None;
            btnSaveAndPosting.ImageTransparentColor = Color.Magenta;
            btnSaveAndPosting.Name = "btnSaveAndPosting";
            btnSaveAndPosting.Size = new Size(127, 47);
            btnSaveAndPosting.Text = "保存并审核";
            // 
            // btnPosting
            // 
            btnPosting.Alignment = ToolStripItemAlignment.Right;
            btnPosting.Image = (Image) resources.GetObject("btnPosting.Image");
            btnPosting.ImageScaling = ToolStripItemImageScaling.None;
            btnPosting.ImageTransparentColor = Color.Magenta;
            btnPosting.Name = "btnPosting";
            btnPosting.Size = new Size(70, 47);
            btnPosting.Text = "审核";
            btnPosting.Visible = false;
            // 
            // tabLayout
            // 
            tabLayout.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabLayout.Controls.Add(pgGeneral);
            tabLayout.Controls.Add(pgTransaction);
            tabLayout.Controls.Add(pgSystem);
            tabLayout.Controls.Add(pgPreview);
            tabLayout.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tabLayout.HotTrack = true;
            tabLayout.ItemSize = new Size(80, 30);
            tabLayout.Location = new Point(3, 10);
            tabLayout.Margin = new Padding(4, 4, 4, 4);
            tabLayout.myBackColor = SystemColors.Window;
            tabLayout.Name = "tabLayout";
            tabLayout.SelectedIndex = 0;
            tabLayout.Size = new Size(1290, 670);
            tabLayout.TabIndex = 13;
            // 
            // pgGeneral
            // 
            pgGeneral.BackColor = SystemColors.Window;
            pgGeneral.Controls.Add(pnlList);
            pgGeneral.Controls.Add(chkInventory);
            pgGeneral.Controls.Add(cboWarehouse);
            pgGeneral.Controls.Add(lblWarehouse);
            pgGeneral.Location = new Point(4, 34);
            pgGeneral.Margin = new Padding(4, 4, 4, 4);
            pgGeneral.Name = "pgGeneral";
            pgGeneral.Size = new Size(1282, 632);
            pgGeneral.TabIndex = 10;
            pgGeneral.Text = "常规";
            // 
            // pnlList
            // 
            pnlList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlList.BackColor = SystemColors.InactiveBorder;
            pnlList.Controls.Add(lblAmount);
            pnlList.Controls.Add(lblStat);
            pnlList.Controls.Add(lblQuantity);
            pnlList.Controls.Add(ToolBarForList);
            pnlList.Controls.Add(grdList);
            pnlList.Location = new Point(24, 94);
            pnlList.Margin = new Padding(4, 4, 4, 4);
            pnlList.Name = "pnlList";
            pnlList.Size = new Size(1232, 494);
            pnlList.TabIndex = 3;
            // 
            // lblAmount
            // 
            lblAmount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblAmount.AutoEllipsis = true;
            lblAmount.AutoSize = true;
            lblAmount.Location = new Point(999, 462);
            lblAmount.Margin = new Padding(4, 0, 4, 0);
            lblAmount.Name = "lblAmount";
            lblAmount.Size = new Size(44, 18);
            lblAmount.TabIndex = 24;
            lblAmount.Text = "金额";
            // 
            // lblStat
            // 
            lblStat.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblStat.AutoEllipsis = true;
            lblStat.AutoSize = true;
            lblStat.Location = new Point(188, 462);
            lblStat.Margin = new Padding(4, 0, 4, 0);
            lblStat.Name = "lblStat";
            lblStat.Size = new Size(314, 18);
            lblStat.TabIndex = 23;
            lblStat.Text = "[合计 正数表增加(+) 负数表减少(-)]";
            // 
            // lblQuantity
            // 
            lblQuantity.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lblQuantity.AutoEllipsis = true;
            lblQuantity.AutoSize = true;
            lblQuantity.Location = new Point(728, 462);
            lblQuantity.Margin = new Padding(4, 0, 4, 0);
            lblQuantity.Name = "lblQuantity";
            lblQuantity.Size = new Size(44, 18);
            lblQuantity.TabIndex = 22;
            lblQuantity.Text = "数量";
            // 
            // ToolBarForList
            // 
            ToolBarForList.AutoSize = false;
            ToolBarForList.BackColor = Color.Transparent;
            ToolBarForList.GripStyle = ToolStripGripStyle.Hidden;
            ToolBarForList.Items.AddRange(new ToolStripItem[]
                                          {btnAddItem, btnLoadFromWarehouse, btnRemoveItem, btnPrompt, txtCode});
            ToolBarForList.Location = new Point(0, 0);
            ToolBarForList.Name = "ToolBarForList";
            ToolBarForList.Padding = new Padding(0, 0, 2, 0);
            ToolBarForList.RenderMode = ToolStripRenderMode.System;
            ToolBarForList.Size = new Size(1232, 45);
            ToolBarForList.TabIndex = 5;
            // 
            // btnAddItem
            // 
            btnAddItem.Image = (Image) resources.GetObject("btnAddItem.Image");
            btnAddItem.ImageTransparentColor = Color.Magenta;
            btnAddItem.Name = "btnAddItem";
            btnAddItem.Size = new Size(120, 42);
            btnAddItem.Text = "添加产品行";
            // 
            // btnLoadFromWarehouse
            // 
            btnLoadFromWarehouse.DisplayStyle = ToolStripItemDisplayStyle.Text;
            btnLoadFromWarehouse.Image = (Image) resources.GetObject("btnLoadFromWarehouse.Image");
            btnLoadFromWarehouse.ImageTransparentColor = Color.Magenta;
            btnLoadFromWarehouse.Margin = new Padding(3, 1, 0, 2);
            btnLoadFromWarehouse.Name = "btnLoadFromWarehouse";
            btnLoadFromWarehouse.Size = new Size(122, 42);
            btnLoadFromWarehouse.Text = "从仓库中加载";
            // 
            // btnRemoveItem
            // 
            btnRemoveItem.Image = (Image) resources.GetObject("btnRemoveItem.Image");
            btnRemoveItem.ImageTransparentColor = Color.Magenta;
            btnRemoveItem.Name = "btnRemoveItem";
            btnRemoveItem.Size = new Size(120, 42);
            btnRemoveItem.Text = "删除选择行";
            btnRemoveItem.Visible = false;
            // 
            // btnPrompt
            // 
            btnPrompt.Alignment = ToolStripItemAlignment.Right;
            btnPrompt.Checked = true;
            btnPrompt.CheckOnClick = true;
            btnPrompt.CheckState = CheckState.Checked;
            btnPrompt.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnPrompt.Image = (Image) resources.GetObject("btnPrompt.Image");
            btnPrompt.ImageTransparentColor = Color.Magenta;
            btnPrompt.Name = "btnPrompt";
            btnPrompt.Size = new Size(23, 42);
            btnPrompt.Text = "库存提示";
            // 
            // grdList
            // 
            grdList.AllowDrop = true;
            grdList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdList.BackColor = SystemColors.Window;
            grdList.BorderStyle = BorderStyle.None;
            grdList.FullRowSelect = true;
            grdList.GridLines = GridLines.Columns;
            grdList.HeaderFont = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            grdList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            grdList.Location = new Point(8, 45);
            grdList.Margin = new Padding(4, 4, 4, 4);
            grdList.Name = "grdList";
            grdList.NoItemsText = "清单中没有产品,请单击\"添加产品行\"或者用鼠标将产品拖动到此处.";
            grdList.SelectionBackColor = SystemColors.HotTrack;
            grdList.SelectionStyle = SelectionStyle.ListView;
            grdList.Size = new Size(1220, 406);
            grdList.TabIndex = 4;
            grdList.UnfocusedSelectionBackColor = SystemColors.InactiveBorder;
            // 
            // chkInventory
            // 
            chkInventory.AutoSize = true;
            chkInventory.FlatStyle = FlatStyle.Flat;
            chkInventory.Location = new Point(516, 36);
            chkInventory.Margin = new Padding(4, 4, 4, 4);
            chkInventory.Name = "chkInventory";
            chkInventory.Size = new Size(119, 22);
            chkInventory.TabIndex = 2;
            chkInventory.Text = "立即收发货";
            chkInventory.UseVisualStyleBackColor = true;
            chkInventory.CheckedChanged += chkInventory_CheckedChanged;
            // 
            // cboWarehouse
            // 
            cboWarehouse.BackColor = SystemColors.InactiveBorder;
            cboWarehouse.FlatStyle = FlatStyle.Flat;
            cboWarehouse.FormattingEnabled = true;
            cboWarehouse.Location = new Point(129, 34);
            cboWarehouse.Margin = new Padding(4, 4, 4, 4);
            cboWarehouse.Name = "cboWarehouse";
            cboWarehouse.Size = new Size(362, 26);
            cboWarehouse.TabIndex = 1;
            // 
            // lblWarehouse
            // 
            lblWarehouse.AutoSize = true;
            lblWarehouse.Location = new Point(52, 36);
            lblWarehouse.Margin = new Padding(4, 0, 4, 0);
            lblWarehouse.Name = "lblWarehouse";
            lblWarehouse.Size = new Size(53, 18);
            lblWarehouse.TabIndex = 0;
            lblWarehouse.Text = "仓库:";
            // 
            // pgTransaction
            // 
            pgTransaction.BackColor = SystemColors.Window;
            pgTransaction.Font = new Font("SimSun", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            pgTransaction.Location = new Point(4, 34);
            pgTransaction.Margin = new Padding(4, 4, 4, 4);
            pgTransaction.Name = "pgTransaction";
            pgTransaction.Size = new Size(1282, 632);
            pgTransaction.TabIndex = 9;
            pgTransaction.Text = "开单信息";
            // 
            // pgSystem
            // 
            pgSystem.BackColor = SystemColors.Window;
            pgSystem.Location = new Point(4, 34);
            pgSystem.Margin = new Padding(4, 4, 4, 4);
            pgSystem.Name = "pgSystem";
            pgSystem.Size = new Size(1282, 632);
            pgSystem.TabIndex = 3;
            pgSystem.Text = "系统信息";
            // 
            // pgPreview
            // 
            pgPreview.BackColor = SystemColors.Window;
            pgPreview.Controls.Add(WebBrowser);
            pgPreview.Location = new Point(4, 34);
            pgPreview.Margin = new Padding(4, 4, 4, 4);
            pgPreview.Name = "pgPreview";
            pgPreview.Size = new Size(1282, 632);
            pgPreview.TabIndex = 11;
            pgPreview.Text = "打印预览";
            // 
            // WebBrowser
            // 
            WebBrowser.Dock = DockStyle.Fill;
            WebBrowser.Location = new Point(0, 0);
            WebBrowser.Margin = new Padding(4, 4, 4, 4);
            WebBrowser.MinimumSize = new Size(30, 30);
            WebBrowser.Name = "WebBrowser";
            WebBrowser.Size = new Size(1282, 632);
            WebBrowser.TabIndex = 0;
            // 
            // lblCaption
            // 
            lblCaption.AutoSize = true;
            lblCaption.Font = new Font("SimSun", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblCaption.Location = new Point(9, 15);
            lblCaption.Margin = new Padding(9, 0, 9, 0);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(163, 29);
            lblCaption.TabIndex = 17;
            lblCaption.Text = "盘点调节单";
            // 
            // lblNo
            // 
            lblNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblNo.AutoSize = true;
            lblNo.Font = new Font("SimSun", 10.5F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblNo.Location = new Point(992, 22);
            lblNo.Margin = new Padding(4, 0, 4, 0);
            lblNo.Name = "lblNo";
            lblNo.Size = new Size(290, 30);
            lblNo.TabIndex = 22;
            lblNo.Text = "No.20120807-234523-1#0001\r\n";
            lblNo.UseCompatibleTextRendering = true;
            // 
            // tipInventory
            // 
            tipInventory.IsBalloon = true;
            tipInventory.Tag = "-1";
            tipInventory.ToolTipTitle = "库存分布";
            // 
            // txtCode
            // 
            txtCode.Alignment = ToolStripItemAlignment.Right;
            txtCode.BorderStyle = BorderStyle.FixedSingle;
            txtCode.Name = "txtCode";
            txtCode.Size = new Size(100, 45);
            // 
            // EntityTransactionAdjustment
            // 
            AutoScaleDimensions = new SizeF(9F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblNo);
            Controls.Add(pnlLayout);
            Controls.Add(lblCaption);
            Margin = new Padding(4, 4, 4, 4);
            Name = "EntityTransactionAdjustment";
            Size = new Size(1334, 825);
            Load += UserControl_Load;
            pnlLayout.ResumeLayout(false);
            ToolBar.ResumeLayout(false);
            ToolBar.PerformLayout();
            tabLayout.ResumeLayout(false);
            pgGeneral.ResumeLayout(false);
            pgGeneral.PerformLayout();
            pnlList.ResumeLayout(false);
            pnlList.PerformLayout();
            ToolBarForList.ResumeLayout(false);
            ToolBarForList.PerformLayout();
            ((ISupportInitialize) grdList).EndInit();
            pgPreview.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
