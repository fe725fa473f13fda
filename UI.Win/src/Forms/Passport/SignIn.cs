using System;
using System.Windows.Forms;

namespace UI.Win.Forms.Passport
{
    /// <summary>
    /// 通行证登录: signs in to the Tornetro passport before a new commercial number (可名商号) is opened.
    /// A successful sign-in keeps the passport token in Program.Token and raises SignedIn.
    /// </summary>
    public partial class SignIn : Form
    {
        #region Constructor

        public SignIn()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised after Program.Token has been set.
        /// </summary>
        public event EventHandler SignedIn;

        #endregion

        #region Events

        private void txt_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = txtUserName.Text.Trim().Length > 0 && txtPassword.Text.Length > 0;
            lblInfo.Text = string.Empty;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Signing in is Tornetro's online passport service, which gives the token. The
            // stand-in (stubs/Tornetro) offers no sign-in, so no token is obtained here and the
            // window stays open with the reason.
            string token = SignInPassport(txtUserName.Text.Trim(), txtPassword.Text);
            if (string.IsNullOrEmpty(token))
            {
                lblInfo.Text = "无法连接通行证服务，请稍后再试";
                return;
            }
            Program.Token = token;
            if (SignedIn != null) SignedIn(this, EventArgs.Empty);
            Close();
        }

        /// <summary>
        /// The passport token of the user, or empty when the sign-in fails.
        /// </summary>
        private string SignInPassport(string userName, string password)
        {
            return string.Empty;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
