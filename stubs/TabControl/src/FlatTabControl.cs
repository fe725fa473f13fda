// Stand-in for the FlatTabControl that UI.Win calls: only the members UI.Win calls.
using System.Drawing;

namespace UI.Win.Controls.TabControl
{
    /// <summary>A standard tab control; the colour behind the tabs is kept but the standard control draws its own.</summary>
    public class FlatTabControl : System.Windows.Forms.TabControl
    {
        /// <summary>The colour behind the tab strip.</summary>
        public Color myBackColor { get; set; } = SystemColors.Control;
    }
}
