/*
 * Copies a nested permission object to and from this panel's controls, in both directions.
 * Assigning Registry stores the object in _Registry, clears grdList and adds one row per entity,
 * each with a name cell, seven checkbox cells and the entity as its Tag. It then sets the
 * standalone checkboxes for document actions, reports and user settings, taking their Enabled
 * state from m_blnEditable. Reading Registry walks the rows and picks each row's target from the
 * exact type of its Tag. It writes the checked states back into the stored object, copies the
 * standalone checkboxes, and returns that same instance. The getter returns null while grdList has
 * no TableModel; the setter creates one through InitGrid when needed.
 */
using System;
using System.Windows.Forms;
using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Events;
using UI.Win.Controls;
using System.Drawing;

namespace UI.Win.Forms.Panels
{
    public partial class pnlRegistry : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The two accessors are mirror images. The set side pushes _Registry into the controls,
        /// and the get side pulls the controls back into _Registry, overwriting its flags in place.
        /// Reading the property therefore changes the stored object every time it runs. If the UI
        /// has not changed, a second read writes the same values again.
        /// </summary>
        public Client.Registry.Registry Registry {
            // The result is built by overwriting flags on the object last handed to the setter; no
            // new object is created. The grid rows are processed first and the standalone
            // checkboxes after them, and the method then returns _Registry itself. A caller that
            // kept a reference from an earlier read therefore sees every update made by this read.
            get
            {
                // With no table model there are no rows to read, so the getter returns null
                // instead of a partly filled object. Callers have to treat null as meaning nothing
                // has been loaded into the grid yet.
                if (grdList.TableModel == null)
                {
                    return null;
                }

                // Column positions are looked up by column object on every read instead of being
                // cached. Reordering or inserting columns in the column model keeps working, as
                // long as the same COL_ column objects stay in the collection.
                ColumnCollection objColumns = grdList.ColumnModel.Columns;
                // When a COL_ column is missing from the model, IndexOf gives a value outside
                // 0..Count-1, such as -1, which no loop value i ever equals. The matching
                // permission then keeps whatever value the object already held. Example: if
                // COL_ALLOWMOVE were absent, AllowMove would be left untouched on all 25 entities.
                int intAllowCreate = objColumns.IndexOf(COL_ALLOWCREATE);
                int intAllowDelete = objColumns.IndexOf(COL_ALLOWDELETE);
                int intAllowUpdate = objColumns.IndexOf(COL_ALLOWUPDATE);
                int intAllowRead = objColumns.IndexOf(COL_ALLOWREAD);
                int intAllowSearch = objColumns.IndexOf(COL_ALLOWSEARCH);
                int intAllowMove = objColumns.IndexOf(COL_ALLOWMOVE);
                int intAllowList = objColumns.IndexOf(COL_ALLOWLIST);
                // Rows can be in any order, because each row's branch is chosen only from the type
                // of its Tag. Every row has to carry a non-null Tag, since GetType is called on it
                // directly. The rows the setter builds all carry their entity object as Tag.
                foreach (Row objRow in grdList.TableModel.Rows)
                {
                    // The comparison is an exact type test. A Tag whose runtime type only derives
                    // from EntityBasisAccount matches none of these branches. The branches are
                    // plain ifs rather than else-ifs, so each row is tested against all 25 types,
                    // but at most one of them can match.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisAccount))
                    {
                        // The loop visits every column, and the seven comparisons pick out the
                        // permission cells. It relies on each row having a cell at every column
                        // index, which the setter provides by adding one cell per column. Worked
                        // example: with columns name, create, delete, update, read, search, move
                        // and list at 0 to 7, i = 1 writes AllowCreate from Cells[1], and i = 0
                        // writes nothing.
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            // The value is written into _Registry.Basis.Account, not into
                            // objRow.Tag. The Tag only selects the branch, so the write goes to
                            // whatever object _Registry holds at this moment. When rows come from
                            // the setter, that is the same object the setter placed in the Tag.
                            if (i == intAllowCreate) { _Registry.Basis.Account.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Account.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Account.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Account.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Account.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Account.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Account.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // This is the expense entry under Basis. EntityBasisExpense and
                    // EntityTransactionFinanceExpense are distinct types, so the exact-type test
                    // stops the basis expense row from changing the finance expense flags, and the
                    // other way round.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisExpense))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.Expense.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Expense.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Expense.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Expense.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Expense.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Expense.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Expense.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Chart-of-account row: its seven grid flags go to
                    // _Registry.Basis.ChartOfAccount. No standalone checkbox in this getter writes
                    // to ChartOfAccount, so the grid is its only source here.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisChartOfAccount))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.ChartOfAccount.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.ChartOfAccount.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.ChartOfAccount.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.ChartOfAccount.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.ChartOfAccount.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.ChartOfAccount.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.ChartOfAccount.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Company row. Unlike Basis.User, it has no posting, report or setting
                    // checkbox further down, so the grid row alone determines its flags.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisCompany))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.Company.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Company.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Company.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Company.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Company.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Company.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Company.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Employee row, handled the same way. Only the Tag's type is inspected, so a
                    // row tagged with an EntityBasisEmployee from anywhere would still write into
                    // _Registry.Basis.Employee.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisEmployee))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.Employee.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Employee.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Employee.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Employee.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Employee.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Employee.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Employee.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Item row. If two rows carried Tags of this same type, both would write the
                    // same seven flags, and the row later in the collection would win. The setter
                    // adds exactly one row per type, so its own output never produces that case.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisItem))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.Item.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Item.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Item.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Item.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Item.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Item.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Item.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Organization row. Its flags land in _Registry.Basis.Organization before the
                    // standalone checkboxes are read, and none of those checkboxes touch
                    // Organization, so nothing later in the getter overrides them.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisOrganization))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.Organization.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Organization.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Organization.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Organization.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Organization.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Organization.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Organization.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // User row. These seven grid flags cover only the grid's permission columns on
                    // Basis.User. AllowChangePermission and SetTransactionByMe on the same object
                    // are written at the end of the getter from their own checkboxes, not from the
                    // grid.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisUser))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.User.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.User.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.User.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.User.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.User.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.User.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.User.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Basis warehouse row. EntityBasisWarehouse is matched separately from the
                    // Transaction.Warehouse entries below, so this row sets only the flags under
                    // Basis.Warehouse.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityBasisWarehouse))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Basis.Warehouse.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Basis.Warehouse.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Basis.Warehouse.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Basis.Warehouse.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Basis.Warehouse.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Basis.Warehouse.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Basis.Warehouse.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // From here on the targets are under Transaction. For the finance bill, the
                    // grid supplies the seven base flags. The block after this loop adds
                    // AllowPosting, AllowUnPosting and AllowApproving for the same object from
                    // separate checkboxes.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionFinanceBill))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Finance.Bill.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Finance.Bill.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Finance.Bill.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Finance.Bill.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Finance.Bill.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Finance.Bill.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Finance.Bill.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Finance expense row. Its posting, unposting and approving flags are filled
                    // later from chkAllowPostingExpense, chkUnPostingExpense and
                    // chkApproveExpense.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionFinanceExpense))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Finance.Expense.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Finance.Expense.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Finance.Expense.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Finance.Expense.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Finance.Expense.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Finance.Expense.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Finance.Expense.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Invoice row. It later receives posting and unposting flags from checkboxes,
                    // but no approving flag is written for it anywhere in this getter.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionFinanceInvoice))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Finance.Invoice.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Finance.Invoice.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Finance.Invoice.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Finance.Invoice.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Finance.Invoice.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Finance.Invoice.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Finance.Invoice.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Payment row. Its three action flags are set further down, after every row
                    // has been processed.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionFinancePayment))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Finance.Payment.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Finance.Payment.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Finance.Payment.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Finance.Payment.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Finance.Payment.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Finance.Payment.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Finance.Payment.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Voucher row. Like the invoice, only its posting and unposting flags are
                    // written from checkboxes after the loop.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionFinanceVoucher))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Finance.Voucher.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Finance.Voucher.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Finance.Voucher.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Finance.Voucher.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Finance.Voucher.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Finance.Voucher.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Finance.Voucher.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Purchase document row. Each purchase entry (Doc, Order, Return) also
                    // receives posting, unposting and approving flags after the loop, from the PD,
                    // PO and PR checkboxes respectively.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionPurchaseDoc))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Purchase.Doc.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Purchase.Doc.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Purchase.Doc.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Purchase.Doc.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Purchase.Doc.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Purchase.Doc.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Purchase.Doc.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Purchase order row. The setter adds this row after the purchase document
                    // row. Matching is by type, so the order in which rows sit in the table model
                    // does not affect which flags they write.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionPurchaseOrder))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Purchase.Order.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Purchase.Order.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Purchase.Order.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Purchase.Order.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Purchase.Order.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Purchase.Order.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Purchase.Order.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Purchase return row, the last of the three purchase entries. Between them,
                    // the purchase rows contribute 21 flags from the grid: seven for each of Doc,
                    // Order and Return.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionPurchaseReturn))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Purchase.Return.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Purchase.Return.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Purchase.Return.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Purchase.Return.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Purchase.Return.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Purchase.Return.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Purchase.Return.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Sale document row. The report block sets extra sale-document flags for popup
                    // on login and viewing cost and profit, but those are reached through
                    // Report.Sale.Doc, not through this Transaction.Sale.Doc entry.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionSaleDoc))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Sale.Doc.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Sale.Doc.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Sale.Doc.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Sale.Doc.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Sale.Doc.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Sale.Doc.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Sale.Doc.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Sale order row. It mirrors the purchase order branch, and the SO checkboxes
                    // supply its three action flags later.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionSaleOrder))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Sale.Order.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Sale.Order.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Sale.Order.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Sale.Order.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Sale.Order.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Sale.Order.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Sale.Order.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Sale return row, the last sale entry before the warehouse transaction rows.
                    // Its action flags come later from the SR checkboxes.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionSaleReturn))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Sale.Return.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Sale.Return.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Sale.Return.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Sale.Return.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Sale.Return.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Sale.Return.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Sale.Return.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }

                    // Warehouse adjustment row. The warehouse transaction entries get their
                    // posting and unposting flags from checkboxes after the loop, and no approving
                    // flag is written for any of them.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionWarehouseAdjustment))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Warehouse.Adjustment.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Warehouse.Adjustment.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Warehouse.Adjustment.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Warehouse.Adjustment.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Warehouse.Adjustment.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Warehouse.Adjustment.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Warehouse.Adjustment.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Warehouse inventory row. Transaction.Warehouse.Inventory is a different path
                    // from Report.Warehouse.Inventory and Report.Warehouse.AllowInventory, which
                    // the report block sets from other checkboxes.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionWarehouseInventory))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Warehouse.Inventory.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Warehouse.Inventory.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Warehouse.Inventory.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Warehouse.Inventory.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Warehouse.Inventory.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Warehouse.Inventory.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Warehouse.Inventory.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Warehouse stock row. Stock is the one warehouse transaction entry with no
                    // posting or unposting checkbox, so in this getter the grid is its only input.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionWarehouseStock))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Warehouse.Stock.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Warehouse.Stock.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Warehouse.Stock.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Warehouse.Stock.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Warehouse.Stock.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Warehouse.Stock.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Warehouse.Stock.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Warehouse transfer row. Its posting pair comes afterwards from
                    // chkAllowPostingTransfer and chkUnPostingTransfer.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionWarehouseTransfer))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Warehouse.Transfer.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Warehouse.Transfer.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Warehouse.Transfer.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Warehouse.Transfer.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Warehouse.Transfer.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Warehouse.Transfer.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Warehouse.Transfer.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                    // Last branch: warehouse transform. A Tag of any type not listed in these 25
                    // branches passes through the loop without effect, so rows of other types are
                    // silently ignored rather than rejected.
                    if (objRow.Tag.GetType () == typeof(Client.Registry.EntityTransactionWarehouseTransform))
                    {
                        for (int i = 0; i < objColumns.Count; i++)
                        {
                            if (i == intAllowCreate) { _Registry.Transaction.Warehouse.Transform.AllowCreate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowDelete) { _Registry.Transaction.Warehouse.Transform.AllowDelete.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowUpdate) { _Registry.Transaction.Warehouse.Transform.AllowUpdate.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowRead) { _Registry.Transaction.Warehouse.Transform.AllowRead.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowSearch) { _Registry.Transaction.Warehouse.Transform.AllowSearch.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowMove) { _Registry.Transaction.Warehouse.Transform.AllowMove.Value = objRow.Cells[i].Checked; }
                            if (i == intAllowList) { _Registry.Transaction.Warehouse.Transform.AllowList.Value = objRow.Cells[i].Checked; }
                        }
                    }
                }

                #region 單據權限
                // Action flags that have no grid column are copied straight from named checkboxes.
                // This runs after the row loop, so a checkbox would overwrite a grid value if both
                // targeted one flag; in this mapping they target different flags. The bill gets
                // all three actions.
                _Registry.Transaction.Finance.Bill.AllowPosting.Value = chkAllowPostingBill.Checked;
                _Registry.Transaction.Finance.Bill.AllowUnPosting.Value = chkUnPostingBill.Checked;
                _Registry.Transaction.Finance.Bill.AllowApproving.Value = chkApproveBill.Checked;

                // Finance expense gets all three actions, the same as the bill.
                _Registry.Transaction.Finance.Expense.AllowPosting.Value = chkAllowPostingExpense.Checked;
                _Registry.Transaction.Finance.Expense.AllowUnPosting.Value = chkUnPostingExpense.Checked;
                _Registry.Transaction.Finance.Expense.AllowApproving.Value = chkApproveExpense.Checked;

                // Invoice takes only the posting pair. No approving checkbox is read for it, so
                // any approving value it holds is left as it was.
                _Registry.Transaction.Finance.Invoice.AllowPosting.Value = chkAllowPostingInvoice.Checked;
                _Registry.Transaction.Finance.Invoice.AllowUnPosting.Value = chkUnPostingInvoice.Checked;

                // Payment gets all three actions: posting, unposting and approving.
                _Registry.Transaction.Finance.Payment.AllowPosting.Value = chkAllowPostingPayment.Checked;
                _Registry.Transaction.Finance.Payment.AllowUnPosting.Value = chkUnPostingPayment.Checked;
                _Registry.Transaction.Finance.Payment.AllowApproving.Value = chkApprovePayment.Checked;

                // Voucher takes only the posting pair, like the invoice.
                _Registry.Transaction.Finance.Voucher.AllowPosting.Value = chkAllowPostingVoucher.Checked;
                _Registry.Transaction.Finance.Voucher.AllowUnPosting.Value = chkUnPostingVoucher.Checked;

                // Purchase and sale entries each take three actions from checkboxes whose suffix
                // matches the target in these lines: PD for Purchase.Doc, PO for Purchase.Order,
                // PR for Purchase.Return, and SD, SO, SR for the sale entries.
                _Registry.Transaction.Purchase.Doc.AllowPosting.Value = chkAllowPostingPD.Checked;
                _Registry.Transaction.Purchase.Doc.AllowUnPosting.Value = chkUnPostingPD.Checked;
                _Registry.Transaction.Purchase.Doc.AllowApproving.Value = chkApprovePD.Checked;

                // Purchase order: posting, unposting and approving from the PO checkboxes.
                _Registry.Transaction.Purchase.Order.AllowPosting.Value = chkAllowPostingPO.Checked;
                _Registry.Transaction.Purchase.Order.AllowUnPosting.Value = chkUnPostingPO.Checked;
                _Registry.Transaction.Purchase.Order.AllowApproving.Value = chkApprovePO.Checked;

                // Purchase return: posting, unposting and approving from the PR checkboxes.
                _Registry.Transaction.Purchase.Return.AllowPosting.Value = chkAllowPostingPR.Checked;
                _Registry.Transaction.Purchase.Return.AllowUnPosting.Value = chkUnPostingPR.Checked;
                _Registry.Transaction.Purchase.Return.AllowApproving.Value = chkApprovePR.Checked;

                // Sale document: posting, unposting and approving from the SD checkboxes.
                _Registry.Transaction.Sale.Doc.AllowPosting.Value = chkAllowPostingSD.Checked;
                _Registry.Transaction.Sale.Doc.AllowUnPosting.Value = chkUnPostingSD.Checked;
                _Registry.Transaction.Sale.Doc.AllowApproving.Value = chkApproveSD.Checked;

                // Sale order: posting, unposting and approving from the SO checkboxes.
                _Registry.Transaction.Sale.Order.AllowPosting.Value = chkAllowPostingSO.Checked;
                _Registry.Transaction.Sale.Order.AllowUnPosting.Value = chkUnPostingSO.Checked;
                _Registry.Transaction.Sale.Order.AllowApproving.Value = chkApproveSO.Checked;

                // Sale return: posting, unposting and approving from the SR checkboxes.
                _Registry.Transaction.Sale.Return.AllowPosting.Value = chkAllowPostingSR.Checked;
                _Registry.Transaction.Sale.Return.AllowUnPosting.Value = chkUnPostingSR.Checked;
                _Registry.Transaction.Sale.Return.AllowApproving.Value = chkApproveSR.Checked;

                // Adjustment, inventory, transfer and transform take only the posting pair.
                // Warehouse stock gets nothing in this block.
                _Registry.Transaction.Warehouse.Adjustment.AllowPosting.Value = chkAllowPostingAdjustment.Checked;
                _Registry.Transaction.Warehouse.Adjustment.AllowUnPosting.Value = chkUnPostingAdjustment.Checked;

                _Registry.Transaction.Warehouse.Inventory.AllowPosting.Value = chkAllowPostingInventory.Checked;
                _Registry.Transaction.Warehouse.Inventory.AllowUnPosting.Value = chkUnPostingInventory.Checked;

                _Registry.Transaction.Warehouse.Transfer.AllowPosting.Value = chkAllowPostingTransfer.Checked;
                _Registry.Transaction.Warehouse.Transfer.AllowUnPosting.Value = chkUnPostingTransfer.Checked;

                _Registry.Transaction.Warehouse.Transform.AllowPosting.Value = chkAllowPostingTransform.Checked;
                _Registry.Transaction.Warehouse.Transform.AllowUnPosting.Value = chkUnPostingTransform.Checked;
                #endregion

                #region 報表權限
                // Report permissions follow a pattern: each report entry has a detail flag and a
                // gather flag, and each flag is mirrored by one checkbox. Export flags are handled
                // further down.
                _Registry.Report.Finance.Bill.AllowDetail.Value = chkAllowBillDetail.Checked;
                _Registry.Report.Finance.Bill.AllowGather.Value = chkAllowBillGather.Checked;

                // The payment report entry uses the same detail and gather pair as the bill.
                _Registry.Report.Finance.Payment.AllowDetail.Value = chkAllowPaymentDetail.Checked;
                _Registry.Report.Finance.Payment.AllowGather.Value = chkAllowPaymentGather.Checked;

                // One checkbox feeds two flags here: chkAllowVoucherDetail sets both
                // Voucher.AllowDetail and Finance.AllowJL, so after a read the two are always
                // equal. The setter shows this box from AllowJL, its last assignment. Worked
                // example: loading AllowDetail true and AllowJL false shows the box unchecked, and
                // the next read makes both false.
                _Registry.Report.Finance.Voucher.AllowDetail.Value = chkAllowVoucherDetail.Checked;
                _Registry.Report.Finance.AllowJL.Value = chkAllowVoucherDetail.Checked;
                // The gather side is paired the same way: chkAllowVoucherGather drives both
                // Voucher.AllowGather and Finance.AllowJLGather. The setter's last assignment to
                // this box reads AllowJLGather.
                _Registry.Report.Finance.Voucher.AllowGather.Value = chkAllowVoucherGather.Checked;
                _Registry.Report.Finance.AllowJLGather.Value = chkAllowVoucherGather.Checked;

                // The AR, AP, AFC and PTS flags sit directly on Report.Finance rather than on a
                // sub-entry. Each is a detail and gather pair with its own checkboxes.
                _Registry.Report.Finance.AllowARDetail.Value = chkAllowARDetail.Checked;
                _Registry.Report.Finance.AllowARGather.Value = chkAllowARGather.Checked;
                
                // The AP pair is written directly onto Report.Finance, like the AR pair.
                _Registry.Report.Finance.AllowAPDetail.Value = chkAllowAPDetail.Checked;
                _Registry.Report.Finance.AllowAPGather.Value = chkAllowAPGather.Checked;

                // The AFC pair is also written directly onto Report.Finance.
                _Registry.Report.Finance.AllowAFCDetail.Value = chkAllowAFCDetail.Checked;
                _Registry.Report.Finance.AllowAFCGather.Value = chkAllowAFCGather.Checked;

                // The PTS pair completes the flags set directly on Report.Finance.
                _Registry.Report.Finance.AllowPTSDetail.Value = chkAllowPTSDetail.Checked;
                _Registry.Report.Finance.AllowPTSGather.Value = chkAllowPTSGather.Checked;

                // Three Report.Finance flags that have one checkbox each, with no detail and
                // gather split.
                _Registry.Report.Finance.AllowBalanceSheet.Value = chkAllowBalanceSheet.Checked;
                _Registry.Report.Finance.AllowIncomeStatement.Value = chkAllowIncomeStatement.Checked;
                _Registry.Report.Finance.AllowCashflow.Value = chkAllowCashflow.Checked;
                
                // Export flags are independent of the view flags above. Checking
                // chkAllowBillDetail does not set AllowExportDetail, which comes only from
                // chkAllowExportBillDetail.
                _Registry.Report.Finance.Bill.AllowExportDetail.Value = chkAllowExportBillDetail.Checked;
                _Registry.Report.Finance.Bill.AllowExportGather.Value = chkAllowExportBillGather.Checked;
                
                // Payment export pair, independent of the payment view pair.
                _Registry.Report.Finance.Payment.AllowExportDetail.Value = chkAllowExportPaymentDetail.Checked;
                _Registry.Report.Finance.Payment.AllowExportGather.Value = chkAllowExportPaymentGather.Checked;
                
                // Voucher export pair. Unlike the voucher view checkboxes, each of these feeds a
                // single flag.
                _Registry.Report.Finance.Voucher.AllowExportDetail.Value = chkAllowExportVoucherDetail.Checked;
                _Registry.Report.Finance.Voucher.AllowExportGather.Value = chkAllowExportVoucherGather.Checked;



                // Warehouse report entries: stock, inventory, adjustment, transfer and transform,
                // each with a detail and gather pair.
                _Registry.Report.Warehouse.Stock.AllowDetail.Value = chkAllowStockDetail.Checked;
                _Registry.Report.Warehouse.Stock.AllowGather.Value = chkAllowStockGather.Checked;

                // Inventory report pair under Report.Warehouse.Inventory. It is separate from
                // Report.Warehouse.AllowInventory, which is set a few lines below.
                _Registry.Report.Warehouse.Inventory.AllowDetail.Value = chkAllowInventoryDetail.Checked;
                _Registry.Report.Warehouse.Inventory.AllowGather.Value = chkAllowInventoryGather.Checked;

                // Adjustment report pair.
                _Registry.Report.Warehouse.Adjustment.AllowDetail.Value = chkAllowAdjustmentDetail.Checked;
                _Registry.Report.Warehouse.Adjustment.AllowGather.Value = chkAllowAdjustmentGather.Checked;

                // Transfer report pair.
                _Registry.Report.Warehouse.Transfer.AllowDetail.Value = chkAllowTransferDetail.Checked;
                _Registry.Report.Warehouse.Transfer.AllowGather.Value = chkAllowTransferGather.Checked;

                // Transform report pair.
                _Registry.Report.Warehouse.Transform.AllowDetail.Value = chkAllowTransformDetail.Checked;
                _Registry.Report.Warehouse.Transform.AllowGather.Value = chkAllowTransformGather.Checked;

                // Three flags set on Report.Warehouse itself rather than on a sub-entry. Each has
                // one checkbox.
                _Registry.Report.Warehouse.AllowIC.Value = chkAllowIC.Checked;
                _Registry.Report.Warehouse.AllowICGather.Value = chkAllowICGather.Checked;
                _Registry.Report.Warehouse.AllowInventory.Value = chkAllowInventory.Checked;
                
                // Export pairs for the five warehouse report entries. They are independent of the
                // view pairs above.
                _Registry.Report.Warehouse.Stock.AllowExportDetail.Value = chkAllowExportStockDetail.Checked;
                _Registry.Report.Warehouse.Stock.AllowExportGather.Value = chkAllowExportStockGather.Checked;
                
                _Registry.Report.Warehouse.Inventory.AllowExportDetail.Value = chkAllowExportInventoryDetail.Checked;
                _Registry.Report.Warehouse.Inventory.AllowExportGather.Value = chkAllowExportInventoryGather.Checked;
                
                _Registry.Report.Warehouse.Adjustment.AllowExportDetail.Value = chkAllowExportAdjustmentDetail.Checked;
                _Registry.Report.Warehouse.Adjustment.AllowExportGather.Value = chkAllowExportAdjustmentGather.Checked;
                
                _Registry.Report.Warehouse.Transfer.AllowExportDetail.Value = chkAllowExportTransferDetail.Checked;
                _Registry.Report.Warehouse.Transfer.AllowExportGather.Value = chkAllowExportTransferGather.Checked;
                
                _Registry.Report.Warehouse.Transform.AllowExportDetail.Value = chkAllowExportTransformDetail.Checked;
                _Registry.Report.Warehouse.Transform.AllowExportGather.Value = chkAllowExportTransformGather.Checked;


                // Purchase reports for order, doc and return, each with a detail and gather pair.
                _Registry.Report.Purchase.Order.AllowDetail.Value = chkAllowPODetail.Checked;
                _Registry.Report.Purchase.Order.AllowGather.Value = chkAllowPOGather.Checked;

                _Registry.Report.Purchase.Doc.AllowDetail.Value = chkAllowPDDetail.Checked;
                _Registry.Report.Purchase.Doc.AllowGather.Value = chkAllowPDGather.Checked;
                
                _Registry.Report.Purchase.Return.AllowDetail.Value = chkAllowPRDetail.Checked;
                _Registry.Report.Purchase.Return.AllowGather.Value = chkAllowPRGather.Checked;

                // Purchase export pairs, one detail and gather pair for each purchase report
                // entry.
                _Registry.Report.Purchase.Order.AllowExportDetail.Value = chkAllowExportPODetail.Checked;
                _Registry.Report.Purchase.Order.AllowExportGather.Value = chkAllowExportPOGather.Checked;
                
                _Registry.Report.Purchase.Doc.AllowExportDetail.Value = chkAllowExportPDDetail.Checked;
                _Registry.Report.Purchase.Doc.AllowExportGather.Value = chkAllowExportPDGather.Checked;
                
                _Registry.Report.Purchase.Return.AllowExportDetail.Value = chkAllowExportPRDetail.Checked;
                _Registry.Report.Purchase.Return.AllowExportGather.Value = chkAllowExportPRGather.Checked;


                // Sale reports, in the same shape as the purchase reports.
                _Registry.Report.Sale.Order.AllowDetail.Value = chkAllowSODetail.Checked;
                _Registry.Report.Sale.Order.AllowGather.Value = chkAllowSOGather.Checked;
                
                _Registry.Report.Sale.Doc.AllowDetail.Value = chkAllowSDDetail.Checked;
                _Registry.Report.Sale.Doc.AllowGather.Value = chkAllowSDGather.Checked;
                
                // Two sale-document report flags that no other entry has: popup on login and
                // viewing cost and profit. Each comes from its own checkbox.
                _Registry.Report.Sale.Doc.AllowPopupOnLoggedIn.Value = chkAllowPopup.Checked;
                _Registry.Report.Sale.Doc.AllowViewCostAndProfit.Value = chkAllowViewCostAndProfit.Checked;

                // Sale return report pair.
                _Registry.Report.Sale.Return.AllowDetail.Value = chkAllowSRDetail.Checked;
                _Registry.Report.Sale.Return.AllowGather.Value = chkAllowSRGather.Checked;

                // Sale export pairs, the last report flags written by the getter.
                _Registry.Report.Sale.Order.AllowExportDetail.Value = chkAllowExportSODetail.Checked;
                _Registry.Report.Sale.Order.AllowExportGather.Value = chkAllowExportSOGather.Checked;
                
                _Registry.Report.Sale.Doc.AllowExportDetail.Value = chkAllowExportSDDetail.Checked;
                _Registry.Report.Sale.Doc.AllowExportGather.Value = chkAllowExportSDGather.Checked;
                
                _Registry.Report.Sale.Return.AllowExportDetail.Value = chkAllowExportSRDetail.Checked;
                _Registry.Report.Sale.Return.AllowExportGather.Value = chkAllowExportSRGather.Checked;
                #endregion

                #region 基本設定
                // User-level settings are written onto the same Basis.User object the User grid
                // row updated earlier. They add two flags the grid has no column for.
                _Registry.Basis.User.AllowChangePermission.Value = chkChangePermission.Checked;
                _Registry.Basis.User.SetTransactionByMe.Value = chkSetTransactionByMe.Checked;
                #endregion
                // The stored instance is returned, not a new object, so every change made above is
                // visible through any other reference to it.
                return _Registry;
            }
            // Loads an object into the UI. value must be non-null with all nested entries
            // populated, because each block dereferences them without checks. m_blnEditable is
            // read while building and copied into cell Editable and checkbox Enabled states at
            // this moment.
            set
            {
                // The object is stored first, so that a later read of the getter writes back into
                // this same instance.
                _Registry = value;
                // InitGrid runs only when no table model exists yet, so the first assignment sets
                // up the grid and later assignments reuse it. The code that follows reads
                // ColumnModel and TableModel.Rows and depends on both existing after this point.
                if (grdList.TableModel == null)
                {
                    InitGrid();
                }
                // Indices are looked up after InitGrid, so they reflect whichever column model is
                // in place once setup has run.
                ColumnCollection objColumns = grdList.ColumnModel.Columns;
                // intName is looked up only in the setter. The getter never reads the name column,
                // so names flow one way, from the entity objects into the grid.
                int intName = objColumns.IndexOf(COL_NAME);
                int intAllowCreate = objColumns.IndexOf(COL_ALLOWCREATE);
                int intAllowDelete = objColumns.IndexOf(COL_ALLOWDELETE);
                int intAllowUpdate = objColumns.IndexOf(COL_ALLOWUPDATE);
                int intAllowRead = objColumns.IndexOf(COL_ALLOWREAD);
                int intAllowSearch = objColumns.IndexOf(COL_ALLOWSEARCH);
                int intAllowMove = objColumns.IndexOf(COL_ALLOWMOVE);
                int intAllowList = objColumns.IndexOf(COL_ALLOWLIST);
                // Clearing first keeps repeated assignments from stacking rows. Without it, each
                // assignment would add another 25 rows, and the getter would visit a duplicate row
                // for every type, with the later duplicate's checks winning.
                grdList.TableModel.Rows.Clear();
                // objRow is reused as a variable by every block below. Each block assigns it a
                // fresh Row before filling it, so no two entities share a row.
                Row objRow;
                #region 基礎設定
                {
                    // Each block builds one entity's row: take the entity from _Registry, create a
                    // row, tag it, add one cell per column, append the row. The basis entries go
                    // first, as rows 0 to 8: Account, Expense, ChartOfAccount, Company, Employee,
                    // Item, Organization, User, Warehouse.
                    Client.Registry.EntityBasisAccount objValue = _Registry.Basis.Account;
                    objRow = new Row();
                    // The getter matches on the Tag's runtime type. Tagging with the entity is
                    // what connects this row to its branch there.
                    objRow.Tag = objValue;
                    // A cell is created for every column, even columns that match none of the
                    // indices. The row's cell count therefore equals the column count, and
                    // Cells[i] lines up with column i in the getter.
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        // The name cell gets its own CellStyle with the InactiveBorder system
                        // color as its background, so the label column looks different from the
                        // checkbox columns. The other cells keep the default style.
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        // Text is set only on the name cell; the checkbox cells carry no text.
                        if (i == intName) { objCell.Text = objValue.Name; }
                        // Each flag is converted by calling ToString on Value and passing the
                        // result to bool.Parse, which accepts True or False in any letter case,
                        // with surrounding spaces. Example: a boxed true gives "True" and parses
                        // to true, while "0" or "yes" throws FormatException. A null Value fails
                        // before parsing is reached.
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        // Editable is applied to every cell, the name cell included, using
                        // m_blnEditable as it stands during this assignment. This code does not
                        // revisit the cells if the flag changes later.
                        objCell.Editable = m_blnEditable;
                        // Cells are added in column order, so position i in Cells matches column
                        // i.
                        objRow.Cells.Add(objCell);
                    }
                    // The finished row is appended after the rows of the entities processed before
                    // it.
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Basis expense entry, row 1. The Tag is an EntityBasisExpense, so the
                    // getter's basis-expense branch handles it, not the finance expense branch.
                    Client.Registry.EntityBasisExpense objValue = _Registry.Basis.Expense;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Chart-of-account entry, row 2. Its cells follow the same column-by-column
                    // build as the rows before it.
                    Client.Registry.EntityBasisChartOfAccount objValue = _Registry.Basis.ChartOfAccount;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Company entry, row 3.
                    Client.Registry.EntityBasisCompany objValue = _Registry.Basis.Company;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Employee entry, row 4.
                    Client.Registry.EntityBasisEmployee objValue = _Registry.Basis.Employee;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Item entry, row 5.
                    Client.Registry.EntityBasisItem objValue = _Registry.Basis.Item;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Organization entry, row 6.
                    Client.Registry.EntityBasisOrganization objValue = _Registry.Basis.Organization;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // User entry, row 7. Its two extra settings are shown through checkboxes at
                    // the end of the setter, not in the grid.
                    Client.Registry.EntityBasisUser objValue = _Registry.Basis.User;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Basis warehouse entry, row 8, the last of the nine basis rows.
                    Client.Registry.EntityBasisWarehouse objValue = _Registry.Basis.Warehouse;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }
                #endregion
                {
                    // Transaction rows start here, straight after the nine basis rows, so the
                    // finance bill is row index 9, the tenth row.
                    Client.Registry.EntityTransactionFinanceBill objValue = _Registry.Transaction.Finance.Bill;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Finance expense entry, row 10. Its Tag type differs from the basis expense
                    // row's, which keeps the two apart when the getter reads them back.
                    Client.Registry.EntityTransactionFinanceExpense objValue = _Registry.Transaction.Finance.Expense;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Payment is added here, before voucher and invoice, while the getter tests
                    // invoice before payment. The two orders do not need to agree, because
                    // matching is by Tag type.
                    Client.Registry.EntityTransactionFinancePayment objValue = _Registry.Transaction.Finance.Payment;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Finance voucher entry, row 12.
                    Client.Registry.EntityTransactionFinanceVoucher objValue = _Registry.Transaction.Finance.Voucher;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Invoice entry, row 13, the last finance row.
                    Client.Registry.EntityTransactionFinanceInvoice objValue = _Registry.Transaction.Finance.Invoice;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Purchase document entry, row 14. The purchase rows here run Doc, Order,
                    // Return.
                    Client.Registry.EntityTransactionPurchaseDoc objValue = _Registry.Transaction.Purchase.Doc;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Purchase order entry, row 15.
                    Client.Registry.EntityTransactionPurchaseOrder objValue = _Registry.Transaction.Purchase.Order;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Purchase return entry, row 16.
                    Client.Registry.EntityTransactionPurchaseReturn objValue = _Registry.Transaction.Purchase.Return;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Sale document entry, row 17. The sale rows use the same Doc, Order, Return
                    // order.
                    Client.Registry.EntityTransactionSaleDoc objValue = _Registry.Transaction.Sale.Doc;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Sale order entry, row 18.
                    Client.Registry.EntityTransactionSaleOrder objValue = _Registry.Transaction.Sale.Order;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Sale return entry, row 19.
                    Client.Registry.EntityTransactionSaleReturn objValue = _Registry.Transaction.Sale.Return;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Warehouse adjustment entry, row 20. The warehouse transaction rows run
                    // Adjustment, Inventory, Stock, Transfer, Transform.
                    Client.Registry.EntityTransactionWarehouseAdjustment objValue = _Registry.Transaction.Warehouse.Adjustment;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Warehouse inventory entry, row 21.
                    Client.Registry.EntityTransactionWarehouseInventory objValue = _Registry.Transaction.Warehouse.Inventory;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Warehouse stock entry, row 22. It is the only transaction row without
                    // posting checkboxes below.
                    Client.Registry.EntityTransactionWarehouseStock objValue = _Registry.Transaction.Warehouse.Stock;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Warehouse transfer entry, row 23.
                    Client.Registry.EntityTransactionWarehouseTransfer objValue = _Registry.Transaction.Warehouse.Transfer;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                {
                    // Warehouse transform entry, row 24. After this block the grid holds 25 rows,
                    // one for each type the getter recognizes.
                    Client.Registry.EntityTransactionWarehouseTransform objValue = _Registry.Transaction.Warehouse.Transform;
                    objRow = new Row();
                    objRow.Tag = objValue;
                    for (int i = 0; i < objColumns.Count; i++)
                    {
                        Cell objCell = new Cell();
                        if (i == intName)
                        {
                            objCell.CellStyle = new CellStyle();
                            objCell.CellStyle.BackColor = System.Drawing.SystemColors.InactiveBorder;
                        }
                        if (i == intName) { objCell.Text = objValue.Name; }
                        if (i == intAllowCreate) { objCell.Checked = bool.Parse(objValue.AllowCreate.Value.ToString()); }
                        if (i == intAllowDelete) { objCell.Checked = bool.Parse(objValue.AllowDelete.Value.ToString()); }
                        if (i == intAllowUpdate) { objCell.Checked = bool.Parse(objValue.AllowUpdate.Value.ToString()); }
                        if (i == intAllowRead) { objCell.Checked = bool.Parse(objValue.AllowRead.Value.ToString()); }
                        if (i == intAllowSearch) { objCell.Checked = bool.Parse(objValue.AllowSearch.Value.ToString()); }
                        if (i == intAllowMove) { objCell.Checked = bool.Parse(objValue.AllowMove.Value.ToString()); }
                        if (i == intAllowList) { objCell.Checked = bool.Parse(objValue.AllowList.Value.ToString()); }
                        objCell.Editable = m_blnEditable;
                        objRow.Cells.Add(objCell);
                    }
                    grdList.TableModel.Rows.Add(objRow);
                }

                #region 個別單據
                // Document action checkboxes take their Checked state from the matching flag and
                // their Enabled state from m_blnEditable. They use the same ToString and
                // bool.Parse conversion as the grid cells, so a non-boolean value throws here too.
                // Purchase order comes first.
                chkAllowPostingPO.Checked = bool.Parse(_Registry.Transaction.Purchase.Order.AllowPosting.Value.ToString());
                chkUnPostingPO.Checked = bool.Parse(_Registry.Transaction.Purchase.Order.AllowUnPosting.Value.ToString());
                chkApprovePO.Checked = bool.Parse(_Registry.Transaction.Purchase.Order.AllowApproving.Value.ToString());
                // The boxes are disabled rather than hidden, so loaded values stay visible when
                // m_blnEditable is false. The getter still reads Checked from disabled boxes, so a
                // read returns the loaded values unless code changes the boxes.
                chkAllowPostingPO.Enabled = m_blnEditable;
                chkUnPostingPO.Enabled = m_blnEditable;
                chkApprovePO.Enabled = m_blnEditable;

                // Purchase document: all three action boxes loaded and enabled according to
                // m_blnEditable.
                chkAllowPostingPD.Checked = bool.Parse(_Registry.Transaction.Purchase.Doc.AllowPosting.Value.ToString());
                chkUnPostingPD.Checked = bool.Parse(_Registry.Transaction.Purchase.Doc.AllowUnPosting.Value.ToString());
                chkApprovePD.Checked = bool.Parse(_Registry.Transaction.Purchase.Doc.AllowApproving.Value.ToString());
                chkAllowPostingPD.Enabled = m_blnEditable;
                chkUnPostingPD.Enabled = m_blnEditable;
                chkApprovePD.Enabled = m_blnEditable;

                // Purchase return, three actions.
                chkAllowPostingPR.Checked = bool.Parse(_Registry.Transaction.Purchase.Return.AllowPosting.Value.ToString());
                chkUnPostingPR.Checked = bool.Parse(_Registry.Transaction.Purchase.Return.AllowUnPosting.Value.ToString());
                chkApprovePR.Checked = bool.Parse(_Registry.Transaction.Purchase.Return.AllowApproving.Value.ToString());
                chkAllowPostingPR.Enabled = m_blnEditable;
                chkUnPostingPR.Enabled = m_blnEditable;
                chkApprovePR.Enabled = m_blnEditable;

                // Sale order, three actions.
                chkAllowPostingSO.Checked = bool.Parse(_Registry.Transaction.Sale.Order.AllowPosting.Value.ToString());
                chkUnPostingSO.Checked = bool.Parse(_Registry.Transaction.Sale.Order.AllowUnPosting.Value.ToString());
                chkApproveSO.Checked = bool.Parse(_Registry.Transaction.Sale.Order.AllowApproving.Value.ToString());
                chkAllowPostingSO.Enabled = m_blnEditable;
                chkUnPostingSO.Enabled = m_blnEditable;
                chkApproveSO.Enabled = m_blnEditable;

                // Sale document, three actions.
                chkAllowPostingSD.Checked = bool.Parse(_Registry.Transaction.Sale.Doc.AllowPosting.Value.ToString());
                chkUnPostingSD.Checked = bool.Parse(_Registry.Transaction.Sale.Doc.AllowUnPosting.Value.ToString());
                chkApproveSD.Checked = bool.Parse(_Registry.Transaction.Sale.Doc.AllowApproving.Value.ToString());
                chkAllowPostingSD.Enabled = m_blnEditable;
                chkUnPostingSD.Enabled = m_blnEditable;
                chkApproveSD.Enabled = m_blnEditable;

                // Sale return, three actions.
                chkAllowPostingSR.Checked = bool.Parse(_Registry.Transaction.Sale.Return.AllowPosting.Value.ToString());
                chkUnPostingSR.Checked = bool.Parse(_Registry.Transaction.Sale.Return.AllowUnPosting.Value.ToString());
                chkApproveSR.Checked = bool.Parse(_Registry.Transaction.Sale.Return.AllowApproving.Value.ToString());
                chkAllowPostingSR.Enabled = m_blnEditable;
                chkUnPostingSR.Enabled = m_blnEditable;
                chkApproveSR.Enabled = m_blnEditable;

                // Warehouse adjustment has only the posting pair, matching what the getter writes
                // back for it.
                chkAllowPostingAdjustment.Checked = bool.Parse(_Registry.Transaction.Warehouse.Adjustment.AllowPosting.Value.ToString());
                chkUnPostingAdjustment.Checked = bool.Parse(_Registry.Transaction.Warehouse.Adjustment.AllowUnPosting.Value.ToString());
                chkAllowPostingAdjustment.Enabled = m_blnEditable;
                chkUnPostingAdjustment.Enabled = m_blnEditable;

                // Warehouse inventory posting pair.
                chkAllowPostingInventory.Checked = bool.Parse(_Registry.Transaction.Warehouse.Inventory.AllowPosting.Value.ToString());
                chkUnPostingInventory.Checked = bool.Parse(_Registry.Transaction.Warehouse.Inventory.AllowUnPosting.Value.ToString());
                chkAllowPostingInventory.Enabled = m_blnEditable;
                chkUnPostingInventory.Enabled = m_blnEditable;

                // Warehouse transfer posting pair.
                chkAllowPostingTransfer.Checked = bool.Parse(_Registry.Transaction.Warehouse.Transfer.AllowPosting.Value.ToString());
                chkUnPostingTransfer.Checked = bool.Parse(_Registry.Transaction.Warehouse.Transfer.AllowUnPosting.Value.ToString());
                chkAllowPostingTransfer.Enabled = m_blnEditable;
                chkUnPostingTransfer.Enabled = m_blnEditable;

                // Warehouse transform posting pair. Warehouse stock has no boxes in this section.
                chkAllowPostingTransform.Checked = bool.Parse(_Registry.Transaction.Warehouse.Transform.AllowPosting.Value.ToString());
                chkUnPostingTransform.Checked = bool.Parse(_Registry.Transaction.Warehouse.Transform.AllowUnPosting.Value.ToString());
                chkAllowPostingTransform.Enabled = m_blnEditable;
                chkUnPostingTransform.Enabled = m_blnEditable;

                // Finance bill: posting, unposting and approving, the same three flags the getter
                // reads back.
                chkAllowPostingBill.Checked = bool.Parse(_Registry.Transaction.Finance.Bill.AllowPosting.Value.ToString());
                chkUnPostingBill.Checked = bool.Parse(_Registry.Transaction.Finance.Bill.AllowUnPosting.Value.ToString());
                chkApproveBill.Checked = bool.Parse(_Registry.Transaction.Finance.Bill.AllowApproving.Value.ToString());
                chkAllowPostingBill.Enabled = m_blnEditable;
                chkUnPostingBill.Enabled = m_blnEditable;
                chkApproveBill.Enabled = m_blnEditable;

                // Finance expense, three actions.
                chkAllowPostingExpense.Checked = bool.Parse(_Registry.Transaction.Finance.Expense.AllowPosting.Value.ToString());
                chkUnPostingExpense.Checked = bool.Parse(_Registry.Transaction.Finance.Expense.AllowUnPosting.Value.ToString());
                chkApproveExpense.Checked = bool.Parse(_Registry.Transaction.Finance.Expense.AllowApproving.Value.ToString());
                chkAllowPostingExpense.Enabled = m_blnEditable;
                chkUnPostingExpense.Enabled = m_blnEditable;
                chkApproveExpense.Enabled = m_blnEditable;

                // Invoice has only the posting pair; no approving box is loaded for it.
                chkAllowPostingInvoice.Checked = bool.Parse(_Registry.Transaction.Finance.Invoice.AllowPosting.Value.ToString());
                chkUnPostingInvoice.Checked = bool.Parse(_Registry.Transaction.Finance.Invoice.AllowUnPosting.Value.ToString());
                chkAllowPostingInvoice.Enabled = m_blnEditable;
                chkUnPostingInvoice.Enabled = m_blnEditable;

                // Payment, three actions.
                chkAllowPostingPayment.Checked = bool.Parse(_Registry.Transaction.Finance.Payment.AllowPosting.Value.ToString());
                chkUnPostingPayment.Checked = bool.Parse(_Registry.Transaction.Finance.Payment.AllowUnPosting.Value.ToString());
                chkApprovePayment.Checked = bool.Parse(_Registry.Transaction.Finance.Payment.AllowApproving.Value.ToString());
                chkAllowPostingPayment.Enabled = m_blnEditable;
                chkUnPostingPayment.Enabled = m_blnEditable;
                chkApprovePayment.Enabled = m_blnEditable;

                // Voucher posting pair, the last document action boxes loaded.
                chkAllowPostingVoucher.Checked = bool.Parse(_Registry.Transaction.Finance.Voucher.AllowPosting.Value.ToString());
                chkUnPostingVoucher.Checked = bool.Parse(_Registry.Transaction.Finance.Voucher.AllowUnPosting.Value.ToString());
                chkAllowPostingVoucher.Enabled = m_blnEditable;
                chkUnPostingVoucher.Enabled = m_blnEditable;
                #endregion

                #region 報表權限
                // objReport is a local shortcut to _Registry.Report for the report block; the
                // getter writes the same paths through _Registry.Report.
                Client.Registry.EntityReport objReport = _Registry.Report;
                // Each report checkbox gets its value first and then its Enabled state from
                // m_blnEditable.
                chkAllowBillDetail.Checked = bool.Parse(objReport.Finance.Bill.AllowDetail.Value.ToString());
                chkAllowBillDetail.Enabled = m_blnEditable;
                chkAllowBillGather.Checked = bool.Parse(objReport.Finance.Bill.AllowGather.Value.ToString());
                chkAllowBillGather.Enabled = m_blnEditable;

                // Payment report pair.
                chkAllowPaymentDetail.Checked = bool.Parse(objReport.Finance.Payment.AllowDetail.Value.ToString());
                chkAllowPaymentDetail.Enabled = m_blnEditable;
                chkAllowPaymentGather.Checked = bool.Parse(objReport.Finance.Payment.AllowGather.Value.ToString());
                chkAllowPaymentGather.Enabled = m_blnEditable;

                // chkAllowVoucherDetail is assigned twice, and the second assignment, from
                // Finance.AllowJL, is the one that stays. Voucher.AllowDetail is parsed but does
                // not affect what the box shows. A non-boolean Voucher.AllowDetail would still
                // throw from the first bool.Parse.
                chkAllowVoucherDetail.Checked = bool.Parse(objReport.Finance.Voucher.AllowDetail.Value.ToString());
                chkAllowVoucherDetail.Checked = bool.Parse(objReport.Finance.AllowJL.Value.ToString());
                chkAllowVoucherDetail.Enabled = m_blnEditable;
                // The same applies to the gather box: its shown state comes from
                // Finance.AllowJLGather, which replaces the value just taken from
                // Voucher.AllowGather.
                chkAllowVoucherGather.Checked = bool.Parse(objReport.Finance.Voucher.AllowGather.Value.ToString());
                chkAllowVoucherGather.Checked = bool.Parse(objReport.Finance.AllowJLGather.Value.ToString());
                chkAllowVoucherGather.Enabled = m_blnEditable;

                // AR pair, read directly from Report.Finance.
                chkAllowARDetail.Checked = bool.Parse(objReport.Finance.AllowARDetail.Value.ToString());
                chkAllowARDetail.Enabled = m_blnEditable;
                chkAllowARGather.Checked = bool.Parse(objReport.Finance.AllowARGather.Value.ToString());
                chkAllowARGather.Enabled = m_blnEditable;

                // AP pair, read directly from Report.Finance.
                chkAllowAPDetail.Checked = bool.Parse(objReport.Finance.AllowAPDetail.Value.ToString());
                chkAllowAPDetail.Enabled = m_blnEditable;
                chkAllowAPGather.Checked = bool.Parse(objReport.Finance.AllowAPGather.Value.ToString());
                chkAllowAPGather.Enabled = m_blnEditable;

                // AFC pair, read directly from Report.Finance.
                chkAllowAFCDetail.Checked = bool.Parse(objReport.Finance.AllowAFCDetail.Value.ToString());
                chkAllowAFCDetail.Enabled = m_blnEditable;
                chkAllowAFCGather.Checked = bool.Parse(objReport.Finance.AllowAFCGather.Value.ToString());
                chkAllowAFCGather.Enabled = m_blnEditable;

                // PTS pair, read directly from Report.Finance.
                chkAllowPTSDetail.Checked = bool.Parse(objReport.Finance.AllowPTSDetail.Value.ToString());
                chkAllowPTSDetail.Enabled = m_blnEditable;
                chkAllowPTSGather.Checked = bool.Parse(objReport.Finance.AllowPTSGather.Value.ToString());
                chkAllowPTSGather.Enabled = m_blnEditable;

                // Three single Report.Finance flags, one box each.
                chkAllowBalanceSheet.Checked = bool.Parse(objReport.Finance.AllowBalanceSheet.Value.ToString());
                chkAllowBalanceSheet.Enabled = m_blnEditable;
                chkAllowIncomeStatement.Checked = bool.Parse(objReport.Finance.AllowIncomeStatement.Value.ToString());
                chkAllowIncomeStatement.Enabled = m_blnEditable;
                chkAllowCashflow.Checked = bool.Parse(objReport.Finance.AllowCashflow.Value.ToString());
                chkAllowCashflow.Enabled = m_blnEditable;

                // Bill export pair, loaded separately from the bill view pair.
                chkAllowExportBillDetail.Checked = bool.Parse(objReport.Finance.Bill.AllowExportDetail.Value.ToString());
                chkAllowExportBillDetail.Enabled = m_blnEditable;
                chkAllowExportBillGather.Checked = bool.Parse(objReport.Finance.Bill.AllowExportGather.Value.ToString());
                chkAllowExportBillGather.Enabled = m_blnEditable;

                // Payment export pair.
                chkAllowExportPaymentDetail.Checked = bool.Parse(objReport.Finance.Payment.AllowExportDetail.Value.ToString());
                chkAllowExportPaymentDetail.Enabled = m_blnEditable;
                chkAllowExportPaymentGather.Checked = bool.Parse(objReport.Finance.Payment.AllowExportGather.Value.ToString());
                chkAllowExportPaymentGather.Enabled = m_blnEditable;

                // Voucher export pair. Each box here reads one flag only.
                chkAllowExportVoucherDetail.Checked = bool.Parse(objReport.Finance.Voucher.AllowExportDetail.Value.ToString());
                chkAllowExportVoucherDetail.Enabled = m_blnEditable;
                chkAllowExportVoucherGather.Checked = bool.Parse(objReport.Finance.Voucher.AllowExportGather.Value.ToString());
                chkAllowExportVoucherGather.Enabled = m_blnEditable;

                // Warehouse report pairs, starting with stock.
                chkAllowStockDetail.Checked = bool.Parse(objReport.Warehouse.Stock.AllowDetail.Value.ToString());
                chkAllowStockDetail.Enabled = m_blnEditable;
                chkAllowStockGather.Checked = bool.Parse(objReport.Warehouse.Stock.AllowGather.Value.ToString());
                chkAllowStockGather.Enabled = m_blnEditable;

                // Inventory report pair under Report.Warehouse.Inventory.
                chkAllowInventoryDetail.Checked = bool.Parse(objReport.Warehouse.Inventory.AllowDetail.Value.ToString());
                chkAllowInventoryDetail.Enabled = m_blnEditable;
                chkAllowInventoryGather.Checked = bool.Parse(objReport.Warehouse.Inventory.AllowGather.Value.ToString());
                chkAllowInventoryGather.Enabled = m_blnEditable;

                // Adjustment report pair.
                chkAllowAdjustmentDetail.Checked = bool.Parse(objReport.Warehouse.Adjustment.AllowDetail.Value.ToString());
                chkAllowAdjustmentDetail.Enabled = m_blnEditable;
                chkAllowAdjustmentGather.Checked = bool.Parse(objReport.Warehouse.Adjustment.AllowGather.Value.ToString());
                chkAllowAdjustmentGather.Enabled = m_blnEditable;

                // Transfer report pair.
                chkAllowTransferDetail.Checked = bool.Parse(objReport.Warehouse.Transfer.AllowDetail.Value.ToString());
                chkAllowTransferDetail.Enabled = m_blnEditable;
                chkAllowTransferGather.Checked = bool.Parse(objReport.Warehouse.Transfer.AllowGather.Value.ToString());
                chkAllowTransferGather.Enabled = m_blnEditable;

                // Transform report pair.
                chkAllowTransformDetail.Checked = bool.Parse(objReport.Warehouse.Transform.AllowDetail.Value.ToString());
                chkAllowTransformDetail.Enabled = m_blnEditable;
                chkAllowTransformGather.Checked = bool.Parse(objReport.Warehouse.Transform.AllowGather.Value.ToString());
                chkAllowTransformGather.Enabled = m_blnEditable;
                                
                // Flags set directly on Report.Warehouse, one box each. chkAllowInventory reads
                // Report.Warehouse.AllowInventory, not the Inventory sub-entry.
                chkAllowIC.Checked = bool.Parse(objReport.Warehouse.AllowIC.Value.ToString());
                chkAllowIC.Enabled = m_blnEditable;
                chkAllowICGather.Checked = bool.Parse(objReport.Warehouse.AllowICGather.Value.ToString());
                chkAllowICGather.Enabled = m_blnEditable;
                chkAllowInventory.Checked = bool.Parse(objReport.Warehouse.AllowInventory.Value.ToString());
                chkAllowInventory.Enabled = m_blnEditable;

                // Warehouse export pairs, starting with stock.
                chkAllowExportStockDetail.Checked = bool.Parse(objReport.Warehouse.Stock.AllowExportDetail.Value.ToString());
                chkAllowExportStockDetail.Enabled = m_blnEditable;
                chkAllowExportStockGather.Checked = bool.Parse(objReport.Warehouse.Stock.AllowExportGather.Value.ToString());
                chkAllowExportStockGather.Enabled = m_blnEditable;

                // Inventory export pair.
                chkAllowExportInventoryDetail.Checked = bool.Parse(objReport.Warehouse.Inventory.AllowExportDetail.Value.ToString());
                chkAllowExportInventoryDetail.Enabled = m_blnEditable;
                chkAllowExportInventoryGather.Checked = bool.Parse(objReport.Warehouse.Inventory.AllowExportGather.Value.ToString());
                chkAllowExportInventoryGather.Enabled = m_blnEditable;

                // Adjustment export pair.
                chkAllowExportAdjustmentDetail.Checked = bool.Parse(objReport.Warehouse.Adjustment.AllowExportDetail.Value.ToString());
                chkAllowExportAdjustmentDetail.Enabled = m_blnEditable;
                chkAllowExportAdjustmentGather.Checked = bool.Parse(objReport.Warehouse.Adjustment.AllowExportGather.Value.ToString());
                chkAllowExportAdjustmentGather.Enabled = m_blnEditable;

                // Transfer export pair.
                chkAllowExportTransferDetail.Checked = bool.Parse(objReport.Warehouse.Transfer.AllowExportDetail.Value.ToString());
                chkAllowExportTransferDetail.Enabled = m_blnEditable;
                chkAllowExportTransferGather.Checked = bool.Parse(objReport.Warehouse.Transfer.AllowExportGather.Value.ToString());
                chkAllowExportTransferGather.Enabled = m_blnEditable;

                // Transform export pair.
                chkAllowExportTransformDetail.Checked = bool.Parse(objReport.Warehouse.Transform.AllowExportDetail.Value.ToString());
                chkAllowExportTransformDetail.Enabled = m_blnEditable;
                chkAllowExportTransformGather.Checked = bool.Parse(objReport.Warehouse.Transform.AllowExportGather.Value.ToString());
                chkAllowExportTransformGather.Enabled = m_blnEditable;


                // Purchase report pairs: order, doc, return.
                chkAllowPODetail.Checked = bool.Parse(objReport.Purchase.Order.AllowDetail.Value.ToString());
                chkAllowPODetail.Enabled = m_blnEditable;
                chkAllowPOGather.Checked = bool.Parse(objReport.Purchase.Order.AllowGather.Value.ToString());
                chkAllowPOGather.Enabled = m_blnEditable;

                // Purchase document report pair.
                chkAllowPDDetail.Checked = bool.Parse(objReport.Purchase.Doc.AllowDetail.Value.ToString());
                chkAllowPDDetail.Enabled = m_blnEditable;
                chkAllowPDGather.Checked = bool.Parse(objReport.Purchase.Doc.AllowGather.Value.ToString());
                chkAllowPDGather.Enabled = m_blnEditable;

                // Purchase return report pair.
                chkAllowPRDetail.Checked = bool.Parse(objReport.Purchase.Return.AllowDetail.Value.ToString());
                chkAllowPRDetail.Enabled = m_blnEditable;
                chkAllowPRGather.Checked = bool.Parse(objReport.Purchase.Return.AllowGather.Value.ToString());
                chkAllowPRGather.Enabled = m_blnEditable;
                
                // Purchase export pairs, in the same order as the view pairs above.
                chkAllowExportPODetail.Checked = bool.Parse(objReport.Purchase.Order.AllowExportDetail.Value.ToString());
                chkAllowExportPODetail.Enabled = m_blnEditable;
                chkAllowExportPOGather.Checked = bool.Parse(objReport.Purchase.Order.AllowExportGather.Value.ToString());
                chkAllowExportPOGather.Enabled = m_blnEditable;

                // Purchase document export pair.
                chkAllowExportPDDetail.Checked = bool.Parse(objReport.Purchase.Doc.AllowExportDetail.Value.ToString());
                chkAllowExportPDDetail.Enabled = m_blnEditable;
                chkAllowExportPDGather.Checked = bool.Parse(objReport.Purchase.Doc.AllowExportGather.Value.ToString());
                chkAllowExportPDGather.Enabled = m_blnEditable;

                // Purchase return export pair.
                chkAllowExportPRDetail.Checked = bool.Parse(objReport.Purchase.Return.AllowExportDetail.Value.ToString());
                chkAllowExportPRDetail.Enabled = m_blnEditable;
                chkAllowExportPRGather.Checked = bool.Parse(objReport.Purchase.Return.AllowExportGather.Value.ToString());
                chkAllowExportPRGather.Enabled = m_blnEditable;


                // Sale report pairs: order, doc, return.
                chkAllowSODetail.Checked = bool.Parse(objReport.Sale.Order.AllowDetail.Value.ToString());
                chkAllowSODetail.Enabled = m_blnEditable;
                chkAllowSOGather.Checked = bool.Parse(objReport.Sale.Order.AllowGather.Value.ToString());
                chkAllowSOGather.Enabled = m_blnEditable;

                // Sale document report pair.
                chkAllowSDDetail.Checked = bool.Parse(objReport.Sale.Doc.AllowDetail.Value.ToString());
                chkAllowSDDetail.Enabled = m_blnEditable;
                chkAllowSDGather.Checked = bool.Parse(objReport.Sale.Doc.AllowGather.Value.ToString());
                chkAllowSDGather.Enabled = m_blnEditable;
                
                // Popup-on-login flag, found only on Report.Sale.Doc.
                chkAllowPopup.Checked = bool.Parse(objReport.Sale.Doc.AllowPopupOnLoggedIn.Value.ToString());
                chkAllowPopup.Enabled = m_blnEditable;

                // Cost-and-profit view flag, also found only on Report.Sale.Doc.
                chkAllowViewCostAndProfit.Checked = bool.Parse(objReport.Sale.Doc.AllowViewCostAndProfit.Value.ToString());
                chkAllowViewCostAndProfit.Enabled = m_blnEditable;

                // Sale return report pair.
                chkAllowSRDetail.Checked = bool.Parse(objReport.Sale.Return.AllowDetail.Value.ToString());
                chkAllowSRDetail.Enabled = m_blnEditable;
                chkAllowSRGather.Checked = bool.Parse(objReport.Sale.Return.AllowGather.Value.ToString());
                chkAllowSRGather.Enabled = m_blnEditable;

                
                // Sale export pairs, the last report boxes loaded.
                chkAllowExportSODetail.Checked = bool.Parse(objReport.Sale.Order.AllowExportDetail.Value.ToString());
                chkAllowExportSODetail.Enabled = m_blnEditable;
                chkAllowExportSOGather.Checked = bool.Parse(objReport.Sale.Order.AllowExportGather.Value.ToString());
                chkAllowExportSOGather.Enabled = m_blnEditable;

                // Sale document export pair.
                chkAllowExportSDDetail.Checked = bool.Parse(objReport.Sale.Doc.AllowExportDetail.Value.ToString());
                chkAllowExportSDDetail.Enabled = m_blnEditable;
                chkAllowExportSDGather.Checked = bool.Parse(objReport.Sale.Doc.AllowExportGather.Value.ToString());
                chkAllowExportSDGather.Enabled = m_blnEditable;

                // Sale return export pair.
                chkAllowExportSRDetail.Checked = bool.Parse(objReport.Sale.Return.AllowExportDetail.Value.ToString());
                chkAllowExportSRDetail.Enabled = m_blnEditable;
                chkAllowExportSRGather.Checked = bool.Parse(objReport.Sale.Return.AllowExportGather.Value.ToString());
                chkAllowExportSRGather.Enabled = m_blnEditable;
                #endregion

                #region 基本設定
                // User-level settings come from Basis.User, the same object the User grid row is
                // tagged with, and the getter writes them back to that object.
                chkChangePermission.Checked = bool.Parse(_Registry.Basis.User.AllowChangePermission.Value.ToString());
                chkChangePermission.Enabled = m_blnEditable;
                // SetTransactionByMe is loaded with the same ToString and bool.Parse conversion,
                // so its Value must also hold a boolean or its text.
                chkSetTransactionByMe.Checked = bool.Parse(_Registry.Basis.User.SetTransactionByMe.Value.ToString());
                #endregion
            }
        }

    }
}
