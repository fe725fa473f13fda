// Stand-in for XPTable's Cell, CellStyle and CellCollection: only the members UI.Win calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace UI.Win.Controls.XPTable.Models
{
    /// <summary>
    /// One cell of a row. Text columns show Text, number columns show Data, check box columns
    /// show Checked. A change to Text, Data or Checked of a cell whose row sits in a table raises
    /// the table's CellPropertyChanged.
    /// </summary>
    public class Cell
    {
        private string text;
        private object data;
        private bool isChecked;
        private CellStyle cellStyle;

        public string Text
        {
            get { return text; }
            set
            {
                if (string.Equals(text, value)) return;
                text = value;
                OnChanged(true);
            }
        }

        /// <summary>The cell's value. Setting a bool also sets Checked, for check box cells.</summary>
        public object Data
        {
            get { return data; }
            set
            {
                if (Equals(data, value)) return;
                data = value;
                if (value is bool b) isChecked = b;
                OnChanged(true);
            }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                OnChanged(true);
            }
        }

        public CellStyle CellStyle
        {
            get { return cellStyle; }
            set
            {
                if (cellStyle != null) cellStyle.Changed -= StyleChanged;
                cellStyle = value;
                if (cellStyle != null) cellStyle.Changed += StyleChanged;
                OnChanged(false);
            }
        }

        public bool Editable { get; set; } = true;

        public Row Row { get; internal set; }

        private void StyleChanged()
        {
            OnChanged(false);
        }

        private void OnChanged(bool raise)
        {
            Row?.TableModel?.Table?.OnCellChanged(this, raise);
        }
    }

    /// <summary>Colours of one cell; empty colours take the column's.</summary>
    public class CellStyle
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;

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

        public Color ForeColor
        {
            get { return foreColor; }
            set
            {
                foreColor = value;
                Changed?.Invoke();
            }
        }
    }

    /// <summary>The cells of a row, in column order.</summary>
    public class CellCollection
    {
        private readonly List<Cell> cells = new List<Cell>();
        private readonly Row owner;

        internal CellCollection(Row owner)
        {
            this.owner = owner;
        }

        public Cell this[int index] => cells[index];

        internal int Count => cells.Count;

        internal int IndexOf(Cell cell) => cells.IndexOf(cell);

        public int Add(Cell cell)
        {
            if (cell == null) throw new ArgumentNullException(nameof(cell));
            cell.Row = owner;
            cells.Add(cell);
            owner.TableModel?.Table?.OnRowChanged(owner);
            return cells.Count - 1;
        }
    }
}
