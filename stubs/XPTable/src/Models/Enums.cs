// Stand-in for XPTable's model enums and CellPos: only the members UI.Win calls.
namespace UI.Win.Controls.XPTable.Models
{
    public enum ColumnAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>How selected rows are drawn. Both highlight the selected rows.</summary>
    public enum SelectionStyle
    {
        ListView,
        Grid
    }

    /// <summary>Which grid lines are drawn.</summary>
    public enum GridLines
    {
        None,
        Columns,
        Rows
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
