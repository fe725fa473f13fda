using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Client.Interface;
using Infrastructure;

namespace UI.Win.Forms.Main
{
    /// <summary>
    /// 主窗口：hosts the active view (Welcome, then Explorer) and a status bar.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class MainWindow : Form, IUnknown, IMainWindow
    {
        #region 成员变量

        private const string TITLE = "企业管理系统";

        private IApplication _Application;

        private Panel pnlView;

        private StatusStrip StatusBar;

        private ToolStripStatusLabel lblStatus;

        private ToolStripStatusLabel lblUser;

        public event ExecuteEventHandler Execute;

        #endregion

        public MainWindow()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlView = new Panel();
            this.StatusBar = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.lblUser = new ToolStripStatusLabel();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlView
            // 
            this.pnlView.Dock = DockStyle.Fill;
            this.pnlView.Name = "pnlView";
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new ToolStripItem[] { this.lblStatus, this.lblUser });
            this.StatusBar.Name = "StatusBar";
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Spring = true;
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.lblStatus.Text = "就绪";
            this.lblUser.Name = "lblUser";
            // 
            // MainWindow
            // 
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.pnlView);
            this.Controls.Add(this.StatusBar);
            this.Name = "MainWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = TITLE;
            this.FormClosed += new FormClosedEventHandler(MainWindow_FormClosed);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region 属性

        /// <summary>
        /// The selected folder's name, shown in the title.
        /// </summary>
        public string Caption
        {
            set { this.Text = string.IsNullOrEmpty(value) ? TITLE : value + " - " + TITLE; }
        }

        public System.Entity.User.General User
        {
            set { this.lblUser.Text = value == null ? string.Empty : "当前用户: " + value.Name; }
        }

        #endregion

        #region IUnknown

        object IUnknown.QueryInterface(InterfaceId iid)
        {
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IMainWindow:
                    return this;
            }
            return null;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            return true;
        }

        #endregion

        #region IMainWindow

        void IMainWindow.Load(IApplication iapplication)
        {
            _Application = iapplication;
        }

        /// <summary>
        /// Puts the view (anything that is an IView) into the window in place of the one before.
        /// </summary>
        public void SetActiveView(IUnknown iunknow)
        {
            IView view = iunknow as IView;
            if (view == null) return;
            this.pnlView.Controls.Clear();
            view.Parent = this.pnlView;
            ((Control)view).Focus();
        }

        /// <summary>
        /// Sends a command to the application (the active view, then the client handler).
        /// </summary>
        public Context OnExecute(Context context)
        {
            return this.Execute == null ? context : this.Execute(context);
        }

        #endregion

        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_Application != null)
            {
                _Application.Exit();
            }
        }
    }
}
