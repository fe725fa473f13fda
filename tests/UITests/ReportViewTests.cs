/*
 * Drives the running Windows client the way a user would, to check its report views end to end.
 * The nested App fixture starts the client on its own STA thread and logs in, and it funnels every
 * control access through On, which marshals the call onto that thread. Each test first saves and
 * posts documents through Client.Global.Execute, using helpers that keep a shared id-to-name map.
 * It then opens a report family's view, clicks a diagram shape, fills the dialog's Current
 * criteria and clicks OK. Finally it reads the report table back as a Grid of cell text and
 * compares it with values computed from the posted documents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using Xunit;
using F = UI.Win.Folders;
using T = System.Entity.Transaction;
using XP = UI.Win.Controls.XPTable.Models;

namespace UITests
{
    /// <summary>
    /// Report views as a user meets them: 报表中心 → a family's folder in the Explorer, a shape of
    /// its navigation diagram clicked, the criteria set in the dialog it opens (as its selectors
    /// would) and 确定: the rows of documents the test posted show in the report table.
    /// </summary>
    [Collection("UI")]
    public class ReportViewTests : IClassFixture<ReportViewTests.App>
    {
        /// <summary>
        /// Shared by every test of the class through IClassFixture, so all of them drive one
        /// running client and one login.
        /// </summary>
        readonly App app;

        public ReportViewTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void PurchaseOrderDetailAndSummaryFromTheDiagram()
        {
            // One order of 7 units at 3 gives a quantity of 7.00 and an amount of 7 × 3 = 21.00 in
            // both the detail and the summary.
            string item = Item("采购报表品");
            string company = Company("采购报表商");
            Post(Order(T.Order.General.NS_PO, company, item, 7, 3));

            UI.Win.Reports.ReportView view = app.Show<F.EntityReportPurchase>();
            var detail = app.Run(view, "PODetail", c => ((System.Entity.Report.Order.Detail)c).Item = item);
            Assert.Equal(new[] { "7.00" }, detail.Column("数量"));
            Assert.Equal(new[] { "21.00" }, detail.Column("金额"));
            // the company picked through the dialog's 往来单位 box
            var gather = app.Run(view, "POGather", c => { }, dialog => app.Pick(dialog, "cboCompany", Name(company)));
            Assert.Equal("7.00", gather.Single("数量"));
            Assert.Equal("21.00", gather.Single("金额"));
            Assert.Equal(Name(company), gather.Single("往来单位"));
        }

        [Fact]
        public void SaleDetailAndSummaryFromTheDiagramAndTheExport()
        {
            // Receives 10 at 5 and then sells 4 at 8. Only the sale shows, with quantity 4.00,
            // price 8.00 and amount 4 × 8 = 32.00.
            string item = Item("销售报表品");
            string company = Company("销售报表客");
            Post(Trade(T.Trade.General.NS_PD, company, item, 10, 5));
            Post(Trade(T.Trade.General.NS_SD, company, item, 4, 8));

            UI.Win.Reports.ReportView view = app.Show<F.EntityReportSale>();
            var gather = app.Run(view, "SDGather", c => ((System.Entity.Report.ReportEntity)c).Item = item);
            Assert.Equal("4.00", gather.Single("数量"));
            Assert.Equal("32.00", gather.Single("金额"));
            var detail = app.Run(view, "SDDetail", c => ((System.Entity.Report.ReportEntity)c).Item = item);
            Assert.Equal(new[] { "4.00" }, detail.Column("数量"));
            Assert.Equal(new[] { "8.00" }, detail.Column("单价"));

            // 导出Excel: the Excel stand-in writes the table as Book1.csv (no Excel.OutputDirectory: the temp folder)
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Book1.csv");
            // The old file is deleted first, so the lines read below can only come from this
            // export. File.Delete does nothing if no file exists.
            File.Delete(file);
            app.On(() => App.Field<ToolStripButton>(view, "btnExport").PerformClick());
            string[] lines = File.ReadAllLines(file);
            // There is exactly one header line and one data row. Cells are found by caption
            // position, not by column order.
            Assert.Equal(2, lines.Length);
            List<string> header = lines[0].Split(',').ToList();
            List<string> row = lines[1].Split(',').ToList();
            Assert.Equal(Name(item), row[header.IndexOf("产品")]);
            Assert.Equal("4.00", row[header.IndexOf("数量")]);
            Assert.Equal("32.00", row[header.IndexOf("金额")]);
        }

        [Fact]
        public void WarehouseReceiptAndIssueDetailAndStockLedgerSummaryFromTheDiagram()
        {
            string item = Item("仓库报表品");
            // Type 1 receives 10 at 5 and type -1 issues 4 at 5. The ledger then shows 10 in, 4
            // out and a balance of 6, worth 6 × 5 = 30.00.
            Post(Inventory(item, 1, 10, 5));
            Post(Inventory(item, -1, 4, 5));

            UI.Win.Reports.ReportView view = app.Show<F.EntityReportWarehouse>();
            // the item picked through the dialog's 产品 box, as a click on it opens the selector
            var detail = app.Run(view, "InventoryDetail", c => { }, dialog => app.Pick(dialog, "cboItem", Name(item)));
            // The rows are sorted by their numeric value, so the check does not depend on the
            // order the detail lists them in.
            Assert.Equal(new[] { "10.00", "4.00" }, detail.Column("数量").OrderByDescending(q => decimal.Parse(q)).ToArray());
            Assert.All(detail.Column("产品"), name => Assert.Equal(Name(item), name));
            var gather = app.Run(view, "ICGather", c => ((System.Entity.Report.ICGather)c).Item = item);
            Assert.Equal("10.00", gather.Single("收入数量"));
            Assert.Equal("4.00", gather.Single("发出数量"));
            Assert.Equal("6.00", gather.Single("期末"));
            Assert.Equal("30.00", gather.Single("期末金额"));
            // a batch number typed into the queue's 批号 box filters it: the item has none
            var queue = app.Run(view, "InventoryQueue", c => ((System.Entity.Report.InvQueue)c).Item = item, dialog => app.On(() => App.Field<ComboBox>(dialog, "cboPN").Text = "P0"));
            Assert.Empty(queue.Rows);
        }

        [Fact]
        public void FinancePaymentDetailAndAccountSummaryFromTheDiagram()
        {
            string company = Company("财务报表客");
            // Creates a payment of Type 1 with one row of 300 on the ROOT account with DC 1. The
            // account summary filtered by this company and "AR" then reports 贷方 300.00 and 期末
            // -300.00.
            var payment = (T.Payment.General)Create(new T.Payment.General { ID = "" });
            payment.Company = company;
            payment.CompanyName = Name(company);
            payment.Type = 1;
            payment.Amount = 300;
            payment.List.Add(new T.Payment.General.PaymentRow
            {
                ID = Utility.NewGUID(), Transaction = payment.ID, Account = System.Entity.ChartOfAccount.Account.General.ROOT, DC = 1,
                Amount = 300, ExchangeRate = 1, RowNo = 1
            });
            Post(payment);

            UI.Win.Reports.ReportView view = app.Show<F.EntityReportFinance>();
            var detail = app.Run(view, "PaymentDetail", c => ((System.Entity.Report.Payment.Detail)c).Type = 1);
            // Other payments in the shared database can appear too, so the one row whose 往来单位 is
            // this company's name is selected.
            Assert.Equal("300.00", detail.Rows.Single(r => r[detail.Index("往来单位")] == Name(company))[detail.Index("金额")]);
            var gather = app.Run(view, "CAGather", c => { ((System.Entity.Report.ReportEntity)c).Company = company; ((System.Entity.Report.ReportEntity)c).Type = "AR"; });
            Assert.Equal("300.00", gather.Single("贷方"));
            Assert.Equal("-300.00", gather.Single("期末"));
        }

        [Fact]
        public void EveryShapeOfTheReportFoldersOpensItsDialogAndRunsItsReport()
        {
            // 报表中心: its four shapes select the family folders
            UI.Win.Reports.ReportView center = app.Show<F.EntityReport>();
            // Keys come from the diagram's shape dictionary in its own order, so this also fixes
            // their order.
            Assert.Equal(new[] { "b1", "b2", "b3", "b4" }, Keys(center));
            app.Click(center, "b3");
            Assert.IsType<F.EntityReportWarehouse>(app.On(() => ((IView)app.Explorer).Node));

            int dialogs = 0;
            foreach (Type family in new[] { typeof(F.EntityReportPurchase), typeof(F.EntityReportSale), typeof(F.EntityReportWarehouse), typeof(F.EntityReportFinance) })
            {
                // Show is generic and the family here is a runtime Type, so it is called through
                // reflection with MakeGenericMethod.
                UI.Win.Reports.ReportView view = (UI.Win.Reports.ReportView)typeof(App).GetMethod("Show").MakeGenericMethod(family).Invoke(app, null);
                foreach (string key in Keys(view))
                {
                    // Runs every shape with no criteria. Run itself asserts that the right dialog
                    // opens, closes on OK and leaves the table showing that report.
                    app.Run(view, key, c => { });
                    dialogs++;
                }
                // each report folder of the family: its detail and summary
                foreach (F.Path folder in app.On(() => ((F.Path)((IView)app.Explorer).Node).Children.Cast<F.Path>().ToList()))
                {
                    UI.Win.Reports.ReportView leaf = app.On(() => (UI.Win.Reports.ReportView)folder.Panel);
                    string[] keys = Keys(leaf);
                    Assert.Equal(2, keys.Length);
                    Assert.EndsWith("Detail", keys[0]);
                    Assert.EndsWith("Gather", keys[1]);
                }
            }
            // The total of shapes clicked across all four family diagrams. Adding or removing a
            // shape in any family's diagram changes it.
            Assert.Equal(6 + 6 + 15 + 13, dialogs);
        }

        [Fact]
        public void EmptyingTheAccountBoxDropsTheAccountFilter()
        {
            UI.Win.Reports.ReportView view = app.Show<F.EntityReportFinance>();
            foreach (string key in new[] { "JL", "JLGather", "VoucherDetail", "VoucherGather" })
            {
                Form dialog = app.Click(view, key);
                Assert.NotNull(dialog);
                // Current is read by reflection because the dialogs' shared criteria type isn't
                // referenced here. The fields ChartOfAccount and ChartOfAccountName must exist on
                // every one of these four.
                object current = app.On(() => dialog.GetType().GetProperty("Current").GetValue(dialog, null));
                FieldInfo account = current.GetType().GetField("ChartOfAccount");
                app.On(() =>
                {
                    // as a pick in the account selector leaves it, then the user empties the box
                    account.SetValue(current, System.Entity.ChartOfAccount.Account.General.ROOT);
                    current.GetType().GetField("ChartOfAccountName").SetValue(current, "科目");
                    App.Field<ComboBox>(dialog, "cboChartOfAccount").Text = "科目";
                    App.Field<ComboBox>(dialog, "cboChartOfAccount").Text = string.Empty;
                    dialog.Close();
                });
                // Read after the dialog is closed, so the value reflects what emptying the box
                // left in the criteria.
                Assert.Equal(string.Empty, account.GetValue(current));
            }
        }

        string[] Keys(UI.Win.Reports.ReportView view)
        {
            return app.On(() => App.Field<UI.Win.Controls.Diagramming.Diagram>(view, "dgmReport").Model.Shapes.Keys.ToArray());
        }

        #region 单据

        /// <summary>
        /// Static, so it outlives a single test and holds every item and company saved in this run.
        /// Name throws for an id that was never passed through Saved.
        /// </summary>
        static readonly Dictionary<string, string> Names = new Dictionary<string, string>();

        static string Name(string id)
        {
            return Names[id];
        }

        static Context Execute(CommandType command, object entity, object parameter = null)
        {
            // Every command goes through the client's global entry point. A result other than
            // Success fails the test with the command, the entity type and the exception.
            Context context = Client.Global.Execute(new Context { Command = command, Entity = entity, Parameter = parameter });
            Assert.True(context.Result == CommandResult.Success, command + " " + entity.GetType() + " " + context.Exception);
            return context;
        }

        static object Create(System.Entity.General template)
        {
            // Returns the entity the Create command produced from the template, not the template
            // itself. Callers fill in and save that returned object.
            return Execute(CommandType.Create, template, false).Data;
        }

        static string Saved(System.Entity.General entity, string prefix)
        {
            // Appends eight hex characters of a new GUID to the prefix. Selector searches and name
            // comparisons then match only this run's record, even when earlier runs left records
            // with the same prefix.
            entity.Name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
            Execute(CommandType.Save, entity);
            Names[entity.ID] = entity.Name;
            return entity.ID;
        }

        static string Item(string prefix)
        {
            return Saved((System.Entity.General)Create(new System.Entity.Item.General { ID = "" }), prefix);
        }

        static string Company(string prefix)
        {
            return Saved((System.Entity.General)Create(new System.Entity.Company.General { ID = "" }), prefix);
        }

        static void Post(T.General document)
        {
            // A document is saved before it is posted. The reports asserted in the tests read
            // posted documents.
            Execute(CommandType.Save, document);
            Execute(CommandType.Posting, document);
        }

        static T.Order.General Order(string ns, string company, string item, decimal quantity, decimal price)
        {
            var document = (T.Order.General)Create(new T.Order.General { ID = "", Namespace = ns });
            // Namespace is assigned on the entity Create returned, as well as on the template
            // passed to Create.
            document.Namespace = ns;
            document.Company = company;
            document.CompanyName = Name(company);
            // Amount and Total are both quantity × price, matching the single row's values, so 7
            // at 3 gives 21 throughout.
            document.Amount = document.Total = quantity * price;
            document.List.Add(new T.Order.General.OrderRow { ID = Utility.NewGUID(), Transaction = document.ID, Item = item, Quantity = quantity, Price = price, Total = quantity * price, Amount = quantity * price, RowNo = 1 });
            return document;
        }

        static T.Trade.General Trade(string ns, string company, string item, decimal quantity, decimal price)
        {
            var document = (T.Trade.General)Create(new T.Trade.General { ID = "", Namespace = ns });
            document.Namespace = ns;
            document.Company = company;
            document.CompanyName = Name(company);
            document.Amount = quantity * price;
            document.List.Add(new T.Trade.General.TradeRow { ID = Utility.NewGUID(), Item = item, Quantity = quantity, Price = price, Amount = quantity * price });
            return document;
        }

        static T.Inventory.General Inventory(string item, int dc, decimal quantity, decimal price)
        {
            var document = (T.Inventory.General)Create(new T.Inventory.General { ID = "" });
            // dc serves as both the document Type and each row's DC: 1 for a receipt, -1 for an
            // issue, as the warehouse test uses it.
            document.Type = dc;
            document.Amount = quantity * price;
            document.List.Add(new T.Inventory.General.InventoryRow { ID = Utility.NewGUID(), Transaction = document.ID, Item = item, DC = dc, Quantity = quantity, Price = price, Amount = quantity * price });
            return document;
        }

        #endregion

        #region 程序

        /// <summary>The rows of the report table as its cells' text, under its column captions.</summary>
        public class Grid
        {
            public string[] Captions;
            public List<string[]> Rows;

            public int Index(string caption)
            {
                // A missing caption fails the test and lists the captions that are present,
                // instead of returning -1 and indexing out of range.
                int index = Array.IndexOf(Captions, caption);
                Assert.True(index >= 0, caption + " not in " + string.Join(",", Captions));
                return index;
            }

            public string[] Column(string caption)
            {
                int index = Index(caption);
                return Rows.Select(r => r[index]).ToArray();
            }

            public string Single(string caption)
            {
                // Asserts that the report has exactly one row and returns its cell under that
                // caption.
                return Assert.Single(Column(caption));
            }
        }

        /// <summary>The program started and logged in as admin (本机访问) on a window thread of its own.</summary>
        public class App : IDisposable
        {
            public Form Main;
            public UI.Win.Views.Explorer Explorer;
            readonly Thread ui;

            public App()
            {
                // Set before the client starts, on the process-wide client context, so the client
                // runs stand-alone.
                Client.Global.Context.Client.StandAlone = true;
                ui = new Thread(() =>
                {
                    IApplication application = (IApplication)((IUnknown)new UI.Win.App()).QueryInterface(InterfaceId.IApplication);
                    application.Startup(application, string.Empty);
                });
                // WinForms controls need a single-threaded apartment. The client is started on
                // this thread, and every later control access is marshalled back to it.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                // Invoke needs the main window's handle, so the fixture waits until the window
                // exists and its handle is created before any call to On.
                Wait(() => (Main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is UI.Win.Forms.Main.MainWindow)) != null && Main.IsHandleCreated);
                UI.Win.Views.Welcome welcome = On(() => Find<UI.Win.Views.Welcome>(Main));
                On(() =>
                {
                    Field<ComboBox>(welcome, "cboMode").SelectedIndex = 0; // 本机访问
                    Field<ComboBox>(welcome, "cboUser").Text = "admin";
                    Field<TextBox>(welcome, "txtPassword").Text = "admin";
                    Field<Button>(welcome, "cmdLogin").PerformClick();
                    // Returning a value selects the synchronous On<T> overload rather than the
                    // message-box-watching one.
                    return 0;
                });
                // The Explorer appears only after the login completes, so its presence is how the
                // fixture knows the login succeeded.
                Wait(() => (Explorer = On(() => Find<UI.Win.Views.Explorer>(Main))) != null);
            }

            public void Dispose()
            {
                if (Main != null && !Main.IsDisposed) On(() => { Main.Close(); return 0; });
                // The wait is bounded, so a window thread that never ends cannot hang the test
                // run.
                ui.Join(30000);
            }

            /// <summary>报表中心 (→ the family's folder), as clicks in the tree: its report view.</summary>
            public UI.Win.Reports.ReportView Show<TFolder>() where TFolder : F.Path
            {
                return On(() =>
                {
                    TreeView tree = Field<TreeView>(Explorer, "TreeView");
                    TreeNode center = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "报表中心");
                    ((IView)Explorer).Node = (F.Path)center.Tag;
                    // The center node itself serves when TFolder is the center's own folder type.
                    // Otherwise its first child whose tag is TFolder is used. Setting the node
                    // twice mirrors clicking the center and then the family.
                    TreeNode family = center.Tag is TFolder ? center : center.Nodes.Cast<TreeNode>().First(n => n.Tag is TFolder);
                    ((IView)Explorer).Node = (F.Path)family.Tag;
                    UI.Win.Reports.ReportView view = Find<UI.Win.Reports.ReportView>(Explorer);
                    // Checks that the view found in the Explorer is the panel of the selected
                    // folder, not another report view.
                    Assert.Same(((F.Path)family.Tag).Panel, view);
                    return view;
                });
            }

            /// <summary>
            /// Clicks the shape, sets the criteria in the dialog it opens (as its selectors and boxes
            /// would, or picks them through its boxes) and clicks 确定: the rows of the report table.
            /// </summary>
            public Grid Run(UI.Win.Reports.ReportView view, string key, Action<object> criteria, Action<Form> pick = null)
            {
                Form dialog = Click(view, key);
                Assert.NotNull(dialog);
                // The dialog that opened must be the type registered for this key in
                // ReportEntry.Entries.
                Assert.Equal(UI.Win.Reports.ReportEntry.Entries[key].Dialog, dialog.GetType());
                // pick runs before the marshalled block because Pick itself calls On and Wait from
                // the test thread. Calling them from the window thread would block it.
                if (pick != null) pick(dialog);
                On(() =>
                {
                    criteria(dialog.GetType().GetProperty("Current").GetValue(dialog, null));
                    Field<ToolStripButton>(dialog, "btnOK").PerformClick();
                });
                // OK closes the dialog only when the report runs, so a dialog still open means the
                // report did not run.
                Assert.True(On(() => dialog.IsDisposed), "the dialog stays: the report failed");
                return On(() =>
                {
                    XP.Table table = Field<XP.Table>(view, "grdReport");
                    Assert.True(table.Visible);
                    Assert.Equal(key, view.Entry.Key);
                    Grid grid = new Grid();
                    // Captions and cells are read as display text for the first ColumnCount
                    // columns, in column order.
                    grid.Captions = Enumerable.Range(0, table.ColumnCount).Select(i => table.ColumnModel.Columns[i].Text).ToArray();
                    grid.Rows = table.TableModel.Rows.Select(r => Enumerable.Range(0, table.ColumnCount).Select(i => r.Cells[i].Text).ToArray()).ToList();
                    return grid;
                });
            }

            /// <summary>A click on the shape of the view's diagram: the dialog it opened, if any.</summary>
            public Form Click(UI.Win.Reports.ReportView view, string key)
            {
                return On(() =>
                {
                    UI.Win.Controls.Diagramming.Diagram diagram = Field<UI.Win.Controls.Diagramming.Diagram>(view, "dgmReport");
                    // A click lands only when the diagram is showing, so the diagram button is
                    // pressed first if the view is showing its table.
                    if (!diagram.Visible) Field<ToolStripButton>(view, "btnDiagram").PerformClick();
                    System.Drawing.PointF location = diagram.Model.Shapes[key].Location;
                    // The point lies 50 and 25 pixels inside the shape's location.
                    // AutoScrollPosition is added to convert model coordinates to client
                    // coordinates, since it holds negative offsets when the diagram is scrolled.
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, (int)location.X + 50 + diagram.AutoScrollPosition.X, (int)location.Y + 25 + diagram.AutoScrollPosition.Y, 0);
                    foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                    {
                        // The protected mouse handlers are invoked directly, down then up, the
                        // pair that makes a click.
                        typeof(UI.Win.Controls.Diagramming.Diagram).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(diagram, new object[] { click });
                    }
                    return view.Dialog;
                });
            }

            /// <summary>
            /// A click on the dialog's selector box, as Mono delivers it (down and up on its text), and
            /// in the selector it opens: the record of that name searched, picked and 确定.
            /// </summary>
            public void Pick(Form dialog, string box, string name)
            {
                On(() =>
                {
                    ComboBox combo = Field<ComboBox>(dialog, box);
                    // The point is 10 pixels in from the left and halfway down the box. Control's
                    // protected handlers are called, not ComboBox's own.
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 10, combo.Height / 2, 0);
                    foreach (string method in new[] { "OnMouseDown", "OnMouseUp" })
                        typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { click });
                });
                UI.Win.Forms.Popup.Selector popup = null;
                // Takes the last visible selector, so a selector left over from an earlier pick is
                // not used.
                Wait(() => (popup = On(() => Application.OpenForms.OfType<UI.Win.Forms.Popup.Selector>().LastOrDefault(f => f.Visible))) != null);
                Control panel = On(() => popup.Controls[0]);
                On(() =>
                {
                    Field<ToolStripTextBox>(panel, "txtKeyword").Text = name;
                    Field<ToolStripButton>(panel, "btnSearch").PerformClick();
                });
                ListView list = Field<ListView>(panel, "lvwData");
                // The search fills the list on the window thread, so the test polls until an item
                // with that exact text appears.
                Wait(() => On(() => list.Items.Cast<ListViewItem>().Any(i => i.Text == name)));
                On(() =>
                {
                    list.Items.Cast<ListViewItem>().First(i => i.Text == name).Selected = true;
                    Field<ToolStripButton>(panel, "btnOK").PerformClick();
                });
                // The pick counts as done only when the dialog's box shows the picked name.
                Assert.Equal(name, On(() => Field<ComboBox>(dialog, box).Text));
            }

            public T On<T>(Func<T> action)
            {
                // Synchronous: Invoke blocks until the function returns on the window thread and
                // passes back its result.
                return (T)Main.Invoke(action);
            }

            /// <summary>
            /// Runs the action on the window thread and waits for it; a message box it raises fails
            /// the test with its text instead of blocking.
            /// </summary>
            public void On(Action action)
            {
                // BeginInvoke with polling is used instead of Invoke, so that a modal message box
                // raised by the action can be found and closed rather than blocking the test.
                IAsyncResult done = Main.BeginInvoke(action);
                Wait(() =>
                {
                    if (done.IsCompleted) return true;
                    string message = On(() =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
                        if (box == null) return null;
                        // The box's text is gathered from all its non-public string fields,
                        // because no public property of the box holds it.
                        string text = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                        box.Close();
                        return text;
                    });
                    // A message box that appears always fails the test, even after it has been
                    // closed.
                    Assert.True(message == null, "message box: " + message);
                    return false;
                });
                // EndInvoke rethrows on the test thread any exception the action threw.
                Main.EndInvoke(done);
            }

            /// <summary>
            /// Depth-first search of the descendants of parent. The parent itself is not tested.
            /// Returns the first match, or null when none is found.
            /// </summary>
            public static T Find<T>(Control parent) where T : Control
            {
                foreach (Control child in parent.Controls)
                {
                    if (child is T) return (T)child;
                    T found = Find<T>(child);
                    if (found != null) return found;
                }
                return null;
            }

            public static T Field<T>(object target, string name)
            {
                // Looks only at fields declared on the target's runtime type. A name not found
                // there makes GetValue throw a NullReferenceException.
                return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
            }

            static void Wait(Func<bool> done)
            {
                // Polls every 200 ms and fails the test with "timed out" once 90 seconds have
                // passed without the condition holding.
                DateTime end = DateTime.Now.AddSeconds(90);
                while (!done())
                {
                    Assert.True(DateTime.Now < end, "timed out");
                    Thread.Sleep(200);
                }
            }
        }

        #endregion
    }
}
