using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Entity.IM;

namespace UI.Win.Forms.Popup.Notice
{
    /// <summary>
    /// 审核成功提示：单据审核后由编辑窗口弹出，显示提示内容，并可选择发送短信通知往来单位联系人。
    /// The editor shows it with Show(owner) and places it next to its approve button; the SMS box
    /// is exposed so the editor can remember the user's choice in its registry entry.
    /// </summary>
    public partial class PostingSuccessful : Form
    {
        #region 声明变量
        /// <summary>
        /// 提示信件（正文、发件人、抄送为短信接收人）
        /// </summary>
        private Letter _Letter = null;
        #endregion

        public PostingSuccessful()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 提示信件。CC 为短信接收人，为空时不发短信。
        /// </summary>
        public Letter Letter
        {
            set
            {
                _Letter = value;

                lblMessage.Text = _Letter == null ? string.Empty : _Letter.Message;
                // No recipient, no SMS: the box stays visible but cannot be ticked.
                chkSMS.Enabled = _Letter != null && !string.IsNullOrEmpty(_Letter.CC);
            }
        }

        /// <summary>
        /// 是否发送短信的复选框
        /// </summary>
        public CheckBox SMSCheckBox
        {
            get { return chkSMS; }
        }

        /// <summary>
        /// 默认是否发送短信
        /// </summary>
        public bool AllowSMS
        {
            set { chkSMS.Checked = value; }
        }
        #endregion

        #region 事件
        /// <summary>
        /// 确定：勾选了短信且有接收人时发送短信，然后关闭。
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSMS.Checked && chkSMS.Enabled && _Letter != null && !string.IsNullOrEmpty(_Letter.CC))
                {
                    Infrastructure.Context c = Client.Global.SendSMS(_Letter.CC, _Letter.Message);
                    if (c.Result != Infrastructure.CommandResult.Success && c.Exception != null)
                    {
                        Program.ShowException(c.Exception);
                    }
                }
            }
            catch { }

            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
