/*
 * Edits six warehouse limits held in a General entity through text boxes. Assigning Entity fills
 * the boxes while _Filling is raised. Load attaches one TextChanged handler per box; each handler
 * parses its box through Value, writes the number into the matching entity property and raises
 * AutoValidateChanged so the host can re-check its state. The handlers ignore changes made while
 * filling or before any entity is assigned, so Entity may be set before or after Load without
 * writing back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Entity.Repertory;

namespace UI.Win.Forms.Panels.Repertory
{
    /// <summary>
    /// 条件设置 of a warehouse: the limits EntityRepertory compares in its Dirty (AR_MAX, AP_MAX,
    /// RP_MAX, IRP_MAX, Inventory_MIN, Inventory_MAX).
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public partial class Term : UserControl
    {
        General _Entity;

        /// <summary>
        /// True while Entity fills the boxes, so that filling writes nothing back.
        /// </summary>
        bool _Filling;

        public General Entity
        {
            // Setter only, and null throws.
            set
            {
                _Entity = value;
                // Raised before the first Text assignment: once Load has attached the handlers,
                // each assignment raises TextChanged. Without the flag, every fill would rewrite
                // the entity and raise AutoValidateChanged six times.
                _Filling = true;
                try
                {
                    this.txtAR_MAX.Text = _Entity.AR_MAX.ToString();
                    this.txtAP_MAX.Text = _Entity.AP_MAX.ToString();
                    this.txtRP_MAX.Text = _Entity.RP_MAX.ToString();
                    this.txtIRP_MAX.Text = _Entity.IRP_MAX.ToString();
                    this.txtInventory_MIN.Text = _Entity.Inventory_MIN.ToString();
                    this.txtInventory_MAX.Text = _Entity.Inventory_MAX.ToString();
                }
                finally
                {
                    // Cleared in finally so that a throw while filling does not leave later user
                    // edits ignored.
                    _Filling = false;
                }
            }
        }

        public Term()
        {
            InitializeComponent();
        }

        private void Term_Load(object sender, EventArgs e)
        {
            // Attached here rather than in the constructor, so text set by InitializeComponent
            // never reaches the entity.
            this.txtAR_MAX.TextChanged += new EventHandler(txtAR_MAX_TextChanged);
            this.txtAP_MAX.TextChanged += new EventHandler(txtAP_MAX_TextChanged);
            this.txtRP_MAX.TextChanged += new EventHandler(txtRP_MAX_TextChanged);
            this.txtIRP_MAX.TextChanged += new EventHandler(txtIRP_MAX_TextChanged);
            this.txtInventory_MIN.TextChanged += new EventHandler(txtInventory_MIN_TextChanged);
            this.txtInventory_MAX.TextChanged += new EventHandler(txtInventory_MAX_TextChanged);
        }

        /// <summary>
        /// Val reads the leading number of the text; blank or non-numeric text gives 0.
        /// </summary>
        private decimal Value(TextBox box)
        {
            // Val returns a double, so "15.5 kg" gives 15.5; a number outside decimal's range,
            // such as "1e30", makes the cast throw OverflowException.
            return (decimal)Microsoft.VisualBasic.Conversion.Val(box.Text);
        }

        void txtAR_MAX_TextChanged(object sender, EventArgs e)
        {
            // Each handler repeats this guard; without the null check, an edit made before Entity
            // is assigned would throw.
            if (_Filling || _Entity == null) return;
            _Entity.AR_MAX = Value(this.txtAR_MAX);
            this.OnAutoValidateChanged(e);
        }

        void txtAP_MAX_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.AP_MAX = Value(this.txtAP_MAX);
            this.OnAutoValidateChanged(e);
        }

        void txtRP_MAX_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.RP_MAX = Value(this.txtRP_MAX);
            this.OnAutoValidateChanged(e);
        }

        void txtIRP_MAX_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.IRP_MAX = Value(this.txtIRP_MAX);
            this.OnAutoValidateChanged(e);
        }

        void txtInventory_MIN_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Inventory_MIN = Value(this.txtInventory_MIN);
            this.OnAutoValidateChanged(e);
        }

        void txtInventory_MAX_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Inventory_MAX = Value(this.txtInventory_MAX);
            this.OnAutoValidateChanged(e);
        }
    }
}
