// Stand-in for XPTable's Row, RowCollection and TableModel: only the members UI.Win calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace UI.Win.Controls.XPTable.Models
{
    /// <summary>One row of a table: its cells and a caller's Tag.</summary>
    public class Row
    {
        public Row()
        {
            Cells = new CellCollection(this);
        }

        public CellCollection Cells { get; }

        public object Tag { get; set; }

        /// <summary>The row's position in its TableModel, or -1.</summary>
        public int Index => TableModel == null ? -1 : TableModel.Rows.IndexOf(this);

        /// <summary>A disabled row's cells cannot be edited.</summary>
        public bool Enabled { get; set; } = true;

        internal TableModel TableModel { get; set; }
    }

    /// <summary>The rows of a TableModel.</summary>
    public class RowCollection : IEnumerable<Row>
    {
        private readonly List<Row> rows = new List<Row>();
        private readonly TableModel owner;

        internal RowCollection(TableModel owner)
        {
            this.owner = owner;
        }

        public Row this[int index] => rows[index];

        public int Count => rows.Count;

        internal int IndexOf(Row row) => rows.IndexOf(row);

        public int Add(Row row)
        {
            if (row == null) throw new ArgumentNullException(nameof(row));
            row.TableModel = owner;
            rows.Add(row);
            owner.Table?.OnRowsChanged(row);
            return rows.Count - 1;
        }

        public void RemoveRange(Row[] items)
        {
            if (items == null || items.Length == 0) return;
            foreach (Row row in items)
            {
                if (rows.Remove(row)) row.TableModel = null;
            }
            owner.Table?.OnRowsChanged(null);
        }

        public void Clear()
        {
            foreach (Row row in rows) row.TableModel = null;
            rows.Clear();
            owner.Table?.OnRowsChanged(null);
        }

        /// <summary>Stable sort, used when a sortable column header is clicked.</summary>
        internal void Sort(Comparison<Row> comparison)
        {
            List<Row> sorted = new List<Row>(rows);
            Dictionary<Row, int> order = new Dictionary<Row, int>();
            for (int i = 0; i < rows.Count; i++) order[rows[i]] = i;
            sorted.Sort((a, b) =>
            {
                int c = comparison(a, b);
                return c != 0 ? c : order[a].CompareTo(order[b]);
            });
            rows.Clear();
            rows.AddRange(sorted);
        }

        public IEnumerator<Row> GetEnumerator() => rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => rows.GetEnumerator();
    }

    /// <summary>The rows shown by a table.</summary>
    public class TableModel : Component
    {
        public TableModel()
        {
            Rows = new RowCollection(this);
        }

        public RowCollection Rows { get; }

        internal Table Table { get; set; }
    }
}
