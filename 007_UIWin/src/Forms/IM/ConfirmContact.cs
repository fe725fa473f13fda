using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Client;
using System.Entity.IM;

namespace UI.Win.Forms.IM
{
    /// <summary>
    /// 联系人请求 (plain form): accepts (adds the sender as a contact) or refuses a request.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class ConfirmContact : Form
    {
        #region 成员变量

        private Letter _Letter;

        private Label lblMessage;

        private Button btnAccept;

        private Button btnRefuse;

        #endregion

        public ConfirmContact()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnAccept = new Button();
            this.btnRefuse = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(300, 60);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new Point(150, 80);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Text = "接受";
            this.btnAccept.Click += new EventHandler(btnAccept_Click);
            // 
            // btnRefuse
            // 
            this.btnRefuse.Location = new Point(235, 80);
            this.btnRefuse.Name = "btnRefuse";
            this.btnRefuse.Text = "拒绝";
            this.btnRefuse.Click += new EventHandler(btnRefuse_Click);
            // 
            // ConfirmContact
            // 
            this.ClientSize = new Size(324, 116);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnRefuse);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmContact";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "联系人请求";
            this.ResumeLayout(false);
        }

        public Letter Letter
        {
            set
            {
                _Letter = value;
                this.lblMessage.Text = string.Format("'{0}' 请求加您为联系人。{1}{2}", value.From, Environment.NewLine, value.Message);
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (_Letter != null && !Global.Messenger.AddContact(_Letter.From))
            {
                MessageBox.Show("添加联系人失败!", this.Text);
                return;
            }
            this.Close();
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
