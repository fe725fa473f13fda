// Stand-in for the diagramming library's Model, Shape and Label: only the members UI.Win calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UI.Win.Controls.Diagramming
{
    /// <summary>A canvas of keyed shapes. A Diagram control draws it.</summary>
    public class Model
    {
        public Dictionary<string, Shape> Shapes { get; } = new Dictionary<string, Shape>();

        internal SizeF Size { get; private set; } = new SizeF(1000, 1000);

        internal event Action Changed;

        public void Clear()
        {
            Shapes.Clear();
            Changed?.Invoke();
        }

        public void SetSize(SizeF size)
        {
            Size = size;
            Changed?.Invoke();
        }

        /// <summary>Gives every shape the default look and redraws the model.</summary>
        public void ApplyTheme()
        {
            foreach (Shape shape in Shapes.Values)
            {
                shape.FillColor = Color.AliceBlue;
                shape.LineColor = Color.SteelBlue;
            }
            Changed?.Invoke();
        }
    }

    /// <summary>A rounded box at Location with a text Label.</summary>
    public class Shape
    {
        internal static readonly SizeF DefaultSize = new SizeF(100, 50);

        public Label Label { get; set; }

        /// <summary>The top-left corner on the model's canvas.</summary>
        public PointF Location { get; set; }

        /// <summary>Whether the shape can be dragged in a Diagram.</summary>
        public bool AllowMove { get; set; } = true;

        public bool AllowSnap { get; set; } = true;

        public bool AllowScale { get; set; } = true;

        public bool AllowRotate { get; set; } = true;

        /// <summary>The pointer shown over the shape.</summary>
        public Cursor Cursor { get; set; }

        internal Color FillColor { get; set; } = Color.White;

        internal Color LineColor { get; set; } = Color.Black;

        internal RectangleF Bounds => new RectangleF(Location, DefaultSize);
    }

    /// <summary>The text of a shape.</summary>
    public class Label
    {
        public string Text { get; set; }

        /// <summary>Font size in points.</summary>
        public float FontSize { get; set; } = 9f;
    }
}
