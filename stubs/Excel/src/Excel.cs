// Stand-in for the Microsoft.Office.Interop.Excel types that Program.ExportXLS uses: only the members UI.Win calls.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Excel itself is not here. Instead of opening a window, showing the application
    /// (Visible = true) writes each of its workbooks as a UTF-8 CSV file, Book1.csv, Book2.csv,
    /// ..., to the folder named by the appSetting "Excel.OutputDirectory", or to the temporary
    /// folder.
    /// </summary>
    public class Application
    {
        private bool visible;

        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) return;
                string folder = ConfigurationManager.AppSettings["Excel.OutputDirectory"];
                if (string.IsNullOrEmpty(folder)) folder = Path.GetTempPath();
                Directory.CreateDirectory(folder);
                foreach (Workbook workbook in Workbooks.Items)
                {
                    workbook.Write(Path.Combine(folder, workbook.Name + ".csv"));
                }
            }
        }
    }

    public class Workbooks
    {
        internal List<Workbook> Items { get; } = new List<Workbook>();

        public Workbook Add()
        {
            Workbook workbook = new Workbook("Book" + (Items.Count + 1));
            Items.Add(workbook);
            return workbook;
        }
    }

    public class Workbook
    {
        internal Workbook(string name)
        {
            Name = name;
            ActiveSheet = new Worksheet();
        }

        internal string Name { get; }

        public Worksheet ActiveSheet { get; }

        internal void Write(string path)
        {
            Range cells = ActiveSheet.Cells;
            StringBuilder text = new StringBuilder();
            for (int row = 1; row <= cells.Rows; row++)
            {
                for (int column = 1; column <= cells.Columns; column++)
                {
                    if (column > 1) text.Append(',');
                    text.Append(Quote(cells.Text(row, column)));
                }
                text.Append("\r\n");
            }
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(true));
        }

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    /// <summary>The cells of a sheet, indexed from 1 by row and column.</summary>
    public class Range
    {
        private readonly Dictionary<long, object> values = new Dictionary<long, object>();

        internal int Rows { get; private set; }

        internal int Columns { get; private set; }

        public object this[object RowIndex, object ColumnIndex]
        {
            // Reading gives the stored value, or null for a cell never set, unlike Excel, where
            // Cells[row, column] gives a one-cell Range whose Value holds the content.
            get
            {
                object value;
                values.TryGetValue(Key(RowIndex, ColumnIndex, out _, out _), out value);
                return value;
            }
            set
            {
                values[Key(RowIndex, ColumnIndex, out int row, out int column)] = value;
                Rows = Math.Max(Rows, row);
                Columns = Math.Max(Columns, column);
            }
        }

        internal string Text(int row, int column)
        {
            object value;
            if (!values.TryGetValue(Key(row, column, out _, out _), out value) || value == null) return string.Empty;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static long Key(object rowIndex, object columnIndex, out int row, out int column)
        {
            row = Convert.ToInt32(rowIndex, CultureInfo.InvariantCulture);
            column = Convert.ToInt32(columnIndex, CultureInfo.InvariantCulture);
            if (row < 1 || column < 1) throw new ArgumentOutOfRangeException(row < 1 ? nameof(rowIndex) : nameof(columnIndex));
            return ((long)row << 32) | (uint)column;
        }
    }
}
