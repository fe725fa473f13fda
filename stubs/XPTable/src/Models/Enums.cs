// Stand-in for XPTable's model enums and CellPos: only the members UI.Win calls.
namespace UI.Win.Controls.XPTable.Models
{
    public enum ColumnAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>How selected rows are drawn. All three highlight the selected rows; BrataVel is a name this code base adds.</summary>
    public enum SelectionStyle
    {
        ListView,
        Grid,
        BrataVel
    }

    /// <summary>Which grid lines are drawn. Horizontal is this code base's name for row lines.</summary>
    public enum GridLines
    {
        None,
        Columns,
        Horizontal
    }

    /// <summary>A cell position: row index and column index (both -1 when there is none).</summary>
    public struct CellPos
    {
        internal static readonly CellPos Empty = new CellPos(-1, -1);

        internal CellPos(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
    }
}
