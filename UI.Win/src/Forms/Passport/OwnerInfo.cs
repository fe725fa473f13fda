/*
 * Collects an owner company's details and an administrator password, pre-filling the company
 * fields from Client.Global.Profile.OwnerCompany on load. Every text change reruns Check, which
 * keeps saving disabled until the rules hold. Saving writes the trimmed values back into that same
 * profile object, stores the password on Program, raises CommercialNoSaved and closes.
 */
using System;
using System.Windows.Forms;

namespace UI.Win.Forms.Passport
{
    /// <summary>
    /// 所有者信息: the owner company of a new commercial number (可名商号) and the password of its
    /// administrator. Saving writes them into Global.Profile.OwnerCompany and Program.AdminPassword
    /// and raises CommercialNoSaved.
    /// </summary>
    public partial class OwnerInfo : Form
    {
        #region Constructor

        public OwnerInfo()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised after the owner information has been kept.
        /// </summary>
        public event EventHandler CommercialNoSaved;

        #endregion

        #region Events

        /// <summary>
        /// Any failure while reading the profile is swallowed, leaving fields blank. Check still
        /// runs, so the button and message match whatever was filled.
        /// </summary>
        private void OwnerInfo_Load(object sender, EventArgs e)
        {
            try
            {
                System.Entity.Company.General owner = Client.Global.Profile.OwnerCompany;
                txtFullName.Text = owner.FullName;
                txtContact.Text = owner.Contact;
                txtPhone.Text = owner.Phone;
                txtEmail.Text = owner.Email;
            }
            catch
            {
            }
            Check();
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            Check();
        }

        /// <summary>
        /// 企业名称与两次一致的管理员密码是必填项
        /// </summary>
        private void Check()
        {
            // Disabling first means every early return leaves saving off. Only the first failing
            // rule is shown. The name is trimmed, so "  " fails, but the password is not, so " "
            // passes. Example: "abc" vs "abd" gives the mismatch message.
            btnOK.Enabled = false;
            if (txtFullName.Text.Trim().Length == 0)
            {
                lblInfo.Text = "请输入企业名称";
                return;
            }
            if (txtPassword.Text.Length == 0)
            {
                lblInfo.Text = "请输入管理员密码";
                return;
            }
            if (txtPassword.Text != txtPassword2.Text)
            {
                lblInfo.Text = "两次输入的密码不一致";
                return;
            }
            lblInfo.Text = string.Empty;
            btnOK.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                System.Entity.Company.General owner = Client.Global.Profile.OwnerCompany;
                owner.FullName = txtFullName.Text.Trim();
                owner.Name = owner.FullName;
                owner.Contact = txtContact.Text.Trim();
                owner.Phone = txtPhone.Text.Trim();
                owner.Email = txtEmail.Text.Trim();
            }
            catch (Exception err)
            {
                Program.ShowException(err);
                return;
            }
            // Stored untrimmed, exactly as Check compared it.
            Program.AdminPassword = txtPassword.Text;
            // Raised before Close, so handlers run while the form is still open.
            if (CommercialNoSaved != null) CommercialNoSaved(this, EventArgs.Empty);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
