/*
 * Holds the balance-sheet report settings that the popup edits, and copies them into the date
 * pickers and boxes whenever they are assigned.
 */
using System.Windows.Forms;
using Entities = System.Entity;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class BalanceSheet : Form
    {
        private Entities.Report.BalanceSheet _Current;
        public Entities.Report.BalanceSheet Current 
        {
            get 
            {
                // Reading Current before any assignment creates a blank settings object, so the
                // getter never returns null.
                if (_Current == null)
                    _Current = new Entities.Report.BalanceSheet();
                return _Current;
            }
            set 
            {
                _Current = value;
                // Assigning null leaves the controls unchanged, and the next read replaces null
                // with a blank object.
                if (_Current == null) return;

                dtpBeginDate.Value = _Current.BeginDate;
                dtpEndDate.Value = _Current.EndDate;
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
            }
        }

        #region 

        public BalanceSheet()
        {
            InitializeComponent();
        }

        #endregion
    }
}
