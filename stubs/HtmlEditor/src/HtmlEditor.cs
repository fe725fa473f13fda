// Stand-in for the HTML editor control that UI.Win calls: only the members UI.Win calls.
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace UI.Win.Controls.HtmlEditor
{
    /// <summary>The HTML font size of the body text (size_2 is HTML size 2).</summary>
    public enum FontSize
    {
        size_2
    }

    /// <summary>
    /// A plain editor of a page body's HTML: a tool bar with an image button, a text box that
    /// holds the HTML source and a status bar. Typing raises HtmlEditorChanged; the image button
    /// raises InsertImage, and the caller answers with CreateImage(path).
    /// </summary>
    public class HtmlEditor : UserControl
    {
        private readonly ToolStrip toolBar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly TextBox box = new TextBox
        {
            Dock = DockStyle.Fill,
            Multiline = true,
            AcceptsReturn = true,
            AcceptsTab = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = true,
            BorderStyle = BorderStyle.FixedSingle
        };
        private readonly StatusStrip statusBar = new StatusStrip { Dock = DockStyle.Bottom, SizingGrip = false };
        private readonly ToolStripStatusLabel status = new ToolStripStatusLabel();
        private bool loading;

        public HtmlEditor()
        {
            ToolStripButton image = new ToolStripButton("插入图片") { DisplayStyle = ToolStripItemDisplayStyle.Text };
            image.Click += (s, e) => InsertImage?.Invoke();
            toolBar.Items.Add(image);
            statusBar.Items.Add(status);
            box.TextChanged += Box_TextChanged;
            box.KeyDown += Box_KeyDown;
            box.KeyUp += (s, e) => OnKeyUp(e);
            Controls.Add(box);
            Controls.Add(toolBar);
            Controls.Add(statusBar);
            UpdateStatus();
        }

        /// <summary>Raised when the user changes the HTML.</summary>
        public event Action HtmlEditorChanged;

        /// <summary>Raised by the tool bar's image button.</summary>
        public event Action InsertImage;

        /// <summary>The HTML inside the body. Setting it does not raise HtmlEditorChanged.</summary>
        public string BodyInnerHTML
        {
            get { return box.Text; }
            set
            {
                loading = true;
                try
                {
                    box.Text = value ?? string.Empty;
                    box.SelectionStart = box.TextLength;
                }
                finally
                {
                    loading = false;
                }
                UpdateStatus();
            }
        }

        /// <summary>Replaces the body with plain text (HTML-encoded).</summary>
        public string BodyInnerText
        {
            set { BodyInnerHTML = value == null ? string.Empty : WebUtility.HtmlEncode(value); }
        }

        /// <summary>Enter inserts "&lt;br&gt;" instead of a new line.</summary>
        public bool EnterToBR { get; set; }

        public bool ShowToolBar
        {
            get { return toolBar.Visible; }
            set { toolBar.Visible = value; }
        }

        public bool ShowStatusBar
        {
            get { return statusBar.Visible; }
            set { statusBar.Visible = value; }
        }

        /// <summary>Shows the editing area.</summary>
        public bool ShowWb
        {
            get { return box.Visible; }
            set { box.Visible = value; }
        }

        /// <summary>Kept for the callers; the text box has no browser shortcuts.</summary>
        public bool WebBrowserShortcutsEnabled { get; set; } = true;

        public FontSize FontSize { get; set; } = FontSize.size_2;

        /// <summary>Inserts an image tag for the path at the caret.</summary>
        public void CreateImage(string path)
        {
            box.SelectedText = "<img src=\"" + WebUtility.HtmlEncode(path ?? string.Empty) + "\" />";
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (box.Visible && !box.Focused) box.Focus();
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            UpdateStatus();
            if (!loading) HtmlEditorChanged?.Invoke();
        }

        private void Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (EnterToBR && e.KeyCode == Keys.Enter && e.Modifiers == Keys.None)
            {
                box.SelectedText = "<br>";
                e.SuppressKeyPress = true;
            }
            OnKeyDown(e);
        }

        private void UpdateStatus()
        {
            status.Text = box.TextLength + " 字符";
        }
    }
}
