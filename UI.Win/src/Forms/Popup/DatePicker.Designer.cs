namespace UI.Win.Forms.Popup
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class DatePicker : Form
    {
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.Calendar = new MonthCalendar();
            base.SuspendLayout();
            this.Calendar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Calendar.BackColor = System.Drawing.SystemColors.Window;
            this.Calendar.Location = new System.Drawing.Point(0, 0);
            this.Calendar.Name = "Calendar";
            this.Calendar.TabIndex = 2;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            base.ClientSize = new System.Drawing.Size(0xdf, 0xb8);
            base.ControlBox = false;
            base.Controls.Add(this.Calendar);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "DatePicker";
            base.ShowInTaskbar = false;
            this.Text = "DatePicker";
            base.Load += new EventHandler(this.DatePicker_Load);
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MonthCalendar Calendar;
    }
}
