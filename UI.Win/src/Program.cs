/*
 * Starts the Windows Forms client and holds shared static helpers for the rest of the UI. Main
 * builds the App object, asks it for its IApplication interface and hands control to Startup. The
 * Messenger setter wires incoming instant messages to contact-request forms or to one chat window
 * per contact, tracked in Global.Messenger.ThreadList. Other members fill diagram models with
 * fixed report shapes, open the matching editor form for an entity, dispatch drag-and-drop to a
 * target's handler, build template paths and export table contents to Excel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using Client;
using Client.Interface;
using Client.Report;

using Infrastructure;

using System.Entity;

using Excel = Microsoft.Office.Interop.Excel;

using UI.Win.Controls;
using UI.Win.Controls.Diagramming;

using UI.Win.Forms;

using Label = UI.Win.Controls.Diagramming.Label;

namespace UI.Win
{
    /// <summary>
    /// Static holder for process-wide UI state and helpers; every member is static, so any form can
    /// call them without an instance.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Set only through the Messenger property, which also subscribes the handlers and starts
        /// the messenger.
        /// </summary>
        static Client.IM.Messenger _Messenger;

        /// <summary>
        /// Win32 shell call that opens a file, folder or URL with the program the system associates
        /// with it; the return value is an instance handle, and values of 32 or less mean failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary> 
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Enable visual styles. 
            Application.EnableVisualStyles();
            // Must run before any window is created, or Windows Forms throws; false selects
            // GDI-based text rendering for controls that support both.
            Application.SetCompatibleTextRenderingDefault(false);

            // Declared outside the try so the finally block can reach it.
            IUnknown app = null;
            try
            {
                app = new App();
                // If the object does not expose IApplication, nothing starts and Main returns,
                // which ends the process.
                if (app.QueryInterface(InterfaceId.IApplication) != null)
                {
                    // QueryInterface is called a second time here rather than reusing the first
                    // result; both calls request the same interface id.
                    IApplication application = (IApplication)app.QueryInterface(InterfaceId.IApplication);
                    // The application object is passed to itself as its own first argument, with
                    // an empty string as the second.
                    application.Startup(application,string.Empty);
                }
            }
            catch (System.Exception e)
            {
                // Any exception thrown during construction or startup is reduced to its message in
                // a dialog, after which Main returns and the process ends.
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Only drops the local reference; nothing is disposed or released here.
                app = null;
            }
        }

        /// <summary>
        /// Write-only property. Each assignment subscribes both handlers to the new messenger and
        /// then starts it; nothing unsubscribes a messenger assigned earlier, so an old one keeps
        /// raising into these handlers.
        /// </summary>
        public static Client.IM.Messenger Messenger
        {
            set
            {
                _Messenger = value;
                // Handlers are attached before Start so that letters arriving as soon as the
                // messenger runs are not missed.
                _Messenger.Received += new Client.IM.ReceivedEventHandler(Messenger_Received);
                _Messenger.OfflineMessage += new Client.IM.ReceivedEventHandler(Messenger_OfflineMessage);
                _Messenger.Start();
            }
        }

        /// <summary>
        /// Offline letters take exactly the same path as live ones.
        /// </summary>
        static void Messenger_OfflineMessage(System.Entity.IM.Letter letter)
        {
            Messenger_Received(letter);
        }
        /// <summary>
        /// Routes each incoming letter: an empty or blank sender is ignored, a request-type letter
        /// opens a confirmation form, and anything else goes to the chat window for the sender. The
        /// empty catch swallows every failure, including a null From or a null window returned by
        /// OpenThread.
        /// </summary>
        static void Messenger_Received(System.Entity.IM.Letter letter)
        {
            try
            {
                // Trim makes a sender made only of whitespace count as empty.
                if (letter.From.Trim() == "")
                {
                    return;
                }
                if (letter.Type == System.Entity.IM.Letter.MSG_REQUEST)
                {
                    // A new confirmation form is opened for each request letter, so two requests
                    // from one sender open two forms.
                    UI.Win.Forms.IM.ConfirmContact confirmContact = new UI.Win.Forms.IM.ConfirmContact();
                    confirmContact.Letter = letter;
                    confirmContact.Show();
                    return;
                }

                // Creates or reuses the sender's window and appends the letter to it.
                OpenThread(letter.From).AddLetter(letter);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the chat window for a contact, reusing an existing one if present. Keys are
        /// lower-cased, so "Bob" and "bob" share one window while its title keeps the casing of the
        /// first call. Returns null if anything inside throws.
        /// </summary>
        public static UI.Win.Forms.IM.Thread OpenThread(string contact)
        {
            UI.Win.Forms.IM.Thread ret = null;

            try
            {
                if (Global.Messenger.ThreadList.Contains(contact.ToLower()))
                {
                    // The stored value is cast with as; if the entry is not a Thread, ret is null,
                    // Focus throws and the catch leaves null as the result.
                    ret = Global.Messenger.ThreadList[contact.ToLower()] as UI.Win.Forms.IM.Thread;
                    ret.Focus();
                }
                else
                {
                    // A new window is shown before it is registered, so if Show throws it is never
                    // added to the list.
                    ret = new UI.Win.Forms.IM.Thread();
                    ret.contact = contact;
                    ret.Text = string.Format("{0} - 会话窗口", contact);
                    ret.Show();

                    // Stored under the same lower-cased key used by the lookup above.
                    Global.Messenger.ThreadList.Add(contact.ToLower(), ret);
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the model as a row of four locked, clickable shapes stored under keys b1 to b4,
        /// placed 150 units apart along y = 200 (x = 100, 250, 400, 550). The same model object is
        /// returned, so callers can chain the call.
        /// </summary>
        public static Model LoadTransactionDiagramModel(Model model)
        {
            // Clearing first lets the same model be reused between diagrams without old shapes
            // lingering.
            model.Clear();
            model.SetSize(new SizeF(1000, 1000));

            //初始化形状数据源
            Shape s1 = new Shape();
            // Each shape is created, positioned and labelled before it is added, and the variable
            // is then reused for the next shape.
            s1.Location = new PointF(100, 200);
            s1.Label = new Label();
            s1.Label.Text = "采购管理";
            model.Shapes.Add("b1", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 200);
            s1.Label = new Label();
            s1.Label.Text = "销售管理";
            model.Shapes.Add("b2", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 200);
            s1.Label = new Label();
            s1.Label.Text = "仓库管理";
            model.Shapes.Add("b3", s1);

            s1 = new Shape();
            s1.Location = new PointF(550, 200);
            s1.Label = new Label();
            s1.Label.Text = "财务管理";
            model.Shapes.Add("b4", s1);

            //重绘并任意视图
            model.ApplyTheme();

            //设置不移动，触发，点击事件
            foreach (Shape s in model.Shapes.Values)
            {
                // Locking runs after ApplyTheme and over every shape in the model, so all shapes
                // stay fixed and show a hand cursor to signal that they can be clicked.
                s.AllowMove = false;
                s.AllowSnap = false;
                s.AllowScale = false;
                s.AllowRotate = false;
                s.Cursor = Cursors.Hand;
            }

            // Same instance the caller passed in, now filled.
            return model;
        }
        /// <summary>
        /// Same pattern as the transaction diagram, but with a larger 2000 by 2000 canvas and six
        /// shapes in two rows: keys ending in Detail at y = 100 and keys ending in Gather at y =
        /// 200, each row at x = 100, 250, 400.
        /// </summary>
        public static Model LoadPurchaseDiagramModel(Model model)
        {
            model.Clear();
            model.SetSize(new SizeF(2000, 2000));

            //初始化形状数据源
            Shape s1 = new Shape();
            s1.Location = new PointF(100, 100);
            s1.Label = new Label();
            s1.Label.Text = "采购订单明细表";
            // A font size of 8 keeps the longer labels within the shape.
            s1.Label.FontSize = 8;
            model.Shapes.Add("PODetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 100);
            s1.Label = new Label();
            s1.Label.Text = "采购开单明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("PDDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 100);
            s1.Label = new Label();
            s1.Label.Text = "采购退货明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("PRDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(100, 200);
            s1.Label = new Label();
            s1.Label.Text = "采购订单汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("POGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 200);
            s1.Label = new Label();
            s1.Label.Text = "采购开单汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("PDGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 200);
            s1.Label = new Label();
            s1.Label.Text = "采购退货汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("PRGather", s1);

            //重绘并任意视图
            model.ApplyTheme();

            //设置不移动，触发，点击事件
            foreach (Shape s in model.Shapes.Values)
            {
                s.AllowMove = false;
                s.AllowSnap = false;
                s.AllowScale = false;
                s.AllowRotate = false;
                s.Cursor = Cursors.Hand;
            }

            return model;
        }
        /// <summary>
        /// Sales version of the two-row layout: three Detail shapes at y = 100 and three Gather
        /// shapes at y = 200, in columns x = 100, 250, 400, on a 1000 by 1000 canvas.
        /// </summary>
        public static Model LoadSaleDiagramModel(Model model)
        {
            model.Clear();
            model.SetSize(new SizeF(1000, 1000));

            //初始化形状数据源
            Shape s1 = new Shape();
            s1.Location = new PointF(100, 100);
            s1.Label = new Label();
            s1.Label.Text = "销售订单明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("SODetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 100);
            s1.Label = new Label();
            s1.Label.Text = "销售开单明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("SDDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 100);
            s1.Label = new Label();
            s1.Label.Text = "销售退货明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("SRDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(100, 200);
            s1.Label = new Label();
            s1.Label.Text = "销售订单汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("SOGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 200);
            s1.Label = new Label();
            s1.Label.Text = "销售开单汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("SDGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 200);
            s1.Label = new Label();
            s1.Label.Text = "销售退货汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("SRGather", s1);

            //重绘并任意视图
            model.ApplyTheme();

            //设置不移动，触发，点击事件
            foreach (Shape s in model.Shapes.Values)
            {
                s.AllowMove = false;
                s.AllowSnap = false;
                s.AllowScale = false;
                s.AllowRotate = false;
                s.Cursor = Cursors.Hand;
            }

            return model;
        }
        /// <summary>
        /// Warehouse layout uses a denser grid: four columns at x = 30, 180, 330, 480 and rows at y
        /// = 80, 190, 300. The first two rows hold four Detail and four Gather shapes; the third
        /// row holds three ledger shapes in the first three columns, eleven shapes in total.
        /// </summary>
        public static Model LoadWarehouseDiagramModel(Model model)
        {
            model.Clear();
            model.SetSize(new SizeF(1000, 1000));

            //初始化形状数据源
            Shape s1 = new Shape();
            // Columns here are 150 units apart like the other diagrams, but start at x = 30 so
            // four columns fit.
            s1.Location = new PointF(30, 80);
            s1.Label = new Label();
            s1.Label.Text = "收发货明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("InventoryDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(180, 80);
            s1.Label = new Label();
            s1.Label.Text = "盘点调节明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("AdjustmentDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(330, 80);
            s1.Label = new Label();
            s1.Label.Text = "调拨转储明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("TransferDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(480, 80);
            s1.Label = new Label();
            s1.Label.Text = "折卸转换明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("TransformDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(30, 190);
            s1.Label = new Label();
            s1.Label.Text = "收发货汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("InventoryGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(180, 190);
            s1.Label = new Label();
            s1.Label.Text = "盘点调节汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("AdjustmentGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(330, 190);
            s1.Label = new Label();
            s1.Label.Text = "调拨转储汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("TransferGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(480, 190);
            s1.Label = new Label();
            s1.Label.Text = "折卸转换汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("TransformGather", s1);

            // Third row: IC, ICGather and Inventory take columns one to three, leaving the fourth
            // empty.
            s1 = new Shape();
            s1.Location = new PointF(30, 300);
            s1.Label = new Label();
            s1.Label.Text = "库存明细账";
            s1.Label.FontSize = 8;
            model.Shapes.Add("IC", s1);

            s1 = new Shape();
            s1.Location = new PointF(180, 300);
            s1.Label = new Label();
            s1.Label.Text = "库存汇总账";
            s1.Label.FontSize = 8;
            model.Shapes.Add("ICGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(330, 300);
            s1.Label = new Label();
            s1.Label.Text = "存货表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("Inventory", s1);

            //重绘并任意视图
            model.ApplyTheme();

            //设置不移动，触发，点击事件
            foreach (Shape s in model.Shapes.Values)
            {
                s.AllowMove = false;
                s.AllowSnap = false;
                s.AllowScale = false;
                s.AllowRotate = false;
                s.Cursor = Cursors.Hand;
            }

            return model;
        }
        /// <summary>
        /// Finance layout: CA, PaymentDetail and JL at y = 100, with their Gather counterparts
        /// directly below at y = 200, in columns x = 100, 250, 400.
        /// </summary>
        public static Model LoadFinanceDiagramModel(Model model)
        {
            model.Clear();
            model.SetSize(new SizeF(1000, 1000));

            //初始化形状数据源
            Shape s1 = new Shape();
            s1.Location = new PointF(100, 100);
            s1.Label = new Label();
            s1.Label.Text = "往来账明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("CA", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 100);
            s1.Label = new Label();
            s1.Label.Text = "收付款明细表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("PaymentDetail", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 100);
            s1.Label = new Label();
            s1.Label.Text = "分类明细账";
            s1.Label.FontSize = 8;
            model.Shapes.Add("JL", s1);

            s1 = new Shape();
            s1.Location = new PointF(100, 200);
            s1.Label = new Label();
            s1.Label.Text = "往来账汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("CAGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(250, 200);
            s1.Label = new Label();
            s1.Label.Text = "收付款汇总表";
            s1.Label.FontSize = 8;
            model.Shapes.Add("PaymentGather", s1);

            s1 = new Shape();
            s1.Location = new PointF(400, 200);
            s1.Label = new Label();
            s1.Label.Text = "分类汇总账";
            s1.Label.FontSize = 8;
            model.Shapes.Add("JLGather", s1);

            //重绘并任意视图
            model.ApplyTheme();

            //设置不移动，触发，点击事件
            foreach (Shape s in model.Shapes.Values)
            {
                s.AllowMove = false;
                s.AllowSnap = false;
                s.AllowScale = false;
                s.AllowRotate = false;
                s.Cursor = Cursors.Hand;
            }

            return model;
        }
        /// <summary>
        /// Single shared helper created lazily by the method below.
        /// </summary>
        static PopupWindowHelper _popupHelper = null;
        /// <summary>
        /// Returns the one shared popup helper, creating it on first use. It closes any popup still
        /// open before returning, so each caller starts with no popup showing and at most one popup
        /// exists at a time.
        /// </summary>
        public static PopupWindowHelper PopupWindowHelper()
        {
            if (_popupHelper == null)
            {
                _popupHelper = new PopupWindowHelper();
            }
            _popupHelper.ClosePopup();
            return _popupHelper;
        }
        /// <summary>
        /// Returns the nearest Form among the control's ancestors, or null if there is none. The
        /// search starts at the parent, so a control that is itself a Form is not returned; the
        /// Form holding it is. Exceptions while reading Parent are ignored and the walk continues.
        /// </summary>
        public static Form GetOwnerForm(Control control)
        {
            while (control != null)
            {
                try
                {
                    Form ret = control.Parent as Form;
                    if (ret != null)
                    {
                        return ret;
                    }
                }
                catch
                {
                }
                // Moving up one level each pass ends the loop at the top of the tree, where Parent
                // is null.
                control = control.Parent;
            }

            return null;
        }
        /// <summary>
        /// Prefixes each item's text with the quoted name, recursing through all submenus. Items
        /// that have a Name set and separators ("-") keep their text. For Name = Order, an item
        /// "Delete" becomes "'Order' 的Delete". Calling it twice on the same menu adds the prefix
        /// twice.
        /// </summary>
        public static void UpdateContextMenu(MenuItem mi, string Name)
        {
            if (string.IsNullOrEmpty(mi.Name) && mi.Text != "-")
            {
                mi.Text = "'" + Name + "' 的" + mi.Text;
            }
            foreach (MenuItem m in mi.MenuItems)
            {
                UpdateContextMenu(m, Name);
            }
        }
        /// <summary>
        /// True when node1 is an ancestor of node2, walking up node2's parents. Trace with the
        /// chain C under B under A: ContainsNode(A, C) finds C.Parent = B, not A, recurses with B,
        /// finds B.Parent = A and returns true. Because the root check comes first, a root node
        /// compared with itself gives false.
        /// </summary>
        public static bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2 == null)
            {
                return false;
            }

            if (node2.Parent == null)
            {
                return false;
            }

            if (node2.Parent.Equals(node1))
            {
                return true;
            }

            // Reached only when node2 has a parent other than node1; it makes a node count as
            // containing itself once the walk has started below it.
            if (System.Object.ReferenceEquals(node1, node2))
            {
                return true;
            }

            return Program.ContainsNode(node1, node2.Parent);
        }
        /// <summary>
        /// Same ancestor walk as the TreeNode version, for the node interface. An INode that
        /// reports itself as its own parent would otherwise recurse forever, so that case returns
        /// false.
        /// </summary>
        public static bool ContainsNode(INode node1, INode node2)
        {
            if (node2 == null)
            {
                return false;
            }

            if (node2.Parent == null)
            {
                return false;
            }

            if (node2.Parent.Equals(node1))
            {
                return true;
            }

            if (System.Object.ReferenceEquals(node1, node2))
            {
                return true;
            }

            // Stops the recursion on a self-parented node.
            if (System.Object.ReferenceEquals(node2, node2.Parent))
            {
                return false;
            }

            return Program.ContainsNode(node1, node2.Parent);
        }
        /// <summary>
        /// Sends a drag-and-drop command to the target's handler and reports whether it succeeded.
        /// A null entity or a target without an IHandler gives false without any message; a handler
        /// result other than OK gives false, and shows a message only when the context carries an
        /// exception.
        /// </summary>
        public static bool DoDragDrop(INode iSource, INode iTarget, System.Entity.General entity)
        {
            if (entity == null)
            {
                return false;
            }

            // A direct cast, so a target that does not implement IUnknown throws
            // InvalidCastException to the caller.
            IUnknown unknown = (IUnknown)iTarget;

            if (unknown.QueryInterface(InterfaceId.IHandler) != null)
            {
                IHandler iHandler = (IHandler)unknown.QueryInterface(InterfaceId.IHandler);
                Context context = new Context();
                context.Command = CommandType.DragDrop;
                context.Entity = entity;
                // The source node travels in Tag and the target in Parameter; handlers read them
                // from those slots.
                context.Tag = iSource;
                context.Parameter = iTarget;

                // The handler returns a context that replaces the one sent, so Result and
                // Exception are read from its answer.
                context = iHandler.Execute(context);

                if (context.Result == CommandResult.OK)
                {
                    return true;
                }
                if (context.Exception != null)
                {
                    MessageBox.Show(context.Exception.Message);
                    return false;
                }
            }

            return false;
        }
        /// <summary>
        /// A null exception shows nothing.
        /// </summary>
        public static void ShowException(System.Exception exception)
        {
            if (exception != null)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Opens a non-modal editor form owned by owner for the entity's type, pairing each entity
        /// type with its editor control. The checks are separate if statements, not else-if, so an
        /// entity matching several types opens one form per match, in the order below. An entity
        /// matching none, including null, opens nothing.
        /// </summary>
        public static void ShowEntity(System.Entity.General entity,Form owner)
        {
            if (entity is System.Entity.Transaction.Order.General)
            {
                Forms.EntityTransactionOrder control = new Forms.EntityTransactionOrder();
                Forms.Entity form = new Forms.Entity(control);
                // The form is shown before Current is assigned, so the control receives its entity
                // after the window exists.
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Order.General;
            }
            if (entity is System.Entity.Transaction.Trade.General)
            {
                Forms.EntityTransactionTrade control = new Forms.EntityTransactionTrade();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Trade.General;
            }
            if (entity is System.Entity.Transaction.Inventory.General)
            {
                Forms.EntityTransactionInventory control = new Forms.EntityTransactionInventory();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Inventory.General;
            }
            if (entity is System.Entity.Transaction.Adjustment.General)
            {
                Forms.EntityTransactionAdjustment control = new Forms.EntityTransactionAdjustment();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Adjustment.General;
            }
            if (entity is System.Entity.Transaction.Transfer.General)
            {
                Forms.EntityTransactionTransfer control = new Forms.EntityTransactionTransfer();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Transfer.General;
            }
            if (entity is System.Entity.Transaction.Transform.General)
            {
                Forms.EntityTransactionTransform control = new Forms.EntityTransactionTransform();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Transform.General;
            }

            if (entity is System.Entity.Transaction.Bill.General)
            {
                Forms.EntityTransactionBill control = new Forms.EntityTransactionBill();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Bill.General;
            }

            if (entity is System.Entity.Transaction.Expense.General)
            {
                Forms.EntityTransactionExpense control = new Forms.EntityTransactionExpense();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Expense.General;
            }

            if (entity is System.Entity.Transaction.Invoice.General)
            {
                Forms.EntityTransactionInvoice control = new Forms.EntityTransactionInvoice();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Invoice.General;
            }

            if (entity is System.Entity.Transaction.Payment.General)
            {
                Forms.EntityTransactionPayment control = new Forms.EntityTransactionPayment();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Payment.General;
            }

            if (entity is System.Entity.Transaction.Voucher.General)
            {
                Forms.EntityTransactionVoucher control = new Forms.EntityTransactionVoucher();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Transaction.Voucher.General;
            }

            if (entity is System.Entity.ChartOfAccount.Account.General)
            {
                Forms.EntityAccount control = new Forms.EntityAccount();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.ChartOfAccount.Account.General;
            }

            if (entity is System.Entity.ChartOfAccount.Expense.General)
            {
                Forms.EntityExpense control = new Forms.EntityExpense();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.ChartOfAccount.Expense.General;
            }

            if (entity is System.Entity.ChartOfAccount.General)
            {
                Forms.EntityChartOfAccount control = new Forms.EntityChartOfAccount();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.ChartOfAccount.General;
            }

            if (entity is System.Entity.Company.General)
            {
                Forms.EntityCompany control = new Forms.EntityCompany();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Company.General;
            }

            if (entity is System.Entity.Employee.General)
            {
                Forms.EntityEmployee control = new Forms.EntityEmployee();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Employee.General;
            }

            if (entity is System.Entity.Item.General)
            {
                Forms.EntityItem control = new Forms.EntityItem();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Item.General;
            }

            if (entity is System.Entity.Organization.General)
            {
                Forms.EntityOrganization control = new Forms.EntityOrganization();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Organization.General;
            }

            if (entity is System.Entity.Repertory.General)
            {
                Forms.EntityRepertory control = new Forms.EntityRepertory();
                Forms.Entity form = new Forms.Entity(control);
                form.Show(owner);
                control.Current = entity as System.Entity.Repertory.General;
            }
        }
        public static string Token = string.Empty;

        /// <summary>
        /// Builds a path in the application's base folder, for example ID "abc" gives the base
        /// folder followed by abc.xml. ApplicationBase normally ends with a separator, which is why
        /// none is added here.
        /// </summary>
        public static string GetTempFile(string ID)
        {
            return AppDomain.CurrentDomain.SetupInformation.ApplicationBase + ID + ".xml";
        }

        public static string AdminPassword = string.Empty;

        /// <summary>
        /// Uses the type's namespace as the template name.
        /// </summary>
        public static string GetTransactionXSLT(string TemplatePath, Type type)
        {
            return GetTransactionXSLT(TemplatePath, type.Namespace);
        }
        /// <summary>
        /// Builds the location of an .xslt template. In stand-alone mode it is the project's
        /// Templates folder plus the name, and TemplatePath is ignored. Otherwise the remote URI is
        /// cut back to its last "/" and the template path is appended: remote x/y/svc with the
        /// default path and an empty profile path gives x/y/Templates/ followed by
        /// TemplateName.xslt.
        /// </summary>
        public static string GetTransactionXSLT(string TemplatePath, string TemplateName)
        {
            if (string.IsNullOrEmpty(TemplatePath))
            {
                TemplatePath = "/Templates/";
            }
            // The profile value is boxed to object and converted to text; a non-empty value is
            // appended to the path with no separator added.
            if (!string.IsNullOrEmpty(((object)Global.Profile.TemplatePath.Value).ToString()))
            {
                TemplatePath += ((object)Global.Profile.TemplatePath.Value).ToString();
            }
            string Uri = Global.Context.Client.RemoteUri;
            if (Global.Context.Client.StandAlone)
            {
                // The stand-alone path relies on the "ProjectDirectory" app-domain value being set
                // and ending with a separator; if it was never set, ToString on null throws.
                Uri = AppDomain.CurrentDomain.GetData("ProjectDirectory").ToString() + "Templates" + System.IO.Path.DirectorySeparatorChar;
            }
            else
            {
                // LastIndexOf returns -1 when the URI has no "/", and Substring then throws
                // ArgumentOutOfRangeException.
                Uri = Uri.Substring(0, Uri.LastIndexOf("/"));
                Uri += TemplatePath;
            }
            Uri += TemplateName + ".xslt";
            return Uri;
        }
        /// <summary>
        /// Sets a column's caption, width, editability and alignment in one call and returns the
        /// same column so it can be used inline. A null column is returned as null unchanged; width
        /// defaults to 0.
        /// </summary>
        public static UI.Win.Controls.XPTable.Models.Column InitColumn(UI.Win.Controls.XPTable.Models.Column col, string text, int width = 0, bool editable = false, UI.Win.Controls.XPTable.Models.ColumnAlignment align = UI.Win.Controls.XPTable.Models.ColumnAlignment.Left)
        {
            if (col != null)
            {
                col.Text = text;
                col.Width = width;
                col.Editable = editable;
                col.Alignment = align;
            }
            return col;
        }
        /// <summary>
        /// Copies a table into a new Excel workbook through COM interop: captions go in row 1 and
        /// each table row i goes in sheet row i + 2. Hidden columns are skipped but keep their
        /// position, so they leave blank sheet columns. Excel is built while hidden and shown only
        /// once filling ends; any failure appears as a message dialog.
        /// </summary>
        public static void ExportXLS(UI.Win.Controls.XPTable.Models.Table table)
        {
            try
            {
                Excel.Application application = new Excel.Application();
                application.Visible = false;
                Excel.Workbook workbook = application.Workbooks.Add();
                Excel.Worksheet Sheet = workbook.ActiveSheet;
                for (int i = 0; i < table.ColumnCount; i++)
                {
                    if (table.ColumnModel.Columns[i].Visible)
                    {
                        // Excel cells are 1-based, hence i + 1.
                        Sheet.Cells[1, i + 1] = table.ColumnModel.Columns[i].Text;
                    }
                }
                for (int i = 0; i < table.TableModel.Rows.Count; i++)
                {
                    for (int j = 0; j < table.ColumnCount; j++)
                    {
                        if (table.ColumnModel.Columns[j].Visible)
                        {
                            // The cell's text is used when present, otherwise its raw data.
                            Sheet.Cells[i + 2, j + 1] = (table.TableModel.Rows[i].Cells[j].Text ?? table.TableModel.Rows[i].Cells[j].Data);
                        }
                    }
                }
                // Excel is made visible at the end and left open for the user; the workbook is not
                // saved here.
                application.Visible = true;
            }
            catch (System.Exception e)
            {
                Program.ShowException(e);
            }
        }

        /// <summary>
        /// Only shows a "not supported yet" notice; the table argument is not read.
        /// </summary>
        public static void SendEmail(UI.Win.Controls.XPTable.Models.Table table)
        {
            MessageBox.Show("暂不支持本功能!");
        }


    }
}
