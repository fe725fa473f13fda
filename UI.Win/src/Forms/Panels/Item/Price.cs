/*
 * Keeps each item price in step between a tax-free box and a with-tax box, and copies every
 * accepted edit into a bound entity. Assigning Entity fills all eleven boxes. Price_Load then
 * attaches the KeyDown and TextChanged handlers. A keystroke in any wired box sets the shared
 * m_blnEditing flag, and the next TextChanged handler that sees the flag clears it, writes the
 * entity, updates the partner box or boxes and raises AutoValidateChanged. Because the flag is
 * cleared first, the Text updates that handler makes run the other handlers without effect, so an
 * edit never bounces back between boxes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Entity.Item;

namespace UI.Win.Forms.Panels.Item
{

    [System.ComponentModel.ToolboxItem(false)]
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class Price : UserControl
    {
        public Price()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This flag separates user typing from Text set by code. Any KeyDown on a wired box sets
        /// it, and the first TextChanged handler that acts clears it. A key that changes no text
        /// leaves it set until the next text change in any box.
        /// </summary>
        bool m_blnEditing = false;
        /// <summary>
        /// Every TextChanged handler writes to this entity, so Entity must be assigned before the
        /// user types, or the handlers throw NullReferenceException.
        /// </summary>
        General _Entity;

        /// <summary>
        /// This property can only be set. The value must not be null, because the setter reads its
        /// members at once.
        /// </summary>
        public General Entity
        {
            set
            {
                _Entity = value;
                // Each stored value is rounded to two places; Math.Round on decimal rounds halves
                // to even, so 2.345 shows as 2.34. It is written with the invariant culture, so
                // the decimal point is always a period, which Val reads back the same way in any
                // locale.
                this.txtPrice.Text = Math.Round(_Entity.Price, 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForSupplier.Text = Math.Round(_Entity.PriceForSupplier, 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForSupplierMax.Text = Math.Round(_Entity.PriceForSupplierMax, 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForCustomer.Text = Math.Round(_Entity.PriceForCustomer, 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForCustomerMin.Text = Math.Round(_Entity.PriceForCustomerMin, 2).ToString(CultureInfo.InvariantCulture);
                this.txtTaxRate.Text = Math.Round(_Entity.TaxRate, 2).ToString(CultureInfo.InvariantCulture);

                // The with-tax figures come from the text just written, not from the entity,
                // through Val. Val reads the leading number and yields 0 for empty text, so an
                // empty rate means no tax. With CustomerMin 8 and rate 25 this gives 8 * 1.25 =
                // 10. These assignments raise TextChanged, but with m_blnEditing false the
                // handlers return at once.
                this.txtPriceForCustomerMinWithTax.Text = Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomerMin.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForCustomerWithTax.Text = Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomer.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForSupplierMaxWithTax.Text = Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplierMax.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceForSupplierWithTax.Text = Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplier.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2).ToString(CultureInfo.InvariantCulture);
                this.txtPriceWithTax.Text = Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPrice.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The handlers are attached here rather than in InitializeComponent. Text assigned before
        /// the control loads, as by an early Entity assignment, therefore runs no handler.
        /// </summary>
        private void Price_Load(object sender, EventArgs e)
        {
            this.txtPrice.TextChanged += new EventHandler(this.txtPrice_TextChanged);
            this.txtPriceForSupplier.TextChanged += new EventHandler(this.txtPriceForSupplier_TextChanged);
            this.txtPriceForSupplierMax.TextChanged += new EventHandler(this.txtPriceForSupplierMax_TextChanged);
            this.txtPriceForCustomer.TextChanged += new EventHandler(this.txtPriceForCustomer_TextChanged);
            this.txtPriceForCustomerMin.TextChanged += new EventHandler(this.txtPriceForCustomerMin_TextChanged);
            this.txtTaxRate.TextChanged += new EventHandler(this.txtTaxRate_TextChanged);
            this.txtPriceWithTax.TextChanged += new EventHandler(this.txtPriceWithTax_TextChanged);
            this.txtPriceForSupplierWithTax.TextChanged += new EventHandler(this.txtPriceForSupplierWithTax_TextChanged);
            this.txtPriceForSupplierMaxWithTax.TextChanged += new EventHandler(this.txtPriceForSupplierMaxWithTax_TextChanged);
            this.txtPriceForCustomerWithTax.TextChanged += new EventHandler(this.txtPriceForCustomerWithTax_TextChanged);
            this.txtPriceForCustomerMinWithTax.TextChanged += new EventHandler(this.txtPriceForCustomerMinWithTax_TextChanged);

            // Each KeyDown handler only sets m_blnEditing, which marks the TextChanged that
            // follows as user input.
            this.txtPrice.KeyDown += new KeyEventHandler(this.txtPrice_KeyDown);
            this.txtPriceForSupplier.KeyDown += new KeyEventHandler(this.txtPriceForSupplier_KeyDown);
            this.txtPriceForSupplierMax.KeyDown += new KeyEventHandler(this.txtPriceForSupplierMax_KeyDown);
            this.txtPriceForCustomer.KeyDown += new KeyEventHandler(this.txtPriceForCustomer_KeyDown);
            this.txtPriceForCustomerMin.KeyDown += new KeyEventHandler(this.txtPriceForCustomerMin_KeyDown);
            this.txtTaxRate.KeyDown += new KeyEventHandler(this.txtTaxRate_KeyDown);
            this.txtPriceWithTax.KeyDown += new KeyEventHandler(this.txtPriceWithTax_KeyDown);
            this.txtPriceForSupplierWithTax.KeyDown += new KeyEventHandler(this.txtPriceForSupplierWithTax_KeyDown);
            this.txtPriceForSupplierMaxWithTax.KeyDown += new KeyEventHandler(this.txtPriceForSupplierMaxWithTax_KeyDown);
            this.txtPriceForCustomerWithTax.KeyDown += new KeyEventHandler(this.txtPriceForCustomerWithTax_KeyDown);
            this.txtPriceForCustomerMinWithTax.KeyDown += new KeyEventHandler(this.txtPriceForCustomerMinWithTax_KeyDown);
        }

        private void txtUnit_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForCustomerMinWithTax_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForCustomerWithTax_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForSupplierMaxWithTax_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForSupplierWithTax_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceWithTax_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtTaxRate_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForCustomerMin_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForCustomer_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForSupplierMax_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPriceForSupplier_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }

        private void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            m_blnEditing = true;
        }



        /// <summary>
        /// This is the reverse conversion. The typed with-tax amount is divided by 1 + rate/100,
        /// rounded to two places and stored, then the tax-free box shows the stored value. For
        /// example, 10 at rate 25 stores 8.
        /// </summary>
        private void txtPriceForCustomerMinWithTax_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            // The flag is cleared before txtPriceForCustomerMin is written, so that box's
            // TextChanged returns early. Otherwise it would recompute this box and overwrite the
            // text the user is typing.
            m_blnEditing = false;
            this._Entity.PriceForCustomerMin = (decimal)Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomerMinWithTax.Text) / (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2);
            this.txtPriceForCustomerMin.Text = this._Entity.PriceForCustomerMin.ToString(CultureInfo.InvariantCulture);
            // Raises the control's AutoValidateChanged event; every handler ends this way after an
            // accepted edit.
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same reverse conversion as the handler above, for PriceForCustomer and its tax-free box.
        /// </summary>
        private void txtPriceForCustomerWithTax_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForCustomer = (decimal)Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomerWithTax.Text) / (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2);
            this.txtPriceForCustomer.Text = this._Entity.PriceForCustomer.ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same reverse conversion, for PriceForSupplierMax.
        /// </summary>
        private void txtPriceForSupplierMaxWithTax_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForSupplierMax = (decimal)Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplierMaxWithTax.Text) / (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2);
            this.txtPriceForSupplierMax.Text = this._Entity.PriceForSupplierMax.ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same reverse conversion, for PriceForSupplier.
        /// </summary>
        private void txtPriceForSupplierWithTax_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForSupplier = (decimal)Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplierWithTax.Text) / (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2);
            this.txtPriceForSupplier.Text = this._Entity.PriceForSupplier.ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same reverse conversion, for Price.
        /// </summary>
        private void txtPriceWithTax_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.Price = (decimal)Math.Round(Microsoft.VisualBasic.Conversion.Val(this.txtPriceWithTax.Text) / (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100), 2);
            this.txtPrice.Text = this._Entity.Price.ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// A new rate recomputes all five with-tax boxes from their tax-free text. The tax-free
        /// boxes and the entity's prices keep their values. Of the entity's fields, only TaxRate
        /// changes.
        /// </summary>
        private void txtTaxRate_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            // With the flag already cleared, the five assignments below run the with-tax handlers
            // without effect. Those handlers would otherwise recompute the tax-free prices from
            // the new with-tax text.
            m_blnEditing = false;
            // Unlike the Entity setter, these products are not rounded, so a double product can
            // show many digits. Rate 25 with price 8 shows 10.
            this.txtPriceForCustomerMinWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomerMin.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            this.txtPriceForCustomerWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomer.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            this.txtPriceForSupplierMaxWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplierMax.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            this.txtPriceForSupplierWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplier.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            this.txtPriceWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPrice.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            // The rate is stored unrounded, as Val parsed it; the Entity setter rounds it only
            // when it is shown.
            this._Entity.TaxRate = (decimal)Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Tax-free edit: the typed value is stored unrounded, as Val parses it. "8.5x" stores 8.5
        /// and empty text stores 0. Only the partner with-tax box is refreshed, also unrounded.
        /// </summary>
        private void txtPriceForCustomerMin_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForCustomerMin = (decimal)Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomerMin.Text);
            // This assignment runs txtPriceForCustomerMinWithTax_TextChanged, which returns early
            // because the flag was cleared above.
            this.txtPriceForCustomerMinWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomerMin.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same tax-free edit path, for PriceForCustomer.
        /// </summary>
        private void txtPriceForCustomer_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForCustomer = (decimal)Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomer.Text);
            this.txtPriceForCustomerWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForCustomer.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same tax-free edit path, for PriceForSupplierMax.
        /// </summary>
        private void txtPriceForSupplierMax_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForSupplierMax = (decimal)Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplierMax.Text);
            this.txtPriceForSupplierMaxWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplierMax.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same tax-free edit path, for PriceForSupplier.
        /// </summary>
        private void txtPriceForSupplier_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.PriceForSupplier = (decimal)Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplier.Text);
            this.txtPriceForSupplierWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPriceForSupplier.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

        /// <summary>
        /// Same tax-free edit path, for Price. With rate 25, typing 8 stores 8 and shows 10 in
        /// txtPriceWithTax.
        /// </summary>
        private void txtPrice_TextChanged(object sender, EventArgs e)
        {
            if (!m_blnEditing)
            {
                return;
            }
            m_blnEditing = false;
            this._Entity.Price = (decimal)Microsoft.VisualBasic.Conversion.Val(this.txtPrice.Text);
            this.txtPriceWithTax.Text = (Microsoft.VisualBasic.Conversion.Val(this.txtPrice.Text) * (1 + Microsoft.VisualBasic.Conversion.Val(this.txtTaxRate.Text) / 100)).ToString(CultureInfo.InvariantCulture);
            OnAutoValidateChanged(e);
        }

    }
}
