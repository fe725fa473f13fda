/*
 * UI tests that drive the WinForms client the way a user would, on the client's own window thread.
 * StartedApp starts the program once for the whole class on an STA thread, logs in, and sends
 * every later UI access through On. Most tests follow one path: Create clicks 新建 in a folder's
 * selector, Type fills private controls found by reflection through Field, Save waits for the
 * window to close, Reopen searches and double-clicks the row, and Delete goes through the folder's
 * handler. Every test shares the one StartedApp, so names come from Unique to keep records from
 * different runs apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Client.Interface;
using Infrastructure;
using Xunit;
using F = UI.Win.Folders;

namespace UITests
{
    /// <summary>
    /// Master-data editors as a user meets them in the Explorer: 新建 in the folder's
    /// selector opens the editor, its fields are typed, 保存 saves and closes it; the record is
    /// searched in the selector and opened again through the selector's ShowEntity, its values
    /// read back, and it is deleted through the folder.
    /// </summary>
    [Collection("UI")]
    public class MasterDataEditorTests : IClassFixture<MasterDataEditorTests.StartedApp>
    {
        /// <summary>
        /// The one fixture xUnit builds for this class and hands to every test; its window thread
        /// and login state carry over from test to test.
        /// </summary>
        readonly StartedApp app;

        public MasterDataEditorTests(StartedApp app)
        {
            this.app = app;
        }

        [Fact]
        public void OrganizationWithItsTermIsCreatedSavedReopenedAndDeleted()
        {
            // A dotted key such as "_pgTerm.txtAR_MAX" is a field path for Field: the editor's
            // _pgTerm field first, then txtAR_MAX inside it. Numbers are compared as decimals, so
            // a display of "100.00" still matches "100".
            RoundTrip<F.EntityBasisOrganization>("部门", new Dictionary<string, string> { { "_pgTerm.txtAR_MAX", "100" }, { "_pgTerm.txtInventory_MAX", "50" } });
        }

        [Fact]
        public void EmployeeIsCreatedSavedReopenedAndDeleted()
        {
            // "男" is not a number, so RoundTrip compares it as text, while "555" passes
            // decimal.TryParse and is compared as a number.
            RoundTrip<F.EntityBasisEmployee>("职员", new Dictionary<string, string> { { "txtCode", "E01" }, { "cboSex", "男" }, { "txtPhone", "555" }, { "_pgTerm.txtAR_MAX", "30" } });
        }

        [Fact]
        public void AnEmployeeWithoutANameIsRefusedWithTheEditorsMessage()
        {
            Editor editor = app.Create<F.EntityBasisEmployee>();
            // Typing a name and then clearing it makes the editor react to a name that became
            // empty, not to one that was never set.
            editor.Type("txtName", "x");
            editor.Type("txtName", string.Empty);
            Assert.False(app.On(() => editor.Get<ToolStripSplitButton>("btnSave").Enabled));
            Assert.Equal("请输入职员姓名", editor.Text("lblInfo"));
            // miSave is a second way to save, tried even though the button is disabled; the editor
            // must stay open and the record unsaved.
            editor.Click("miSave");
            Assert.False(editor.Control.IsDisposed);
            // -1 is the Dirty value RoundTrip also expects from a freshly created record before
            // 保存.
            Assert.Equal(-1, ((System.Entity.General)editor.Current).Dirty);
            editor.Click("btnClose");
        }

        [Fact]
        public void UserWithDataScopeIsCreatedSavedReopenedAndDeleted()
        {
            string login = Unique("u");
            // The extra step sets the combo on the window thread after the fields are typed and
            // before 保存; keep: true leaves the reopened editor open so this test can check it and
            // then clean up itself.
            Editor reopened = RoundTrip<F.EntityBasisUser>("用户", new Dictionary<string, string> { { "txtUserName", login }, { "txtPassword", "pw" } },
                editor => app.On(() => editor.Get<ComboBox>("cboDataScope").SelectedIndex = 2), keep: true);
            Assert.Equal(2, app.On(() => reopened.Get<ComboBox>("cboDataScope").SelectedIndex));
            // Index 2 in cboDataScope is read back as DataScope.Personally on the saved record.
            Assert.Equal(System.Entity.User.DataScope.Personally, ((System.Entity.User.General)reopened.Current).DataScope);
            reopened.Click("btnClose");
            // The name comes from the record the reopened editor held, which is the generated
            // login's record.
            app.Delete<F.EntityBasisUser>(((System.Entity.General)reopened.Current).Name);
        }

        [Fact]
        public void CompanyWithItsTermIsCreatedSavedReopenedAndDeleted()
        {
            RoundTrip<F.EntityBasisCompany>("客户", new Dictionary<string, string> { { "txtCode", "C01" }, { "txtPhone", "555" }, { "_pgTerm.txtAR_MAX", "100" }, { "_pgTerm.txtTLP", "30" } });
        }

        [Fact]
        public void ItemWithPriceAndWebPanelsAndItsBrandColourAndSizeAreCreatedSavedReopenedAndDeleted()
        {
            // Four independent round trips, each creating, checking and deleting its own uniquely
            // named record before the next begins.
            RoundTrip<F.EntityBasisItem>("产品", new Dictionary<string, string> { { "txtCode", "I01" }, { "txtSpec", "10kg" }, { "_pgPrice.txtPrice", "9.5" }, { "_pgWeb.txtPriceForWebMember", "8" } });
            RoundTrip<F.EntityBasisItemBrand>("品牌", new Dictionary<string, string> { { "txtCode", "B1" } });
            RoundTrip<F.EntityBasisItemColor>("颜色", new Dictionary<string, string> { { "txtCode", "R" } });
            RoundTrip<F.EntityBasisItemSize>("尺寸", new Dictionary<string, string> { { "txtCode", "XL" } });
        }

        [Fact]
        public void AnItemsFractionalPriceGivesItsGrossUnderACommaCulture()
        {
            string name = Unique("产品");
            Editor editor = app.Create<F.EntityBasisItem>();
            editor.Type("txtName", name);
            // A tax rate of 0 makes the gross equal the net: 9.5 × (1 + 0) = 9.5.
            editor.Type("_pgPrice.txtTaxRate", "0");
            editor.Type("_pgPrice.txtPrice", "9.5");
            editor.Save();

            // reopened by a user whose culture writes decimals with a comma (de-DE; the calls to
            // the window thread take the test thread's culture with them)
            System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE the decimal separator is a comma; the assertion below parses the shown
            // text with the invariant culture, so "9.5" gives 9.5, while "9,5" would be read with
            // the comma as a group separator and give 95.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Editor reopened = app.Reopen<F.EntityBasisItem>(name);
                Assert.Equal(9.5m, decimal.Parse(reopened.Text("_pgPrice.txtPriceWithTax"), System.Globalization.CultureInfo.InvariantCulture));
                reopened.Click("btnClose");
            }
            finally
            {
                // The culture is restored before the delete and before any later test, even when
                // the assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            app.Delete<F.EntityBasisItem>(name);
        }

        [Fact]
        public void ABrandFolderFoundFromTheTopFolderIsSelectedWithoutOfferingOK()
        {
            // a brand folder inside another, searched from the top folder: its row has neither a
            // record nor a folder behind it
            List<System.Entity.Item.Brand> folders = new List<System.Entity.Item.Brand>();
            foreach (string name in new[] { Unique("品牌组"), Unique("品牌组") })
            {
                // The first folder is created with an empty ID and the second with the first's ID,
                // which makes the second the nested folder described above; Parameter = true is
                // passed on both creates.
                Context created = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Create, Entity = new System.Entity.Item.Brand { ID = folders.Count == 0 ? string.Empty : folders[0].ID }, Parameter = true });
                System.Entity.Item.Brand folder = (System.Entity.Item.Brand)created.Data;
                folder.Name = name;
                Context saved = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Save, Entity = folder });
                // "" + Exception turns a null exception into an empty message.
                Assert.True(saved.Result == CommandResult.Success, "" + saved.Exception);
                folders.Add(folder);
            }

            // The search starts from the top brand folder, not from the outer folder that holds
            // the match.
            Control panel = app.Select<F.EntityBasisItemBrand>().Panel;
            app.On(() =>
            {
                Field<ToolStripTextBox>(panel, "txtKeyword").Text = folders[1].Name;
                Field<ToolStripButton>(panel, "btnSearch").PerformClick();
            });
            // The single row whose text is the nested folder's name is selected; Single fails if
            // the search listed it twice or not at all.
            app.On(() => Field<ListView>(panel, "lvwData").Items.Cast<ListViewItem>().Single(i => i.Text == folders[1].Name).Selected = true);
            Assert.False(app.On(() => Field<ToolStripButton>(panel, "btnOK").Visible));
            // Reverse order deletes the inner folder before the outer one that holds it.
            foreach (System.Entity.Item.Brand folder in Enumerable.Reverse(folders))
            {
                Context deleted = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Delete, Entity = folder });
                Assert.True(deleted.Result == CommandResult.Success, "" + deleted.Exception);
            }
        }

        [Fact]
        public void WarehouseWithItsTermIsCreatedSavedReopenedAndDeleted()
        {
            RoundTrip<F.EntityBasisWarehouse>("仓库", new Dictionary<string, string> { { "_pgTerm.txtInventory_MAX", "500" } });
        }

        [Fact]
        public void CurrencyIsCreatedSavedReopenedAndDeleted()
        {
            // "6.5" is compared as a decimal, while "UIT" and "¤" are compared as text.
            RoundTrip<F.EntityBasisCurrency>("货币", new Dictionary<string, string> { { "txtCode", "UIT" }, { "txtSymbol", "¤" }, { "txtExchangeRate", "6.5" } });
        }

        [Fact]
        public void ChartOfAccountsAccountAndExpenseItemAreCreatedSavedReopenedAndDeleted()
        {
            // Unique("") gives eight hex digits; the first five after a leading "9" make a
            // six-character code such as "9a3f0c". If they happen to be all digits, txtCode is
            // still compared as text.
            RoundTrip<F.EntityBasisChartOfAccount>("科目", new Dictionary<string, string> { { "txtCode", "9" + Unique("").Substring(0, 5) }, { "cboDC", "平" } });
            // "6222" is compared as a number because its key is not txtCode.
            RoundTrip<F.EntityBasisAccount>("账户", new Dictionary<string, string> { { "txtBank", "工行" }, { "txtNo", "6222" } });
            RoundTrip<F.EntityBasisExpense>("费用", new Dictionary<string, string> { { "txtNo", "E1" } });
        }

        [Fact]
        public void MallIsCreatedSavedReopenedAndDeleted()
        {
            // a new mall takes its currency from the type's root record (人民币)
            Editor reopened = RoundTrip<F.EntityBasisMall>("商城", new Dictionary<string, string> { { "txtDatabase", "mall01" }, { "txtRegion", "SH" }, { "txtRegionName", "上海" },
                { "txtVocation", "R" }, { "txtVocationName", "零售" }, { "txtLanguage", "zh-CN" }, { "txtLanguageName", "中文" } }, keep: true);
            // cboCurrency was never typed, so its text is the currency the new mall took over on
            // creation.
            Assert.Equal("人民币", reopened.Text("cboCurrency"));
            reopened.Click("btnClose");
            app.Delete<F.EntityBasisMall>(((System.Entity.General)reopened.Current).Name);
        }

        [Fact]
        public void ScheduleAndTaskAreCreatedSavedListedReopenedFromTheirSelectorsAndDeleted()
        {
            // OA → 日程: the folder's menu 新建日程 opens the schedule editor on a new entry
            F.Path folder = app.Select<F.OASchedule>();
            // The whole action runs on the window thread; the nested On calls Invoke from that
            // same thread, where the delegate runs directly.
            Editor editor = app.Opened(() => app.On(() => folder.ContextMenu).MenuItems.Cast<MenuItem>().Single(i => i.Text == "新建日程").PerformClick());
            string name = Unique("日程");
            editor.Type("txtName", name);
            // The begin time is typed as "9" and is expected back as exactly "9".
            editor.Type("cboBeginTime", "9");
            editor.Type("txtContent", "会议");
            editor.Save();

            // listed under today's date, then found, reopened, checked and deleted in the selector
            F.Path listed = app.Select<F.OASchedule>();
            // The new entry must already appear in the list the folder shows by default, before
            // any search.
            Assert.Contains(name, app.On(() => Field<ListView>(listed.Panel, "lvwData").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
            Editor reopened = app.Reopen<F.OASchedule>(name);
            Assert.Equal(name, reopened.Text("txtName"));
            Assert.Equal("9", reopened.Text("cboBeginTime"));
            Assert.Equal("会议", reopened.Text("txtContent"));
            reopened.Click("btnClose");
            app.Delete<F.OASchedule>(name);

            // OA → 任务: 新建 in its selector opens the task editor (EntityTask)
            RoundTrip<F.OATask>("任务", new Dictionary<string, string> { { "cboStatus", "进行中" }, { "cboPrior", "高" }, { "cboProgress", "50%" }, { "txtContent", "写报告" } });
        }

        [Fact]
        public void CustomPropertiesAreSavedFromARecordsContextMenuAndShownAgainWhenReopened()
        {
            // a currency (its own handler answers the dialog's Update) and an item size (the root does)
            Properties<F.EntityBasisCurrency>(Unique("货币"), new Dictionary<string, string> { { "txtCode", "UIT" }, { "txtSymbol", "¤" } });
            Properties<F.EntityBasisItemSize>(Unique("尺寸"), new Dictionary<string, string> { { "txtCode", "XL" } });
        }

        #region 帮助

        /// <summary>
        /// A record created in the folder's selector; its 自定义属性 (the menu item tagged with
        /// the record, as the selector tags it) gets a row and is saved; opened again the dialog
        /// shows the row; the record is deleted.
        /// </summary>
        void Properties<TFolder>(string name, Dictionary<string, string> fields) where TFolder : F.Path
        {
            // Properties repeats the first half of RoundTrip without the Dirty checks, so the
            // record exists before the dialog is opened for it.
            Editor editor = app.Create<TFolder>();
            editor.Type("txtName", name);
            foreach (KeyValuePair<string, string> field in fields) editor.Type(field.Key, field.Value);
            editor.Save();

            // The record object comes from the selector's list, which is the object the menu item
            // will be tagged with.
            System.Entity.General record = app.Search<TFolder>(name);
            UI.Win.Forms.EntityProperty dialog = OpenProperties<TFolder>(record);
            // The dialog must be bound to the record just saved, read from its private _Entity
            // field.
            Assert.Equal(record.ID, app.On(() => Field<System.Entity.General>(dialog, "_Entity").ID));
            // A new record starts with no custom property rows.
            Assert.Equal(0, app.On(() => Field<UI.Win.Controls.XPTable.Models.Table>(dialog, "grdList").TableModel.Rows.Count));

            // 添加 a row, type it, 保存: the record is saved through its handler and the dialog closes
            app.On(() => Field<ToolStripButton>(dialog, "btnAddItem").PerformClick());
            app.On(() =>
            {
                // Cells 0, 1 and 3 are typed; cell 2 is left alone and comes back as 文字 on
                // reopening.
                UI.Win.Controls.XPTable.Models.Row row = Field<UI.Win.Controls.XPTable.Models.Table>(dialog, "grdList").TableModel.Rows[0];
                row.Cells[0].Text = "规格";
                row.Cells[1].Text = "产地";
                row.Cells[3].Text = "上海";
            });
            app.On(() => Field<ToolStripButton>(dialog, "btnSave").PerformClick());
            // The dialog closes only after its save, so waiting for disposal also waits for the
            // save.
            Wait(() => dialog.IsDisposed);
            // Saving from the dialog must leave the main window alive; the message reports its
            // state if it is not.
            Assert.True(app.Main.IsHandleCreated, "main: disposed=" + app.Main.IsDisposed + " visible=" + app.Main.Visible);

            // opened again: the row read back from the server
            dialog = OpenProperties<TFolder>(record);
            // Each row's first four cells are joined with "|", giving one string per row, so a
            // second row or a changed cell both fail the comparison below.
            string[] cells = app.On(() => Field<UI.Win.Controls.XPTable.Models.Table>(dialog, "grdList").TableModel.Rows
                .Select(r => string.Join("|", Enumerable.Range(0, 4).Select(i => r.Cells[i].Text))).ToArray());
            Assert.Equal(new[] { "规格|产地|文字|上海" }, cells);
            app.On(() => Field<ToolStripButton>(dialog, "btnClose").PerformClick());
            Wait(() => dialog.IsDisposed);
            app.Delete<TFolder>(name);
        }

        /// <summary>
        /// Opens the 自定义属性 dialog for a record from the folder's context menu and waits until a
        /// dialog of that type is open.
        /// </summary>
        UI.Win.Forms.EntityProperty OpenProperties<TFolder>(System.Entity.General record) where TFolder : F.Path
        {
            F.Path folder = app.Select<TFolder>();
            app.On(() =>
            {
                MenuItem item = folder.ContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "自定义属性");
                // The command reads its record from the menu item's Tag, so the tag is set just
                // before the click.
                item.Tag = record;
                item.PerformClick();
            });
            UI.Win.Forms.EntityProperty dialog = null;
            // Disposed dialogs are skipped so an earlier one still listed is not returned.
            Wait(() => (dialog = app.On(() => Application.OpenForms.OfType<UI.Win.Forms.EntityProperty>().FirstOrDefault(f => !f.IsDisposed))) != null);
            return dialog;
        }

        /// <summary>
        /// Guid format "N" is 32 hex digits without hyphens; the first eight are appended, so
        /// Unique("部门") gives "部门" plus eight hex digits.
        /// </summary>
        static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// 新建 in the folder's selector, the name and the given fields typed (then the extra
        /// step), 保存; found again in the selector and opened through its ShowEntity, where
        /// each field shows what was typed; deleted through the folder (unless kept).
        /// </summary>
        Editor RoundTrip<TFolder>(string prefix, Dictionary<string, string> fields, Action<Editor> more = null, bool keep = false) where TFolder : F.Path
        {
            string name = Unique(prefix);
            Editor editor = app.Create<TFolder>();
            Assert.Equal(-1, ((System.Entity.General)editor.Current).Dirty);
            // The name is typed first, then the fields in dictionary order, then the extra step.
            editor.Type("txtName", name);
            foreach (KeyValuePair<string, string> field in fields) editor.Type(field.Key, field.Value);
            if (more != null) more(editor);
            editor.Save();

            Editor reopened = app.Reopen<TFolder>(name);
            Assert.Equal(name, reopened.Text("txtName"));
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (field.Key == "txtPassword") continue; // stored as its MD5, never shown
                string shown = reopened.Text(field.Key);
                decimal number;
                // A value that parses as a decimal is compared numerically, so "9.5" matches
                // "9.50" and "100" matches "100.00". Codes stay text because "0012" and "12" are
                // different codes. Both parses use the test thread's current culture.
                if (decimal.TryParse(field.Value, out number) && field.Key != "txtCode") Assert.Equal(number, decimal.Parse(shown));
                else Assert.Equal(field.Value, shown);
            }
            Assert.NotEqual(-1, ((System.Entity.General)reopened.Current).Dirty);
            // With keep, the caller gets the open editor and must close it and delete the record
            // itself.
            if (keep) return reopened;
            reopened.Click("btnClose");
            app.Delete<TFolder>(name);
            // Here the returned editor is already closed; only its Current record is still of use.
            return reopened;
        }

        /// <summary>
        /// Reads a field by a dotted path from any object. For each part, the field is looked for
        /// on the runtime type and then on each base type, because GetField with NonPublic does not
        /// return private fields declared on a base class.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            foreach (string part in name.Split('.'))
            {
                FieldInfo field = null;
                for (Type type = target.GetType(); type != null && field == null; type = type.BaseType)
                {
                    field = type.GetField(part, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                }
                // The exception names the type whose chain lacked the part, which for a dotted
                // path is the intermediate object's type.
                if (field == null) throw new MissingFieldException(target.GetType().Name, part);
                // The value becomes the object for the next part; a null value in the middle of a
                // path fails on the next part's GetType.
                target = field.GetValue(target);
            }
            return (T)target;
        }

        public static void Wait(Func<bool> done, Func<string> state = null)
        {
            // Polls every 100 ms for up to 60 seconds of wall-clock time.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                // The message, and so state(), is built on every poll, not only on timeout, so
                // state must be cheap and safe to call repeatedly.
                Assert.True(DateTime.Now < end, "timed out " + (state == null ? string.Empty : state()));
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The program started once for these tests on a window thread of its own, logged in as
        /// admin in mode 本机访问.
        /// </summary>
        public class StartedApp : IDisposable
        {
            public Form Main;
            public UI.Win.Views.Explorer Explorer;
            readonly Thread ui;

            public StartedApp()
            {
                // StandAlone is set before the window thread starts, so the program starts up
                // already in that mode.
                Client.Global.Context.Client.StandAlone = true;
                ui = new Thread(() =>
                {
                    // The application object is created on its own thread and started there, so
                    // its windows belong to that thread.
                    IApplication application = (IApplication)((IUnknown)new UI.Win.App()).QueryInterface(InterfaceId.IApplication);
                    application.Startup(application, string.Empty);
                });
                // WinForms needs a single-threaded apartment on the thread that owns the windows.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                // Waits for the main window to exist and have a handle, because On needs a handle
                // to marshal calls.
                Wait(() => (Main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is UI.Win.Forms.Main.MainWindow && !f.IsDisposed)) != null && Main.IsHandleCreated);
                // The welcome view is taken as the first control inside pnlView before login.
                Control welcome = On(() => Main.Controls.Find("pnlView", true)[0].Controls[0]);
                On(() =>
                {
                    Field<ComboBox>(welcome, "cboMode").SelectedIndex = 0; // 本机访问
                    Field<ComboBox>(welcome, "cboUser").Text = "admin";
                    Field<TextBox>(welcome, "txtPassword").Text = "admin";
                    Field<Button>(welcome, "cmdLogin").PerformClick();
                });
                // After login, pnlView must hold an Explorer; until then, a timeout reports the
                // welcome view's lblInformation text.
                Wait(() => (Explorer = On(() => Main.Controls.Find("pnlView", true)[0].Controls.OfType<UI.Win.Views.Explorer>().FirstOrDefault())) != null,
                    () => On(() => Field<Label>(welcome, "lblInformation").Text));
            }

            public void Dispose()
            {
                // The main window is closed on its own thread; the join then waits at most 30
                // seconds for the window thread to end.
                if (Main != null && !Main.IsDisposed) On(() => Main.Close());
                ui.Join(30000);
            }

            public T On<T>(Func<T> action)
            {
                // Invoke blocks until the delegate has run on the window thread and returns its
                // result.
                return (T)Main.Invoke(action);
            }

            /// <summary>
            /// Runs the action on the window thread and waits for it; a message box it raises
            /// (Program.ShowException) fails the test with its text instead of blocking.
            /// </summary>
            public void On(Action action)
            {
                // BeginInvoke is used instead of Invoke so the test thread stays free to watch for
                // a message box while the action runs.
                IAsyncResult done = Main.BeginInvoke(action);
                Wait(() =>
                {
                    if (done.IsCompleted) return true;
                    // A modal message box keeps pumping messages, so this nested call still runs
                    // on the window thread while the action is blocked inside it.
                    string message = On(() =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains("MessageBox"));
                        if (box == null) return null;
                        // The box's text is gathered from all of its private string fields, joined
                        // with spaces.
                        string text = string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                        // Closing the box lets the blocked action return before the assertion
                        // fails the test.
                        box.Close();
                        return text;
                    });
                    Assert.True(message == null, "message box: " + message);
                    return false;
                });
                // EndInvoke returns once the action is done and rethrows any exception it raised.
                Main.EndInvoke(done);
            }

            /// <summary>Selects the folder in the Explorer tree as a click would, through its group.</summary>
            public F.Path Select<TFolder>() where TFolder : F.Path
            {
                F.Path folder = On(() =>
                {
                    TreeView tree = Field<TreeView>(Explorer, "TreeView");
                    foreach (TreeNode group in tree.Nodes)
                    {
                        ((IView)Explorer).Node = (F.Path)group.Tag;
                        // The folder is matched by the type of its node's Tag; the first match in
                        // the first group that has one is used.
                        TreeNode node = group.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag is TFolder);
                        if (node == null) continue;
                        ((IView)Explorer).Node = (F.Path)node.Tag;
                        return (F.Path)node.Tag;
                    }
                    return null;
                });
                // A folder type absent from every group ends here with a failed assertion.
                Assert.NotNull(folder);
                return folder;
            }

            /// <summary>新建 in the folder's selector: the editor window it opens.</summary>
            public Editor Create<TFolder>() where TFolder : F.Path
            {
                F.Path folder = Select<TFolder>();
                // The click is wrapped in Opened, so the caller receives the new editor window.
                return Opened(() => Field<ToolStripButton>(folder.Panel, "btnCreateNew").PerformClick());
            }

            /// <summary>The record searched by name in the folder's selector (null when not found).</summary>
            public System.Entity.General Search<TFolder>(string name) where TFolder : F.Path
            {
                return Search(Select<TFolder>().Panel, name);
            }

            System.Entity.General Search(Control panel, string name)
            {
                On(() =>
                {
                    Field<ToolStripTextBox>(panel, "txtKeyword").Text = name;
                    Field<ToolStripButton>(panel, "btnSearch").PerformClick();
                });
                // The keyword search can list more than one row, so only a row tagged with a
                // record of exactly that name is returned.
                return On(() => Field<ListView>(panel, "lvwData").Items.Cast<ListViewItem>().Select(i => i.Tag).OfType<System.Entity.General>().FirstOrDefault(e => e.Name == name));
            }

            /// <summary>
            /// The record found by name in the selector and double-clicked: the folder reads it
            /// and opens it through the selector's ShowEntity.
            /// </summary>
            public Editor Reopen<TFolder>(string name) where TFolder : F.Path
            {
                Control panel = Select<TFolder>().Panel;
                System.Entity.General entity = Search(panel, name);
                // On failure, the message lists every row's text and tag as seen in the list.
                Assert.True(entity != null, name + " is not in the list: " + On(() => string.Join(",", Field<ListView>(panel, "lvwData").Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.Tag))));
                return Opened(() =>
                {
                    ListView list = Field<ListView>(panel, "lvwData");
                    // Only the matching row stays selected, compared by reference with the found
                    // record.
                    foreach (ListViewItem item in list.Items) item.Selected = item.Tag == entity;
                    // The private double-click handler is called by reflection in place of a real
                    // mouse double-click.
                    panel.GetType().GetMethod("lvwData_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { list, EventArgs.Empty });
                });
            }

            /// <summary>删除 through the folder's handler (the context menu's command, without its question).</summary>
            public void Delete<TFolder>(string name) where TFolder : F.Path
            {
                System.Entity.General entity = Search<TFolder>(name);
                Assert.NotNull(entity);
                F.Path folder = Select<TFolder>();
                // The folder acts as the handler for the delete, run on the window thread, with no
                // confirmation shown.
                Context deleted = On(() => ((IHandler)folder).Execute(new Context { Command = CommandType.Delete, Entity = entity }));
                Assert.True(deleted.Result == CommandResult.Success, "" + deleted.Exception);
                // A second search proves the record is gone from the selector.
                Assert.Null(Search<TFolder>(name));
            }

            /// <summary>The editor window the action opens.</summary>
            public Editor Opened(Action action)
            {
                // Editor windows open before the action are recorded so the new one can be told
                // apart.
                UI.Win.Forms.Entity[] before = On(() => Application.OpenForms.OfType<UI.Win.Forms.Entity>().ToArray());
                On(action);
                UI.Win.Forms.Entity form = null;
                // The first editor window not in that record is returned; an action that reuses an
                // existing window times out here.
                Wait(() => (form = On(() => Application.OpenForms.OfType<UI.Win.Forms.Entity>().FirstOrDefault(f => !before.Contains(f)))) != null);
                return new Editor(this, form);
            }
        }

        /// <summary>One editor in its host window.</summary>
        public class Editor
        {
            readonly StartedApp app;
            public readonly UI.Win.Forms.Entity Form;
            public readonly Control Control;

            public Editor(StartedApp app, UI.Win.Forms.Entity form)
            {
                this.app = app;
                Form = form;
                // Fields named in later calls are looked up on the editor control inside the
                // window, not on the window itself.
                Control = form.Editor;
            }

            public object Current
            {
                // Current is read by reflection on the control's runtime type, on the window
                // thread.
                get { return app.On(() => Control.GetType().GetProperty("Current").GetValue(Control, null)); }
            }

            public T Get<T>(string name)
            {
                // Only reads a field by reflection, so it runs on the calling thread without
                // marshalling.
                return Field<T>(Control, name);
            }

            /// <summary>
            /// The control's page is brought to the front (its panel loads), then its text typed
            /// (a text box gets a key press first: the price panels take only typed text).
            /// </summary>
            public void Type(string name, string text)
            {
                Control control = Get<Control>(name);
                app.On(() =>
                {
                    // Every tab page between the control and the top is selected in its own tab
                    // control, so nested pages are also brought forward.
                    for (Control c = control; c != null; c = c.Parent)
                    {
                        if (c is TabPage && c.Parent is TabControl) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
                    }
                });
                app.On(() =>
                {
                    // Only text boxes get the Space key press before their text is set; combo
                    // boxes get their text directly.
                    if (control is TextBox) typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(Keys.Space) });
                    control.Text = text;
                });
            }

            public string Text(string name)
            {
                // Tool strip items are not controls, so their text is read through ToolStripItem.
                return app.On(() => { object item = Get<object>(name); return item is ToolStripItem ? ((ToolStripItem)item).Text : ((Control)item).Text; });
            }

            public void Click(string name)
            {
                app.On(() =>
                {
                    object item = Get<object>(name);
                    // A split button is clicked on its button part; any other item is clicked as a
                    // plain tool strip item.
                    if (item is ToolStripSplitButton) ((ToolStripSplitButton)item).PerformButtonClick();
                    else ((ToolStripItem)item).PerformClick();
                });
            }

            /// <summary>保存: the editor saves and closes with its window.</summary>
            public void Save()
            {
                // A disabled 保存 fails at once, with the editor's lblInfo message in the failure
                // text.
                Assert.True(app.On(() => Get<ToolStripSplitButton>("btnSave").Enabled), "保存 is disabled: " + Info());
                Click("btnSave");
                // Saving is complete only when both the editor control and its window are
                // disposed; Info reports the editor's state on timeout.
                Wait(() => Control.IsDisposed && Form.IsDisposed, Info);
            }

            string Info()
            {
                if (Control.IsDisposed) return "closed";
                // A missing lblInfo field throws from Field and is reported as an empty string.
                try { return Text("lblInfo"); } catch (Exception) { return string.Empty; } // the older editors have none
            }
        }

        #endregion
    }
}
