/*
 * Starts the real Windows client on a dedicated STA thread and drives it from the test thread.
 * Every read or write of a control goes through On, which marshals the call onto that window
 * thread with Invoke. Private controls are reached by field name through reflection, and Wait
 * polls a condition every 200 ms for up to 90 seconds. The test logs in with a wrong and then the
 * right password and checks the Explorer's top folders. It then saves four currencies, sets the
 * page size to 3, and pages, searches and picks through the currency selector and its popup.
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

namespace UITests
{
    /// <summary>
    /// The client program as a user meets it: App starts on a window thread of its own, the test
    /// types into the real Welcome screen and reads the real Explorer and selector.
    /// The local mode (本机访问) runs the service in this process against the database.
    /// </summary>
    [Collection("UI")]
    public class ClientProgramTests
    {
        [Fact]
        public void LoginThenExplorerFoldersThenAFolderListsPagesAndFinds()
        {
            // records the currency folder will page through and find
            Client.Global.Context.Client.StandAlone = true;
            // The random suffix keeps these names apart from currencies saved in other runs, so
            // the keyword search finds only this run's records.
            string name = "界面币" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Form main = null;
            Thread ui = new Thread(() =>
            {
                // Startup runs on this thread, so the forms it opens belong to it and must be
                // touched through Invoke.
                IApplication app = (IApplication)((IUnknown)new UI.Win.App()).QueryInterface(InterfaceId.IApplication);
                app.Startup(app, string.Empty);
            });
            // Windows Forms needs a single-threaded apartment, and it must be set before Start.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            try
            {
                // Polls until the main window exists and has a handle, since Invoke needs the
                // handle.
                Wait(() => (main = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is UI.Win.Forms.Main.MainWindow)) != null && main.IsHandleCreated);
                UI.Win.Views.Welcome welcome = On(main, () => Find<UI.Win.Views.Welcome>(main));
                Assert.NotNull(welcome);

                // a wrong password: the screen stays, with the service's message
                Login(main, welcome, "wrong");
                // The login is over once the button is enabled again and the label no longer shows
                // the in-progress text, whatever message replaced it.
                Wait(() => On(main, () => Field<Button>(welcome, "cmdLogin").Enabled && Field<Label>(welcome, "lblInformation").Text != "正在登录中..."));
                string message = On(main, () => Field<Label>(welcome, "lblInformation").Text);
                Assert.False(string.IsNullOrEmpty(message));
                // No Explorer means the refused login left the Welcome screen in place.
                Assert.Null(On(main, () => Find<UI.Win.Views.Explorer>(main)));

                // admin: Explorer comes, with the groups admin's registry allows
                Login(main, welcome, "admin");
                UI.Win.Views.Explorer explorer = null;
                // The second delegate builds the timeout message from the label, the mode, the
                // base directory and the URI box, so a stalled login shows its state.
                Wait(() => (explorer = On(main, () => Find<UI.Win.Views.Explorer>(main))) != null, () => On(main, () => Field<Label>(welcome, "lblInformation").Text + " mode=" + Field<ComboBox>(welcome, "cboMode").SelectedIndex + " base=" + AppDomain.CurrentDomain.BaseDirectory + " uri=" + Field<TextBox>(welcome, "txtUri").Text));
                TreeView tree = Field<TreeView>(explorer, "TreeView");
                Assert.Equal(new[] { "业务中心", "基础资料", "报表中心", "OA" }, On(main, () => tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                // Each top node's Tag is its Path, and every one must be allowed for admin.
                Assert.True(On(main, () => tree.Nodes.Cast<TreeNode>().All(n => ((UI.Win.Folders.Path)n.Tag).Allowed)));

                // Four currencies with a page size of 3 give at least two pages, so the next-page
                // and search steps have rows to show.
                for (int i = 0; i < 4; i++) SaveCurrency(name + "-" + i);
                Client.Global.Registry.PageSize.Value = 3;

                // 基础资料 → 货币: the folder lists its first page in the currency selector
                Select(main, explorer, tree, "基础资料");
                // Selecting the parent first fills its children, and the test expects 14 of them.
                Assert.Equal(14, On(main, () => tree.Nodes.Cast<TreeNode>().First(n => n.Text == "基础资料").Nodes.Count));
                UI.Win.Folders.Path folder = Select(main, explorer, tree, "基础资料", "货币");
                // The folder's Panel is the selector placed inside the Explorer, and its list is
                // the private lvwData.
                UI.Win.Folders.Selectors.Currency selector = (UI.Win.Folders.Selectors.Currency)folder.Panel;
                ListView list = Field<ListView>(selector, "lvwData");
                Assert.True(On(main, () => Inside(selector, explorer)));
                Assert.True(selector.PageCount > 1);
                Assert.Equal(1, selector.PageIndex);
                string[] first = On(main, () => Texts(list));
                Assert.NotEmpty(first);

                // 下一页
                On(main, () => { Field<ToolStripButton>(selector, "btnNextPage").PerformClick(); return 0; });
                Assert.Equal(2, selector.PageIndex);
                // Page 2 must show different names from page 1.
                Assert.NotEqual(first, On(main, () => Texts(list)));

                // 搜索: one record by keyword
                On(main, () =>
                {
                    Field<ToolStripTextBox>(selector, "txtKeyword").Text = name + "-2";
                    Field<ToolStripButton>(selector, "btnSearch").PerformClick();
                    return 0;
                });
                Assert.Contains(name + "-2", On(main, () => Texts(list)));
                // The -1 record sharing the prefix must be absent, so the search has narrowed to
                // the keyword.
                Assert.DoesNotContain(name + "-1", On(main, () => Texts(list)));

                // the popup selector an editor opens: it finds the keyword and hands the pick back
                System.Entity.Currency.General picked = null;
                UI.Win.Forms.Popup.Selector popup = On(main, () =>
                {
                    // Built on the window thread like any form, with the -3 name passed in for the
                    // popup to search with.
                    UI.Win.Forms.Popup.Selector s = new UI.Win.Forms.Popup.Selector(typeof(UI.Win.Folders.EntityBasisCurrency), name + "-3", false);
                    // The handler keeps the first selected item's Tag, which the OK click below
                    // hands back.
                    s.ItemSelected += items => picked = (System.Entity.Currency.General)items[0].Tag;
                    s.Show(main);
                    return s;
                });
                ListView found = On(main, () => Field<ListView>(Find<UI.Win.Folders.Selectors.Currency>(popup), "lvwData"));
                On(main, () =>
                {
                    Assert.Contains(name + "-3", Texts(found));
                    found.Items.Cast<ListViewItem>().First(i => i.Text == name + "-3").Selected = true;
                    Field<ToolStripButton>(Find<UI.Win.Folders.Selectors.Currency>(popup), "btnOK").PerformClick();
                    return 0;
                });
                // picked is set on the window thread inside the OK click and read here after On
                // has returned.
                Assert.Equal(name + "-3", picked.Name);
            }
            finally
            {
                // Join waits at most 30 seconds for the window thread after the main window is
                // closed.
                if (main != null) On(main, () => { main.Close(); return 0; });
                ui.Join(30000);
            }
        }

        #region 帮助

        /// <summary>
        /// Fills the Welcome screen for local mode as admin with the given password and clicks
        /// Login, all on the window thread.
        /// </summary>
        static void Login(Form main, UI.Win.Views.Welcome welcome, string password)
        {
            On(main, () =>
            {
                Field<ComboBox>(welcome, "cboMode").SelectedIndex = 0; // 本机访问
                Field<ComboBox>(welcome, "cboUser").Text = "admin";
                Field<TextBox>(welcome, "txtPassword").Text = password;
                Field<Button>(welcome, "cmdLogin").PerformClick();
                return 0;
            });
        }

        /// <summary>Selects the tree path as a click would, and returns the last folder.</summary>
        static UI.Win.Folders.Path Select(Form main, UI.Win.Views.Explorer explorer, TreeView tree, params string[] path)
        {
            // Walks the path level by level, setting each node's folder as the Explorer's Node as
            // a click would, so a parent is selected before its children are looked up.
            return On(main, () =>
            {
                TreeNodeCollection nodes = tree.Nodes;
                UI.Win.Folders.Path folder = null;
                foreach (string text in path)
                {
                    TreeNode node = nodes.Cast<TreeNode>().First(n => n.Text == text);
                    folder = (UI.Win.Folders.Path)node.Tag;
                    ((IView)explorer).Node = folder;
                    nodes = node.Nodes;
                }
                return folder;
            });
        }

        static void SaveCurrency(string name)
        {
            // Goes through Client.Global and its handler, the route the client itself takes, with
            // false as the Create parameter.
            Context created = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Create, Entity = new System.Entity.Currency.General { ID = "" }, Parameter = false });
            Assert.Equal(CommandResult.Success, created.Result);
            System.Entity.Currency.General currency = (System.Entity.Currency.General)created.Data;
            currency.Name = name;
            currency.Code = "UIT";
            Context saved = Client.Global.Execute(new Context { ActiveHandler = Client.Global.Handler, Command = CommandType.Save, Entity = currency });
            // The failure message carries the exception text when there is one, else the result.
            Assert.True(saved.Result == CommandResult.Success, saved.Exception == null ? saved.Result.ToString() : saved.Exception.ToString());
        }

        static bool Inside(Control control, Control parent)
        {
            // Walks up the Parent chain, and a control counts as inside itself.
            for (Control c = control; c != null; c = c.Parent) if (c == parent) return true;
            return false;
        }

        static string[] Texts(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        static T On<T>(Control control, Func<T> action)
        {
            // Invoke runs the delegate on the control's thread and returns its result as object,
            // which is cast back to T here.
            return (T)control.Invoke(action);
        }

        static T Find<T>(Control parent) where T : Control
        {
            // Depth-first: the first match in control order wins, and null means no control of
            // type T anywhere below.
            foreach (Control child in parent.Controls)
            {
                if (child is T) return (T)child;
                T found = Find<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        static T Field<T>(object target, string name)
        {
            // Reads an instance field of any visibility by exact name on the runtime type; a name
            // that is not found makes GetValue throw a null reference.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        static void Wait(Func<bool> done, Func<string> state = null)
        {
            // The deadline is 90 seconds, checked every 200 ms; past it the assert fails with the
            // optional state text appended.
            DateTime end = DateTime.Now.AddSeconds(90);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out " + (state == null ? string.Empty : state()));
                Thread.Sleep(200);
            }
        }

        #endregion
    }
}
