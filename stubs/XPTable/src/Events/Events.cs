// Stand-in for XPTable's event arguments and delegates: only the members UI.Win calls.
using System;
using UI.Win.Controls.XPTable.Models;

namespace UI.Win.Controls.XPTable.Events
{
    public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
    public delegate void CellButtonEventHandler(object sender, CellButtonEventArgs e);

    /// <summary>A mouse action on a cell: the cell and its row and column indexes.</summary>
    public class CellMouseEventArgs : EventArgs
    {
        internal CellMouseEventArgs(Cell cell, int row, int column)
        {
            Cell = cell;
            Row = row;
            Column = column;
        }

        public Cell Cell { get; }
        public int Row { get; }
        public int Column { get; }
    }

    /// <summary>A property of a cell changed (text, data, checked).</summary>
    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(Cell cell, int column)
        {
            Cell = cell;
            Column = column;
        }

        public Cell Cell { get; }
        public int Column { get; }
    }

    /// <summary>The selection changed: the indexes of the rows now selected.</summary>
    public class SelectionEventArgs : EventArgs
    {
        internal SelectionEventArgs(int[] newSelectedIndicies)
        {
            NewSelectedIndicies = newSelectedIndicies;
        }

        public int[] NewSelectedIndicies { get; }
    }

    /// <summary>A property of a column changed (width, visibility, ...).</summary>
    public class ColumnEventArgs : EventArgs
    {
        internal ColumnEventArgs()
        {
        }
    }

    /// <summary>A cell is about to be edited; setting Cancel keeps it closed.</summary>
    public class CellEditEventArgs : EventArgs
    {
        internal CellEditEventArgs(Cell cell, int column)
        {
            Cell = cell;
            Column = column;
        }

        public Cell Cell { get; }
        public int Column { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>The button of a button cell was clicked.</summary>
    public class CellButtonEventArgs : EventArgs
    {
        internal CellButtonEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }
}
