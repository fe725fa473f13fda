/*
 * Edits a company's currency, balance limits and terms on a General entity. The Entity setter
 * fills the fields, and handlers wired in Load parse each edit back into the entity. After every
 * change the control raises AutoValidateChanged. The currency box opens a popup Selector instead
 * of its own list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Entity.Company;
using System.Entity;
using UI.Win.Forms.Popup;
using UI.Win.Folders;
using Microsoft.VisualBasic;

namespace UI.Win.Forms.Panels.Company
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class Term : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Entity being edited. The setter must run before any field is edited, because every
        /// handler writes into it.
        /// </summary>
        private System.Entity.Company.General _Entity;
        /// <summary>
        /// True only between a key press and its release in the currency box, so TextChanged can
        /// tell typing apart from code setting the text.
        /// </summary>
        private bool _Typing;

        public Term()
        {
            InitializeComponent();
        }

        public System.Entity.Company.General Entity
        {
            set
            {
                // If Load has already run, each assignment below raises its TextChanged handler,
                // which parses the text straight back into the entity.
                _Entity = value;
                this.cboCurrency.Text = _Entity.Currency.Name;
                // Currency can change only on a new entity, or when AR, AP, AFC and PTS are all
                // zero.
                this.cboCurrency.Enabled = (_Entity.Dirty == System.Entity.Dirty.New || (_Entity.AR == 0 && _Entity.AP == 0 && _Entity.AFC == 0 && _Entity.PTS == 0));
                this.txtAR_MAX.Text = _Entity.AR_MAX.ToString();
                this.txtAP_MAX.Text = _Entity.AP_MAX.ToString();
                this.txtAFC_MAX.Text = _Entity.AFC_MAX.ToString();
                this.txtPTS_MAX.Text = _Entity.PTS_MAX.ToString();
                this.txtRP_MAX.Text = _Entity.RP_MAX.ToString();
                this.txtTLP.Text = _Entity.TLP.ToString();
                this.txtTLR.Text = _Entity.TLR.ToString();

            }
        }

        #region Events
        /// <summary>
        /// Handlers are attached here rather than in the designer, so texts set by Entity before
        /// Load do not trigger writes back.
        /// </summary>
        private void Term_Load(object sender, EventArgs e)
        {
            this.txtAR_MAX.TextChanged += txtAR_MAX_TextChanged;
            this.txtAP_MAX.TextChanged += txtAP_MAX_TextChanged;
            this.txtAFC_MAX.TextChanged += txtAFC_MAX_TextChanged;
            this.txtPTS_MAX.TextChanged += txtPTS_MAX_TextChanged;
            this.txtRP_MAX.TextChanged += txtRP_MAX_TextChanged;
            this.txtTLR.TextChanged += txtTLR_TextChanged;
            this.txtTLP.TextChanged += txtTLP_TextChanged;
            // A one-pixel drop-down keeps the native list hidden, so dropping down only serves to
            // open the Selector popup.
            this.cboCurrency.DropDownHeight = 1;
            this.cboCurrency.Click += cboCurrency_Click;
            this.cboCurrency.KeyDown += cboCurrency_KeyDown;
            this.cboCurrency.KeyUp += cboCurrency_KeyUp;
            this.cboCurrency.TextChanged += cboCurrency_TextChanged;
            this.cboCurrency.DropDown += cboCurrency_DropDown;
        }

        private void cboCurrency_Click(object sender, EventArgs e)
        {
            // A click opens the selector only while the box is dropped down, for example after
            // typing has opened it.
            if (cboCurrency.DroppedDown)
            {
                ShowCurrencySelector();
            }
        }

        private void cboCurrency_KeyDown(object sender, KeyEventArgs e)
        {
            this._Typing = true;
        }

        private void cboCurrency_KeyUp(object sender, KeyEventArgs e)
        {
            this._Typing = false;
        }

        private void cboCurrency_TextChanged(object sender, EventArgs e)
        {
            // A blank or whitespace-only text clears the currency ID but keeps the name.
            if (string.IsNullOrEmpty(cboCurrency.Text.Trim()))
            {
                _Entity.Currency.ID = "";
            }
            this.OnAutoValidateChanged(e);
            if (_Typing == false)
            {
                return;
            }
            // Only typed text opens the drop-down; text set by code or by the selector does not.
            cboCurrency.DroppedDown = true;
        }

        private void cboCurrency_DropDown(object sender, EventArgs e)
        {
        }

        private void ShowCurrencySelector()
        {
            this.cboCurrency.DropDownHeight = 1;
            Selector s = new Selector(typeof(UI.Win.Folders.EntityBasisCurrency), this.cboCurrency.Text.Trim(), false);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // Aligns the popup's right edge with the box's right edge, just below it: with Left
            // 135, Width 237 and a 300-wide selector, X moves by 72 and Y by 53.
            p.X += this.cboCurrency.Left + this.cboCurrency.Width - s.Width;
            p.Y += this.cboCurrency.Top + this.cboCurrency.Height;
            s.ItemSelected += new ItemSelectedHandler(delegate(ListView.SelectedListViewItemCollection selected)
            {
                foreach (ListViewItem li in selected)
                {
                    // Exact type match, so subclasses are skipped; with several matches the last
                    // one wins.
                    if (li.Tag.GetType() == typeof(System.Entity.Currency.General))
                    {
                        System.Entity.Currency.General _Currency = (System.Entity.Currency.General)li.Tag;
                        this._Entity.Currency.ID = _Currency.ID;
                        this.cboCurrency.Text = _Currency.Name;
                        this.OnAutoValidateChanged(null);
                    }
                }
                // The popup closes even when no matching item was chosen.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), s, p);
        }

        private void txtTLP_TextChanged(object sender, EventArgs e)
        {
            // Val reads the leading number and the cast truncates: "30天" gives 30, "3.9" gives 3,
            // and empty gives 0.
            _Entity.TLP = (int)Conversion.Val(txtTLP.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtTLR_TextChanged(object sender, EventArgs e)
        {
            _Entity.TLR = (int)Conversion.Val(txtTLR.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtRP_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.RP_MAX = (int)Conversion.Val(txtRP_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtPTS_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.PTS_MAX = (int)Conversion.Val(txtPTS_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtAFC_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AFC_MAX = (int)Conversion.Val(txtAFC_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtAP_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AP_MAX = (int)Conversion.Val(txtAP_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtAR_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AR_MAX = (int)Conversion.Val(txtAR_MAX.Text);
            this.OnAutoValidateChanged(e);
        }
        #endregion
    }
}
