/*
 * Shows five limit values of an employee General entity in text boxes and writes each edit
 * straight back into that entity. The Entity setter fills the boxes, Term_Load wires one
 * TextChanged handler per box, and each handler parses its box into an int field on the entity.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Entity.Employee;
using UI.Win.Forms.Main;
using System.Service.Employee;

namespace UI.Win.Forms.Panels.Employee
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class Term : UserControl
    {
        /// <summary>
        /// Only a setter exists: the caller keeps its own reference and reads the edits from it.
        /// </summary>
        General _Entity;
        public General Entity
        {
            set
            {
                _Entity = value;

                this.txtAR_MAX.Text = _Entity.AR_MAX.ToString();
                this.txtAP_MAX.Text = _Entity.AP_MAX.ToString();
                this.txtRP_MAX.Text = _Entity.RP_MAX.ToString();
                this.txtAFC_MAX.Text = _Entity.AFC_MAX.ToString();
                this.txtPTS_MAX.Text = _Entity.PTS_MAX.ToString();
            }
        }

        /// <summary>
        /// Handlers are wired on Load, so an Entity set earlier fills the boxes silently; if it is
        /// set later, each box's TextChanged writes the reparsed value back.
        /// </summary>
        private void Term_Load(object sender, EventArgs e)
        {
            this.txtAR_MAX.TextChanged += new EventHandler(txtAR_MAX_TextChanged);
            this.txtAP_MAX.TextChanged += new EventHandler(txtAP_MAX_TextChanged);
            this.txtRP_MAX.TextChanged += new EventHandler(txtRP_MAX_TextChanged);
            this.txtAFC_MAX.TextChanged += new EventHandler(txtAFC_MAX_TextChanged);
            this.txtPTS_MAX.TextChanged += new EventHandler(txtPTS_MAX_TextChanged);
        }

        void txtPTS_MAX_TextChanged(object sender, EventArgs e)
        {
            // Val reads the leading number only: "12abc" gives 12, "" gives 0, and the cast
            // truncates "12.7" to 12.
            _Entity.PTS_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtPTS_MAX.Text);
            // Raises AutoValidateChanged as a change signal for whoever subscribed.
            this.OnAutoValidateChanged(e);
        }

        void txtAFC_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.AFC_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtAFC_MAX.Text);
        }

        void txtRP_MAX_TextChanged(object sender, EventArgs e)
        {
            _Entity.RP_MAX = (int)Microsoft.VisualBasic.Conversion.Val(this.txtRP_MAX.Text);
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
