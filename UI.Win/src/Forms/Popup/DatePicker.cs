/*
 * A borderless calendar popup. The caller sets Date to preselect a day and subscribes to
 * DateSelected. When the user picks a date, the event is raised with the calendar's range and the
 * popup closes.
 */
namespace UI.Win.Forms.Popup
{
    using System;
    using System.CodeDom.Compiler;
    using System.Windows.Forms;


    public partial class DatePicker : Form
    {
        public DatePicker()
        {
            this.InitializeComponent();
        }

        private void Calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            try
            {
                this.DateSelected.Invoke(sender, e);
                base.Close();
            }
            catch
            {
            }
        }

        private void DatePicker_Load(object sender, EventArgs e)
        {
            // The handler is attached in Load, so the calendar raises selections only once the
            // form has loaded.
            this.Calendar.DateSelected += new DateRangeEventHandler(this.Calendar_DateSelected);
        }

        public event DateRangeEventHandler DateSelected;

        public DateTime Date
        {
            set
            {
                this.Calendar.SetDate(value);
            }
        }
    }
}
