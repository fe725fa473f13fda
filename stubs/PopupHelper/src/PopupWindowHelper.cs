// Stand-in for the PopupWindowHelper that UI.Win calls: only the members UI.Win calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Win.Controls
{
    /// <summary>
    /// Shows one form at a time as a popup at a screen point, owned by another form. The popup
    /// closes on ClosePopup, on Escape, when the owner is activated again (a click back on the
    /// owner) or moved, and when the owner closes.
    /// </summary>
    public class PopupWindowHelper
    {
        private Form owner;
        private Form popup;

        /// <summary>Shows popup at location (screen coordinates), kept inside the screen, closing any popup already shown.</summary>
        public void ShowPopup(Form owner, Form popup, Point location)
        {
            if (popup == null) throw new ArgumentNullException(nameof(popup));
            ClosePopup();
            this.owner = owner;
            this.popup = popup;

            Rectangle area = Screen.FromPoint(location).WorkingArea;
            if (location.X + popup.Width > area.Right) location.X = Math.Max(area.Left, area.Right - popup.Width);
            if (location.Y + popup.Height > area.Bottom) location.Y = Math.Max(area.Top, area.Bottom - popup.Height);
            if (location.X < area.Left) location.X = area.Left;
            if (location.Y < area.Top) location.Y = area.Top;

            popup.StartPosition = FormStartPosition.Manual;
            popup.Location = location;
            popup.ShowInTaskbar = false;
            popup.KeyPreview = true;
            popup.KeyDown += Popup_KeyDown;
            popup.FormClosed += Popup_FormClosed;
            if (owner != null && !owner.IsDisposed)
            {
                owner.Activated += Owner_Changed;
                owner.Move += Owner_Changed;
                owner.FormClosing += Owner_Changed;
                popup.Show(owner);
            }
            else
            {
                popup.Show();
            }
        }

        /// <summary>Closes the popup shown last, if it is still open.</summary>
        public void ClosePopup()
        {
            Form closing = popup;
            Detach();
            if (closing != null && !closing.IsDisposed) closing.Close();
        }

        private void Detach()
        {
            if (popup != null)
            {
                popup.KeyDown -= Popup_KeyDown;
                popup.FormClosed -= Popup_FormClosed;
            }
            if (owner != null)
            {
                owner.Activated -= Owner_Changed;
                owner.Move -= Owner_Changed;
                owner.FormClosing -= Owner_Changed;
            }
            popup = null;
            owner = null;
        }

        private void Popup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                ClosePopup();
            }
        }

        private void Popup_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender == popup) Detach();
        }

        private void Owner_Changed(object sender, EventArgs e)
        {
            ClosePopup();
        }
    }
}
