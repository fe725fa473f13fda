// Stand-in for the styled TabControl (DisplayStyle, DisplayStyleProvider) that UI.Win calls: only the members UI.Win calls.
using System.Drawing;

namespace UI.Win.Controls.TabControl
{
    public enum TabStyle
    {
        VisualStudio
    }

    /// <summary>A standard tab control; the style settings are kept, and Padding and HotTrack are applied.</summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        public TabControl()
        {
            DisplayStyleProvider = new TabStyleProvider(this);
        }

        public TabStyle DisplayStyle { get; set; } = TabStyle.VisualStudio;

        public TabStyleProvider DisplayStyleProvider { get; }
    }

    /// <summary>How the tabs of a TabControl are drawn.</summary>
    public class TabStyleProvider
    {
        private readonly TabControl owner;

        internal TabStyleProvider(TabControl owner)
        {
            this.owner = owner;
        }

        public Color BorderColor { get; set; }
        public Color BorderColorHot { get; set; }
        public Color BorderColorSelected { get; set; }
        public Color CloserColor { get; set; }
        public Color TextColor { get; set; }
        public Color TextColorDisabled { get; set; }
        public Color TextColorSelected { get; set; }
        public bool FocusTrack { get; set; }
        public bool ShowTabCloser { get; set; }
        public ContentAlignment ImageAlign { get; set; }
        public float Opacity { get; set; } = 1f;
        public int Overlap { get; set; }

        public bool HotTrack
        {
            get { return owner.HotTrack; }
            set { owner.HotTrack = value; }
        }

        /// <summary>The space around each tab's text.</summary>
        public Point Padding
        {
            get { return owner.Padding; }
            set { owner.Padding = value; }
        }
    }
}
