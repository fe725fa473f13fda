/*
 * Edits eight limit values of an organization General entity through text boxes bound by hand. The
 * Entity setter copies each value into its box, and Term_Load then attaches one TextChanged
 * handler per box. Every handler parses its box into an int on the same entity and raises
 * AutoValidateChanged so listeners see the change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Entity.Organization;
using UI.Win.Forms.Main;
using System.Service.Organization;

namespace UI.Win.Forms.Panels.Organization
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class Term : UserControl
    {
        /// <summary>
        /// Held by reference and changed in place, so the caller reads results from its own copy of
        /// the reference. Setting null throws in the setter on the first field read.
        /// </summary>
        General _Entity;
        public General Entity
        {
            set
            {
                // Assigned before the boxes are filled so that, once Load has run, the TextChanged
                // handlers fired by these assignments write into this entity rather than a
                // previous one.
                _Entity = value;

                this.txtAR_MAX.Text = _Entity.AR_MAX.ToString();
                this.txtAP_MAX.Text = _Entity.AP_MAX.ToString();
                this.txtAFC_MAX.Text = _Entity.AFC_MAX.ToString();
                this.txtPTS_MAX.Text = _Entity.PTS_MAX.ToString();
                this.txtRP_MAX.Text = _Entity.RP_MAX.ToString();
                this.txtInventory_MIN.Text = _Entity.Inventory_MIN.ToString();
                this.txtInventory_MAX.Text = _Entity.Inventory_MAX.ToString();
                this.txtIRP_MAX.Text = _Entity.IRP_MAX.ToString();
            }
        }

        /// <summary>
        /// Subscribing here rather than in the constructor means an Entity set before Load fills
        /// the boxes without any write-back. Any edit after Load needs _Entity to be set already.
        /// </summary>
        private void Term_Load(object sender, EventArgs e)
        {
            this.txtAR_MAX.TextChanged += new EventHandler(txtAR_MAX_TextChanged);
            this.txtAP_MAX.TextChanged += new EventHandler(txtAP_MAX_TextChanged);
            this.txtAFC_MAX.TextChanged += new EventHandler(txtAFC_MAX_TextChanged);
            this.txtPTS_MAX.TextChanged += new EventHandler(txtPTS_MAX_TextChanged);
            this.txtRP_MAX.TextChanged += new EventHandler(txtRP_MAX_TextChanged);
            this.txtInventory_MIN.TextChanged += new EventHandler(txtInventory_MIN_TextChanged);
            this.txtInventory_MAX.TextChanged += new EventHandler(txtInventory_MAX_TextChanged);
            this.txtIRP_MAX.TextChanged += new EventHandler(txtIRP_MAX_TextChanged);
        }

        private void txtIRP_MAX_TextChanged(object sender, EventArgs e)
        {
            // Val takes the leading numeric part and the cast drops the fraction: "250x" stores
            // 250, "3.9" stores 3, and an empty or non-numeric box stores 0.
            _Entity.IRP_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtIRP_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtInventory_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.Inventory_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtInventory_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        private void txtInventory_MIN_TextChanged(object sender, EventArgs e)
        {
            _Entity.Inventory_MIN = (int)Microsoft.VisualBasic.Conversion.Val(this.txtInventory_MIN.Text);
            this.OnAutoValidateChanged(e);
        }

        void txtRP_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.RP_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtRP_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        void txtPTS_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.PTS_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtPTS_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        void txtAFC_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AFC_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtAFC_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        void txtAP_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AP_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtAP_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        void txtAR_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AR_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtAR_MAX.Text);
            this.OnAutoValidateChanged(e);
        }

        public Term()
        {
            InitializeComponent();
        }
    }
}
