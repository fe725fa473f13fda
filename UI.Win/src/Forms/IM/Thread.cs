/*
 * Shows a chat window for one contact: it lists the messages exchanged and sends new ones.
 * AddLetter moves any call onto the UI thread, then uses Append to add a coloured header line, the
 * message body and any handed-over documents, and scrolls to the end. Send builds a Letter from Me
 * to contact and passes it to Global.Messenger.Send; on success it shows the letter through
 * AddLetter and reports whether the contact is online. contact must be set before the window
 * loads, because the title and the state come from it, and on close the window removes itself from
 * ThreadList under the lower-cased contact.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Client;
using System.Entity.IM;

namespace UI.Win.Forms.IM
{
    /// <summary>
    /// 会话窗口：显示与一位联系人往来的消息，并向其发送新消息。
    /// Program.OpenThread keeps one per contact (user@database) in Global.Messenger.ThreadList and
    /// hands it each letter that comes from that contact; closing the window removes it there.
    /// </summary>
    public partial class Thread : Form
    {
        #region 声明变量
        /// <summary>
        /// 对方 (user@database)
        /// </summary>
        public string contact;
        #endregion

        public Thread()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 本人 (user@database)，即所发消息的发件人
        /// </summary>
        private static string Me
        {
            get { return Global.Context.User.UserName + "@" + Global.Context.Database; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加入一条消息：对方来信或本人所发 (from the window's thread or any other).
        /// </summary>
        public void AddLetter(Letter letter)
        {
            if (letter == null) return;
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once, so a
                // caller on another thread never waits; the queued call passes the InvokeRequired
                // check and draws the letter.
                this.BeginInvoke(new Action<Letter>(AddLetter), letter);
                return;
            }

            // The match ignores case, so own letters get a green header and the contact's get a
            // blue one; the time shown is when the letter is displayed here.
            bool mine = string.Compare(letter.From, Me, true) == 0;
            Append(string.Format("{0}  {1}", UserName(letter.From), DateTime.Now.ToString("HH:mm:ss")),
                mine ? Color.Green : Color.Blue, FontStyle.Bold);
            Append("  " + letter.Message, Color.Black, FontStyle.Regular);
            // 转交的单据
            if (letter.Type == Letter.MSG_TRANSMIT && letter.Attachments != null)
            {
                foreach (object item in letter.Attachments)
                {
                    System.Entity.Transaction.General document = item as System.Entity.Transaction.General;
                    if (document != null)
                    {
                        Append(string.Format("  [转交单据] {0} {1}", document.NO, document.Name), Color.Maroon, FontStyle.Regular);
                    }
                }
            }
            // Moving the caret to the end and scrolling keeps the newest line in view.
            this.rtbThread.SelectionStart = this.rtbThread.TextLength;
            this.rtbThread.ScrollToCaret();
        }

        /// <summary>
        /// 追加一行 (colour and style set on the text just appended).
        /// </summary>
        private void Append(string text, Color color, FontStyle style)
        {
            int start = this.rtbThread.TextLength;
            this.rtbThread.AppendText(text + Environment.NewLine);
            // Selects exactly the run just appended, its newline included, so the colour and font
            // below apply only to that line.
            this.rtbThread.Select(start, this.rtbThread.TextLength - start);
            this.rtbThread.SelectionColor = color;
            this.rtbThread.SelectionFont = new Font(this.rtbThread.Font, style);
            // Collapses the selection at the end, so the next AppendText starts after the styled
            // run.
            this.rtbThread.Select(this.rtbThread.TextLength, 0);
        }

        /// <summary>
        /// 用户名 (the part before '@')
        /// </summary>
        private static string UserName(string address)
        {
            if (string.IsNullOrEmpty(address)) return string.Empty;
            int at = address.IndexOf('@');
            // For example, "li@db" gives at = 2 and returns "li"; an address without '@' comes
            // back unchanged.
            return at < 0 ? address : address.Substring(0, at);
        }

        /// <summary>
        /// 对方是否在线
        /// </summary>
        private void ShowState()
        {
            bool online = Global.Messenger.IsLoggedIn(contact);
            this.lblState.Text = online ? "在线" : "离线";
            this.lblState.ForeColor = online ? Color.Green : Color.Gray;
        }

        private void Send()
        {
            string message = this.txtMessage.Text.Trim();
            if (message == string.Empty) return;

            Letter letter = new Letter(message, Me, contact);
            if (Global.Messenger.Send(letter))
            {
                this.AddLetter(letter);
                this.txtMessage.Clear();
                this.ShowState();
                this.lblInfo.ForeColor = Color.Gray;
                // Reads the label text that ShowState has just set: if the contact is online, any
                // earlier note is cleared; otherwise the user is told the letter will arrive at
                // the contact's next login.
                this.lblInfo.Text = this.lblState.Text == "在线" ? string.Empty : "对方不在线，消息将在其下次登录时送达。";
            }
            else
            {
                this.lblInfo.ForeColor = Color.Red;
                this.lblInfo.Text = "发送失败：对方不存在或从未登录。";
            }
            this.txtMessage.Focus();
        }
        #endregion

        #region 事件
        private void Thread_Load(object sender, EventArgs e)
        {
            // A null or empty contact gives an empty name here, because UserName returns
            // string.Empty.
            this.lblContact.Text = "与 " + UserName(contact) + " 会话";
            // Asked once the messenger is free: a window opened for a letter opens inside its call.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    this.ShowState();
                }
                catch { }
            }));
            this.txtMessage.Focus();
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            this.Send();
        }

        /// <summary>
        /// Enter 发送, Ctrl+Enter 换行
        /// </summary>
        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Enter sends; Ctrl+Enter and Shift+Enter fall through, and the multiline
            // box inserts a line break. SuppressKeyPress stops the sending Enter from also adding
            // a line break to the box.
            if (e.KeyCode == Keys.Enter && !e.Control && !e.Shift)
            {
                e.SuppressKeyPress = true;
                this.Send();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Thread_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!string.IsNullOrEmpty(contact))
            {
                // Lower-casing the contact forms the key to remove from ThreadList; with an empty
                // contact nothing is removed.
                Global.Messenger.ThreadList.Remove(contact.ToLower());
            }
        }
        #endregion
    }
}
