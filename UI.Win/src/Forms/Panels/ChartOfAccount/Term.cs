/*
 * A bare user control whose constructor only runs the designer setup, which adds no child
 * controls.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace UI.Win.Forms.Panels.ChartOfAccount
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public partial class Term : System.Windows.Forms.UserControl
    {
        public Term()
        {
            InitializeComponent();
        }
    }
}
