using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Client;
using System.Entity.IM;

namespace UI.Win.Forms.IM
{
    /// <summary>
    /// 会话窗口 (plain form): shows the letters of one conversation and sends new ones to the
    /// contact. Program.OpenThread keeps one per contact in Global.Messenger.ThreadList.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Thread : Form
    {
        #region 成员变量

        /// <summary>
        /// 对方 (user@database).
        /// </summary>
        public string contact;

        private TextBox txtThread;

        private TextBox txtMessage;

        private Button btnSend;

        private Panel pnlSend;

        #endregion

        public Thread()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txtThread = new TextBox();
            this.txtMessage = new TextBox();
            this.btnSend = new Button();
            this.pnlSend = new Panel();
            this.pnlSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtThread
            // 
            this.txtThread.Dock = DockStyle.Fill;
            this.txtThread.Multiline = true;
            this.txtThread.ReadOnly = true;
            this.txtThread.ScrollBars = ScrollBars.Vertical;
            this.txtThread.BackColor = Color.White;
            this.txtThread.Name = "txtThread";
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = DockStyle.Fill;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            // 
            // btnSend
            // 
            this.btnSend.Dock = DockStyle.Right;
            this.btnSend.Name = "btnSend";
            this.btnSend.Text = "发送";
            this.btnSend.Width = 80;
            this.btnSend.Click += new EventHandler(btnSend_Click);
            // 
            // pnlSend
            // 
            this.pnlSend.Controls.Add(this.txtMessage);
            this.pnlSend.Controls.Add(this.btnSend);
            this.pnlSend.Dock = DockStyle.Bottom;
            this.pnlSend.Height = 72;
            this.pnlSend.Name = "pnlSend";
            // 
            // Thread
            // 
            this.ClientSize = new Size(420, 360);
            this.Controls.Add(this.txtThread);
            this.Controls.Add(this.pnlSend);
            this.Name = "Thread";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += new FormClosedEventHandler(Thread_FormClosed);
            this.pnlSend.ResumeLayout(false);
            this.pnlSend.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a letter to the conversation (from the window's thread or any other).
        /// </summary>
        public void AddLetter(Letter letter)
        {
            if (letter == null) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Letter>(AddLetter), letter);
                return;
            }
            this.txtThread.AppendText(string.Format("{0}  {1}{2}{3}{2}{2}", letter.From, DateTime.Now.ToString("HH:mm:ss"), Environment.NewLine, letter.Message));
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string message = this.txtMessage.Text.Trim();
            if (message == string.Empty) return;
            string from = Global.Context.User.UserName + "@" + Global.Context.Database;
            Letter letter = new Letter(message, from, contact);
            if (Global.Messenger.Send(letter))
            {
                this.AddLetter(letter);
                this.txtMessage.Clear();
            }
            else
            {
                MessageBox.Show("发送失败!", this.Text);
            }
        }

        private void Thread_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!string.IsNullOrEmpty(contact))
            {
                Global.Messenger.ThreadList.Remove(contact.ToLower());
            }
        }
    }
}
