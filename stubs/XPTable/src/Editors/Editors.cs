// Stand-in for XPTable's cell editors and editing enums: only the members UI.Win calls.
using System;
using System.Globalization;
using System.Windows.Forms;
using UI.Win.Controls.XPTable.Models;

namespace UI.Win.Controls.XPTable.Editors
{
    /// <summary>What opens a cell's editor, besides the table's EditCell.</summary>
    public enum EditStartAction
    {
        DoubleClick,
        SingleClick,
        /// <summary>The table's CustomEditKey opens the focused cell.</summary>
        CustomKey
    }

    public enum DropDownStyle
    {
        DropDown,
        DropDownList
    }

    /// <summary>An editor that a column hands its cells to.</summary>
    public interface ICellEditor
    {
    }

    /// <summary>
    /// Base of the editors: a Windows Forms control that the table lays over the cell being
    /// edited, fills from the cell and, when the edit is accepted, writes back to the cell.
    /// </summary>
    public abstract class CellEditor : ICellEditor
    {
        internal abstract Control Control { get; }

        internal abstract void Load(Cell cell);

        internal abstract void Save(Cell cell);
    }

    /// <summary>Edits Cell.Text in a text box.</summary>
    internal sealed class TextCellEditor : CellEditor
    {
        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };

        internal override Control Control => box;

        internal override void Load(Cell cell)
        {
            box.Text = cell.Text ?? string.Empty;
            box.SelectAll();
        }

        internal override void Save(Cell cell)
        {
            cell.Text = box.Text;
        }
    }

    /// <summary>Edits Cell.Data as a decimal kept between the column's Minimum and Maximum.</summary>
    internal sealed class NumberCellEditor : CellEditor
    {
        private readonly NumberColumn column;
        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.FixedSingle, Visible = false };

        internal NumberCellEditor(NumberColumn column)
        {
            this.column = column;
        }

        internal override Control Control => box;

        internal override void Load(Cell cell)
        {
            box.TextAlign = column.Alignment == ColumnAlignment.Right ? HorizontalAlignment.Right
                : column.Alignment == ColumnAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            box.Text = cell.Data != null ? Convert.ToString(cell.Data, CultureInfo.CurrentCulture) : (cell.Text ?? string.Empty);
            box.SelectAll();
        }

        internal override void Save(Cell cell)
        {
            string text = box.Text.Trim();
            decimal value;
            if (text.Length == 0)
            {
                value = 0m;
            }
            else if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) &&
                     !decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
            {
                return;
            }
            if (value > column.Maximum) value = column.Maximum;
            if (value < column.Minimum) value = column.Minimum;
            cell.Data = value;
        }
    }

    /// <summary>Edits Cell.Text with a combo box of Items.</summary>
    public class ComboBoxCellEditor : CellEditor
    {
        private readonly ComboBox combo = new ComboBox { Visible = false, DropDownStyle = ComboBoxStyle.DropDown };

        public ComboBox.ObjectCollection Items => combo.Items;

        public DropDownStyle DropDownStyle
        {
            get { return combo.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        internal override Control Control => combo;

        internal override void Load(Cell cell)
        {
            string text = cell.Text ?? string.Empty;
            if (combo.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                combo.SelectedIndex = combo.Items.IndexOf(text);
            }
            else
            {
                combo.Text = text;
            }
        }

        internal override void Save(Cell cell)
        {
            if (combo.DropDownStyle == ComboBoxStyle.DropDownList && combo.SelectedIndex < 0) return;
            cell.Text = combo.Text;
        }
    }
}
