using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Entity;

namespace UI.Win.Forms.Panels
{
    /// <summary>
    /// 系统信息: the fields every entity has (System.Entity.General). The editors host it on their
    /// pgSystem page and compare Index, Enable, Locked and Description in their Dirty.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class pnlEntity : UserControl
    {
        #region Private Properties

        /// <summary>
        /// The edited entity; the boxes write into it directly.
        /// </summary>
        private General _Entity;

        /// <summary>
        /// True while EntityData fills the boxes, so that filling writes nothing back.
        /// </summary>
        private bool _Filling;

        #endregion

        #region Constructor

        public pnlEntity()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Write-only. Fills the boxes from the entity; later edits are written into it and raise
        /// AutoValidateChanged.
        /// </summary>
        public General EntityData
        {
            set
            {
                _Entity = value;
                _Filling = true;
                try
                {
                    txtID.Text = _Entity.ID;
                    txtNamespace.Text = _Entity.Namespace;
                    txtIndex.Text = _Entity.Index.ToString();
                    chkEnable.Checked = _Entity.Enable;
                    chkLocked.Checked = _Entity.Locked;
                    txtCreator.Text = _Entity.CreatorName;
                    txtCreateTime.Text = _Entity.Dirty < 0 ? string.Empty : _Entity.CreateTime.ToString();
                    txtEditor.Text = _Entity.EditorName;
                    txtUpdateTime.Text = _Entity.Dirty < 0 ? string.Empty : _Entity.UpdateTime.ToString();
                    txtDescription.Text = _Entity.Description;
                }
                finally
                {
                    _Filling = false;
                }
            }
        }

        #endregion

        #region Events

        private void pnlEntity_Load(object sender, EventArgs e)
        {
            txtIndex.TextChanged += txtIndex_TextChanged;
            chkEnable.CheckedChanged += chkEnable_CheckedChanged;
            chkLocked.CheckedChanged += chkLocked_CheckedChanged;
            txtDescription.TextChanged += txtDescription_TextChanged;
        }

        private void txtIndex_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            // Val reads the leading number: "12a" gives 12, blank or "abc" gives 0.
            _Entity.Index = (int)Microsoft.VisualBasic.Conversion.Val(txtIndex.Text);
            OnAutoValidateChanged(e);
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Enable = chkEnable.Checked;
            OnAutoValidateChanged(e);
        }

        private void chkLocked_CheckedChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Locked = chkLocked.Checked;
            OnAutoValidateChanged(e);
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (_Filling || _Entity == null) return;
            _Entity.Description = txtDescription.Text;
            OnAutoValidateChanged(e);
        }

        #endregion
    }
}
