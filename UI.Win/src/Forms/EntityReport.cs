/*
 * An empty, transparent user control with a fixed initial size, scaled by font and hidden from the
 * toolbox and designer.
 */
namespace UI.Win.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class EntityReport : UserControl
    {
        private IContainer components;

        public EntityReport()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this check skips
            // disposing it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Name = "EntityReport";
            base.Size = new Size(0x1ac, 0x18d);
            base.ResumeLayout(false);
        }
    }
}
