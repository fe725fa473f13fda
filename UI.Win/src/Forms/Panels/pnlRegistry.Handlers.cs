/*
 * Sets up the registry panel's permission grid and sends every checkbox change and grid cell
 * property change to one notification point, OnAutoValidateChanged. UserControl_Load styles
 * grdList and attaches its cell events. InitGrid separately rebuilds the grid as a name column
 * plus seven editable permission columns over an empty table model. The many CheckedChanged
 * handlers have no logic of their own and never read a checkbox's state here, so anything that
 * acts on a change must run from that shared notification. Dispose releases the component
 * container before the base control is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Renderers;


namespace UI.Win.Forms.Panels
{
    public partial class pnlRegistry : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Runs when the panel loads and sets grdList's appearance and behaviour. The cell event
        /// subscriptions are made here, not in InitGrid, so they are attached whenever Load fires,
        /// whether or not InitGrid has run.
        /// </summary>
        private void UserControl_Load(object sender, System.EventArgs e)
        {
            // Grid selection with FullRowSelect highlights the whole row when any cell is clicked,
            // and MultiSelect lets several rows be selected together.
            grdList.SelectionStyle = SelectionStyle.Grid;
            grdList.FullRowSelect = true;
            grdList.MultiSelect = true;
            // A new header renderer is assigned first and then given its BackColor. With the two
            // lines swapped, the color would go to the previous renderer and be discarded when it
            // is replaced.
            grdList.HeaderRenderer = new UI.Win.Controls.XPTable.Renderers.FlatHeaderRenderer();
            grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            // A custom key starts editing in place of a mouse action. With CustomEditKey set to
            // Enter, the user selects a cell and presses Enter to edit it. This is how the
            // Editable permission columns from InitGrid are changed.
            grdList.EditStartAction = UI.Win.Controls.XPTable.Editors.EditStartAction.CustomKey;
            grdList.CustomEditKey = System.Windows.Forms.Keys.Enter;
            // Selection colors come from SystemColors, so they follow the current Windows color
            // scheme instead of fixed RGB values.
            grdList.SelectionBackColor = System.Drawing.SystemColors.Info;
            grdList.SelectionForeColor = System.Drawing.SystemColors.HotTrack;
            // CellMouseEnter keeps the cursor plain over cells. CellPropertyChanged sends cell
            // edits into the same notification path that the checkboxes use.
            grdList.CellMouseEnter += new UI.Win.Controls.XPTable.Events.CellMouseEventHandler(grdList_CellMouseEnter);
            grdList.CellPropertyChanged += new UI.Win.Controls.XPTable.Events.CellEventHandler(grdList_CellPropertyChanged);
        }

        /// <summary>
        /// Treats any cell property change, such as editing a permission cell, like a checkbox
        /// change. The grid's CellEventArgs is passed straight to OnAutoValidateChanged, which
        /// compiles only because CellEventArgs is usable where an EventArgs is expected.
        /// </summary>
        void grdList_CellPropertyChanged(object sender, UI.Win.Controls.XPTable.Events.CellEventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Sets the grid cursor back to the default arrow each time the pointer enters a cell, so a
        /// different cursor set on grdList does not stay in place over the cells.
        /// </summary>
        void grdList_CellMouseEnter(object sender, UI.Win.Controls.XPTable.Events.CellMouseEventArgs e)
        {
            grdList.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds grdList's columns and rows from scratch. A fresh ColumnModel and a fresh, empty
        /// TableModel replace whatever the grid held, so calling this again drops any rows loaded
        /// earlier. The existing COL_* column objects are reused, so the text, width and Editable
        /// values set here are what the grid shows.
        /// </summary>
        private void InitGrid()
        {
            // BeginUpdate holds off redrawing while the models are swapped. It is matched by the
            // single EndUpdate at the end of the method, and the two calls must stay paired if
            // steps are added in between.
            grdList.BeginUpdate();
            //添加列属性
            COL_NAME.Width = 68;
            // Each of the seven permission columns gets a short caption, a width of 33 and
            // Editable = true, so its cells accept the Enter-key editing set up in
            // UserControl_Load. COL_NAME gets only a width, 68, and no Editable setting here. The
            // full width of the columns is 68 + 7 × 33 = 299.
            COL_ALLOWCREATE.Text = "增加"; COL_ALLOWCREATE.Width = 33; COL_ALLOWCREATE.Editable = true;
            COL_ALLOWDELETE.Text = "删除"; COL_ALLOWDELETE.Width = 33; COL_ALLOWDELETE.Editable = true;
            COL_ALLOWUPDATE.Text = "修改"; COL_ALLOWUPDATE.Width = 33; COL_ALLOWUPDATE.Editable = true;
            COL_ALLOWREAD.Text = "查看"; COL_ALLOWREAD.Width = 33; COL_ALLOWREAD.Editable = true;
            COL_ALLOWSEARCH.Text = "搜索"; COL_ALLOWSEARCH.Width = 33; COL_ALLOWSEARCH.Editable = true;
            COL_ALLOWMOVE.Text = "移动"; COL_ALLOWMOVE.Width = 33; COL_ALLOWMOVE.Editable = true;
            COL_ALLOWLIST.Text = "浏览"; COL_ALLOWLIST.Width = 33; COL_ALLOWLIST.Editable = true;

            //为列模型添加列
            grdList.ColumnModel = new UI.Win.Controls.XPTable.Models.ColumnModel();
            // The array order is the left-to-right column order, so column index 0 is COL_NAME and
            // index 7 is COL_ALLOWLIST. Any code that reads or fills cells by position has to
            // follow this order.
            grdList.ColumnModel.Columns.AddRange(new UI.Win.Controls.XPTable.Models.Column[] { 
                                                                                                  COL_NAME, 
                                                                                                  COL_ALLOWCREATE, 
                                                                                                  COL_ALLOWDELETE, 
                                                                                                  COL_ALLOWUPDATE, 
                                                                                                  COL_ALLOWREAD, 
                                                                                                  COL_ALLOWSEARCH,
                                                                                                  COL_ALLOWMOVE,
                                                                                                  COL_ALLOWLIST,
                                                                                                  });
            // The new TableModel starts with no rows, and InitGrid adds none. The grid is empty
            // after this call until rows are placed in grdList.TableModel.
            this.grdList.TableModel = new UI.Win.Controls.XPTable.Models.TableModel();
            grdList.EndUpdate();
        }

        /// <summary>
        /// This handler and the posting handlers that follow, one per document kind from PO through
        /// Voucher, only pass their EventArgs on to OnAutoValidateChanged. Each one reports that a
        /// box changed, not which box or whether it is now checked.
        /// </summary>
        private void chkAllowPostingPO_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingPD_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingPR_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }
        private void chkAllowPostingSO_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingSD_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingSR_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingInventory_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingTransfer_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingTransform_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same forwarding as the other posting handlers. The trailing blank line in the body does
        /// nothing.
        /// </summary>
        private void chkAllowPostingBill_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);

        }

        private void chkAllowPostingPayment_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPostingVoucher_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The UnPosting handlers mirror the AllowPosting set above for the same document kinds, PO
        /// through Voucher, and forward the change in the same way. Neither group checks the
        /// other's box or enforces any link between posting and unposting here.
        /// </summary>
        private void chkUnPostingPO_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingPD_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingPR_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingSO_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingSD_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingSR_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingInventory_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingAdjustment_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingTransfer_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingTransform_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingBill_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingPayment_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingVoucher_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The permission-change box is handled like every other box here. Nothing in this file
        /// gives it extra weight or locks other controls when it changes.
        /// </summary>
        private void chkChangePermission_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Forwards changes to the SO Gather box. The matching chkAllowSODetail handler appears
        /// later with the other PO-through-SR detail and gather handlers, not beside this one.
        /// </summary>
        private void chkAllowSOGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// From here to chkAllowTransformGather, the Detail and Gather handlers come in pairs for
        /// each area: Bill, Payment, Voucher, AR, AP, AFC, PTS, Inventory, Adjustment, Transfer and
        /// Transform. Each forwards its change separately, and no pairing between the two boxes of
        /// an area is enforced here.
        /// </summary>
        private void chkAllowBillDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowBillGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPaymentDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPaymentGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowVoucherDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowVoucherGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowARDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowARGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowAPDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowAPGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// AFC and PTS follow the same Detail and Gather pattern as AR and AP above. Each handler
        /// forwards its change separately.
        /// </summary>
        private void chkAllowAFCDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowAFCGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPTSDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPTSGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Inventory, Adjustment, Transfer and Transform each have their own Detail and Gather pair
        /// below. Every handler forwards to OnAutoValidateChanged without reading the checkbox.
        /// </summary>
        private void chkAllowInventoryDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowInventoryGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowAdjustmentDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowAdjustmentGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowTransferDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowTransferGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowTransformDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowTransformGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// chkAllowIC and chkAllowICGather have no Detail suffix, unlike the pairs above. They
        /// still only forward the change.
        /// </summary>
        private void chkAllowIC_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowICGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// chkAllowInventory is a separate control from the Inventory Detail and Gather boxes
        /// handled above. Its change is forwarded in the same way.
        /// </summary>
        private void chkAllowInventory_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The PO, PD, PR, SO, SD and SR Detail and Gather handlers start here. Each one forwards
        /// its change separately, like every other box.
        /// </summary>
        private void chkAllowPODetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPOGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPDDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPDGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPRDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowPRGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// SO has only its Detail handler in this run. Its Gather handler is chkAllowSOGather,
        /// placed earlier next to the permission-change box.
        /// </summary>
        private void chkAllowSODetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowSDDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowSDGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowSRDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowSRGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The Invoice posting and unposting handlers appear here, apart from the
        /// PO-through-Voucher posting groups at the top. They behave the same way.
        /// </summary>
        private void chkAllowPostingInvoice_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingInvoice_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Stock has its own Detail and Gather pair, forwarded like the other areas.
        /// </summary>
        private void chkAllowStockDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowStockGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The Expense posting and unposting handlers also appear here, apart from the posting
        /// groups at the top. They forward in the same way.
        /// </summary>
        private void chkAllowPostingExpense_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkUnPostingExpense_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The Approve handlers for PO, PD, PR, SO, SD, SR, Bill, Payment and Expense forward
        /// changes without reading the box. Approval does not depend here on the matching posting
        /// box being checked.
        /// </summary>
        private void chkApprovePO_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApprovePD_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApprovePR_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApproveSO_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApproveSD_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApproveSR_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApproveBill_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApprovePayment_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkApproveExpense_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The popup permission box is forwarded like the others. This file does not open or
        /// suppress any popup.
        /// </summary>
        private void chkAllowPopup_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The Export handlers start here and run through chkAllowExportPTSGather. Each Export box
        /// has its own handler, separate from the matching view handler above, so checking a view
        /// box does not change its export box here.
        /// </summary>
        private void chkAllowExportSODetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportSDDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportSRDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportSOGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportSDGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportSRGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPODetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPDDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPRDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPOGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPDGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPRGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The Export handlers for the inventory areas follow, Detail handlers first and then
        /// Gather handlers. IC and Inventory have no Detail suffix. They still only forward the
        /// change.
        /// </summary>
        private void chkAllowExportInventoryDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportAdjustmentDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportTransferDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportTransformDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportIC_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportInventory_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportStockDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportInventoryGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportAdjustmentGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportTransferGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportTransformGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportICGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportStockGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The Export handlers for the finance areas follow: Bill, Payment, Voucher, AR, AP, AFC
        /// and PTS, Detail handlers first and then Gather handlers. Each forwards its change like
        /// every other box.
        /// </summary>
        private void chkAllowExportBillDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPaymentDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportVoucherDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportARDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportAPDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportAFCDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPTSDetail_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportBillGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPaymentGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportVoucherGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportARGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportAPGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportAFCGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowExportPTSGather_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// chkSetEmployeeByMe forwards its change. Nothing in this file sets an employee value when
        /// the box changes.
        /// </summary>
        private void chkSetEmployeeByMe_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Viewing cost and profit is another independent box. No other checkbox state is changed
        /// here when it toggles.
        /// </summary>
        private void chkAllowViewCostAndProfit_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// The three report boxes (balance sheet, income statement and cash flow) each forward
        /// their changes separately. They are the last checkbox handlers in this file.
        /// </summary>
        private void chkAllowBalanceSheet_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowIncomeStatement_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        private void chkAllowCashflow_CheckedChanged(object sender, EventArgs e)
        {
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Follows the standard Windows Forms designer pattern. The component container is disposed
        /// only on an explicit Dispose, when disposing is true, and only if it was created.
        /// base.Dispose always runs afterwards, so the control's own resources are released even
        /// when components is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
