/*
 * UI tests that start the Windows client once for the class, log in, and drive document editors
 * through their own controls, reached by reflection on their private fields. StartedApp owns the
 * window thread, and every touch of a control goes through its On methods. These run the work on
 * that thread and turn a message box that appears meanwhile into a test failure. Document wraps
 * one editor window together with the folder panel that opened it. A test creates its master
 * records with Saved and Item, then calls Pick or Cell, SaveAndPost and Reopen in that order.
 * Names made by Unique keep each test's records out of other tests' searches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Client.Interface;
using Infrastructure;
using Xunit;
using F = UI.Win.Folders;

namespace UITests
{
    /// <summary>
    /// Document editors as a user meets them: a document is created with the 新建 button of its
    /// folder's selector in the Explorer, its counterparty and two rows are picked through the
    /// popup selectors, it is saved and posted with the editor's buttons, searched in the folder
    /// and opened again from the list.
    /// </summary>
    [Collection("UI")]
    public class DocumentEditorTests : IClassFixture<DocumentEditorTests.StartedApp>
    {
        /// <summary>
        /// The fixture instance is shared by all tests of the class. The UI collection keeps xUnit
        /// from running them in parallel with the other tests of that collection.
        /// </summary>
        readonly StartedApp app;

        public DocumentEditorTests(StartedApp app)
        {
            this.app = app;
        }

        [Fact]
        public void APurchaseDocumentWithTwoRowsIsSavedPostedReopenedAndItsStockIsInTheWarehouseListAndLoadsIntoAnAdjustment()
        {
            // The tag begins every name in this test, so an item popup searched with the tag alone
            // lists just this test's two items.
            string tag = Unique();
            System.Entity.Repertory.General warehouse = Saved(new System.Entity.Repertory.General { ID = "" }, tag + "仓");
            Item(tag + "甲", 10); Item(tag + "乙", 20);

            Document document = app.Create<F.EntityTransactionPurchaseDoc>();
            // ShowWarehouseSelector is not a button, so Pick invokes it as a private method of the
            // editor.
            document.Pick("ShowWarehouseSelector", tag + "仓", 1);
            document.Pick("btnAddItem", tag, 2);
            document.SaveAndPost("采购");
            // 打印预览 writes <ID>.xml (Program.GetTempFile); the template its stylesheet names gives the page
            // (the test host's base folder has no trailing separator, so the template is taken by name)
            app.On(() => { Field<TabControl>(document.Editor, "tabLayout").SelectedTab = Field<TabPage>(document.Editor, "pgPreview"); });
            XmlDocument xml = new XmlDocument();
            xml.Load(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + document.Entity.ID + ".xml");
            XslCompiledTransform template = new XslCompiledTransform();
            // The template's file name is the href inside the xml-stylesheet processing
            // instruction, taken by the regex. Only its file name is kept and looked up under
            // Templates.
            template.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", Path.GetFileName(Regex.Match(xml.SelectSingleNode("processing-instruction('xml-stylesheet')").Value, "href='([^']*)'").Groups[1].Value)));
            StringWriter page = new StringWriter();
            template.Transform(xml, null, page);
            // The rendered page must contain the document number, the company name and both item
            // names.
            foreach (string text in new[] { document.Entity.NO, ((System.Entity.Transaction.Trade.General)document.Entity).CompanyName, tag + "甲", tag + "乙" }) Assert.Contains(text, page.ToString());
            document.Reopen(2, true);

            // 基础资料 → 仓库: the warehouse now holds the purchase's stock (10 + 20)
            Control panel = app.Show<F.EntityBasisWarehouse>();
            // The warehouse is searched by name, and its row is then found by the list item name,
            // which equals the warehouse ID.
            app.On(() => { Field<ToolStripTextBox>(panel, "txtKeyword").Text = tag + "仓"; Field<ToolStripButton>(panel, "btnSearch").PerformClick(); });
            ListViewItem row = app.On(() => Field<ListView>(panel, "lvwData").Items.Cast<ListViewItem>().Single(i => i.Name == warehouse.ID));
            // The Inventory column is located by key. One unit of each item at 10 and 20 gives 30.
            Assert.Equal(30m, decimal.Parse(app.On(() => row.SubItems[Field<ListView>(panel, "lvwData").Columns.IndexOfKey("Inventory")].Text)));

            // 盘点调节单 → 从仓库中加载: a row per item in the warehouse, with its book quantity
            Document adjustment = app.Create<F.EntityTransactionWarehouseAdjustment>();
            adjustment.Pick("ShowWarehouseSelector", tag + "仓", 1);
            adjustment.Click("btnLoadFromWarehouse");
            // COL_QUANTITY_ holds the book quantity, separate from COL_QUANTITY, which the test
            // edits. After the purchase each item's book quantity is 1.
            int book = app.On(() => adjustment.Grid.ColumnModel.Columns.IndexOf(Field<UI.Win.Controls.XPTable.Models.Column>(adjustment.Editor, "COL_QUANTITY_")));
            Assert.Equal(new[] { 1m, 1m }, app.On(() => adjustment.Grid.TableModel.Rows.Cast<UI.Win.Controls.XPTable.Models.Row>().Select(r => (decimal)r.Cells[book].Data).ToArray()));
            // The two rows are given 1 and −1 before saving and posting.
            adjustment.Cell(0, "COL_QUANTITY", 1m);
            adjustment.Cell(1, "COL_QUANTITY", -1m);
            adjustment.SaveAndPost("盘点调节单");
            adjustment.Reopen(2, true);
        }

        [Fact]
        public void ASaleOrderWithTwoRowsIsSavedPostedAndReopened()
        {
            string tag = Unique();
            Saved(new System.Entity.Company.General { ID = "" }, tag + "客户");
            Item(tag + "甲", 10); Item(tag + "乙", 20);

            Document document = app.Create<F.EntityTransactionSaleOrder>();
            // The sale order folder creates a document whose Namespace begins with NS_SO.
            Assert.StartsWith(System.Entity.Transaction.Order.General.NS_SO, document.Entity.Namespace);
            document.Pick("ShowCompanySelector", tag + "客户", 1);
            document.Pick("btnAddItem", tag, 2);
            document.SaveAndPost("销售订单");
            document.Reopen(2, true);
        }

        [Fact]
        public void AWarehouseTransferWithTwoRowsIsSavedPostedAndReopened()
        {
            string tag = Unique();
            Saved(new System.Entity.Repertory.General { ID = "" }, tag + "出");
            Saved(new System.Entity.Repertory.General { ID = "" }, tag + "入");
            Item(tag + "甲", 10); Item(tag + "乙", 20);

            Document document = app.Create<F.EntityTransactionWarehouseTransfer>();
            // Source and target warehouses come from separate selectors. Items are then picked one
            // at a time by full name, giving the two rows that SaveAndPost waits for.
            document.Pick("ShowSourceWarehouseSelector", tag + "出", 1);
            document.Pick("ShowTargetWarehouseSelector", tag + "入", 1);
            document.Pick("btnAddItem", tag + "甲", 1);
            document.Pick("btnAddItem", tag + "乙", 1);
            document.SaveAndPost("调拨");
            document.Reopen(2, true);
        }

        [Fact]
        public void AFinancePaymentWithTwoRowsIsSavedPostedAndReopened()
        {
            string tag = Unique();
            Saved(new System.Entity.Company.General { ID = "" }, tag + "单位");
            Saved(new System.Entity.ChartOfAccount.Account.General { ID = "" }, tag + "现金");
            Saved(new System.Entity.ChartOfAccount.Account.General { ID = "" }, tag + "银行");

            Document document = app.Create<F.EntityTransactionFinancePayment>();
            document.Pick("ShowCompanySelector", tag + "单位", 1);
            // The two accounts whose names begin with the tag become the two rows.
            document.Pick("btnAddItem", tag, 2);
            // Amounts 50 and 30 are written straight into the cells, as Cell does.
            document.Cell(0, "COL_AMOUNT", 50m);
            document.Cell(1, "COL_AMOUNT", 30m);
            document.SaveAndPost("收付");
            document.Reopen(2, true);
        }

        [Fact]
        public void AFinanceBillGetsTheCompanysPendingSaleDocumentsIsSavedPostedAndReopened()
        {
            string tag = Unique();
            System.Entity.Company.General company = Saved(new System.Entity.Company.General { ID = "" }, tag + "客户");
            Saved(new System.Entity.ChartOfAccount.Account.General { ID = "" }, tag + "现金");
            // Two sale documents of 35 and 20 are saved for the company and posted. Currency falls
            // back to an empty string when the company has none.
            foreach (decimal amount in new[] { 35m, 20m }) Posted(Saved(new System.Entity.Transaction.Trade.General { ID = "", Namespace = System.Entity.Transaction.Trade.General.NS_SD }, tag + "销售",
                d => { d.Company = company.ID; d.CompanyName = company.Name; d.Currency = company.Currency == null ? string.Empty : company.Currency.ID; d.Amount = amount; }));

            Document document = app.Create<F.EntityTransactionFinanceBill>();
            document.Pick("ShowCompanySelector", tag + "客户", 1);
            // Bill type and the write-off box are set on the window thread before the account and
            // sale documents are picked.
            app.On(() => { Field<ComboBox>(document.Editor, "cboType").SelectedItem = System.Entity.Transaction.Bill.Type.销应收; Field<CheckBox>(document.Editor, "chkWriteOff").Checked = true; });
            document.Pick("ShowAccountSelector", tag + "现金", 1);
            document.Pick("btnAddItem", tag + "销售", 1);          // 选择未结账交易: one sale document's row
            // One sale document was picked, so there is one row. btnLoadAll then adds the other,
            // and the amount shown is 35 + 20 = 55.
            Wait(() => document.Rows == 1);
            document.Click("btnLoadAll");                           // 全部加入: both
            Assert.Equal(55m, decimal.Parse(app.On(() => Field<Control>(document.Editor, "txtAmount").Text)));
            document.SaveAndPost("往来账单");
            document.Reopen(2, true);
        }

        [Fact]
        public void AnInventoryByDocumentTakesThePendingStockNoticesRowsIsSavedPostedAndReopened()
        {
            string tag = Unique();
            System.Entity.Repertory.General warehouse = Saved(new System.Entity.Repertory.General { ID = "" }, tag + "仓");
            string[] items = { Item(tag + "甲", 10).ID, Item(tag + "乙", 20).ID };
            // A notice with 3 of each item for the warehouse is saved and posted before the
            // inventory editor looks for the warehouse's notices.
            Posted(Saved(new System.Entity.Transaction.Stock.General { ID = "" }, tag + "通知", d =>
            {
                d.Repertory = warehouse.ID; d.RepertoryName = warehouse.Name;
                foreach (string item in items) d.List.Add(new System.Entity.Transaction.Stock.General.StockRow { ID = Infrastructure.Utility.NewGUID(), Transaction = d.ID, Item = item, DC = 1, Quantity = 3 });
            }));

            Document document = app.Create<F.EntityTransactionWarehouseInventory>();
            // SelectedIndex 0 is set on the window thread before the warehouse is picked.
            app.On(() => { Field<ComboBox>(document.Editor, "cboType").SelectedIndex = 0; });   // 按单据
            document.Pick("ShowWarehouseSelector", tag + "仓", 1);
            // A null keyword skips the search, so the first record the popup lists is taken.
            document.Pick("btnTransaction", null, 1);               // the warehouse's pending notice: Browse
            document.SaveAndPost("收发货单");
            document.Reopen(2, true);
        }

        [Fact]
        public void ASaveWithoutRowsIsRefusedWithTheEditorsMessage()
        {
            Document document = app.Create<F.EntityTransactionPurchaseOrder>();
            Assert.StartsWith(System.Entity.Transaction.Order.General.NS_PO, document.Entity.Namespace);
            // Saving with no supplier and no rows is refused with the message 请选择供应商. Dirty stays
            // −1, the value SaveAndPost requires to be gone after a save that succeeds.
            document.Click("miSave");
            Assert.Equal("请选择供应商", app.On(() => Field<Label>(document.Editor, "lblMessage").Text));
            Assert.Equal(-1, document.Entity.Dirty);
            document.Click("btnClose");
        }

        #region 帮助

        static string Unique()
        {
            // Eight hex digits of a new Guid after a fixed prefix give a name that in practice no
            // other record shares, so keyword searches return only this test's records.
            return "界面" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>A master record created and saved through the client handlers (no editor).</summary>
        static T Saved<T>(T template, string name, Action<T> fill = null) where T : System.Entity.General
        {
            // Create and Save go through Client.Global with its handler as ActiveHandler, without
            // an editor. Parameter false is passed as in the service tests, and a failure puts the
            // exception into the assertion message.
            Context created = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Create, Entity = template, Parameter = false });
            Assert.True(created.Result == CommandResult.Success, "" + created.Exception);
            T entity = (T)created.Data;
            entity.Name = name;
            // fill runs after the name is set and before Save, so it can set fields such as
            // Company or add rows that use the entity's ID.
            if (fill != null) fill(entity);
            Context saved = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Save, Entity = entity });
            Assert.True(saved.Result == CommandResult.Success, "" + saved.Exception);
            return entity;
        }

        static void Posted(System.Entity.Transaction.General document)
        {
            // Unlike Saved, no ActiveHandler is set on this context.
            Context posted = Client.Global.Execute(new Context { Command = CommandType.Posting, Entity = document }); // straight to the service
            Assert.True(posted.Result == CommandResult.Success, "" + posted.Exception);
        }

        static System.Entity.Item.General Item(string name, decimal price)
        {
            // Each item gets the given price and the spec 规格.
            return Saved(new System.Entity.Item.General { ID = "" }, name, i => { i.Price = price; i.Spec = "规格"; });
        }

        public static T Field<T>(object target, string name)
        {
            // GetField with NonPublic does not return private fields declared on base classes. The
            // loop therefore walks up the base types until one declares the name, and throws
            // MissingFieldException naming the runtime type if none does.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static T Find<T>(Control parent) where T : Control
        {
            // The search is depth-first: a child's whole subtree is searched before its later
            // siblings. It returns null when no control of type T exists.
            foreach (Control child in parent.Controls)
            {
                if (child is T) return (T)child;
                T found = Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        public static void Wait(Func<bool> done, Func<string> state = null)
        {
            // Polls every 100 ms for up to 60 seconds. state is evaluated on every poll, because
            // the message is built before each check.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out " + (state == null ? string.Empty : state()));
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The program started once for these tests on a window thread of its own, logged in as
        /// admin in mode 本机访问; the Explorer shows the folders.
        /// </summary>
        public class StartedApp : IDisposable
        {
            /// <summary>
            /// Main is the main window, set only once its handle exists, since Invoke and
            /// BeginInvoke need a handle.
            /// </summary>
            public Form Main;
            public UI.Win.Views.Explorer Explorer;
            readonly Thread ui;

            public StartedApp()
            {
                // StandAlone is set before the program starts on its own thread.
                Client.Global.Context.Client.StandAlone = true;
                ui = new Thread(() =>
                {
                    // The program is started through its IApplication interface inside the thread.
                    // The thread is STA, as Windows Forms requires, and the constructor waits
                    // until the main window is up.
                    IApplication application = (IApplication)((IUnknown)new UI.Win.App()).QueryInterface(InterfaceId.IApplication);
                    application.Startup(application, string.Empty);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Wait(() => (Main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is UI.Win.Forms.Main.MainWindow)) != null && Main.IsHandleCreated);
                UI.Win.Views.Welcome welcome = On(() => Find<UI.Win.Views.Welcome>(Main));
                // The login fields are filled and cmdLogin is clicked on the window thread, with
                // mode index 0 being the local mode.
                On(() =>
                {
                    Field<ComboBox>(welcome, "cboMode").SelectedIndex = 0; // 本机访问
                    Field<ComboBox>(welcome, "cboUser").Text = "admin";
                    Field<TextBox>(welcome, "txtPassword").Text = "admin";
                    Field<Button>(welcome, "cmdLogin").PerformClick();
                });
                // Login is complete once an Explorer appears in the main window. On a timeout, the
                // welcome screen's information label is reported.
                Wait(() => (Explorer = On(() => Find<UI.Win.Views.Explorer>(Main))) != null, () => On(() => Field<Label>(welcome, "lblInformation").Text));
            }

            public void Dispose()
            {
                // Main is closed through the window thread, and the thread is given up to 30
                // seconds to end.
                if (Main != null && !Main.IsDisposed) On(() => Main.Close());
                ui.Join(30000);
            }

            public T On<T>(Func<T> action)
            {
                // Invoke blocks until the function has run on the window thread and returns its
                // result as object, hence the cast.
                return (T)Main.Invoke(action);
            }

            /// <summary>
            /// Runs the action on the window thread and waits for it; a message box it raises
            /// (Program.ShowException) fails the test with its text instead of blocking.
            /// </summary>
            public void On(Action action)
            {
                // BeginInvoke lets this thread keep polling while the action runs. A plain Invoke
                // would wait without end if the action opened a modal message box.
                IAsyncResult done = Main.BeginInvoke(action);
                Wait(() =>
                {
                    if (done.IsCompleted) return true;
                    // A modal box runs its own message loop, so this nested Invoke is still
                    // processed while the action waits on the box.
                    string message = On(() =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
                        if (box == null) return null;
                        // The box's text is gathered from its private string fields and joined
                        // with spaces. The box is then closed so the action can return before the
                        // test fails.
                        string text = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                        box.Close();
                        return text;
                    });
                    Assert.True(message == null, "message box: " + message);
                    return false;
                });
                // EndInvoke waits for the action and rethrows an exception it threw, failing the
                // test here.
                Main.EndInvoke(done);
            }

            /// <summary>Selects the folder in the Explorer tree as a click would, through its parents.</summary>
            public F.Path Select<TFolder>() where TFolder : F.Path
            {
                return On(() =>
                {
                    // TreeView is a field of the Explorer.
                    TreeView tree = Field<TreeView>(Explorer, "TreeView");
                    return Select(tree.Nodes, typeof(TFolder));
                });
            }

            F.Path Select(TreeNodeCollection nodes, Type type)
            {
                foreach (TreeNode node in nodes)
                {
                    F.Path folder = (F.Path)node.Tag;
                    // Folders are matched by exact type, not by a subtype.
                    if (folder.GetType() == type)
                    {
                        ((IView)Explorer).Node = folder;
                        return folder;
                    }
                    // A group folder on the path is first made the Explorer's Node, as a click on
                    // it would do. The search then continues in that node's children.
                    if (folder is F.GroupFolder && Contains(folder, type))
                    {
                        ((IView)Explorer).Node = folder;
                        return Select(node.Nodes, type);
                    }
                }
                // null when no folder of that type lies under these nodes; Show asserts against
                // it.
                return null;
            }

            static bool Contains(F.Path group, Type type)
            {
                // The private CreateChildren is called by reflection, so a group's children are
                // examined as folder objects rather than tree nodes. Nested groups are searched
                // recursively.
                MethodInfo children = typeof(F.Path).GetMethod("CreateChildren", BindingFlags.Instance | BindingFlags.NonPublic);
                return ((IEnumerable<F.Path>)children.Invoke(group, null)).Any(c => c.GetType() == type || (c is F.GroupFolder && Contains(c, type)));
            }

            /// <summary>The folder's selector panel, shown in the Explorer.</summary>
            public Control Show<TFolder>() where TFolder : F.Path
            {
                F.Path folder = Select<TFolder>();
                Assert.NotNull(folder);
                // Panel is read on the window thread after the folder has been selected.
                return On(() => folder.Panel);
            }

            /// <summary>新建 in the folder's selector: the editor window it opens.</summary>
            public Document Create<TFolder>() where TFolder : F.Path
            {
                Control panel = Show<TFolder>();
                // The editors already open are recorded, so the form that appears after the click
                // is taken as the new editor even when others are open.
                UI.Win.Forms.Entity[] before = On(() => Application.OpenForms.OfType<UI.Win.Forms.Entity>().ToArray());
                On(() => Field<ToolStripButton>(panel, "btnCreateNew").PerformClick());
                UI.Win.Forms.Entity form = null;
                Wait(() => (form = On(() => Application.OpenForms.OfType<UI.Win.Forms.Entity>().FirstOrDefault(f => !before.Contains(f)))) != null);
                return new Document(this, panel, form);
            }

            /// <summary>
            /// The popup selector the last action opened: searches the keyword, picks the first
            /// count records and presses 确定.
            /// </summary>
            public void PickInPopup(string keyword, int count)
            {
                UI.Win.Forms.Popup.Selector popup = null;
                // The last visible Selector in OpenForms is the one opened most recently.
                Wait(() => (popup = On(() => Application.OpenForms.OfType<UI.Win.Forms.Popup.Selector>().LastOrDefault(f => f.Visible))) != null);
                // The selector's first control is the panel holding the search box, the list and
                // the OK button.
                Control panel = On(() => popup.Controls[0]);
                // no keyword: the first page the popup lists (with the editor's filter)
                if (keyword != null) On(() =>
                {
                    Field<ToolStripTextBox>(panel, "txtKeyword").Text = keyword;
                    Field<ToolStripButton>(panel, "btnSearch").PerformClick();
                });
                ListView list = Field<ListView>(panel, "lvwData");
                // Only items whose Tag is an entity are counted and picked. The wait ends once
                // count of them are listed, and a timeout reports the keyword and the texts that
                // were listed.
                Wait(() => On(() => list.Items.Cast<ListViewItem>().Count(i => i.Tag is System.Entity.General)) >= count,
                    () => keyword + ": " + On(() => string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text))));
                On(() =>
                {
                    // The first count entity items are selected and 确定 is pressed.
                    foreach (ListViewItem item in list.Items.Cast<ListViewItem>().Where(i => i.Tag is System.Entity.General).Take(count)) item.Selected = true;
                    Field<ToolStripButton>(panel, "btnOK").PerformClick();
                });
            }
        }

        /// <summary>One editor window and the folder it was created from.</summary>
        public class Document
        {
            readonly StartedApp app;
            readonly Control panel;
            /// <summary>
            /// Reopen replaces Form with the reopened editor.
            /// </summary>
            public UI.Win.Forms.Entity Form;

            public Document(StartedApp app, Control panel, UI.Win.Forms.Entity form)
            {
                this.app = app;
                this.panel = panel;
                Form = form;
            }

            public Control Editor { get { return Form.Editor; } }

            /// <summary>The document the editor holds (its _Current).</summary>
            public System.Entity.Transaction.General Entity
            {
                // _Current is read on the window thread each time, so after a save or post it
                // shows the editor's document as it is then.
                get { return app.On(() => Field<System.Entity.Transaction.General>(Editor, "_Current")); }
            }

            public UI.Win.Controls.XPTable.Models.Table Grid
            {
                // Only the field is fetched here. Reading its models goes through app.On in the
                // callers.
                get { return Field<UI.Win.Controls.XPTable.Models.Table>(Editor, "grdList"); }
            }

            public int Rows
            {
                get { return app.On(() => Grid.TableModel.Rows.Count); }
            }

            /// <summary>Presses a button (or menu item) of the editor.</summary>
            public void Click(string button)
            {
                // ToolStripItem covers both toolbar buttons and menu items such as miSave.
                app.On(() => Field<ToolStripItem>(Editor, button).PerformClick());
            }

            /// <summary>Opens a popup selector of the editor (its button, or the method its box calls) and picks in it.</summary>
            public void Pick(string opener, string keyword, int count)
            {
                // Names starting with btn are buttons. Any other opener is a private parameterless
                // method of the editor, invoked on the window thread.
                if (opener.StartsWith("btn")) Click(opener);
                else app.On(() => { Editor.GetType().GetMethod(opener, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Editor, null); });
                app.PickInPopup(keyword, count);
            }

            /// <summary>Types a value into a cell of the table as the cell editor would leave it.</summary>
            public void Cell(int row, string column, object value)
            {
                app.On(() =>
                {
                    // The column is a field of the editor, and its index in the column model picks
                    // the cell. Data is set directly, with no cell editor or its events.
                    object col = Field<object>(Editor, column);
                    int index = Grid.ColumnModel.Columns.IndexOf((UI.Win.Controls.XPTable.Models.Column)col);
                    Grid.TableModel.Rows[row].Cells[index].Data = value;
                });
            }

            /// <summary>保存 (staying open), then 审核: the posting notice comes and the document is posted.</summary>
            public void SaveAndPost(string caption)
            {
                // Every caller must reach exactly two rows. The wait also covers rows a popup is
                // still adding.
                Wait(() => Rows == 2, () => Rows + " rows");
                Click("miSave");
                // Dirty is −1 before the first save, as the refused-save test shows, so any other
                // value means the save went through. The title must then contain the caption.
                Assert.NotEqual(-1, Entity.Dirty);
                Assert.Contains(caption, app.On(() => Form.Text));

                Click("btnPosting");
                Form notice = null;
                // Posting opens a PostingSuccessful notice, which has to be closed. The document
                // must then be posted and its title must start with 查看.
                Wait(() => (notice = app.On(() => Application.OpenForms.OfType<UI.Win.Forms.Popup.Notice.PostingSuccessful>().FirstOrDefault())) != null);
                app.On(() => notice.Close());
                Assert.True(Entity.Posting);
                Assert.StartsWith("查看", app.On(() => Form.Text));
            }

            /// <summary>
            /// Closes the editor, finds the document in its folder by number (搜索) and opens it
            /// from the list: it comes back with its rows and status.
            /// </summary>
            public void Reopen(int rows, bool posted)
            {
                // The document is read before closing, because its editor can no longer be used
                // once the form is disposed.
                System.Entity.Transaction.General saved = Entity;
                Click("btnClose");
                Wait(() => app.On(() => Form.IsDisposed));

                app.On(() =>
                {
                    // The search uses the number, or the ID when the document has no number.
                    Field<ToolStripTextBox>(panel, "txtKeyword").Text = string.IsNullOrEmpty(saved.NO) ? saved.ID : saved.NO;
                    Field<ToolStripButton>(panel, "btnSearch").PerformClick();
                });
                ListView list = Field<ListView>(panel, "lvwData");
                // The row is matched by ID among entity items. A failure message lists the names
                // shown in the list.
                ListViewItem found = app.On(() => list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag is System.Entity.General && ((System.Entity.General)i.Tag).ID == saved.ID));
                Assert.True(found != null, saved.NO + " " + saved.ID + " " + saved.Namespace + ": " + app.On(() => string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Name))));
                app.On(() =>
                {
                    // Other selections are cleared so that btnOK opens only this document.
                    foreach (ListViewItem item in list.SelectedItems) item.Selected = false;
                    found.Selected = true;
                    Field<ToolStripButton>(panel, "btnOK").PerformClick();
                });
                UI.Win.Forms.Entity form = null;
                // The reopened editor is the one that is not disposed, is not the old Form, and
                // has the same editor type.
                Wait(() => (form = app.On(() => Application.OpenForms.OfType<UI.Win.Forms.Entity>().FirstOrDefault(f => !f.IsDisposed && f != Form && f.Editor.GetType() == Editor.GetType()))) != null);
                Form = form;
                Assert.Equal(saved.ID, Entity.ID);
                Assert.Equal(rows, Rows);
                Assert.Equal(posted, Entity.Posting);
                if (posted)
                {
                    // Delete on the selected rows of a posted document keeps them
                    app.On(() =>
                    {
                        // The table's DataGridView sits in its field grid. Every row is selected
                        // and a Delete key press is raised through the protected OnKeyDown, as a
                        // keyboard would raise it.
                        DataGridView grid = Field<DataGridView>(Grid, "grid");
                        grid.SelectAll();
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
                    });
                    // The row count must be unchanged after Delete.
                    Assert.Equal(rows, Rows);
                }
                // The reopened editor is closed, so no editor from this test stays open.
                Click("btnClose");
            }
        }

        #endregion
    }
}
