// Stand-in for XPTable's header renderers: only the members UI.Win calls.
using System;
using System.Drawing;

namespace UI.Win.Controls.XPTable.Renderers
{
    /// <summary>How the column headers look. The table applies BackColor to its header row.</summary>
    public abstract class HeaderRenderer
    {
        private Color backColor = SystemColors.Control;

        internal event Action Changed;

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                Changed?.Invoke();
            }
        }
    }

    /// <summary>Flat headers: single-line borders and a plain background.</summary>
    public class FlatHeaderRenderer : HeaderRenderer
    {
    }
}
