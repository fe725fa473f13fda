/*
 * Shows a received contact request and lets the user accept or refuse it; Letter must be set
 * first, and setting it fills the labels from the letter. Accept asks Global.Messenger to add the
 * requester. When that fails and the requester is not in the contact list, the form stays open
 * with an error in lblInfo; otherwise it closes. Refuse only closes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Client;
using System.Entity.IM;

namespace UI.Win.Forms.IM
{
    /// <summary>
    /// 联系人请求：对方已加您为联系人；接受则把对方加入您的联系人 (each is then in the other's
    /// contacts), 拒绝则关闭。Program.Messenger_Received shows it for a letter of type Request.
    /// </summary>
    public partial class ConfirmContact : Form
    {
        #region 声明变量
        /// <summary>
        /// 请求 (From is the requester, user@database)
        /// </summary>
        private Letter _Letter = null;
        #endregion

        public ConfirmContact()
        {
            InitializeComponent();
        }

        #region 属性
        public Letter Letter
        {
            set
            {
                _Letter = value;

                string from = value == null ? string.Empty : value.From;
                // For "u01@db", at is 3 and the label shows "u01"; without '@' the whole From is
                // shown.
                int at = from.IndexOf('@');
                this.lblMessage.Text = string.Format("用户 '{0}' 请求加您为联系人。", at < 0 ? from : from.Substring(0, at));
                this.lblDetail.Text = value == null ? string.Empty : value.Message;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 接受：加对方为联系人 (already a contact counts as accepted).
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (_Letter == null)
            {
                this.Close();
                return;
            }
            if (!Global.Messenger.AddContact(_Letter.From))
            {
                ArrayList contacts = Global.Messenger.GetContacts();
                // Contains compares case-sensitively against From lower-cased, and a null list
                // counts as not found.
                if (contacts == null || !contacts.Contains(_Letter.From.ToLower()))
                {
                    this.lblInfo.Text = "添加联系人失败!";
                    return;
                }
            }
            this.Close();
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
