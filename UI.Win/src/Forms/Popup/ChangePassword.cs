/*
 * A borderless popup for changing the current user's password. Every edit in any of the three
 * boxes reruns Check, which decides whether OK is enabled. OK sends the current user's Copy,
 * carrying the hashed new password, through Global.Execute. It then shows a success message or the
 * returned exception.
 */
namespace UI.Win.Forms.Popup
{
    using Client;
    using Client.Entity.User;
    using Infrastructure;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ChangePassword : Form
    {
        public ChangePassword()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Context context = new Context();
            try
            {
                context.ActiveHandler = new Handler(Global.Session);
                context.Command = CommandType.GetByCondition;
                // The new password is stored as the MD5 of the entered text, the same form Check
                // compares the old-password entry against.
                System.Entity.User.General clone = Global.Context.User.Copy();
                clone.Password = Utility.MD5(this.txtPassword.Text, true);
                context.Entity = clone;
                // The returned context replaces the local one, so Result and Exception are read
                // from what Execute gave back.
                context = Global.Execute(context);
                if (context.Result == CommandResult.OK)
                {
                    this.lblInfo.Text = "已成功更改密码!";
                    this.btnCancel.Text = "关闭";
                    this.Check();
                }
                else
                {
                    Program.ShowException(context.Exception);
                }
            }
            catch
            {
            }
        }

        private void Check()
        {
            // OK is disabled first, so every path that returns early leaves it off.
            this.btnOK.Enabled = false;
            // For example, with old "a" hashing to the stored value, new "b" and repeat "b", OK is
            // enabled; with new and repeat both "a", it stays disabled.
            if (this.txtPassword.Text == this.txtPassword2.Text)
            {
                if (Utility.MD5(this.txtOldPassword.Text, true) != Global.Context.User.Password)
                {
                    return;
                }
                if (this.txtOldPassword.Text != this.txtPassword.Text)
                {
                    this.btnOK.Enabled = true;
                }
            }
        }

        private void ChangePassword_Load(object sender, EventArgs e)
        {
            this.btnOK.Image = IconResources.GetBitmapMisc(IconResources.Icons.Posting);
            this.btnCancel.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);
        }

        private void txtOldPassword_TextChanged(object sender, EventArgs e)
        {
            this.Check();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            this.Check();
        }

        private void txtPassword2_TextChanged(object sender, EventArgs e)
        {
            this.Check();
        }
    }
}
