using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Client;
using Client.Interface;
using Infrastructure;

namespace UI.Win
{
    /// <summary>
    /// 应用程序：opens the main window with the Welcome view (登录); after the login it swaps in
    /// the Explorer view with the folder tree.
    /// </summary>
    public class App : IUnknown, IApplication
    {
        #region 成员变量

        private Forms.Main.MainWindow _MainWindow;

        private List<IApplication> _Plugins = new List<IApplication>();

        private Views.Welcome _Welcome;

        private Views.Explorer _Explorer;

        #endregion

        #region IUnknown

        object IUnknown.QueryInterface(InterfaceId iid)
        {
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IApplication:
                    return this;
                case InterfaceId.IMainWindow:
                    return _MainWindow;
            }
            return null;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        #endregion

        #region IApplication

        IMainWindow IApplication.MainWindow
        {
            get { return _MainWindow; }
        }

        IHandler IApplication.Handler
        {
            get { return Global.Handler; }
        }

        List<IApplication> IApplication.Plugins
        {
            get { return _Plugins; }
        }

        /// <summary>
        /// Shows the main window with the Welcome view and runs the message loop until the window
        /// closes.
        /// </summary>
        bool IApplication.Startup(IApplication iapplication, string CommandLine)
        {
            // Stand-alone mode reads its print templates from Templates beside the exe.
            AppDomain.CurrentDomain.SetData("ProjectDirectory", AppDomain.CurrentDomain.BaseDirectory);
            _MainWindow = new Forms.Main.MainWindow();
            ((IMainWindow)_MainWindow).Load(this);
            _MainWindow.Execute += new ExecuteEventHandler(MainWindow_Execute);

            _Welcome = new Views.Welcome();
            _Welcome.Logined += new EventHandler(Welcome_Logined);
            _MainWindow.SetActiveView(_Welcome);

            Application.Run(_MainWindow);
            return true;
        }

        bool IApplication.Exit()
        {
            try
            {
                if (Global.Messenger != null) Global.Messenger.Stop();
                // 注销：此后给本人的消息存为离线消息，下次登录时送达
                if (Global.Context.User != null && Global.Context.User.LoggedIn)
                {
                    Global.Context.User.LoggedIn = false;
                    Global.Execute(new Context { Command = CommandType.SignOut, Entity = Global.Context.User });
                }
            }
            catch { }
            Application.Exit();
            return true;
        }

        #endregion

        /// <summary>
        /// The frame's commands go to the active view first, then to the client handler.
        /// </summary>
        private Context MainWindow_Execute(Context context)
        {
            IUnknown view = _Explorer != null ? (IUnknown)_Explorer : (IUnknown)_Welcome;
            if (context.Command == CommandType.Logout)
            {
                ((IApplication)this).Exit();
                context.Result = CommandResult.Success;
                return context;
            }
            IHandler handler = view.QueryInterface(InterfaceId.ICOMMAND) as IHandler;
            if (handler != null)
            {
                context = handler.Execute(context);
            }
            if (context.Result == CommandResult.None)
            {
                context.ActiveHandler = Global.Handler;
                context = Global.Execute(context);
            }
            return context;
        }

        /// <summary>
        /// Raised by Welcome once the user is in; in local mode on a worker thread, so it passes
        /// to the window's thread first.
        /// </summary>
        private void Welcome_Logined(object sender, EventArgs e)
        {
            if (_MainWindow.InvokeRequired)
            {
                _MainWindow.Invoke(new EventHandler(Welcome_Logined), sender, e);
                return;
            }

            // The messenger runs a window timer: it is made and started on this thread.
            Program.Messenger = Global.Messenger;

            _Explorer = new Views.Explorer();
            _MainWindow.SetActiveView(_Explorer);
            ((IView)_Explorer).NodeSelected += new INodeSelectedEventHandler(Explorer_NodeSelected);
            ((IView)_Explorer).Node = new Folders.RootFolder();
            _MainWindow.User = Global.Context.User;

            // 离线消息：不在线时收到的消息，现在打开其会话窗口
            Global.Messenger.ReceiveOffline();
        }

        private void Explorer_NodeSelected(INode inode)
        {
            _MainWindow.Caption = inode.Name;
        }
    }
}
