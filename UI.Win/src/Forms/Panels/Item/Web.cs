/*
 * A user control that shows the web-shop fields of one General item entity (two prices, four flag
 * checkboxes and an HTML description) and writes user edits back into that same entity. The Entity
 * setter pushes values into the controls. The handlers wired in Web_Load copy each change back
 * into _Entity and call OnAutoValidateChanged to signal the edit. Entity must be set before any
 * handler runs, because every handler dereferences _Entity without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace UI.Win.Forms.Panels.Item
{
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class Web : UserControl
    {
        /// <summary>
        /// A KeyDown on either price box or on the HTML editor sets this flag, and the next price
        /// TextChanged clears it. Price text set from code, as in the Entity setter, is therefore
        /// not parsed back unless a key press came first.
        /// </summary>
        private bool m_blnEditing;
        public Web()
        {
            InitializeComponent();
        }
        private System.Entity.Item.General _Entity;
        public System.Entity.Item.General Entity
        {
            set
            {
                _Entity = value;
                // The two-place rounding is for display only, using Math.Round's default
                // half-to-even rule. _Entity keeps its full value until the user types in the box.
                txtPriceForWebMedium.Text = Math.Round(_Entity.PriceForWebMedium, 2).ToString();
                txtPriceForWebMember.Text = Math.Round(_Entity.PriceForWebMember, 2).ToString();
                // If Load has already wired the handlers, each of these assignments that changes a
                // checkbox state fires its handler, which writes the same value back and raises
                // OnAutoValidateChanged.
                chkCheep.Checked = _Entity.Cheep;
                chkChoice.Checked = _Entity.Choice;
                chkPopular.Checked = _Entity.Popular;
                chkRecommend.Checked = _Entity.Recommend;
                htmlContent.BodyInnerHTML = _Entity.Comment;
            }
        }

        /// <summary>
        /// The handlers are attached here rather than in the constructor, so an Entity set before
        /// Load fills the controls without triggering any write-back.
        /// </summary>
        private void Web_Load(object sender, EventArgs e)
        {
            txtPriceForWebMember.KeyDown+=new KeyEventHandler(txtPriceForWebMember_KeyDown);
            txtPriceForWebMedium.KeyDown+=new KeyEventHandler(txtPriceForWebMedium_KeyDown);
            htmlContent.KeyDown += new KeyEventHandler(HtmlContent_KeyDown);
            htmlContent.HtmlEditorChanged += new  System.Action(HtmlContent_HtmlEditorChanged);
            htmlContent.InsertImage += new System.Action(HtmlContent_InsertImage);
            txtPriceForWebMember.TextChanged += new EventHandler(txtPriceForWebMember_TextChanged);
            txtPriceForWebMedium.TextChanged += new EventHandler(txtPriceForWebMedium_TextChanged);
            this.chkCheep.CheckedChanged += new EventHandler(ChkCheep_CheckedChanged);
            this.chkPopular.CheckedChanged += new EventHandler(ChkPopular_CheckedChanged);
            this.chkRecommend.CheckedChanged += new EventHandler(ChkRecommend_CheckedChanged);
            this.chkChoice.CheckedChanged += new EventHandler(ChkChoice_CheckedChanged);
            btnUrl.Click += new EventHandler(btnUrl_Click);
            this.Paint += new PaintEventHandler(Web_Paint);
        }
        private void Web_Paint(object sender, PaintEventArgs e)
        {
            // The handler removes itself, so focus moves to the HTML editor only on the first
            // paint.
            this.Paint -= new PaintEventHandler(Web_Paint);
            htmlContent.Focus();
        }
        private void btnUrl_Click(object sender, EventArgs e)
        {
            try
            {
                string T = "http://www.shop.example/shopping?ID={0}";
                // The ID query value has the form "<MD5 of entity ID>-<owner company
                // CommercialNO>". Any failure, including a null _Entity, is shown through
                // Program.ShowException rather than thrown.
                T = string.Format(T, Infrastructure.Utility.MD5(_Entity.ID, false) + "-" + Client.Global.Profile.OwnerCompany.CommercialNO);
                Program.ShellExecute(new IntPtr(), "open", T, null, null, 5);
            }
            catch (Exception err)
            {
                Program.ShowException(err);
            }

        }
        private void HtmlContent_InsertImage()
        {
            // The attachment popup is shown non-modally before Entity and Selectable are set. When
            // it raises ImagesSelected, the sender is read as a List<string> and each item is
            // inserted as an image before the popup closes. A sender of any other type makes the
            // cast yield null, so the foreach throws, and that exception is shown.
            UI.Win.Forms.Popup.Attachment WindowsOutlookStyleUI = new UI.Win.Forms.Popup.Attachment();
            WindowsOutlookStyleUI.Show(this);
            WindowsOutlookStyleUI.Entity = _Entity;
            WindowsOutlookStyleUI.Selectable = true;
            WindowsOutlookStyleUI.ImagesSelected += new EventHandler((S, E) =>
                  {
                      try
                      {
                          foreach (string item in S as List<string>)
                          {
                              htmlContent.CreateImage(item);
                          }
                          WindowsOutlookStyleUI.Close();
                      }
                      catch (Exception err)
                      {
                          Program.ShowException(err);
                      }
                  });

        }
        private void HtmlContent_HtmlEditorChanged()
        {
            _Entity.Comment = htmlContent.BodyInnerHTML;
            // Unlike the checkbox handlers, this one passes null as the event args.
            this.OnAutoValidateChanged(null);
        }

        private void ChkChoice_CheckedChanged(object sender, EventArgs e)
        {
            _Entity.Choice = chkChoice.Checked;
            this.OnAutoValidateChanged(e);
        }

        private void ChkRecommend_CheckedChanged(object sender, EventArgs e)
        {
            _Entity.Recommend = chkRecommend.Checked;
            this.OnAutoValidateChanged(e);
        }

        private void ChkPopular_CheckedChanged(object sender, EventArgs e)
        {
            _Entity.Popular = chkPopular.Checked;
            this.OnAutoValidateChanged(e);
        }

        private void ChkCheep_CheckedChanged(object sender, EventArgs e)
        {
            _Entity.Cheep = chkCheep.Checked;
            this.OnAutoValidateChanged(e);
        }

        private void txtPriceForWebMedium_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
                return;
            m_blnEditing = false;
            // Conversion.Val reads the leading number and ignores the rest. For example, "12.5abc"
            // gives 12.5, while "" or "abc" gives 0. The double result is then cast to decimal.
            _Entity.PriceForWebMedium = (decimal)Microsoft.VisualBasic.Conversion.Val(txtPriceForWebMedium.Text);
            this.OnAutoValidateChanged(e);
        }
        private void txtPriceForWebMember_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
                return;
            m_blnEditing = false;
            _Entity.PriceForWebMember = (decimal)Microsoft.VisualBasic.Conversion.Val(txtPriceForWebMember.Text);
            this.OnAutoValidateChanged(e);
        }
        private void HtmlContent_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }
        private void txtPriceForWebMedium_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }
        private void txtPriceForWebMember_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

    }
}
