using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace UI.Win.Forms
{
    /// <summary>
    /// 实体编辑窗口: the host form of every entity editor. Program.ShowEntity and the selectors
    /// create an editor (a UserControl), wrap it in this form, show the form and then set the
    /// editor's Current.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Entity : Form
    {
        #region Private Properties

        /// <summary>
        /// The hosted editor. Editors cast this.Parent to Form for their popups, so the editor is a
        /// direct child of the form.
        /// </summary>
        private readonly Control _Editor;

        /// <summary>
        /// The editor's own caption label, when it has one; the window title follows its text.
        /// </summary>
        private readonly Control _Caption;

        #endregion

        #region Constructor

        public Entity(Control editor)
        {
            if (editor == null) throw new ArgumentNullException("editor");
            _Editor = editor;
            SizeTabPages(_Editor);

            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            BackColor = SystemColors.Window;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = true;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "实体资料";
            // The client area takes the editor's designed size, and the editor fills it.
            ClientSize = _Editor.Size;
            _Editor.Dock = DockStyle.Fill;
            Controls.Add(_Editor);
            ResumeLayout(false);
            ShowToolBars(_Editor);
            OpenSelectorBoxes(_Editor);
            ShowComboItems(_Editor);
            CloseDropDowns(_Editor);

            // Editors close themselves by calling Dispose (Close, Save); the window goes with them.
            _Editor.Disposed += Editor_Disposed;

            Control[] captions = _Editor.Controls.Find("lblCaption", false);
            if (captions.Length > 0)
            {
                _Caption = captions[0];
                _Caption.TextChanged += Caption_TextChanged;
                Caption_TextChanged(_Caption, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Mono's system renderer paints a transparent tool bar black, hiding its buttons: such bars
        /// are drawn with the professional renderer instead; bars added later (the panels of the
        /// 日志 and other pages) are covered too.
        /// </summary>
        internal static void ShowToolBars(Control parent)
        {
            parent.ControlAdded += delegate(object sender, ControlEventArgs e) { ShowToolBars(e.Control); };
            foreach (Control control in parent.Controls)
            {
                ToolStrip bar = control as ToolStrip;
                if (bar != null && bar.BackColor == Color.Transparent && bar.RenderMode == ToolStripRenderMode.System)
                    bar.RenderMode = ToolStripRenderMode.Professional;
                ShowToolBars(control);
            }
        }

        /// <summary>
        /// Mono sizes a tab page to its tab control only at the first layout, after the page's boxes
        /// took their anchor distances from the page's smaller first size: boxes anchored right grow
        /// past the page, their arrow off-screen. Under Mono each page takes its size first and its
        /// boxes their distances from it.
        /// </summary>
        internal static void SizeTabPages(Control parent)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            foreach (Control control in parent.Controls)
            {
                if (control is TabPage)
                {
                    control.SuspendLayout();
                    control.Bounds = control.Parent.DisplayRectangle;
                    control.ResumeLayout(false);
                }
                SizeTabPages(control);
            }
        }

        /// <summary>
        /// Mono's ComboBox raises Click but never MouseClick, and its arrow drops no list while it has
        /// no items: the selector boxes (DropDownHeight 1), which open their selector on MouseClick or
        /// on a Click while DroppedDown, stay shut. Under Mono their arrow (the right 18 pixels) drops
        /// the empty list till the button is up, as on Windows, and their Click raises MouseClick;
        /// boxes added later (pages set with Current) are covered too.
        /// </summary>
        internal static void OpenSelectorBoxes(Control parent)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            parent.ControlAdded += delegate(object sender, ControlEventArgs e) { OpenSelectorBoxes(e.Control); };
            ComboBox box = parent as ComboBox;
            if (box != null)
            {
                box.MouseDown += delegate(object sender, MouseEventArgs e) { if (box.DropDownHeight == 1 && e.X >= box.Width - 18) box.DroppedDown = true; };
                box.Click += delegate { if (box.DropDownHeight == 1) typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }); };
                box.MouseUp += delegate { if (box.DropDownHeight == 1) box.DroppedDown = false; };
            }
            foreach (Control control in parent.Controls) OpenSelectorBoxes(control);
        }

        /// <summary>
        /// Mono's combo list gives an item the font's height, but draws its text only where a whole
        /// line fits: Chinese text, set in a taller fallback font, is left out and the list shows
        /// blank items. Under Mono a list item gets the height of a line of Chinese text.
        /// </summary>
        internal static void ShowComboItems(Control parent)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            ComboBox box = parent as ComboBox;
            if (box != null && box.DrawMode == DrawMode.Normal)
                box.ItemHeight = Math.Max(box.ItemHeight, TextRenderer.MeasureText("汉字", box.Font).Height);
            foreach (Control control in parent.Controls) ShowComboItems(control);
        }

        /// <summary>
        /// Mono keeps a tool bar button's drop-down when the button is disposed with its editor: the
        /// save drop-down opened on hover stays on screen after a save closed the editor, and its next
        /// paint throws (its button has no tool bar any more). Under Mono the drop-down goes with its
        /// button, as on Windows.
        /// </summary>
        internal static void CloseDropDowns(Control parent)
        {
            if (Type.GetType("Mono.Runtime") == null) return;
            foreach (Control control in parent.Controls)
            {
                ToolStrip bar = control as ToolStrip;
                if (bar != null)
                {
                    foreach (ToolStripItem item in bar.Items)
                    {
                        ToolStripDropDownItem button = item as ToolStripDropDownItem;
                        if (button != null && button.HasDropDownItems) button.Disposed += delegate { button.DropDown.Close(); };
                    }
                }
                CloseDropDowns(control);
            }
        }

        #region Public Properties

        /// <summary>
        /// 当前承载的编辑器
        /// </summary>
        public Control Editor
        {
            get { return _Editor; }
        }

        #endregion

        #region Events

        private void Editor_Disposed(object sender, EventArgs e)
        {
            // Closing the window disposes the editor too; only an editor that went first closes
            // the window.
            if (IsDisposed || Disposing) return;
            Close();
        }

        private void Caption_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_Caption.Text)) Text = _Caption.Text;
        }

        #endregion
    }
}
