// Stand-in for XPTable's columns, ColumnCollection and ColumnModel: only the members UI.Win calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UI.Win.Controls.XPTable.Editors;

namespace UI.Win.Controls.XPTable.Models
{
    /// <summary>A column of a table. A change to any property of a column in a table raises the table's ColumnPropertyChanged.</summary>
    public abstract class Column : Component
    {
        private string text;
        private bool sortable = true;
        private int width = 75;
        private bool editable = true;
        private bool enabled = true;
        private bool visible = true;
        private ColumnAlignment alignment = ColumnAlignment.Left;

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public bool Sortable
        {
            get { return sortable; }
            set { sortable = value; OnChanged(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); OnChanged(); }
        }

        public bool Editable
        {
            get { return editable; }
            set { editable = value; OnChanged(); }
        }

        /// <summary>A disabled column is drawn grey and cannot be edited.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public ColumnAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; OnChanged(); }
        }

        /// <summary>The column's left edge in the table: the widths of the visible columns before it.</summary>
        public int Left
        {
            get
            {
                Table table = Model?.Table;
                if (table != null) return table.ColumnLeft(this);
                int left = 0;
                if (Model != null)
                {
                    for (int i = 0; i < Model.Columns.Count && Model.Columns[i] != this; i++)
                    {
                        if (Model.Columns[i].Visible) left += Model.Columns[i].Width;
                    }
                }
                return left;
            }
        }

        internal ColumnModel Model { get; set; }

        /// <summary>The editor that opens on this column's cells, or null when its cells are not edited with an editor.</summary>
        internal virtual CellEditor CreateEditor() => null;

        /// <summary>Sets the width the user dragged, without pushing it back to the table.</summary>
        internal void SetWidthFromTable(int value)
        {
            width = value;
        }

        private void OnChanged()
        {
            Model?.Table?.OnColumnChanged(this);
        }
    }

    /// <summary>A column of text cells (Cell.Text), edited in a text box.</summary>
    public class TextColumn : Column
    {
        internal override CellEditor CreateEditor() => new TextCellEditor();
    }

    /// <summary>A column of number cells (Cell.Data), edited as a decimal between Minimum and Maximum.</summary>
    public class NumberColumn : Column
    {
        private decimal maximum = 100m;
        private decimal minimum = 0m;

        public decimal Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public decimal Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        internal override CellEditor CreateEditor() => new NumberCellEditor(this);
    }

    /// <summary>A column of check boxes (Cell.Checked), toggled by a click or the space bar.</summary>
    public class CheckBoxColumn : Column
    {
    }

    /// <summary>A column of text cells picked from the items of its ComboBoxCellEditor.</summary>
    public class ComboBoxColumn : Column
    {
        private ICellEditor editor;

        public ICellEditor Editor
        {
            get { return editor; }
            set { editor = value; }
        }

        internal override CellEditor CreateEditor() => (editor as CellEditor) ?? new ComboBoxCellEditor();
    }

    /// <summary>A column of buttons showing Cell.Text; a click raises the table's CellButtonClicked.</summary>
    public class ButtonColumn : Column
    {
    }

    /// <summary>The columns of a ColumnModel.</summary>
    public class ColumnCollection
    {
        private readonly List<Column> columns = new List<Column>();
        private readonly ColumnModel owner;

        internal ColumnCollection(ColumnModel owner)
        {
            this.owner = owner;
        }

        public Column this[int index] => columns[index];

        public int Count => columns.Count;

        public int IndexOf(Column column) => columns.IndexOf(column);

        public void AddRange(Column[] items)
        {
            if (items == null) return;
            foreach (Column column in items)
            {
                if (column == null) continue;
                column.Model = owner;
                columns.Add(column);
            }
            owner.Table?.OnColumnsChanged();
        }
    }

    /// <summary>The columns shown by a table.</summary>
    public class ColumnModel : Component
    {
        public ColumnModel()
        {
            Columns = new ColumnCollection(this);
        }

        public ColumnCollection Columns { get; }

        internal Table Table { get; set; }
    }
}
