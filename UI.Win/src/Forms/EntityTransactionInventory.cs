/*
 * Edits one inventory receipt or delivery document inside a tabbed user control. The control
 * covers the header fields (type, warehouse, counter account), an editable grid of item lines with
 * footer totals, and a toolbar for save, approval, printing and related views. Assigning Current
 * loads the document into the grid and the side panels and then snapshots it into _Original.
 * Reading Current rebuilds the document's line list and its single counter-account element from
 * the grid. Every grid change ends in Calculate, which sums the totals, reads Current again and
 * calls UpdateUI so the buttons follow Valid and Dirty. Server work is sent as
 * Infrastructure.Context commands through Client.Global.Execute, either waiting for the result or
 * through a callback that is marshalled back with Invoke, and the grid's column and table models
 * that every grid method reads are created in the Load handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.VisualBasic;

using UI.Win.Controls.XPTable.Models;
using UI.Win.Forms.Popup;

namespace UI.Win.Forms
{
    /// <summary>
    /// The attributes keep this control out of the designer toolbox. All document state lives in
    /// _Current, _Original, _Dirty and the two counter-account strings, and the grid rows act as
    /// the working copy of the item lines until Current is read.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class EntityTransactionInventory : UserControl
    {
        /// <summary>
        /// The document being edited. The getter and setter of Current and Calculate replace or
        /// refresh it, and the handlers read its Type, Posting, Repertory and Organization when
        /// deciding what to allow and what to send to the server.
        /// </summary>
        private System.Entity.Transaction.Inventory.General _Current =null;
        /// <summary>
        /// The snapshot taken at the end of the Current setter. It stays null until the first
        /// document is assigned, and the type and combo-box handlers check for null so that events
        /// raised while loading change nothing.
        /// </summary>
        private System.Entity.Transaction.Inventory.General _Original = null;
        /// <summary>
        /// Set while a key is held in either combo box and while CellPropertyChanged writes cells
        /// back. It decides whether text changes open a drop-down and whether cell changes are
        /// recalculated, and grid MouseUp and KeyUp reset it to false.
        /// </summary>
        private bool _Editing = false;
        /// <summary>
        /// Set by grid edits, picks, pending-document imports and visibility changes, which Dirty
        /// does not compare field by field. Only the Dirty setter can put it back to false.
        /// </summary>
        private bool _Dirty = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btnClose;
        private UI.Win.Controls.TabControl.FlatTabControl tabLayout;
        private System.Windows.Forms.TabPage pgGeneral;
        private System.Windows.Forms.TabPage pgTransaction;
        private System.Windows.Forms.TabPage pgSystem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Panel pnlLayout;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripSplitButton btnSave;
        private System.Windows.Forms.ToolStripDropDownButton btnAction;
        private System.Windows.Forms.ComboBox cboChartOfAccount;
        private System.Windows.Forms.Label lblChartOfAccount;
        private System.Windows.Forms.ComboBox cboWarehouse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Panel pnlList;
        /// <summary>
        /// The grid holding the item lines. Each cell is found through its column object with
        /// IndexOf, so code stays correct if the column order changes.
        /// </summary>
        private UI.Win.Controls.XPTable.Models.Table grdList;
        private System.Windows.Forms.ToolStrip ToolBarForList;
        private System.Windows.Forms.ToolStripButton btnAddItem;
        private System.Windows.Forms.ToolStripButton btnRemoveItem;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Label lblStat;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.ToolStripMenuItem miSave;
        private System.Windows.Forms.ToolStripMenuItem miSaveAndNew;
        private System.Windows.Forms.ToolStripButton btnSaveAndPosting;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnPosting;
        private System.Windows.Forms.TabPage pgPreview;
        private System.Windows.Forms.WebBrowser WebBrowser;
        private System.Windows.Forms.ToolStripButton btnTransaction;
        private System.Windows.Forms.ToolStripMenuItem mnuLog;
        private System.Windows.Forms.ToolStripMenuItem mnuReference;
        private System.Windows.Forms.ToolTip tipInventory;
        private System.Windows.Forms.ToolStripButton btnPrompt;
        private System.Windows.Forms.ToolStripMenuItem mnuVisibility;
        /// <summary>
        /// A code box in the list toolbar. Pressing Enter sends the typed item ID for picking, and
        /// the box widens while it has the mouse or the focus.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox txtCode;

        /// <summary>
        /// Raised with the returned context after a successful Save or Posting, so the host can
        /// refresh what it shows.
        /// </summary>
        public event Client.Interface.ExecuteEventHandler Execute;

        /// <summary>
        /// The side panels are created once with the control and attached to their tab pages only
        /// when they are needed, so they can be given the current document again each time.
        /// </summary>
        private Panels.pnlEntity _pgEntity = new UI.Win.Forms.Panels.pnlEntity();
        private Panels.pnlTransaction _pgEntityTransaction = new UI.Win.Forms.Panels.pnlTransaction();
        private Panels.pnlReference _pgReference = new UI.Win.Forms.Panels.pnlReference();
        private Panels.pnlWorklog _pgWorklog = new UI.Win.Forms.Panels.pnlWorklog();
        /// <summary>
        /// These tab pages are not part of the designer layout. The related-actions menu adds each
        /// one to tabLayout the first time it is chosen.
        /// </summary>
        TabPage pgReference = new TabPage();
        TabPage pgWorklog = new TabPage();
        private Panels.pnlVisibility _pgVisibility = new UI.Win.Forms.Panels.pnlVisibility();
        TabPage pgVisibility = new TabPage();

        /// <summary>
        /// The column objects of the grid. The method-local integers with the same names hold their
        /// positions, which are looked up again on every call.
        /// </summary>
        private UI.Win.Controls.XPTable.Models.NumberColumn COL_ROWNO = new UI.Win.Controls.XPTable.Models.NumberColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_ID = new UI.Win.Controls.XPTable.Models.TextColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_REFERENCE = new UI.Win.Controls.XPTable.Models.TextColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_DC = new UI.Win.Controls.XPTable.Models.TextColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_ITEM = new UI.Win.Controls.XPTable.Models.TextColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_DESCRIPTION = new UI.Win.Controls.XPTable.Models.TextColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_SPEC = new UI.Win.Controls.XPTable.Models.TextColumn();
        private UI.Win.Controls.XPTable.Models.NumberColumn COL_QUANTITY = new UI.Win.Controls.XPTable.Models.NumberColumn();
        private UI.Win.Controls.XPTable.Models.NumberColumn COL_PRICE = new UI.Win.Controls.XPTable.Models.NumberColumn();
        private UI.Win.Controls.XPTable.Models.NumberColumn COL_AMOUNT = new UI.Win.Controls.XPTable.Models.NumberColumn();
        private UI.Win.Controls.XPTable.Models.TextColumn COL_PN = new UI.Win.Controls.XPTable.Models.TextColumn();

        /// <summary>
        /// The id and name of the counter account. They come from the first element of a loaded
        /// document or from the account selector, and the Current getter turns them into the
        /// document's single element row.
        /// </summary>
        private string m_strChartOfAccount = string.Empty;
        private string m_strChartOfAccountName = string.Empty;

        /// <summary>
        /// Only the designer controls are built here. Event wiring, column setup and the table
        /// model are done in UserControl_Load.
        /// </summary>
        public EntityTransactionInventory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Recomputes the caption, toolbar visibility, enabled states and number label from
        /// _Current.Posting, its Dirty state, Type, SN, Valid and Dirty. It runs after almost every
        /// change, so it must not depend on anything it sets itself, apart from the save button
        /// state it copies.
        /// </summary>
        private void UpdateUI()
        {
            // Valid must stay first. On the first assignment _Original is still null, Valid
            // returns false, and the && short-circuit keeps Dirty from dereferencing _Original.
            this.btnSave.Enabled = Valid && this.Dirty;
            // Save-and-approve follows the save button, so it is enabled only for a valid document
            // that has changes.
            this.btnSaveAndPosting.Enabled = this.btnSave.Enabled;

            // A posted document shows Print in place of Save. An unposted one shows Save and hides
            // Print.
            this.btnSave.Visible = !_Current.Posting;
            this.btnPrint.Visible = _Current.Posting;

            // The caption is reset to its base text on every call, so the view, new and edit
            // prefixes below never pile up.
            this.lblCaption.Text = "收发货单";
            // Both buttons are made visible first, and only the branch for a never-saved document
            // hides them again.
            this.btnAction.Visible = true;
            this.btnPosting.Visible = true;
            if (_Current.Posting) //已审核
            {
                this.lblCaption.Text = "查看 - " + this.lblCaption.Text;

                // For a posted document the approval button shows only its revoke text. The
                // unposted branch restores the image, text and style each time.
                this.btnPosting.Text = "反审核";
                this.btnPosting.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            else //未审核
            {
                // Dirty == -1 marks a document never saved. It has no related actions and cannot
                // be approved before its first save.
                if (_Current.Dirty == System.Entity.Dirty.New) //新建
                {
                    this.lblCaption.Text = "新建 - " + this.lblCaption.Text;

                    this.btnAction.Visible = false;
                    this.btnPosting.Visible = false;
                }
                else //编辑中
                {
                    this.lblCaption.Text = "编辑 - " + this.lblCaption.Text;
                }

                this.btnPosting.Text = "审核";
                this.btnPosting.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this.btnPosting.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            }

            // Header fields are locked once the document is posted, and they are unlocked again
            // when approval is revoked and UpdateUI runs.
            cboType.Enabled = !_Current.Posting;
            cboWarehouse.Enabled = !_Current.Posting;
            cboChartOfAccount.Enabled = !_Current.Posting;

            // The line toolbar buttons follow the same posted rule. RemoveSelection also checks
            // Posting itself, so the Delete key cannot remove lines either.
            btnAddItem.Enabled = !_Current.Posting;
            btnTransaction.Enabled = !_Current.Posting;
            btnRemoveItem.Enabled = !_Current.Posting;

            // Disabling every column stops cell editing in a posted document. The per-cell rules
            // in grdList_BeginEditing apply only while the columns are enabled.
            COL_ROWNO.Enabled = !_Current.Posting;
            COL_ID.Enabled = !_Current.Posting;
            COL_REFERENCE.Enabled = !_Current.Posting;
            COL_DC.Enabled = !_Current.Posting;
            COL_ITEM.Enabled = !_Current.Posting;
            COL_DESCRIPTION.Enabled = !_Current.Posting;
            COL_SPEC.Enabled = !_Current.Posting;
            COL_QUANTITY.Enabled = !_Current.Posting;
            COL_PRICE.Enabled = !_Current.Posting;
            COL_AMOUNT.Enabled = !_Current.Posting;
            COL_PN.Enabled = !_Current.Posting;

            // Save-and-approve is hidden once the document is posted, alongside the save button
            // hidden above.
            btnSaveAndPosting.Visible = !_Current.Posting;
            // The tooltip copies the text chosen above, so it reads the approve or revoke text to
            // match the state.
            btnPosting.ToolTipText = btnPosting.Text;

            // Type 0 takes lines only from pending documents, so the item button is hidden and the
            // pending-document button shown. Types 1 and -1 do the reverse.
            this.btnAddItem.Visible = _Current.Type != 0;
            // The pending-document button is hidden first and shown again only by the Type 0 check
            // below, so any other type leaves it hidden.
            this.btnTransaction.Visible = false;
            if (_Current.Type == 1)
            {
                // The add button's text names the direction of the lines it will add. PickComplete
                // stamps each new line's DC with the same Type.
                this.btnAddItem.Text = "收货";
            }
            if (_Current.Type == -1)
            {
                this.btnAddItem.Text = "发货";
            }
            if (_Current.Type == 0)
            {
                btnTransaction.Visible = true;
            }

            // The counter-account picker and its label are shown only for types 1 and -1, the same
            // types that Valid requires an account for.
            cboChartOfAccount.Visible = _Current.Type != 0;
            lblChartOfAccount.Visible = cboChartOfAccount.Visible;

            // The number label is rebuilt from NO on every call. The designer's placeholder text
            // is therefore never shown once a document is assigned.
            this.lblNo.Text = "No." + _Current.NO;
            // SN is padded with "000#": 7 shows as 0007, while 12345 keeps all five digits.
            if (_Current.SN > 0)
            {
                this.lblNo.Text = this.lblNo.Text + "#" + _Current.SN.ToString("000#");
            }
            // The total labels size themselves to their text, which Calculate has just changed, so
            // they are aligned again under their columns.
            this.AdjustFooter();
        }

        #region _pgEntityTransaction_AutoValidateChanged _pgEntity_AutoValidateChanged

        /// <summary>
        /// Validation changes on the transaction panel only refresh the buttons. Whether anything
        /// is dirty is still decided by comparing the panel's fields with _Original in Dirty.
        /// </summary>
        private void _pgEntityTransaction_AutoValidateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }
        /// <summary>
        /// Same as the transaction panel handler, for the system-information panel.
        /// </summary>
        private void _pgEntity_AutoValidateChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }
        #endregion

        /// <summary>
        /// Reading this property rebuilds the document from the grid and returns _Current itself.
        /// Assigning it loads a document into every part of the form and takes the snapshot used by
        /// Dirty.
        /// </summary>
        public System.Entity.Transaction.Inventory.General Current
        {
            get
            {
                // Column positions are resolved from the column objects. The local integers shadow
                // the fields of the same name for the rest of the getter.
                UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
                int COL_ROWNO = cols.IndexOf(this.COL_ROWNO);
                int COL_ID = cols.IndexOf(this.COL_ID);
                int COL_REFERENCE = cols.IndexOf(this.COL_REFERENCE);
                int COL_DC = cols.IndexOf(this.COL_DC);
                int COL_ITEM = cols.IndexOf(this.COL_ITEM);
                int COL_DESCRIPTION = cols.IndexOf(this.COL_DESCRIPTION);
                int COL_SPEC = cols.IndexOf(this.COL_SPEC);
                int COL_QUANTITY = cols.IndexOf(this.COL_QUANTITY);
                int COL_PRICE = cols.IndexOf(this.COL_PRICE);
                int COL_AMOUNT = cols.IndexOf(this.COL_AMOUNT);
                int COL_PN = cols.IndexOf(this.COL_PN);

                // Conversion.Val reads the leading number of the text, so "25" gives 25 and
                // non-numeric text gives 0.
                _Current.RowsPerPage = (int)Conversion.Val(Client.Global.Profile.Transaction.RowsPerPage.Value.ToString());

                // List is rebuilt from scratch on every read. Grid rows are the only source of
                // item lines, and rows failing CheckRow are left out of the entity while staying
                // in the grid.
                _Current.List.Clear();
                // Every grid row is visited in display order. Each row that passes CheckRow
                // becomes one new line, and the grid rows themselves are not changed.
                foreach (UI.Win.Controls.XPTable.Models.Row dr in grdList.TableModel.Rows)
                {
                    if (CheckRow(dr))
                    {
                        System.Entity.Transaction.Inventory.General.InventoryRow inventory;
                        inventory = new System.Entity.Transaction.Inventory.General.InventoryRow();
                        // Each line points back to the document through its ID. Line IDs come from
                        // the hidden ID cell, so they keep their values from one read to the next.
                        inventory.Transaction = _Current.ID;
                        // Number columns are read from Data through Conversion.Val, which accepts
                        // the boxed value and returns a Double that is then cast. Text columns are
                        // read from Text.
                        inventory.RowNo = (int)Conversion.Val(dr.Cells[COL_ROWNO].Data);
                        inventory.ID = dr.Cells[COL_ID].Text.ToString();
                        inventory.Reference = dr.Cells[COL_REFERENCE].Text;
                        inventory.DC = (int)Conversion.Val(dr.Cells[COL_DC].Data);
                        inventory.Item = dr.Cells[COL_ITEM].Text.ToString();
                        inventory.Explanation = dr.Cells[COL_DESCRIPTION].Text;
                        inventory.Spec = dr.Cells[COL_SPEC].Text;
                        // Quantity, price and amount come from Data, which AddRow and the edit
                        // handler fill with decimals rounded to two places.
                        inventory.Quantity = (decimal)Conversion.Val(dr.Cells[COL_QUANTITY].Data);
                        inventory.Price = (decimal)Conversion.Val(dr.Cells[COL_PRICE].Data);
                        inventory.Amount = (decimal)Conversion.Val(dr.Cells[COL_AMOUNT].Data);
                        inventory.PN = dr.Cells[COL_PN].Text.ToString();
                        _Current.List.Add(inventory);
                    }
                }

                // With a counter account chosen, ElementList is replaced by exactly one element.
                // Its DC equals Type and it carries the signed document total. Example: receipts
                // of 100 and deliveries of 30 give Amount 70.
                if (!string.IsNullOrEmpty(m_strChartOfAccount))
                {
                    // A new GUID is made on every read of Current, so the single element row gets
                    // a different ID each time the getter runs.
                    System.Entity.Transaction.General.ElementRow element = new System.Entity.Transaction.General.ElementRow();
                    element.ID = Infrastructure.Utility.NewGUID();
                    element.Transaction = _Current.ID;
                    element.Element = m_strChartOfAccount;
                    element.ElementName = m_strChartOfAccountName;
                    // The element's DC comes from the document type. A type 1 document therefore
                    // writes DC 1 and a type -1 document writes DC -1.
                    element.DC = _Current.Type;
                    // Amount is the value Calculate last summed into _Current. The getter does not
                    // add up the lines again.
                    element.Amount = _Current.Amount;
                    element.RowNo = 1;
                    element.Mem = string.Empty;
                    element.Currency = string.Empty;
                    element.CurrencyName = string.Empty;
                    // The element is always written in the base currency: empty currency fields
                    // and an exchange rate of 1.
                    element.ExchangeRate = 1;

                    _Current.ElementList.Clear();
                    _Current.ElementList.Add(element);
                }

                // A document with an empty Name is given the form's base caption as its name, and
                // that name is then compared in Dirty.
                if (string.IsNullOrEmpty(_Current.Name))
                {
                    _Current.Name = "收发货单";
                }

                // The same object held in _Current is returned, not a copy. Callers that change it
                // change the document being edited.
                return _Current;
            }
            set
            {
                // The new document replaces _Current before anything else, so the handlers raised
                // by the steps below already see it.
                _Current = value;

                // The system panel is moved onto its tab page and given the document each time a
                // document is assigned.
                _pgEntity.Parent = this.pgSystem;
                _pgEntity.Dock = DockStyle.Fill;
                _pgEntity.EntityData = _Current;
                _pgEntity.AutoValidateChanged += new EventHandler(_pgEntity_AutoValidateChanged);

                // The transaction panel is handled the same way, and its validation changes also
                // lead back to UpdateUI.
                _pgEntityTransaction.Parent = this.pgTransaction;
                _pgEntityTransaction.Dock = DockStyle.Fill;
                _pgEntityTransaction.TransactionData = _Current;
                _pgEntityTransaction.AutoValidateChanged += new EventHandler(_pgEntityTransaction_AutoValidateChanged);

                // Removing before adding keeps exactly one subscription however many times a
                // document is assigned.
                _pgVisibility.AutoValidateChanged -= new EventHandler(_pgVisibility_AutoValidateChanged);
                _pgVisibility.AutoValidateChanged += new EventHandler(_pgVisibility_AutoValidateChanged);

                // cboType index to Type: 0 to 0 (business-document receipt/delivery), 1 to 1
                // (other receipt), 2 to -1 (other delivery). cboType_SelectedIndexChanged applies
                // the reverse mapping.
                if (_Current.Type == -1)
                {
                    // Setting SelectedIndex can raise cboType_SelectedIndexChanged. On the first
                    // assignment that handler returns early because _Original is still null, so it
                    // neither rewrites Type nor clears rows.
                    cboType.SelectedIndex = 2;
                }
                else
                {
                    // Types 0 and 1 equal their list index, so they are assigned directly.
                    cboType.SelectedIndex = _Current.Type;
                }

                // On later assignments _Original is already set, so this text change reaches
                // cboWarehouse_TextChanged. An empty name there makes the handler set Repertory to
                // the default id.
                cboWarehouse.Text = _Current.RepertoryName;

                // The grid is rebuilt from the entity here whatever the type-change handler did
                // above, so rows always match the assigned document.
                grdList.TableModel.Rows.Clear();
                // Rows are rebuilt from the document's List in stored order. AddRow copies RowNo
                // as stored, without renumbering.
                foreach (System.Entity.Transaction.Inventory.General.InventoryRow row in _Current.List)
                {
                    this.AddRow(row);
                }
                // Calculate sums the totals and reads Current, which rebuilds List from the new
                // rows. It runs before the account fields below are loaded, and it runs while
                // _Original is still the previous snapshot or null.
                this.Calculate();

                // Only the first element is read. A document with no elements leaves the account
                // fields and the Tag as they were before this assignment.
                if (_Current.ElementList.Count > 0)
                {
                    // Tag keeps the loaded account id so Dirty can detect a different pick later.
                    cboChartOfAccount.Tag = _Current.ElementList[0].Element;
                    cboChartOfAccount.Text = _Current.ElementList[0].ElementName;
                    m_strChartOfAccount = cboChartOfAccount.Tag.ToString();
                    m_strChartOfAccountName = cboChartOfAccount.Text;
                }

                // The snapshot is taken last, after the grid, totals and counter account are
                // loaded. Dirty compares against it, so a freshly loaded document starts out not
                // dirty.
                _Original = (System.Entity.Transaction.Inventory.General)(_Current.Copy());
            }
        }

        /// <summary>
        /// Visibility edits cannot be seen by Dirty's field comparison, so they set _Dirty directly
        /// before the buttons are refreshed.
        /// </summary>
        private void _pgVisibility_AutoValidateChanged(object sender, EventArgs e)
        {
            _Dirty = true;

            UpdateUI();
        }

        /// <summary>
        /// Builds one grid row from one line, with one cell per column in column order, and appends
        /// it. The document is not touched, so callers run Calculate afterwards.
        /// </summary>
        private void AddRow(System.Entity.Transaction.Inventory.General.InventoryRow r)
        {
            UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
            int COL_ROWNO = cols.IndexOf(this.COL_ROWNO);
            int COL_ID = cols.IndexOf(this.COL_ID);
            int COL_REFERENCE = cols.IndexOf(this.COL_REFERENCE);
            int COL_DC = cols.IndexOf(this.COL_DC);
            int COL_ITEM = cols.IndexOf(this.COL_ITEM);
            int COL_DESCRIPTION = cols.IndexOf(this.COL_DESCRIPTION);
            int COL_SPEC = cols.IndexOf(this.COL_SPEC);
            int COL_QUANTITY = cols.IndexOf(this.COL_QUANTITY);
            int COL_PRICE = cols.IndexOf(this.COL_PRICE);
            int COL_AMOUNT = cols.IndexOf(this.COL_AMOUNT);
            int COL_PN = cols.IndexOf(this.COL_PN);

            UI.Win.Controls.XPTable.Models.Row row = new UI.Win.Controls.XPTable.Models.Row();
            // One cell is created for every column, hidden ones included, so any position found
            // with IndexOf exists in every row.
            for (int i = 0; i < cols.Count; i++)
            {
                Cell cell = new UI.Win.Controls.XPTable.Models.Cell();

                // Row number, product and direction cells are shaded because these columns are not
                // editable.
                if (i == COL_ROWNO || i == COL_DESCRIPTION || i == COL_DC)
                {
                    cell.CellStyle = new UI.Win.Controls.XPTable.Models.CellStyle();
                    cell.CellStyle.BackColor = SystemColors.InactiveBorder;
                }
                if (i == COL_ROWNO)
                {
                    // Number columns store their value in Data and text columns in Text. The
                    // Current getter and CheckRow read them back the same way.
                    cell.Data = r.RowNo;
                }
                if (i == COL_ID)
                {
                    cell.Text = r.ID;
                }
                if (i == COL_REFERENCE)
                {
                    cell.Text = r.Reference;
                }
                if (i == COL_DC)
                {
                    // DC keeps its numeric value in Data. Calculate and grdList_BeginEditing read
                    // the value from there, and the shown text is only a label.
                    cell.Data = r.DC;
                    // DC values other than 1 and -1 keep their number in Data but show no text.
                    if (r.DC == 1)
                    {
                        cell.Text = "收";
                    }
                    if (r.DC == -1)
                    {
                        cell.Text = "发";
                    }
                }
                if (i == COL_ITEM)
                {
                    cell.Text = r.Item;
                }
                if (i == COL_DESCRIPTION)
                {
                    cell.Text = r.Explanation;
                }
                if (i == COL_SPEC)
                {
                    cell.Text = r.Spec;
                }
                if (i == COL_QUANTITY)
                {
                    // Quantity, price and amount are stored as decimals. The decimal casts in
                    // CheckRow, Calculate and grdList_CellPropertyChanged depend on this.
                    cell.Data = r.Quantity;
                }
                if (i == COL_PRICE)
                {
                    cell.Data = r.Price;
                }
                if (i == COL_AMOUNT)
                {
                    cell.Data = r.Amount;
                }
                if (i == COL_PN)
                {
                    cell.Text = r.PN;
                }
                row.Cells.Add(cell);
            }
            // New rows always go to the end of the grid, after any rows already present.
            grdList.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Decides which grid rows the Current getter turns into document lines. Rows it rejects
        /// stay in the grid but are left out of List.
        /// </summary>
        private bool CheckRow(UI.Win.Controls.XPTable.Models.Row row)
        {
            UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
            int COL_QUANTITY = cols.IndexOf(this.COL_QUANTITY);
            int COL_AMOUNT = cols.IndexOf(this.COL_AMOUNT);

            // A line is kept if either quantity or amount is non-zero. Quantity 0 with amount 5 is
            // kept; quantity 0 with amount 0 is dropped. The casts rely on AddRow and the edit
            // handler storing decimals in these cells.
            if ((decimal)row.Cells[COL_QUANTITY].Data != 0 ||
                (decimal)row.Cells[COL_AMOUNT].Data != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when a document is loaded and the snapshot exists, a warehouse is set, List
        /// holds at least one line and, for types 1 and -1, both parts of the counter account are
        /// filled.
        /// </summary>
        private bool Valid
        {
            get
            {
                //基本校验
                if (_Original == null || _Current == null)
                {
                    return false;
                }
                // An empty warehouse id fails validation. Clearing the warehouse box sets the
                // default id instead of an empty one, so that case passes this check.
                if (string.IsNullOrEmpty(_Current.Repertory))
                {
                    return false;
                }
                // List counts the lines as of the last read of Current. A grid where every row has
                // zero quantity and zero amount therefore counts as empty here.
                if (_Current.List.Count == 0)
                {
                    return false;
                }
                // Only types 1 and -1 require a counter account, and then both its id and its name
                // must be present.
                if (_Current.Type != 0) //非收发货单时，需要设置对方科目
                {
                    if (string.IsNullOrEmpty(m_strChartOfAccount))
                    {
                        return false;
                    }
                    if (string.IsNullOrEmpty(m_strChartOfAccountName))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Reports a change when _Dirty is set or when any compared header field differs from the
        /// snapshot. Line changes are detected only through _Dirty.
        /// </summary>
        public bool Dirty
        {
            get
            {
                // Grid edits are not compared field by field. They set _Dirty instead, so anything
                // that changes lines must set it.
                if (_Dirty)
                {
                    return true;
                }
                // Name is checked early because the getter of Current can fill in a default name
                // when it was empty.
                if (_Current.Name != _Original.Name)
                {
                    return true;
                }
                // A warehouse picked in the selector changes Repertory, so it is seen here without
                // setting _Dirty.
                if (_Current.Repertory != _Original.Repertory)
                {
                    return true;
                }
                // cboChartOfAccount.Tag is set only when a document is assigned. Choosing another
                // account in the selector changes only m_strChartOfAccount, and that difference is
                // what marks the form dirty.
                if (m_strChartOfAccount != (cboChartOfAccount.Tag == null ? string.Empty : cboChartOfAccount.Tag.ToString()))
                {
                    return true;
                }
                
                // The remaining header fields are compared one by one with the snapshot, and the
                // first difference found returns true.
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
                // The entity's own Dirty state, such as New, is compared too, so a change in that
                // state counts as an edit.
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
            // Setting false clears only the line-change flag. Header fields that still differ from
            // the snapshot keep Dirty returning true.
            set
            {
                _Dirty = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// A write-only switch for the host. The next UpdateUI copies the save button's state over
        /// it again.
        /// </summary>
        public bool SaveAndPosting
        {
            set
            {
                this.btnSaveAndPosting.Enabled = value;
            }
        }

        /// <summary>
        /// Wires every event, sets up the selectors and the grid columns, and creates the empty
        /// table model. The Current setter and the grid methods rely on all of this having run.
        /// </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            // Resizing the control realigns the total labels under their columns.
            this.SizeChanged += new EventHandler(UserControl_SizeChanged);

            // A height of 1 leaves the native list practically empty, so opening the box in effect
            // shows only the popup selector opened from the Click handler.
            this.cboWarehouse.DropDownHeight = 1;
            // The warehouse box opens the popup selector when it is clicked while its drop-down is
            // open. Typing only opens the nearly empty native list through the text-change
            // handler.
            this.cboWarehouse.Click += new EventHandler(cboWarehouse_Click);
            this.cboWarehouse.DropDown += new EventHandler(cboWarehouse_DropDown);
            this.cboWarehouse.KeyDown += new KeyEventHandler(cboWarehouse_KeyDown);
            this.cboWarehouse.KeyUp += new KeyEventHandler(cboWarehouse_KeyUp);
            this.cboWarehouse.TextChanged += new EventHandler(cboWarehouse_TextChanged);
            // The counter-account box is wired the same way as the warehouse box, with its own
            // selector.
            this.cboChartOfAccount.DropDownHeight = 1;
            this.cboChartOfAccount.Click += new EventHandler(cboChartOfAccount_Click);
            this.cboChartOfAccount.DropDown += new EventHandler(cboChartOfAccount_DropDown);
            this.cboChartOfAccount.KeyDown += new KeyEventHandler(cboChartOfAccount_KeyDown);
            this.cboChartOfAccount.KeyUp += new KeyEventHandler(cboChartOfAccount_KeyUp);
            this.cboChartOfAccount.TextChanged += new EventHandler(cboChartOfAccount_TextChanged);
            this.btnAddItem.Click += new EventHandler(btnAddItem_Click);
            this.btnRemoveItem.Click += new EventHandler(btnRemoveItem_Click);
            this.btnTransaction.Click += new EventHandler(btnTransaction_Click);
            // The stock-prompt toggle gets its image here. It starts checked in the designer, so
            // prompts are on by default.
            this.btnPrompt.Image = IconResources.GetBitmapMisc(IconResources.Icons.Balloon);
            
            // Grid handlers cover editing, totals, stock prompts, drag and drop of items, and the
            // _Editing resets on MouseUp and KeyUp.
            this.grdList.KeyDown += new KeyEventHandler(this.grdList_KeyDown);
            this.grdList.CellClick += new UI.Win.Controls.XPTable.Events.CellMouseEventHandler(grdList_CellClick);
            this.grdList.CellMouseEnter += new UI.Win.Controls.XPTable.Events.CellMouseEventHandler(grdList_CellMouseEnter);
            this.grdList.CellPropertyChanged += new UI.Win.Controls.XPTable.Events.CellEventHandler(grdList_CellPropertyChanged);
            this.grdList.ColumnPropertyChanged += new UI.Win.Controls.XPTable.Events.ColumnEventHandler(grdList_ColumnPropertyChanged);
            this.grdList.SelectionChanged += new UI.Win.Controls.XPTable.Events.SelectionEventHandler(grdList_SelectionChanged);
            this.grdList.MouseMove += new MouseEventHandler(grdList_MouseMove);
            this.grdList.BeginEditing += new UI.Win.Controls.XPTable.Events.CellEditEventHandler(grdList_BeginEditing);
            this.grdList.DragOver += new DragEventHandler(grdList_DragOver);
            this.grdList.DragDrop += new DragEventHandler(grdList_DragDrop);
            this.grdList.MouseUp += new MouseEventHandler(grdList_MouseUp);
            this.grdList.KeyUp += new KeyEventHandler(grdList_KeyUp);

            #region grdList init
            // Selection works like a list view with whole, multiple rows, and RemoveSelection
            // deletes every selected row at once.
            this.grdList.SelectionStyle = UI.Win.Controls.XPTable.Models.SelectionStyle.ListView;
            this.grdList.FullRowSelect = true;
            this.grdList.MultiSelect = true;
            this.grdList.HeaderRenderer = new UI.Win.Controls.XPTable.Renderers.FlatHeaderRenderer();
            this.grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            // Return starts editing a cell. grdList_CellClick and grdList_KeyDown also call
            // EditCell directly, so a click or most keys open the editor too.
            this.grdList.EditStartAction = UI.Win.Controls.XPTable.Editors.EditStartAction.CustomKey;
            this.grdList.CustomEditKey = Keys.Return;
            this.grdList.SelectionBackColor = SystemColors.Info;
            this.grdList.SelectionForeColor = SystemColors.HotTrack;
            // The column setup is wrapped in BeginUpdate and EndUpdate so the grid redraws once,
            // after all columns are set.
            this.grdList.BeginUpdate();
            this.COL_ROWNO.Text = "行号";
            this.COL_ROWNO.Width = 20;
            this.COL_ROWNO.Sortable = false;
            this.COL_ROWNO.Editable = false;

            // The ID, Reference and Item columns are hidden but still hold the data the Current
            // getter and grdList_BeginEditing read.
            this.COL_ID.Visible = false;
            this.COL_ID.Text = "行标识";
            this.COL_ID.Sortable = false;
            this.COL_ID.Editable = false;

            this.COL_REFERENCE.Visible = false;
            this.COL_REFERENCE.Text = "引用标识";
            this.COL_REFERENCE.Sortable = false;
            this.COL_REFERENCE.Editable = false;

            this.COL_ITEM.Visible = false;
            this.COL_ITEM.Text = "产品标识";
            this.COL_ITEM.Sortable = false;
            this.COL_ITEM.Editable = false;

            this.COL_DESCRIPTION.Text = "产品";
            this.COL_DESCRIPTION.Width = 200;
            this.COL_DESCRIPTION.Sortable = false;
            this.COL_DESCRIPTION.Editable = false;

            // The spec column is hidden. It is not marked read-only, so it keeps the column
            // default for editing.
            this.COL_SPEC.Text = "型号规格";
            this.COL_SPEC.Width = 200;
            this.COL_SPEC.Sortable = false;
            this.COL_SPEC.Visible = false;

            this.COL_DC.Text = "收/发";
            this.COL_DC.Sortable = false;
            this.COL_DC.Editable = false;
            this.COL_DC.Width = 40;

            this.COL_QUANTITY.Text = "数量";
            this.COL_QUANTITY.Width = 55;
            this.COL_QUANTITY.Alignment = UI.Win.Controls.XPTable.Models.ColumnAlignment.Right;
            this.COL_QUANTITY.Sortable = false;
            // Number columns get the largest decimal limit, so the editor sets no upper bound of
            // its own.
            this.COL_QUANTITY.Maximum = decimal.MaxValue;

            this.COL_PRICE.Text = "单价";
            this.COL_PRICE.Alignment = UI.Win.Controls.XPTable.Models.ColumnAlignment.Right;
            this.COL_PRICE.Sortable = false;
            this.COL_PRICE.Maximum = decimal.MaxValue;

            this.COL_AMOUNT.Text = "金额";
            this.COL_AMOUNT.Alignment = UI.Win.Controls.XPTable.Models.ColumnAlignment.Right;
            this.COL_AMOUNT.Sortable = false;
            this.COL_AMOUNT.Maximum = decimal.MaxValue;

            this.COL_PN.Text = "批号";
            this.COL_PN.Sortable = false;
            this.COL_PN.Width = 110;

            // A new column model replaces any earlier one, and the AddRange below fixes the cell
            // order AddRow creates.
            this.grdList.ColumnModel = new UI.Win.Controls.XPTable.Models.ColumnModel();
            // Cells are created in this column order. All other code looks up each column with
            // IndexOf, so reordering columns here is enough.
            this.grdList.ColumnModel.Columns.AddRange(new UI.Win.Controls.XPTable.Models.Column[] {
                this.COL_ROWNO,
                this.COL_ID,
                this.COL_REFERENCE,
                this.COL_ITEM,
                this.COL_DESCRIPTION,
				this.COL_SPEC,
                this.COL_DC,
                this.COL_QUANTITY,
				this.COL_PRICE,
				this.COL_AMOUNT,
				this.COL_PN});
            // The table model starts empty. Rows arrive through the Current setter, picks and
            // pending-document imports.
            this.grdList.TableModel = new UI.Win.Controls.XPTable.Models.TableModel();

            this.grdList.EndUpdate();
            #endregion

            // Toolbar icons come from the shared icon resources and replace the images set by the
            // designer.
            this.btnAction.Image = IconResources.GetBitmapCommon(IconResources.Icons.Action);
            this.btnPrint.Image = IconResources.GetBitmapCommon(IconResources.Icons.Print);
            this.btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            this.btnPosting.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            this.btnAddItem.Image = IconResources.GetBitmapMisc(IconResources.Icons.AddItem);
            this.btnRemoveItem.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);

            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnSaveAndPosting.DisplayStyle = ToolStripItemDisplayStyle.Text;

            // Hovering over the save button opens its menu of save-without-closing and
            // save-and-new.
            this.btnSave.MouseHover += new EventHandler(btnSave_MouseHover);
            this.btnSave.ButtonClick += new EventHandler(btnSave_ButtonClick);
            this.miSave.Click += new EventHandler(miSave_Click);
            this.miSaveAndNew.Click += new EventHandler(miSaveAndNew_Click);
            this.btnClose.Click += new EventHandler(btnClose_Click);
            // The type handler is attached here, so only SelectedIndex changes made after Load
            // reach cboType_SelectedIndexChanged.
            this.cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
            this.btnPosting.Click += new EventHandler(btnPosting_Click);
            this.btnSaveAndPosting.Click += new EventHandler(btnSaveAndPosting_Click);
            this.btnPrint.Click += new EventHandler(btnPrint_Click);
            this.btnPrompt.CheckedChanged += new EventHandler(btnPrompt_CheckedChanged);

            // Print and preview both navigate the browser to the temporary XML file. The work that
            // follows is decided here once that file has finished loading.
            this.WebBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(delegate(Object Sender, WebBrowserDocumentCompletedEventArgs E)
            {
                // Tag decides what follows loading. "Print" opens the print dialog, "Preview"
                // switches to the preview tab and opens print preview, and null only displays the
                // document.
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
            // Switching tabs builds the preview file or attaches the matching side panel to the
            // document.
            this.tabLayout.Selected += new TabControlEventHandler(tabLayout_Selected);
            // Disposal removes the temporary file written for preview and print.
            this.Disposed += new EventHandler(UserControl_Disposed);

            this.mnuReference.Click += new EventHandler(mnuReference_Click);
            this.mnuLog.Click += new EventHandler(mnuLog_Click);
            this.mnuVisibility.Click += new EventHandler(mnuVisibility_Click);

            // The code box widens on hover or focus and shrinks on leave, and Enter submits the
            // typed code.
            this.txtCode.MouseEnter += new EventHandler(txtCode_MouseEnter);
            this.txtCode.MouseLeave += new EventHandler(txtCode_MouseLeave);
            this.txtCode.GotFocus += new EventHandler(txtCode_GotFocus);
            this.txtCode.KeyPress += new KeyPressEventHandler(txtCode_KeyPress);
        }

        /// <summary>
        /// Enter with text sends a PickEntity request for the typed item ID through the callback
        /// form of Execute. PickComplete then adds the line when the reply arrives.
        /// </summary>
        private void txtCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && !string.IsNullOrEmpty(this.txtCode.Text))
            {
                Infrastructure.Context context = new Infrastructure.Context();
                System.Entity.Item.General item = new System.Entity.Item.General();
                // Surrounding spaces are trimmed from the typed code before it is sent as the item
                // ID.
                item.ID = this.txtCode.Text.Trim();
                context.User = Client.Global.Context.User;
                context.Database = Client.Global.Context.Database;
                context.Client = Client.Global.Context.Client;
                context.Command = Infrastructure.CommandType.PickEntity;
                context.Entity = item;
                // The warehouse and organization are sent the same way as in the other PickEntity
                // calls of this control, with Value, Parameter and the "Inventory" tag.
                context.Value = _Current.Repertory;
                context.Parameter = _Current.Organization;
                context.Tag = "Inventory";
                Client.Global.Execute(context, new Infrastructure.ExecutedDelegate(PickComplete));

                // The box is cleared straight away. The pick runs through the callback and adds
                // the line later, so typing can continue.
                this.txtCode.Text = string.Empty;
            }
        }

        /// <summary>
        /// Focusing the box widens it. It shrinks again only on mouse leave, and only while it is
        /// not focused.
        /// </summary>
        private void txtCode_GotFocus(object sender, EventArgs e)
        {
            AdjustCodeLength(true);
        }

        /// <summary>
        /// Hovering also gives the box focus. The MouseLeave that follows therefore usually finds
        /// it focused and leaves it wide.
        /// </summary>
        private void txtCode_MouseEnter(object sender, EventArgs e)
        {
            AdjustCodeLength(true);
            txtCode.Focus();
        }
        private void txtCode_MouseLeave(object sender, EventArgs e)
        {
            AdjustCodeLength(false);
        }

        /// <summary>
        /// Switches the code box between the widths 100 and 200 and keeps its height.
        /// </summary>
        private void AdjustCodeLength(bool expanded)
        {
            if (expanded)
            {
                // The box grows only when it is narrower than 200. A box already wider is left as
                // it is.
                if (txtCode.Size.Width < 200)
                {
                    txtCode.Size = new Size(200, txtCode.Size.Height);
                }
            }
            else
            {
                // The box shrinks only from the expanded width of 200 and only when it is not
                // focused, so it stays wide while in use.
                if (txtCode.Size.Width == 200 && !txtCode.Focused)
                {
                    txtCode.Size = new Size(100, txtCode.Size.Height);
                }
            }
        }

        /// <summary>
        /// The visibility page is added on first use and then selected. tabLayout_Selected then
        /// attaches the panel to the document.
        /// </summary>
        private void mnuVisibility_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgVisibility))
            {
                tabLayout.TabPages.Add(pgVisibility);
            }
            this.pgVisibility.BackColor = SystemColors.Window;
            this.pgVisibility.Text = "指定用户可见";
            this.tabLayout.SelectedTab = this.pgVisibility;
        }

        private void btnPrompt_CheckedChanged(object sender, EventArgs e)
        {
            if (!btnPrompt.Checked)
            {
                // Turning prompts off resets the remembered row and clears the balloon at once.
                tipInventory.Tag = -1;
                tipInventory.SetToolTip(this.grdList, string.Empty);
            }
        }

        /// <summary>
        /// A drag over the grid accepts whatever effect the source allows. The content is checked
        /// only on drop.
        /// </summary>
        private void grdList_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// A drop is accepted only when it carries selected list-view items, as the selector list
        /// provides. Other data gives null and adds nothing.
        /// </summary>
        private void grdList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                System.Windows.Forms.ListView.SelectedListViewItemCollection selected;
                selected = ((System.Windows.Forms.ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(System.Windows.Forms.ListView.SelectedListViewItemCollection)));
                if (selected != null)
                {
                    ItemSelector_ItemSelected(selected);
                }
            }
            catch (Exception ex)
            {
                // Errors while reading or picking the dropped items are shown to the user and do
                // not leave this handler.
                Program.ShowException(ex);
            }
        }

        /// <summary>
        /// The cursor is reset on every mouse move over the grid, so it shows the default pointer.
        /// </summary>
        private void grdList_MouseMove(object sender, MouseEventArgs e)
        {
            this.grdList.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The log page is added on first use and then selected, and the panel is attached when the
        /// tab is shown.
        /// </summary>
        private void mnuLog_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgWorklog))
            {
                tabLayout.TabPages.Add(pgWorklog);
            }
            this.pgWorklog.BackColor = SystemColors.Window;
            this.pgWorklog.Text = "日志";
            this.tabLayout.SelectedTab = this.pgWorklog;
        }

        /// <summary>
        /// The document-relations page follows the same on-demand pattern as the log and visibility
        /// pages.
        /// </summary>
        private void mnuReference_Click(object sender, EventArgs e)
        {
            if (!tabLayout.TabPages.Contains(pgReference))
            {
                tabLayout.TabPages.Add(pgReference);
            }
            this.pgReference.BackColor = SystemColors.Window;
            this.pgReference.Text = "单据关系";
            this.tabLayout.SelectedTab = this.pgReference;
        }

        /// <summary>
        /// Runs before a cell editor opens. Setting e.Cancel keeps the cell read-only for this one
        /// edit, on top of each column's Editable setting.
        /// </summary>
        private void grdList_BeginEditing(object sender, UI.Win.Controls.XPTable.Events.CellEditEventArgs e)
        {
            UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
            int COL_REFERENCE = cols.IndexOf(this.COL_REFERENCE);
            int COL_PRICE = cols.IndexOf(this.COL_PRICE);
            int COL_AMOUNT = cols.IndexOf(this.COL_AMOUNT);
            int COL_PN = cols.IndexOf(this.COL_PN);
            int COL_DC = cols.IndexOf(this.COL_DC);

            // Lines without a Reference were added by hand. For deliveries (DC -1) price and
            // amount cannot be edited; receipts can edit them.
            if (string.IsNullOrEmpty(e.Cell.Row.Cells[COL_REFERENCE].Text))
            {
                // DC is compared through its text form. AddRow stores an integer in Data, so a
                // delivery line gives "-1".
                if (e.Cell.Row.Cells[COL_DC].Data.ToString() == "-1")
                {
                    if (e.Column == COL_PRICE || e.Column == COL_AMOUNT)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else
            {
                // Lines with a Reference came from another document, so price, amount and batch
                // number are locked and only quantity stays open.
                if (e.Column == COL_PRICE || e.Column == COL_AMOUNT || e.Column == COL_PN)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Opens a selector of pending warehouse-inventory documents for this organization and
        /// warehouse, placed at the top-left of the line list just below its toolbar.
        /// </summary>
        private void btnTransaction_Click(object sender, EventArgs e)
        {
            // The popup position adds each container's offset to the control's screen origin, the
            // same way as the other selectors in this control.
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.X = p.X + pnlLayout.Left + this.tabLayout.Left + pgGeneral.Left + pnlList.Left;
            p.Y = p.Y + this.pnlLayout.Top + this.tabLayout.Top + this.pgGeneral.Top + pnlList.Top + ToolBar.Height;

            List<KeyValuePair<string, object>> parameter = new List<KeyValuePair<string, object>>();
            parameter.Add(new KeyValuePair<string, object>("Organization", _Current.Organization));
            parameter.Add(new KeyValuePair<string, object>("Repertory", _Current.Repertory));
            // "Pend" asks the selector folder for documents that are still pending, along with the
            // organization and warehouse filters.
            parameter.Add(new KeyValuePair<string, object>("Pend", true));

            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityTransactionWarehouseInventory), parameter);
            selector.ItemSelected += new ItemSelectedHandler(TransactionSelector_ItemSelected);

            // Any open popup is closed first, so only one selector is shown at a time.
            Program.PopupWindowHelper().ClosePopup();
            Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, p);
        }

        /// <summary>
        /// For each selected pending document, a Browse call returns its lines. Lines whose
        /// Reference is not yet in the document are appended to the grid.
        /// </summary>
        private void TransactionSelector_ItemSelected(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
        {
            foreach (System.Windows.Forms.ListViewItem item in selected)
            {
                // Only items whose Tag is exactly the inventory document type are handled. Other
                // selected items are skipped.
                if (item.Tag.GetType() == typeof(System.Entity.Transaction.Inventory.General))
                {
                    List<KeyValuePair<string, object>> parameter = new List<KeyValuePair<string, object>>();
                    parameter.Add(new KeyValuePair<string, object>("TransactionID", (item.Tag as System.Entity.Transaction.Inventory.General).ID));
                    Infrastructure.Context context = new Infrastructure.Context();
                    context.ActiveHandler = new Client.Entity.Transaction.Inventory.Handler(Client.Global.Session);
                    context.Command = Infrastructure.CommandType.Browse;
                    // Reading Current first rebuilds the list from the grid, so the Browse request
                    // sees the lines currently shown.
                    context.Entity = this.Current;
                    context.Parameter = parameter;
                    // This is the waiting form of Execute, so the lines are added in the handler
                    // before the popup closes.
                    context = Client.Global.Execute(context);
                    if (context.Result == Infrastructure.CommandResult.Success)
                    {
                        // Contains checks _Current.List as rebuilt by the Current read above. It
                        // sees rows added for earlier selected documents, but not rows added
                        // earlier in this same loop.
                        foreach (System.Entity.Transaction.Inventory.General.InventoryRow r in (context.Data as System.Entity.Transaction.Inventory.General).List)
                        {
                            // Lines whose Reference already appears in _Current.List are skipped,
                            // so choosing the same pending document twice does not add its lines
                            // twice.
                            if (!this.Contains(r))
                            {
                                this.AddRow(r);
                            }
                        }
                        // Totals and the dirty flag are updated only when the Browse command
                        // succeeds; the popup closes either way.
                        this.Calculate();
                        this._Dirty = true;
                    }
                }
            }
            // The buttons are refreshed and the popup is closed whether or not any Browse call
            // succeeded.
            this.UpdateUI();
            Program.PopupWindowHelper().ClosePopup();
        }

        /// <summary>
        /// Matches on Reference alone. Two rows with the same Reference text, including an empty
        /// one, count as the same line.
        /// </summary>
        private bool Contains(System.Entity.Transaction.Inventory.General.InventoryRow row)
        {
            foreach (System.Entity.Transaction.Inventory.General.InventoryRow r in this._Current.List)
            {
                if (r.Reference == row.Reference)
                {
                    return true;
                }
            }
            return false;
        }

        private void UserControl_Disposed(object sender, EventArgs e)
        {
            // The temporary file is keyed by document id, so this removes the copy written for
            // preview or print.
            if (File.Exists(Program.GetTempFile(this._Current.ID)))
            {
                File.Delete(Program.GetTempFile(this._Current.ID));
            }
        }

        /// <summary>
        /// Runs on every tab change. The preview file is rewritten each time the preview tab is
        /// shown, so it reflects the latest edits.
        /// </summary>
        private void tabLayout_Selected(object sender, TabControlEventArgs e)
        {
            // Tag is cleared on every tab switch, so showing the preview tab never opens a print
            // dialog left over from an earlier request.
            WebBrowser.Tag = null;
            if (this.tabLayout.SelectedTab == this.pgPreview)
            {
                // The path is derived from the document ID, so preview and print share one file,
                // which the Disposed handler deletes.
                string pathFile = Program.GetTempFile(_Current.ID);
                Serialize(pathFile);
                this.WebBrowser.Navigate(pathFile);
            }
            if (this.tabLayout.SelectedTab == this.pgReference)
            {
                // The relations, log and visibility panels are attached and given the document
                // only when their tab is shown.
                this._pgReference.Parent = this.pgReference;
                this._pgReference.Dock = DockStyle.Fill;
                this._pgReference.TransactionData = this._Current;
            }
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
        /// Writes the print XML and starts loading it. The print dialog itself opens from the
        /// DocumentCompleted handler once the browser has loaded the file.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                string pathFile = Program.GetTempFile(_Current.ID);
                Serialize(pathFile);
                // Tag must be set before Navigate, because the completed handler reads it once the
                // document loads.
                this.WebBrowser.Tag = "Print";
                this.WebBrowser.Navigate(pathFile);
            }
            catch
            { }
        }

        /// <summary>
        /// Writes a copy of the document as XML, with an xml-stylesheet instruction pointing to the
        /// transaction stylesheet, to the given path for the browser to render.
        /// </summary>
        private void Serialize(string pathFile)
        {
            //先删除临时的XML单据
            if (File.Exists(pathFile))
            {
                File.Delete(pathFile);
            }

            // The stream is declared outside the try so that the catch block can close it when
            // writing fails.
            FileStream fs = null;
            try
            {
                System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(System.Entity.Transaction.Inventory.General));
                //创建文件并返回文件流,将当前的的XML数据写入指定的文件
                fs = new FileStream(pathFile, FileMode.Create, FileAccess.Write);

                // The XML goes to a string first and is then loaded into an XmlDocument, so the
                // stylesheet instruction can be inserted before the file is saved.
                StringWriter writer = new StringWriter();

                // A copy is serialized, so OwnerCompany, needed only by the print layout, is never
                // written back to the document being edited.
                System.Entity.Transaction.Inventory.General o = (System.Entity.Transaction.Inventory.General)_Current.Copy();
                o.OwnerCompany = Client.Global.Profile.OwnerCompany;
                //将单据序列化为XML
                serializer.Serialize(writer, o);

                System.Xml.XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(writer.ToString());
                XmlProcessingInstruction instruction;
                // The stylesheet path comes from Program.GetTransactionXSLT for this document
                // type, wrapped as the instruction's type and href pseudo-attributes.
                string text = "type='text/xsl' href='" + UI.Win.Program.GetTransactionXSLT(string.Empty, typeof(System.Entity.Transaction.Inventory.General)) + "'";
                instruction = xmlDoc.CreateProcessingInstruction("xml-stylesheet", text);
                // The stylesheet instruction goes after the first node, the XML declaration, so
                // the browser applies the transform when it loads the file.
                xmlDoc.InsertBefore(instruction, xmlDoc.FirstChild.NextSibling);
                // The document is saved through the stream opened with FileMode.Create, and the
                // stream is closed right after.
                xmlDoc.Save(fs);
                fs.Close();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Saves and then, only if that worked, approves. A failure in either step is reported by
        /// Save or Posting themselves.
        /// </summary>
        private void btnSaveAndPosting_Click(object sender, EventArgs e)
        {
            try
            {
                Infrastructure.Context saveContext = this.Save();
                // Approval is attempted only after a successful save, so it always runs on the
                // stored version.
                if (saveContext.Result == Infrastructure.CommandResult.Success)
                {
                    Infrastructure.Context postingContext = this.Posting();
                    if (postingContext.Result == Infrastructure.CommandResult.Success)
                    {
                        this.UpdateUI();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Sends Posting for the current state, approving an unposted document or revoking approval
        /// of a posted one, and refreshes the buttons on success.
        /// </summary>
        private void btnPosting_Click(object sender, EventArgs e)
        {
            try
            {
                Infrastructure.Context context = this.Posting();
                if (context.Result == Infrastructure.CommandResult.Success)
                {
                    this.UpdateUI();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Sends the rebuilt document with the Posting command and reports failures. The returned
        /// context is the last one assigned here, which is the server's reply once Execute has
        /// returned.
        /// </summary>
        private Infrastructure.Context Posting()
        {
            Infrastructure.Context context = new Infrastructure.Context();
            try
            {
                context.ActiveHandler = new Client.Entity.Transaction.Inventory.Handler(Client.Global.Session);
                context.Command = Infrastructure.CommandType.Posting;
                context.Entity = Current;
                context = Client.Global.Execute(context);
                // Posting both approves and revokes approval, depending on the document's state.
                // On success the returned document replaces the current one, which also takes a
                // new _Original snapshot.
                if (context.Result == Infrastructure.CommandResult.Success)
                {
                    // Listeners are told before the form reloads, so they receive the context
                    // while the form still shows the previous state.
                    if (Execute != null)
                    {
                        Execute(context);
                    }
                    // Assigning Current runs the setter, which reloads the grid, the panels, the
                    // totals and the _Original snapshot from the returned document.
                    this.Current = context.Data as System.Entity.Transaction.Inventory.General;

                    // The notice appears only when the result is approved, not after approval is
                    // revoked.
                    if (this._Current.Posting)
                    {
                        Notice();
                    }
                }
                else
                {
                    Program.ShowException(context.Exception);
                }
            }
            catch { }
            return context;
        }

        /// <summary>
        /// Shows a posting notice carrying a letter with the document attached, placed next to the
        /// approval button.
        /// </summary>
        private void Notice()
        {
            UI.Win.Forms.Popup.Notice.PostingSuccessful n = new Popup.Notice.PostingSuccessful();
            // The letter subject is built from the document number, and the sender text joins the
            // user name and the database name.
            System.Entity.IM.Letter letter = new System.Entity.IM.Letter("已审核 '收发货单':" + this._Current.NO, Client.Global.Context.User.UserName + "@" + Client.Global.Context.Database, string.Empty, string.Empty, "");
            letter.Attachments.Add(this._Current);
            n.Letter = letter;
            // The notice is shown before it is moved, so its Width and Height are available for
            // the position below.
            n.Show(this);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // The notice is placed so its bottom-right corner meets the top-left of the approve
            // button.
            n.Left = p.X + this.btnPosting.Bounds.Left - n.Width;
            n.Top = p.Y + this.btnPosting.Bounds.Top + pnlLayout.Top + this.tabLayout.Top + this.ToolBar.Top - n.Height;
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Type 0 has no counter account, so the picker is hidden as soon as index 0 is chosen.
            // This happens even before _Original exists.
            this.cboChartOfAccount.Visible = this.cboType.SelectedIndex != 0;

            if (this._Original == null)
            {
                return;
            }
            if (this.cboType.SelectedIndex == 2)
            {
                this._Current.Type = -1;
            }
            else
            {
                this._Current.Type = this.cboType.SelectedIndex;
            }
            // Each row's DC was stamped from the type when it was added, so a type change discards
            // every item line rather than keep lines with the wrong direction.
            this.grdList.TableModel.Rows.Clear();
            // Calculate rebuilds an empty List from the cleared grid, so Valid fails until new
            // lines are added for the new type.
            this.Calculate();
        }

        /// <summary>
        /// Hovering over the split button opens its menu without a click.
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            this.btnSave.ShowDropDown();
        }

        /// <summary>
        /// Saves and, on success, disposes the control. The Disposed handler then deletes the
        /// temporary print file.
        /// </summary>
        private void btnSave_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The main save button closes the form on success. "Save without closing" keeps it
                // open and only refreshes the buttons.
                if (this.Save().Result == Infrastructure.CommandResult.Success)
                {
                    this.Dispose();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Saves but keeps the form open, refreshing the buttons only when the save succeeds.
        /// </summary>
        private void miSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Save().Result == Infrastructure.CommandResult.Success)
                {
                    this.UpdateUI();
                }
            }
            catch
            { }
        }

        private void miSaveAndNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.Save().Result == Infrastructure.CommandResult.Success)
                {
                    // After a successful save a new document is requested, seeded with this
                    // document's Parent as its ID. Assigning it to Current reloads the whole form.
                    System.Entity.Transaction.Inventory.General transaction = new System.Entity.Transaction.Inventory.General();
                    transaction.ID = this._Current.Parent;
                    // The new entity's Namespace is set from its own type's namespace before the
                    // NewEntity command is sent.
                    transaction.Namespace = transaction.GetType().Namespace.ToString();
                    Infrastructure.Context context = new Infrastructure.Context();
                    context.Entity = transaction;
                    context.ActiveHandler = new Client.Entity.Transaction.Inventory.Handler(Client.Global.Session);
                    context.Command = Infrastructure.CommandType.NewEntity;
                    context.Parameter = false;
                    context = Client.Global.Execute(context);
                    if (context.Result == Infrastructure.CommandResult.Success)
                    {
                        this.Current = context.Data as System.Entity.Transaction.Inventory.General;
                    }
                    else
                    {
                        Program.ShowException(context.Exception);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Disposes the control straight away. Dirty is not consulted, so unsaved edits are
        /// dropped.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Sends the rebuilt document with the Save command. On success it raises Execute, and on
        /// failure it shows the exception. The form itself is not reloaded.
        /// </summary>
        private Infrastructure.Context Save()
        {
            Infrastructure.Context context = new Infrastructure.Context();
            try
            {
                context.ActiveHandler = new Client.Entity.Transaction.Inventory.Handler(Client.Global.Session);
                context.Command = Infrastructure.CommandType.Save;
                // Reading Current here rebuilds List and the counter-account element from the
                // grid, so the save sends exactly what is shown.
                context.Entity = Current;
                context = Client.Global.Execute(context);
                if (context.Result == Infrastructure.CommandResult.Success)
                {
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
            catch { }
            return context;
        }

        /// <summary>
        /// Opens a warehouse selector filtered by the text in the box and placed just under it.
        /// Picking a warehouse sets both the document's id and its name.
        /// </summary>
        private void ShowWarehouseSelector()
        {
            // The height of 1 is set again each time, so the native list stays practically empty
            // while the selector is in use.
            this.cboWarehouse.DropDownHeight = 1;

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // The container offsets are added up so the popup opens just below the combo box.
            p.X = p.X + pnlLayout.Left + this.tabLayout.Left + pgGeneral.Left + cboWarehouse.Left;
            p.Y = p.Y + pnlLayout.Top + this.tabLayout.Top + pgGeneral.Top + cboWarehouse.Top + cboWarehouse.Height;

            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisWarehouse), this.cboWarehouse.Text.Trim(), false);
            selector.ItemSelected += new ItemSelectedHandler(delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
            {
                foreach (System.Windows.Forms.ListViewItem item in selected)
                {
                    // Only warehouse items are taken. If several are selected, the last one
                    // processed decides the warehouse.
                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                    {
                        System.Entity.Repertory.General repertory = (System.Entity.Repertory.General)item.Tag;
                        _Current.Repertory = repertory.ID;
                        _Current.RepertoryName = repertory.Name;
                        // Setting the text raises TextChanged. No key is held during a popup pick,
                        // so no drop-down opens, and the name is not empty, so Repertory is kept.
                        cboWarehouse.Text = repertory.Name;
                        // No _Dirty is needed here because Dirty compares Repertory with the
                        // snapshot, while Valid depends on the warehouse.
                        this.UpdateUI();
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, p);
        }

        /// <summary>
        /// The selector opens only on a click while the box is dropped down. The text-change
        /// handler opens that drop-down as the user types.
        /// </summary>
        private void cboWarehouse_Click(object sender, EventArgs e)
        {
            if (this.cboWarehouse.DroppedDown)
            {
                this.ShowWarehouseSelector();
            }
        }

        private void cboWarehouse_DropDown(object sender, EventArgs e)
        { }

        /// <summary>
        /// Marks a key as held, so text changes from typing open the drop-down. Grid cell changes
        /// are also skipped until a key up or mouse up resets the flag.
        /// </summary>
        private void cboWarehouse_KeyDown(object sender, KeyEventArgs e)
        {
            this._Editing = true;
        }

        private void cboWarehouse_KeyUp(object sender, KeyEventArgs e)
        {
            this._Editing = false;
        }

        private void cboWarehouse_TextChanged(object sender, EventArgs e)
        {
            if (this._Original == null)
            {
                return;
            }
            // An emptied warehouse box falls back to the default warehouse id; RepertoryName is
            // not touched.
            if (string.IsNullOrEmpty(this.cboWarehouse.Text.Trim()))
            {
                this._Current.Repertory = System.Entity.Repertory.General.DEFAULT;
            }
            // The drop-down opens only while a key is held in this box. Text set from code, for
            // example in the Current setter, does not open the selector.
            if (!this._Editing)
            {
                return;
            }

            // Opening the nearly empty native drop-down is what lets the next click on the box
            // show the selector.
            this.cboWarehouse.DroppedDown = true;
        }

        /// <summary>
        /// Opens a counter-account selector under its box, filtered by the typed text. Picking an
        /// account sets both the id and the name.
        /// </summary>
        private void ShowChartOfAccountSelector()
        {
            this.cboChartOfAccount.DropDownHeight = 1;

            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.X = p.X + pnlLayout.Left + this.tabLayout.Left + pgGeneral.Left + cboChartOfAccount.Left;
            p.Y = p.Y + pnlLayout.Top + this.tabLayout.Top + pgGeneral.Top + cboChartOfAccount.Top + cboChartOfAccount.Height;

            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisChartOfAccount), this.cboChartOfAccount.Text.Trim(), false);
            selector.ItemSelected += new ItemSelectedHandler(delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
            {
                foreach (System.Windows.Forms.ListViewItem item in selected)
                {
                    if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.General))
                    {
                        System.Entity.ChartOfAccount.General coa = (System.Entity.ChartOfAccount.General)item.Tag;
                        // Only the id and name fields change here. The element row is rebuilt from
                        // them the next time Current is read, such as on Calculate or Save.
                        m_strChartOfAccount = coa.ID;
                        m_strChartOfAccountName = coa.Name;
                        // The text change that follows copies the same name again and keeps the
                        // id, because the text is not empty.
                        cboChartOfAccount.Text = coa.Name;
                        // UpdateUI reruns Dirty, which now sees the id differ from the Tag stored
                        // at load time, and Valid, which needs both id and name.
                        this.UpdateUI();
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, p);
        }

        private void cboChartOfAccount_Click(object sender, EventArgs e)
        {
            if (this.cboChartOfAccount.DroppedDown)
            {
                this.ShowChartOfAccountSelector();
            }
        }

        private void cboChartOfAccount_DropDown(object sender, EventArgs e)
        { }

        private void cboChartOfAccount_KeyDown(object sender, KeyEventArgs e)
        {
            this._Editing = true;
        }

        private void cboChartOfAccount_KeyUp(object sender, KeyEventArgs e)
        {
            this._Editing = false;
        }

        private void cboChartOfAccount_TextChanged(object sender, EventArgs e)
        {
            if (this._Original == null)
            {
                return;
            }
            // Clearing the text clears the id. Otherwise the name follows the typed text while the
            // id keeps the last picked account until the selector sets both.
            if (string.IsNullOrEmpty(this.cboChartOfAccount.Text))
            {
                m_strChartOfAccount = string.Empty;
            }
            m_strChartOfAccountName = this.cboChartOfAccount.Text;
            if (!this._Editing)
            {
                return;
            }

            this.cboChartOfAccount.DroppedDown = true;
        }

        /// <summary>
        /// Opens the item selector at the top-left of the line list. Each selected item is then
        /// picked and added through ItemSelector_ItemSelected.
        /// </summary>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.X = p.X + pnlLayout.Left + this.tabLayout.Left + this.pgGeneral.Left + pnlList.Left;
            p.Y = p.Y + pnlLayout.Top + this.tabLayout.Top + this.pgGeneral.Top + pnlList.Top + ToolBar.Height;

            UI.Win.Forms.Popup.Selector selector = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisItem), string.Empty, false);
            selector.ItemSelected += new ItemSelectedHandler(delegate(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
            {
                try
                {
                    ItemSelector_ItemSelected(selected);

                    // The popup closes only after the picks have been sent without an exception.
                    // Otherwise the error is shown and the popup stays open.
                    Program.PopupWindowHelper().ClosePopup();
                }
                catch (Exception ex)
                {
                    Program.ShowException(ex);
                }
            });
            Program.PopupWindowHelper().ClosePopup();
            Program.PopupWindowHelper().ShowPopup((Form)this.Parent, selector, p);
        }

        private void ItemSelector_ItemSelected(System.Windows.Forms.ListView.SelectedListViewItemCollection selected)
        {
            try
            {
                // Type 0 documents take lines only from pending documents, so drops and item picks
                // add nothing to them.
                if (_Current.Type == 0)
                {
                    return;
                }
                foreach (System.Windows.Forms.ListViewItem item in selected)
                {
                    // One PickEntity request is sent per selected item. Each reply adds its own
                    // row through PickComplete, in whatever order the replies arrive.
                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                    {
                        System.Entity.Item.General tag = (System.Entity.Item.General)item.Tag;

                        Infrastructure.Context context = new Infrastructure.Context();
                        context.User = Client.Global.Context.User;
                        context.Database = Client.Global.Context.Database;
                        context.Client = Client.Global.Context.Client;
                        context.Command = Infrastructure.CommandType.PickEntity;

                        context.Entity = tag;
                        context.Value = _Current.Repertory;
                        context.Parameter = _Current.Organization;
                        context.Tag = "Inventory";
                        Client.Global.Execute(context, new Infrastructure.ExecutedDelegate(PickComplete));
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }
        /// <summary>
        /// The callback for item picks. On success it turns the returned item into a new line and
        /// adds it on the control's thread.
        /// </summary>
        private void PickComplete(Infrastructure.Context context)
        {
            try
            {
                if (context.Result == Infrastructure.CommandResult.Success)
                {
                    // The item is read back from context.Entity, and its Price sets the new line's
                    // price.
                    System.Entity.Item.General item = (System.Entity.Item.General)context.Entity;

                    System.Entity.Transaction.Inventory.General.InventoryRow r = new System.Entity.Transaction.Inventory.General.InventoryRow();
                    // The row number comes from the grid row count when the pick completes. Picks
                    // finishing together can get the same number until removing rows renumbers
                    // them.
                    r.RowNo = this.grdList.TableModel.Rows.Count + 1;
                    r.Reference = string.Empty;
                    r.DC = _Current.Type;
                    // Line ids are new braced GUIDs; server-assigned ids are not used here.
                    r.ID = "{" + Guid.NewGuid().ToString() + "}";
                    r.Item = item.ID;
                    r.Explanation = item.Name;
                    // Spec joins the spec, brand, colour and size names with single spaces, so
                    // empty parts still leave their spaces.
                    r.Spec = item.Spec + " " + item.Brand.Name + " " + item.Color.Name + " " + item.Size.Name;
                    // A picked item starts at quantity 1, so the amount equals the item price. Its
                    // DC is the current Type, so for Type 0 the line has DC 0.
                    r.Quantity = 1;
                    r.Price = item.Price;
                    r.Amount = item.Price * r.Quantity;
                    r.PN = string.Empty;
                    this._Dirty = true;
                    // The pick result arrives through the callback form of Execute. Invoke runs
                    // the grid update on the control's thread, and nothing is added once the
                    // handle is gone.
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.AddRow(r);
                            Calculate();
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        /// <summary>
        /// The button and the Delete key in grdList_KeyDown both go through RemoveSelection.
        /// </summary>
        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
           RemoveSelection();
        }

        /// <summary>
        /// Removes the selected rows, renumbers the rest and recalculates, but only for a loaded
        /// document that is not posted.
        /// </summary>
        private void RemoveSelection()
        {
            if (_Current == null || _Current.Posting) return;

            // Every selected row is removed at once, because the grid allows multiple selection.
            this.grdList.TableModel.Rows.RemoveRange(this.grdList.SelectedItems);
            //重新编排行号
            foreach (UI.Win.Controls.XPTable.Models.Row row in this.grdList.TableModel.Rows)
            {
                // Rows are numbered again from 1 after deleting, so three rows left after a
                // removal read 1, 2, 3.
                row.Cells[this.grdList.ColumnModel.Columns.IndexOf(this.COL_ROWNO)].Data = (row.Index + 1);
            }
            // Calculate rebuilds List without the removed rows and refreshes the totals and the
            // buttons.
            Calculate();
        }

        /// <summary>
        /// Sums the grid rows into _Current.Amount and the two total labels, then reads Current and
        /// refreshes the toolbar. Each path in this control that adds, removes or edits rows calls
        /// it afterwards.
        /// </summary>
        private void Calculate()
        {
            // The side totals start at zero and stay unsigned. Only quantity and _Current.Amount
            // are weighted by direction.
            decimal dc = 0;
            decimal quantity = 0;
            decimal pos_quantity = 0;
            decimal nag_quantity = 0;
            decimal pos_amount = 0;
            decimal nag_amount = 0;

            // Amount is reset before summing, because the loop adds to it rather than assigning
            // it.
            this._Current.Amount = decimal.Zero;
            UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
            int COL_DC = cols.IndexOf(this.COL_DC);
            int COL_QUANTITY = cols.IndexOf(this.COL_QUANTITY);
            int COL_AMOUNT = cols.IndexOf(this.COL_AMOUNT);
            foreach (UI.Win.Controls.XPTable.Models.Row r in this.grdList.TableModel.Rows)
            {
                // DC is parsed from the cell text, so any numeric DC works. Rows with DC 0 add
                // nothing to the signed totals or to either side's subtotal.
                dc = decimal.Parse(r.Cells[COL_DC].Data.ToString());
                // Quantities are summed signed by direction. Example: a receipt of 10 and a
                // delivery of 4 give 6.
                quantity += (decimal)r.Cells[COL_QUANTITY].Data * dc;

                // Receipt and delivery subtotals are kept apart only for the "in - out =" text of
                // the labels.
                if (dc == 1)
                {
                    pos_quantity += (decimal)r.Cells[COL_QUANTITY].Data;
                }
                if (dc == -1)
                {
                    nag_quantity += (decimal)r.Cells[COL_QUANTITY].Data;
                }
                //金额
                this._Current.Amount = this._Current.Amount + ((decimal)r.Cells[COL_AMOUNT].Data) * dc;

                if (dc == 1)
                {
                    pos_amount += (decimal)r.Cells[COL_AMOUNT].Data;
                }
                if (dc == -1)
                {
                    nag_amount += (decimal)r.Cells[COL_AMOUNT].Data;
                }
            }

            // Both labels size themselves to their text, so UpdateUI's call to AdjustFooter
            // realigns them after the change.
            this.lblQuantity.Text = "";
            // The "in - out =" prefix appears only when both directions are present. With 10 in
            // and 4 out the label reads "10 - 4 = 6"; with only receipts of 10 it reads "10".
            if (pos_quantity != 0 && nag_quantity != 0)
            {
                this.lblQuantity.Text = pos_quantity.ToString() + " - " + nag_quantity.ToString() + " = ";
            }
            // The signed total always ends the label, so a grid with no rows shows 0.
            this.lblQuantity.Text = this.lblQuantity.Text + quantity.ToString();

            this.lblAmount.Text = "";
            if (pos_amount != 0 && nag_amount != 0)
            {
                this.lblAmount.Text = pos_amount.ToString() + " - " + nag_amount.ToString() + " = ";
            }
            this.lblAmount.Text = this.lblAmount.Text + _Current.Amount.ToString();

            // The getter returns _Current itself, so this assignment exists for its side effects:
            // it rebuilds List and the single ElementRow from the grid using the Amount just
            // summed. Valid's List.Count check and a later save both rely on it running after
            // every grid change.
            _Current = this.Current;

            UpdateUI();
        }

        /// <summary>
        /// Places the three footer labels from the grid's column positions and shows each label
        /// only while its column is visible.
        /// </summary>
        private void AdjustFooter()
        {
            // The total labels are right-aligned under their columns and follow column resizing
            // and visibility.
            lblStat.Left = COL_DESCRIPTION.Left;
            lblQuantity.Left = COL_QUANTITY.Left + COL_QUANTITY.Width - lblQuantity.Width;
            lblAmount.Left = COL_AMOUNT.Left + COL_AMOUNT.Width - lblAmount.Width;
            lblStat.Visible = COL_DESCRIPTION.Visible;
            lblQuantity.Visible = COL_QUANTITY.Visible;
            lblAmount.Visible = COL_AMOUNT.Visible;
        }

        /// <summary>
        /// Runs on every cell change. It recomputes the row's quantity, price and amount from
        /// whichever cell was edited, rounds them, marks the form dirty and recalculates the
        /// totals.
        /// </summary>
        private void grdList_CellPropertyChanged(object sender, UI.Win.Controls.XPTable.Events.CellEventArgs e)
        {
            try
            {
                // _Editing is shared with the combo boxes' KeyDown/KeyUp and the grid's
                // MouseUp/KeyUp. While any of them holds it true, cell changes are not
                // recalculated.
                if (this._Editing)
                {
                    return;
                }
                UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
                int COL_QUANTITY = cols.IndexOf(this.COL_QUANTITY);
                int COL_PRICE = cols.IndexOf(this.COL_PRICE);
                int COL_AMOUNT = cols.IndexOf(this.COL_AMOUNT);
                int COL_PN = cols.IndexOf(this.COL_PN);
                // All three numbers are read before the branch, so whichever branch runs can
                // rewrite the other two from current values.
                decimal quantity = (decimal)e.Cell.Row.Cells[COL_QUANTITY].Data;
                decimal price = (decimal)e.Cell.Row.Cells[COL_PRICE].Data;
                decimal amount = (decimal)e.Cell.Row.Cells[COL_AMOUNT].Data;
                string pn = e.Cell.Row.Cells[COL_PN].Text;

                // A batch number change asks for the item's price under that batch in this
                // warehouse and organization, then rebuilds the amount. If the lookup fails, the
                // old price and amount are written back unchanged.
                if (e.Column == cols.IndexOf(this.COL_PN))
                {
                    Infrastructure.Context context = new Infrastructure.Context();
                    context.User = Client.Global.Context.User;
                    context.Database = Client.Global.Context.Database;
                    context.Client = Client.Global.Context.Client;
                    context.Command = Infrastructure.CommandType.PickEntity;
                    System.Entity.Item.General item = new System.Entity.Item.General();
                    item.ID = e.Cell.Row.Cells[cols.IndexOf(this.COL_ITEM)].Text;
                    context.Entity = item;
                    context.Value = _Current.Repertory;
                    context.Parameter = _Current.Organization;
                    context.Data = pn;
                    context.Tag = "Inventory";
                    // A batch number change waits for the price lookup, unlike item picks, so the
                    // edit finishes only after the server replies.
                    context = Client.Global.Execute(context);
                    if (context.Result == Infrastructure.CommandResult.Success)
                    {
                        item = (System.Entity.Item.General)context.Entity;
                        price = item.Price;
                        amount = quantity * price;
                        if (quantity == 0)
                        {
                            amount = price;
                        }
                    }
                }
                else if (e.Column == cols.IndexOf(this.COL_QUANTITY) || e.Column == cols.IndexOf(this.COL_PRICE))
                {
                    // Quantity or price change: amount = quantity × price, for example 4 × 2.5 =
                    // 10. With quantity 0 the amount takes the price, so the line still passes
                    // CheckRow.
                    amount = quantity * price;
                    if (quantity == 0)
                    {
                        amount = price;
                    }
                }
                else if (e.Column == cols.IndexOf(this.COL_AMOUNT))
                {
                    // Amount change: price is derived back. Amount 10 over quantity 4 gives price
                    // 2.5. With quantity 0 the price takes the amount, avoiding division by zero.
                    if (quantity != 0)
                    {
                        price = amount / quantity;
                    }
                    else
                    {
                        price = amount;
                    }
                }

                // Writing Data to the three number cells raises CellPropertyChanged again.
                // _Editing makes those nested calls return at once, so each edit is recalculated
                // only once.
                this._Editing = true;
                // All three values are rounded to 2 places. Quantity 3 and amount 10 give price
                // 3.33 while the amount stays 10.00.
                e.Cell.Row.Cells[COL_QUANTITY].Data = System.Math.Round(quantity, 2);
                e.Cell.Row.Cells[COL_PRICE].Data = System.Math.Round(price, 2);
                e.Cell.Row.Cells[COL_AMOUNT].Data = System.Math.Round(amount, 2);
                e.Cell.Row.Cells[COL_PN].Data = pn;
                this._Editing = false;
                // Any edit that gets this far marks the form dirty, even when the rounded values
                // end up unchanged.
                this._Dirty = true;

                // Calculate makes the new values part of List and the totals before the next Dirty
                // check.
                Calculate();
            }
            catch { }
        }

        /// <summary>
        /// The remove button is shown only while at least one row is selected.
        /// </summary>
        private void grdList_SelectionChanged(object sender, UI.Win.Controls.XPTable.Events.SelectionEventArgs e)
        {
            this.btnRemoveItem.Visible = e.NewSelectedIndicies.Length > 0;
        }

        /// <summary>
        /// A single click opens the cell editor. grdList_BeginEditing may still cancel it for
        /// locked cells.
        /// </summary>
        private void grdList_CellClick(object sender, UI.Win.Controls.XPTable.Events.CellMouseEventArgs e)
        {
            this.grdList.EditCell(e.Row, e.Column);
        }

        /// <summary>
        /// Looks up stock for the item in the row under the mouse while prompts are on, and shows
        /// the result in a balloon through PromptInvComplete.
        /// </summary>
        private void grdList_CellMouseEnter(object sender, UI.Win.Controls.XPTable.Events.CellMouseEventArgs e)
        {
            UI.Win.Controls.XPTable.Models.ColumnCollection cols = this.grdList.ColumnModel.Columns;
            // The item ID comes from the hidden Item column of the hovered row.
            string Item = this.grdList.TableModel.Rows[e.Row].Cells[cols.IndexOf(this.COL_ITEM)].Text;

            // Tag is compared as text against the row index, and stock is looked up only while
            // prompts are switched on.
            if (tipInventory.Tag.ToString() != e.Row.ToString() && btnPrompt.Checked)
            {
                // The report filters are read from a new report entity where only Item is assigned
                // here.
                System.Entity.Report.Inv entity = new System.Entity.Report.Inv();
                entity.Item = Item;

                Infrastructure.Context context = new Infrastructure.Context();
                context.Command = Infrastructure.CommandType.ExecuteReport;
                context.Tag = "ReportInventory";
                context.Entity = new System.Entity.Report.General();
                context.User = Client.Global.Context.User;
                context.Database = Client.Global.Context.Database;
                context.Client = Client.Global.Context.Client;
                List<KeyValuePair<string, object>> parameter = new System.Collections.Generic.List<KeyValuePair<string, object>>();
                parameter.Add(new KeyValuePair<string, object>("PageIndex", 1));
                parameter.Add(new KeyValuePair<string, object>("PageSize", Client.Global.Registry.PageSize.Value));
                parameter.Add(new KeyValuePair<string, object>("WithFields", true));
                parameter.Add(new KeyValuePair<string, object>("HideWhenZero", true));

                if (!string.IsNullOrEmpty(entity.Organization))
                {
                    parameter.Add(new KeyValuePair<string, object>("Organization", entity.Organization));
                }
                if (!string.IsNullOrEmpty(entity.Repertory))
                {
                    parameter.Add(new KeyValuePair<string, object>("Repertory", entity.Repertory));
                }
                if (!string.IsNullOrEmpty(entity.Item))
                {
                    parameter.Add(new KeyValuePair<string, object>("Item", entity.Item));
                }
                if (!string.IsNullOrEmpty(entity.PN))
                {
                    parameter.Add(new KeyValuePair<string, object>("PN", entity.PN));
                }

                context.Parameter = parameter;

                // The report runs through the callback form of Execute, so hovering does not wait
                // for the result.
                Client.Global.Execute(context, new Infrastructure.ExecutedDelegate(PromptInvComplete));
            }
        }

        /// <summary>
        /// Builds one text line per stock row and sets it as the grid's tooltip on the control's
        /// thread, but only while the handle exists.
        /// </summary>
        private void PromptInvComplete(Infrastructure.Context context)
        {
            string tip = string.Empty;
            // The result is read as a DataTable with OrganizationName, RepertoryName and Quantity
            // columns.
            if (context.Result == Infrastructure.CommandResult.Success && context.Data != null)
            {
                // Each result row becomes one line, "organization\warehouse → quantity".
                IDataReader dr = (context.Data as DataTable).CreateDataReader();
                while (dr.Read())
                {
                    tip += (string)dr["OrganizationName"];
                    tip += @"\";
                    tip += (string)dr["RepertoryName"];
                    tip += " → ";
                    tip += (decimal)dr["Quantity"];
                    tip += "\n";
                }
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    // An empty result keeps the previous tooltip rather than showing an empty
                    // balloon.
                    if (!string.IsNullOrEmpty(tip))
                    {
                        tipInventory.SetToolTip(this.grdList, tip);
                    }
                }));
            }

        }

        /// <summary>
        /// Ending a mouse press clears _Editing, so later cell changes are recalculated again.
        /// </summary>
        private void grdList_MouseUp(object sender, MouseEventArgs e)
        {
            this._Editing = false;
        }

        /// <summary>
        /// Ending a key press on the grid clears _Editing in the same way.
        /// </summary>
        private void grdList_KeyUp(object sender, KeyEventArgs e)
        {
            this._Editing = false;
        }

        /// <summary>
        /// Handles keys on the grid, where Delete can remove rows and other keys open the focused
        /// cell.
        /// </summary>
        private void grdList_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys only move the focus. Delete removes the selection when no cell is being
            // edited, and any other key opens the focused cell for editing.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                return;
            }

            if (!this.grdList.IsEditing && e.KeyCode == Keys.Delete)
            {
                RemoveSelection();
            }

            if (this.grdList.SelectedItems.Length > 0)
            {
                this.grdList.EditCell(this.grdList.FocusedCell);
            }
        }

        /// <summary>
        /// A column resize or visibility change moves and shows or hides the total labels to match.
        /// </summary>
        private void grdList_ColumnPropertyChanged(object sender, UI.Win.Controls.XPTable.Events.ColumnEventArgs e)
        {
            this.AdjustFooter();
        }

        /// <summary>
        /// Anchoring can shift the grid columns when the control resizes, so the footer is
        /// realigned.
        /// </summary>
        private void UserControl_SizeChanged(object sender, EventArgs e)
        {
            this.AdjustFooter();
        }

        /// <summary>
        /// Disposes the designer's component container, which includes the tooltip, and then the
        /// base control, which raises the Disposed event handled above.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the static layout: tab pages, list panel, header fields, toolbars and the
        /// tooltip, whose Tag starts as the text "-1" that the stock-prompt code compares with a
        /// row index.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityTransactionInventory));
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tabLayout = new UI.Win.Controls.TabControl.FlatTabControl();
            this.pgGeneral = new System.Windows.Forms.TabPage();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lblAmount = new System.Windows.Forms.Label();
            this.lblStat = new System.Windows.Forms.Label();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.grdList = new UI.Win.Controls.XPTable.Models.Table();
            this.ToolBarForList = new System.Windows.Forms.ToolStrip();
            this.btnAddItem = new System.Windows.Forms.ToolStripButton();
            this.btnRemoveItem = new System.Windows.Forms.ToolStripButton();
            this.btnTransaction = new System.Windows.Forms.ToolStripButton();
            this.btnPrompt = new System.Windows.Forms.ToolStripButton();
            this.cboChartOfAccount = new System.Windows.Forms.ComboBox();
            this.lblChartOfAccount = new System.Windows.Forms.Label();
            this.cboWarehouse = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pgTransaction = new System.Windows.Forms.TabPage();
            this.pgSystem = new System.Windows.Forms.TabPage();
            this.pgPreview = new System.Windows.Forms.TabPage();
            this.WebBrowser = new System.Windows.Forms.WebBrowser();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pnlLayout = new System.Windows.Forms.Panel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripSplitButton();
            this.miSave = new System.Windows.Forms.ToolStripMenuItem();
            this.miSaveAndNew = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReference = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnSaveAndPosting = new System.Windows.Forms.ToolStripButton();
            this.btnPosting = new System.Windows.Forms.ToolStripButton();
            this.lblNo = new System.Windows.Forms.Label();
            this.tipInventory = new System.Windows.Forms.ToolTip(this.components);
            this.txtCode = new System.Windows.Forms.ToolStripTextBox();
            this.tabLayout.SuspendLayout();
            this.pgGeneral.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.ToolBarForList.SuspendLayout();
            this.pgPreview.SuspendLayout();
            this.pnlLayout.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();

            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(70, 47);
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTipText = "关闭";

            this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabLayout.Controls.Add(this.pgGeneral);
            this.tabLayout.Controls.Add(this.pgTransaction);
            this.tabLayout.Controls.Add(this.pgSystem);
            this.tabLayout.Controls.Add(this.pgPreview);
            this.tabLayout.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabLayout.HotTrack = true;
            this.tabLayout.ItemSize = new System.Drawing.Size(80, 30);
            this.tabLayout.Location = new System.Drawing.Point(3, 10);
            this.tabLayout.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tabLayout.myBackColor = System.Drawing.SystemColors.Window;
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new System.Drawing.Size(1296, 666);
            this.tabLayout.TabIndex = 13;

            this.pgGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.pgGeneral.Controls.Add(this.pnlList);
            this.pgGeneral.Controls.Add(this.cboChartOfAccount);
            this.pgGeneral.Controls.Add(this.lblChartOfAccount);
            this.pgGeneral.Controls.Add(this.cboWarehouse);
            this.pgGeneral.Controls.Add(this.label2);
            this.pgGeneral.Controls.Add(this.cboType);
            this.pgGeneral.Controls.Add(this.label1);
            this.pgGeneral.Location = new System.Drawing.Point(4, 34);
            this.pgGeneral.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.Size = new System.Drawing.Size(1288, 628);
            this.pgGeneral.TabIndex = 10;
            this.pgGeneral.Text = "常规";

            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlList.Controls.Add(this.lblAmount);
            this.pnlList.Controls.Add(this.lblStat);
            this.pnlList.Controls.Add(this.lblQuantity);
            this.pnlList.Controls.Add(this.grdList);
            this.pnlList.Controls.Add(this.ToolBarForList);
            this.pnlList.Location = new System.Drawing.Point(30, 152);
            this.pnlList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(1232, 442);
            this.pnlList.TabIndex = 6;

            this.lblAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAmount.AutoEllipsis = true;
            this.lblAmount.AutoSize = true;
            this.lblAmount.Location = new System.Drawing.Point(999, 414);
            this.lblAmount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(44, 18);
            this.lblAmount.TabIndex = 21;
            this.lblAmount.Text = "金额";

            this.lblStat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStat.AutoEllipsis = true;
            this.lblStat.AutoSize = true;
            this.lblStat.Location = new System.Drawing.Point(188, 414);
            this.lblStat.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStat.Name = "lblStat";
            this.lblStat.Size = new System.Drawing.Size(62, 18);
            this.lblStat.TabIndex = 18;
            this.lblStat.Text = "[合计]";

            this.lblQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblQuantity.AutoEllipsis = true;
            this.lblQuantity.AutoSize = true;
            this.lblQuantity.Location = new System.Drawing.Point(728, 414);
            this.lblQuantity.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(44, 18);
            this.lblQuantity.TabIndex = 17;
            this.lblQuantity.Text = "数量";

            this.grdList.AllowDrop = true;
            this.grdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdList.BackColor = System.Drawing.SystemColors.Window;
            this.grdList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdList.GridLines = UI.Win.Controls.XPTable.Models.GridLines.Columns;
            this.grdList.HeaderFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.grdList.Location = new System.Drawing.Point(8, 45);
            this.grdList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grdList.Name = "grdList";
            this.grdList.NoItemsText = "清单中没有产品,请单击\"添加产品行\"或者用鼠标将产品拖动到此处.";
            this.grdList.Size = new System.Drawing.Size(1220, 356);
            this.grdList.TabIndex = 7;
            this.grdList.Text = "grdList";
            this.grdList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.InactiveBorder;

            this.ToolBarForList.AutoSize = false;
            this.ToolBarForList.BackColor = System.Drawing.Color.Transparent;
            this.ToolBarForList.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBarForList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddItem,
            this.btnRemoveItem,
            this.btnTransaction,
            this.btnPrompt,
            this.txtCode});
            this.ToolBarForList.Location = new System.Drawing.Point(0, 0);
            this.ToolBarForList.Name = "ToolBarForList";
            this.ToolBarForList.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.ToolBarForList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBarForList.Size = new System.Drawing.Size(1232, 45);
            this.ToolBarForList.TabIndex = 0;
            this.ToolBarForList.Text = "toolStrip1";

            this.btnAddItem.Image = ((System.Drawing.Image)(resources.GetObject("btnAddItem.Image")));
            this.btnAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(120, 42);
            this.btnAddItem.Text = "添加产品行";

            this.btnRemoveItem.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveItem.Image")));
            this.btnRemoveItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(120, 42);
            this.btnRemoveItem.Text = "删除选择行";
            this.btnRemoveItem.Visible = false;

            this.btnTransaction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTransaction.Image = ((System.Drawing.Image)(resources.GetObject("btnTransaction.Image")));
            this.btnTransaction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTransaction.Name = "btnTransaction";
            this.btnTransaction.Size = new System.Drawing.Size(140, 42);
            this.btnTransaction.Text = "选择未到货单据";

            this.btnPrompt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrompt.Checked = true;
            this.btnPrompt.CheckOnClick = true;
            this.btnPrompt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnPrompt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrompt.Image = ((System.Drawing.Image)(resources.GetObject("btnPrompt.Image")));
            this.btnPrompt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrompt.Name = "btnPrompt";
            this.btnPrompt.Size = new System.Drawing.Size(23, 42);
            this.btnPrompt.Text = "库存提示";

            this.cboChartOfAccount.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboChartOfAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboChartOfAccount.FormattingEnabled = true;
            this.cboChartOfAccount.Location = new System.Drawing.Point(699, 39);
            this.cboChartOfAccount.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboChartOfAccount.Name = "cboChartOfAccount";
            this.cboChartOfAccount.Size = new System.Drawing.Size(298, 26);
            this.cboChartOfAccount.TabIndex = 5;

            this.lblChartOfAccount.AutoSize = true;
            this.lblChartOfAccount.Location = new System.Drawing.Point(579, 44);
            this.lblChartOfAccount.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblChartOfAccount.Name = "lblChartOfAccount";
            this.lblChartOfAccount.Size = new System.Drawing.Size(89, 18);
            this.lblChartOfAccount.TabIndex = 4;
            this.lblChartOfAccount.Text = "对方科目:";

            this.cboWarehouse.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboWarehouse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboWarehouse.FormattingEnabled = true;
            this.cboWarehouse.Location = new System.Drawing.Point(182, 87);
            this.cboWarehouse.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboWarehouse.Name = "cboWarehouse";
            this.cboWarehouse.Size = new System.Drawing.Size(298, 26);
            this.cboWarehouse.TabIndex = 3;

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(52, 88);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "仓库:";

            this.cboType.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "业务单据收发货",
            "其它收货",
            "其它发货"});
            this.cboType.Location = new System.Drawing.Point(180, 36);
            this.cboType.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(298, 26);
            this.cboType.TabIndex = 1;

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(52, 39);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "收发货类型:";

            this.pgTransaction.BackColor = System.Drawing.SystemColors.Window;
            this.pgTransaction.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pgTransaction.Location = new System.Drawing.Point(4, 34);
            this.pgTransaction.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pgTransaction.Name = "pgTransaction";
            this.pgTransaction.Size = new System.Drawing.Size(1288, 628);
            this.pgTransaction.TabIndex = 9;
            this.pgTransaction.Text = "开单信息";

            this.pgSystem.BackColor = System.Drawing.SystemColors.Window;
            this.pgSystem.Location = new System.Drawing.Point(4, 34);
            this.pgSystem.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pgSystem.Name = "pgSystem";
            this.pgSystem.Size = new System.Drawing.Size(1288, 628);
            this.pgSystem.TabIndex = 3;
            this.pgSystem.Text = "系统信息";

            this.pgPreview.BackColor = System.Drawing.SystemColors.Window;
            this.pgPreview.Controls.Add(this.WebBrowser);
            this.pgPreview.Location = new System.Drawing.Point(4, 34);
            this.pgPreview.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pgPreview.Name = "pgPreview";
            this.pgPreview.Size = new System.Drawing.Size(1288, 628);
            this.pgPreview.TabIndex = 11;
            this.pgPreview.Text = "打印预览";

            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.WebBrowser.MinimumSize = new System.Drawing.Size(30, 30);
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.Size = new System.Drawing.Size(1288, 628);
            this.WebBrowser.TabIndex = 0;

            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(27, 47);
            this.toolStripLabel1.Text = "   ";

            this.lblCaption.AutoSize = true;
            this.lblCaption.Font = new System.Drawing.Font("SimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(9, 14);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(9, 0, 9, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(133, 29);
            this.lblCaption.TabIndex = 21;
            this.lblCaption.Text = "收发货单";

            this.pnlLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLayout.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLayout.Controls.Add(this.ToolBar);
            this.pnlLayout.Controls.Add(this.tabLayout);
            this.pnlLayout.Location = new System.Drawing.Point(15, 66);
            this.pnlLayout.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlLayout.Name = "pnlLayout";
            this.pnlLayout.Size = new System.Drawing.Size(1304, 736);
            this.pnlLayout.TabIndex = 22;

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
            this.ToolBar.Location = new System.Drawing.Point(0, 686);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(1304, 50);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 17;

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
            this.btnSave.Size = new System.Drawing.Size(82, 47);
            this.btnSave.Text = "保存";
            this.btnSave.ToolTipText = "保存并关闭本窗口";

            this.miSave.Name = "miSave";
            this.miSave.Size = new System.Drawing.Size(179, 30);
            this.miSave.Text = "保存不关闭";

            this.miSaveAndNew.Name = "miSaveAndNew";
            this.miSaveAndNew.Size = new System.Drawing.Size(179, 30);
            this.miSaveAndNew.Text = "保存并新建";

            this.btnAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVisibility,
            this.mnuLog,
            this.mnuReference});
            this.btnAction.Image = ((System.Drawing.Image)(resources.GetObject("btnAction.Image")));
            this.btnAction.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(117, 47);
            this.btnAction.Text = "关联操作";
            this.btnAction.Visible = false;

            this.mnuVisibility.Name = "mnuVisibility";
            this.mnuVisibility.Size = new System.Drawing.Size(198, 30);
            this.mnuVisibility.Text = "指定用户可见";

            this.mnuLog.Name = "mnuLog";
            this.mnuLog.Size = new System.Drawing.Size(198, 30);
            this.mnuLog.Text = "查看操作日志";

            this.mnuReference.Name = "mnuReference";
            this.mnuReference.Size = new System.Drawing.Size(198, 30);
            this.mnuReference.Text = "查看单据关系";

            this.btnPrint.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(70, 47);
            this.btnPrint.Text = "打印";

            this.btnSaveAndPosting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSaveAndPosting.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAndPosting.Image")));
            this.btnSaveAndPosting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveAndPosting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAndPosting.Name = "btnSaveAndPosting";
            this.btnSaveAndPosting.Size = new System.Drawing.Size(127, 47);
            this.btnSaveAndPosting.Text = "保存并审核";

            this.btnPosting.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnPosting.Image = ((System.Drawing.Image)(resources.GetObject("btnPosting.Image")));
            this.btnPosting.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPosting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPosting.Name = "btnPosting";
            this.btnPosting.Size = new System.Drawing.Size(70, 47);
            this.btnPosting.Text = "审核";
            this.btnPosting.Visible = false;

            this.lblNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNo.AutoSize = true;
            this.lblNo.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNo.Location = new System.Drawing.Point(1004, 14);
            this.lblNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(310, 21);
            this.lblNo.TabIndex = 23;
            this.lblNo.Text = "No.20120807-234523-1#0001\r\n";

            this.tipInventory.IsBalloon = true;
            this.tipInventory.Tag = "-1";
            this.tipInventory.ToolTipTitle = "库存分布";

            this.txtCode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(100, 45);

            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNo);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.pnlLayout);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "EntityTransactionInventory";
            this.Size = new System.Drawing.Size(1334, 825);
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
