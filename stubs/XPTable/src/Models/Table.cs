// Stand-in for XPTable's Table control: only the members UI.Win calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using UI.Win.Controls.XPTable.Editors;
using UI.Win.Controls.XPTable.Events;
using UI.Win.Controls.XPTable.Renderers;

namespace UI.Win.Controls.XPTable.Models
{
    /// <summary>
    /// A grid that shows a TableModel's rows under a ColumnModel's columns. The drawing,
    /// scrolling, column resizing and row selection are done by a DataGridView that fills the
    /// control; the models stay the truth, and the grid is refreshed from them whenever they
    /// change. Cells are edited by editor controls laid over the cell (text box, number box,
    /// combo box); check boxes toggle on a click or the space bar; button cells raise
    /// CellButtonClicked. Keyboard, mouse and drag events of the inner grid are raised as the
    /// table's own.
    /// </summary>
    public class Table : Control, ISupportInitialize
    {
        #region 字段
        private readonly InnerGrid grid;
        private ColumnModel columnModel;
        private TableModel tableModel;
        private HeaderRenderer headerRenderer;
        private ColumnHeaderStyle headerStyle = ColumnHeaderStyle.Clickable;
        private GridLines gridLines = GridLines.None;
        private bool fullRowSelect;
        private Color selectionBackColor = SystemColors.Highlight;
        private Color selectionForeColor = SystemColors.HighlightText;
        private Color unfocusedSelectionBackColor = SystemColors.Control;
        private string noItemsText = string.Empty;

        private int updateCount;
        private bool refreshPending;
        private int syncing;
        private int[] lastSelection = new int[0];
        private List<Row> selectedRows = new List<Row>();

        private readonly Dictionary<Column, CellEditor> editors = new Dictionary<Column, CellEditor>();
        private readonly HashSet<Control> hookedEditors = new HashSet<Control>();
        private CellEditor editor;
        private Cell editingCell;
        private int editRow = -1;
        private int editColumn = -1;
        private bool stopping;

        private int sortColumn = -1;
        private bool sortAscending;
        #endregion

        public Table()
        {
            grid = new InnerGrid(this)
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                AllowUserToOrderColumns = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false,
                ReadOnly = true,
                EditMode = DataGridViewEditMode.EditProgrammatically,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                MultiSelect = false,
                EnableHeadersVisualStyles = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.Fixed3D,
                CellBorderStyle = DataGridViewCellBorderStyle.None,
                ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single
            };
            grid.SelectionChanged += (s, e) => SyncSelection();
            grid.CellMouseClick += Grid_CellMouseClick;
            grid.CellMouseDoubleClick += Grid_CellMouseDoubleClick;
            grid.CellMouseEnter += Grid_CellMouseEnter;
            grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            grid.ColumnWidthChanged += Grid_ColumnWidthChanged;
            grid.Scroll += (s, e) => StopEditing(true);
            grid.Resize += (s, e) => StopEditing(true);
            grid.Paint += Grid_Paint;
            grid.Enter += (s, e) => ApplyColors(true);
            grid.Leave += (s, e) => ApplyColors(false);
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.KeyDown += Grid_KeyDown;
            grid.KeyUp += (s, e) => OnKeyUp(e);
            grid.KeyPress += Grid_KeyPress;
            grid.MouseDown += (s, e) => OnMouseDown(Translate(e));
            grid.MouseUp += (s, e) => OnMouseUp(Translate(e));
            grid.MouseMove += (s, e) => OnMouseMove(Translate(e));
            grid.DragEnter += (s, e) => OnDragEnter(e);
            grid.DragOver += (s, e) => OnDragOver(e);
            grid.DragDrop += (s, e) => OnDragDrop(e);
            grid.DragLeave += (s, e) => OnDragLeave(e);
            Controls.Add(grid);
            HeaderRenderer = new FlatHeaderRenderer();
            ApplyColors(false);
            Size = new Size(150, 150);
        }

        #region 事件
        public event CellMouseEventHandler CellClick;
        public event CellMouseEventHandler CellDoubleClick;
        public event CellMouseEventHandler CellMouseEnter;
        public event SelectionEventHandler SelectionChanged;
        public event CellEventHandler CellPropertyChanged;
        public event ColumnEventHandler ColumnPropertyChanged;
        public event CellEditEventHandler BeginEditing;
        public event CellButtonEventHandler CellButtonClicked;
        #endregion

        #region 属性
        public ColumnModel ColumnModel
        {
            get { return columnModel; }
            set
            {
                if (columnModel == value) return;
                if (columnModel != null && columnModel.Table == this) columnModel.Table = null;
                columnModel = value;
                if (columnModel != null) columnModel.Table = this;
                editors.Clear();
                sortColumn = -1;
                RefreshAll();
            }
        }

        public TableModel TableModel
        {
            get { return tableModel; }
            set
            {
                if (tableModel == value) return;
                if (tableModel != null && tableModel.Table == this) tableModel.Table = null;
                tableModel = value;
                if (tableModel != null) tableModel.Table = this;
                selectedRows.Clear();
                RefreshAll();
            }
        }

        public HeaderRenderer HeaderRenderer
        {
            get { return headerRenderer; }
            set
            {
                if (headerRenderer != null) headerRenderer.Changed -= ApplyHeader;
                headerRenderer = value ?? new FlatHeaderRenderer();
                headerRenderer.Changed += ApplyHeader;
                ApplyHeader();
            }
        }

        public ColumnHeaderStyle HeaderStyle
        {
            get { return headerStyle; }
            set
            {
                headerStyle = value;
                grid.ColumnHeadersVisible = value != ColumnHeaderStyle.None;
            }
        }

        public Font HeaderFont
        {
            get { return grid.ColumnHeadersDefaultCellStyle.Font ?? Font; }
            set { grid.ColumnHeadersDefaultCellStyle.Font = value; }
        }

        public GridLines GridLines
        {
            get { return gridLines; }
            set
            {
                gridLines = value;
                // Only Columns and Rows turn into cell borders. Every other value leaves the cells
                // without lines, so XPTable's Both draws no grid here, whereas XPTable draws both
                // row and column lines for it.
                grid.CellBorderStyle = value == GridLines.Columns ? DataGridViewCellBorderStyle.SingleVertical
                    : value == GridLines.Rows ? DataGridViewCellBorderStyle.SingleHorizontal
                    : DataGridViewCellBorderStyle.None;
            }
        }

        public BorderStyle BorderStyle
        {
            get { return grid.BorderStyle; }
            set { grid.BorderStyle = value; }
        }

        public bool FullRowSelect
        {
            get { return fullRowSelect; }
            set
            {
                fullRowSelect = value;
                syncing++;
                try
                {
                    grid.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                }
                finally
                {
                    syncing--;
                }
                SyncSelection();
            }
        }

        public bool MultiSelect
        {
            get { return grid.MultiSelect; }
            set { grid.MultiSelect = value; }
        }

        /// <summary>Kept for the callers; every style highlights the selected rows the same way.</summary>
        public SelectionStyle SelectionStyle { get; set; } = SelectionStyle.ListView;

        public Color SelectionBackColor
        {
            get { return selectionBackColor; }
            set { selectionBackColor = value; ApplyColors(grid.ContainsFocus); }
        }

        public Color SelectionForeColor
        {
            get { return selectionForeColor; }
            set { selectionForeColor = value; ApplyColors(grid.ContainsFocus); }
        }

        public Color UnfocusedSelectionBackColor
        {
            get { return unfocusedSelectionBackColor; }
            set { unfocusedSelectionBackColor = value; ApplyColors(grid.ContainsFocus); }
        }

        public EditStartAction EditStartAction { get; set; } = EditStartAction.DoubleClick;

        public Keys CustomEditKey { get; set; } = Keys.F5;

        /// <summary>Shown in the empty table.</summary>
        public string NoItemsText
        {
            get { return noItemsText; }
            set { noItemsText = value ?? string.Empty; grid.Invalidate(); }
        }

        public int ColumnCount => columnModel == null ? 0 : columnModel.Columns.Count;

        public bool IsEditing => editor != null;

        /// <summary>The current cell (row, column), or (-1, -1).</summary>
        public CellPos FocusedCell
        {
            get
            {
                Point p = grid.CurrentCellAddress;
                return p.Y < 0 || p.X < 0 ? CellPos.Empty : new CellPos(p.Y, p.X);
            }
        }

        /// <summary>The selected rows, in table order.</summary>
        public Row[] SelectedItems
        {
            get
            {
                List<Row> rows = new List<Row>();
                if (tableModel == null) return rows.ToArray();
                foreach (int i in SelectedIndices())
                {
                    rows.Add(tableModel.Rows[i]);
                }
                return rows.ToArray();
            }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                grid.AllowDrop = value;
            }
        }
        #endregion

        #region 方法
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount == 0) return;
            updateCount--;
            if (updateCount == 0 && refreshPending) RefreshAll();
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        public void EditCell(CellPos cell)
        {
            EditCell(cell.Row, cell.Column);
        }

        /// <summary>
        /// Opens the editor of a cell, if its column has one and the column, row and cell allow
        /// editing, after BeginEditing has had the chance to cancel.
        /// </summary>
        public void EditCell(int row, int column)
        {
            if (tableModel == null || columnModel == null) return;
            if (row < 0 || row >= tableModel.Rows.Count || column < 0 || column >= columnModel.Columns.Count) return;
            if (IsEditing)
            {
                if (row == editRow && column == editColumn) return;
                StopEditing(true);
            }
            Row r = tableModel.Rows[row];
            Column c = columnModel.Columns[column];
            if (column >= r.Cells.Count || !c.Visible || !CanEdit(r, c, r.Cells[column])) return;
            CellEditor ed = EditorFor(c);
            if (ed == null) return;
            Cell cell = r.Cells[column];

            CellEditEventArgs args = new CellEditEventArgs(cell, column);
            BeginEditing?.Invoke(this, args);
            if (args.Cancel) return;
            if (row >= grid.Rows.Count || column >= grid.Columns.Count || !grid.Columns[column].Visible) return;

            DataGridViewCell current = grid.CurrentCell;
            if (current == null || current.RowIndex != row || current.ColumnIndex != column)
            {
                try
                {
                    grid.CurrentCell = grid.Rows[row].Cells[column];
                }
                catch (InvalidOperationException)
                {
                    return;
                }
            }
            Rectangle rect = grid.GetCellDisplayRectangle(column, row, false);
            if (rect.Width <= 0 || rect.Height <= 0) return;

            Control control = ed.Control;
            if (!hookedEditors.Contains(control))
            {
                hookedEditors.Add(control);
                grid.Controls.Add(control);
                control.Leave += (s, e) => StopEditing(true);
                if (control is ComboBox combo)
                {
                    combo.DropDownClosed += (s, e) => BeginInvokeSafe(() => StopEditing(true));
                }
            }
            editor = ed;
            editingCell = cell;
            editRow = row;
            editColumn = column;
            ed.Load(cell);
            control.Font = Font;
            control.Bounds = rect;
            control.Visible = true;
            control.BringToFront();
            control.Focus();
        }

        /// <summary>The cell's rectangle in the table's client area, or an empty one when it is not shown.</summary>
        public Rectangle CellRect(Cell cell)
        {
            if (cell == null || cell.Row == null || cell.Row.TableModel != tableModel) return Rectangle.Empty;
            int row = cell.Row.Index;
            int column = cell.Row.Cells.IndexOf(cell);
            if (row < 0 || row >= grid.Rows.Count || column < 0 || column >= grid.Columns.Count) return Rectangle.Empty;
            Rectangle rect = grid.GetCellDisplayRectangle(column, row, false);
            rect.Offset(grid.Left, grid.Top);
            return rect;
        }
        #endregion

        #region 模型变化
        internal void OnColumnsChanged()
        {
            editors.Clear();
            RefreshAll();
        }

        internal void OnColumnChanged(Column column)
        {
            int index = columnModel == null ? -1 : columnModel.Columns.IndexOf(column);
            if (index < 0) return;
            if (index == editColumn) StopEditing(true);
            if (updateCount > 0)
            {
                refreshPending = true;
            }
            else if (index < grid.Columns.Count)
            {
                syncing++;
                try
                {
                    ApplyColumn(grid.Columns[index], column);
                }
                finally
                {
                    syncing--;
                }
            }
            // The arguments carry no column, index or kind of change here, unlike XPTable's
            // ColumnEventArgs, which name the column, its index, the event type and the old value.
            // The same empty arguments are raised after a user resizes a column.
            ColumnPropertyChanged?.Invoke(this, new ColumnEventArgs());
        }

        internal void OnRowsChanged(Row added)
        {
            StopEditing(false);
            if (updateCount > 0)
            {
                refreshPending = true;
                return;
            }
            if (added != null && tableModel.Rows.Count == grid.Rows.Count + 1 && tableModel.Rows[grid.Rows.Count] == added)
            {
                syncing++;
                try
                {
                    int index = grid.Rows.Add();
                    FillRow(index);
                    RestoreSelection();
                }
                finally
                {
                    syncing--;
                }
                SyncSelection();
                grid.Invalidate();
            }
            else
            {
                RefreshRows();
            }
        }

        internal void OnRowChanged(Row row)
        {
            if (updateCount > 0)
            {
                refreshPending = true;
                return;
            }
            int index = row.Index;
            if (index < 0 || index >= grid.Rows.Count) return;
            syncing++;
            try
            {
                FillRow(index);
            }
            finally
            {
                syncing--;
            }
        }

        internal void OnCellChanged(Cell cell, bool raise)
        {
            Row row = cell.Row;
            int rowIndex = row.Index;
            int column = row.Cells.IndexOf(cell);
            if (rowIndex < 0 || column < 0) return;
            if (updateCount > 0)
            {
                refreshPending = true;
            }
            else if (rowIndex < grid.Rows.Count && column < grid.Columns.Count)
            {
                syncing++;
                try
                {
                    FillCell(grid.Rows[rowIndex].Cells[column], columnModel.Columns[column], cell);
                }
                finally
                {
                    syncing--;
                }
            }
            if (raise) CellPropertyChanged?.Invoke(this, new CellEventArgs(cell, column));
        }

        /// <summary>The left edge of a column in the table's client area, before scrolling.</summary>
        internal int ColumnLeft(Column column)
        {
            int left = grid.BorderStyle == BorderStyle.None ? 0 : grid.BorderStyle == BorderStyle.FixedSingle ? 1 : 2;
            for (int i = 0; i < columnModel.Columns.Count && columnModel.Columns[i] != column; i++)
            {
                if (i < grid.Columns.Count)
                {
                    if (grid.Columns[i].Visible) left += grid.Columns[i].Width;
                }
                else if (columnModel.Columns[i].Visible)
                {
                    left += columnModel.Columns[i].Width;
                }
            }
            return left;
        }
        #endregion

        #region 刷新
        private void RefreshAll()
        {
            StopEditing(false);
            if (updateCount > 0)
            {
                refreshPending = true;
                return;
            }
            refreshPending = false;
            syncing++;
            try
            {
                grid.Rows.Clear();
                grid.Columns.Clear();
                if (columnModel != null)
                {
                    for (int i = 0; i < columnModel.Columns.Count; i++)
                    {
                        Column column = columnModel.Columns[i];
                        DataGridViewColumn gc = column is CheckBoxColumn ? new DataGridViewCheckBoxColumn()
                            : column is ButtonColumn ? new DataGridViewButtonColumn()
                            : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                        ApplyColumn(gc, column);
                        grid.Columns.Add(gc);
                    }
                }
                FillRows();
            }
            finally
            {
                syncing--;
            }
            SyncSelection();
            grid.Invalidate();
        }

        private void RefreshRows()
        {
            syncing++;
            try
            {
                grid.Rows.Clear();
                FillRows();
            }
            finally
            {
                syncing--;
            }
            SyncSelection();
            grid.Invalidate();
        }

        private void FillRows()
        {
            if (tableModel != null && grid.Columns.Count > 0 && tableModel.Rows.Count > 0)
            {
                grid.Rows.Add(tableModel.Rows.Count);
                for (int i = 0; i < tableModel.Rows.Count; i++)
                {
                    FillRow(i);
                }
            }
            RestoreSelection();
        }

        /// <summary>Selects again the rows that were selected before a refresh and are still there.</summary>
        private void RestoreSelection()
        {
            grid.ClearSelection();
            if (tableModel == null) return;
            List<Row> keep = new List<Row>();
            foreach (Row row in selectedRows)
            {
                int index = row.TableModel == tableModel ? row.Index : -1;
                if (index < 0 || index >= grid.Rows.Count) continue;
                keep.Add(row);
                if (fullRowSelect)
                {
                    grid.Rows[index].Selected = true;
                }
            }
            selectedRows = keep;
        }

        private void FillRow(int index)
        {
            Row row = tableModel.Rows[index];
            DataGridViewRow gr = grid.Rows[index];
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                FillCell(gr.Cells[c], columnModel.Columns[c], c < row.Cells.Count ? row.Cells[c] : null);
            }
        }

        private static void FillCell(DataGridViewCell gc, Column column, Cell cell)
        {
            if (column is CheckBoxColumn)
            {
                gc.Value = cell != null && cell.Checked;
            }
            else if (column is NumberColumn)
            {
                // The value is shown with Convert.ToString in the current culture, with no column
                // format applied, whereas XPTable's number columns format it with their Format
                // string.
                gc.Value = cell == null ? string.Empty
                    : cell.Data != null ? Convert.ToString(cell.Data, CultureInfo.CurrentCulture)
                    : cell.Text ?? string.Empty;
            }
            else
            {
                gc.Value = cell?.Text ?? string.Empty;
            }
            // Only the style's back and fore colours reach the grid; XPTable's cell style also
            // sets the font and padding the cell is drawn with.
            CellStyle style = cell?.CellStyle;
            gc.Style.BackColor = style == null ? Color.Empty : style.BackColor;
            gc.Style.ForeColor = style == null ? Color.Empty : style.ForeColor;
        }

        private static void ApplyColumn(DataGridViewColumn gc, Column column)
        {
            gc.HeaderText = column.Text ?? string.Empty;
            gc.Width = Math.Max(gc.MinimumWidth, column.Width);
            gc.Visible = column.Visible && column.Width > 0;
            gc.ReadOnly = true;
            gc.SortMode = column.Sortable ? DataGridViewColumnSortMode.Programmatic : DataGridViewColumnSortMode.NotSortable;
            gc.DefaultCellStyle.Alignment = column.Alignment == ColumnAlignment.Right ? DataGridViewContentAlignment.MiddleRight
                : column.Alignment == ColumnAlignment.Center || column is CheckBoxColumn ? DataGridViewContentAlignment.MiddleCenter
                : DataGridViewContentAlignment.MiddleLeft;
            gc.DefaultCellStyle.ForeColor = column.Enabled ? Color.Empty : SystemColors.GrayText;
        }

        private void ApplyHeader()
        {
            grid.ColumnHeadersDefaultCellStyle.BackColor = headerRenderer.BackColor;
            grid.ColumnHeadersDefaultCellStyle.SelectionBackColor = headerRenderer.BackColor;
            // The renderer gives only a back colour and a choice between a flat and a raised
            // border here. XPTable's header renderers draw the headers themselves.
            grid.ColumnHeadersBorderStyle = headerRenderer is FlatHeaderRenderer
                ? DataGridViewHeaderBorderStyle.Single : DataGridViewHeaderBorderStyle.Raised;
        }

        private void ApplyColors(bool focused)
        {
            grid.DefaultCellStyle.SelectionBackColor = focused ? selectionBackColor : unfocusedSelectionBackColor;
            grid.DefaultCellStyle.SelectionForeColor = focused ? selectionForeColor : ForeColor;
        }
        #endregion

        #region 选择
        private List<int> SelectedIndices()
        {
            List<int> indices = new List<int>();
            int count = tableModel == null ? 0 : Math.Min(tableModel.Rows.Count, grid.Rows.Count);
            if (fullRowSelect)
            {
                for (int i = 0; i < count; i++)
                {
                    if (grid.Rows[i].Selected) indices.Add(i);
                }
            }
            else
            {
                SortedSet<int> set = new SortedSet<int>();
                foreach (DataGridViewCell cell in grid.SelectedCells)
                {
                    if (cell.RowIndex >= 0 && cell.RowIndex < count) set.Add(cell.RowIndex);
                }
                indices.AddRange(set);
            }
            return indices;
        }

        /// <summary>Raises SelectionChanged when the set of selected rows differs from the last one raised.</summary>
        private void SyncSelection()
        {
            if (syncing > 0) return;
            int[] indices = SelectedIndices().ToArray();
            selectedRows = new List<Row>();
            foreach (int i in indices) selectedRows.Add(tableModel.Rows[i]);
            bool same = indices.Length == lastSelection.Length;
            for (int i = 0; same && i < indices.Length; i++) same = indices[i] == lastSelection[i];
            if (same) return;
            lastSelection = indices;
            SelectionChanged?.Invoke(this, new SelectionEventArgs(indices));
        }
        #endregion

        #region 编辑
        private static bool CanEdit(Row row, Column column, Cell cell)
        {
            return column.Editable && column.Enabled && row.Enabled && cell.Editable;
        }

        private CellEditor EditorFor(Column column)
        {
            CellEditor ed;
            if (!editors.TryGetValue(column, out ed))
            {
                ed = column.CreateEditor();
                editors[column] = ed;
            }
            return ed;
        }

        /// <summary>Closes the open editor, writing its value to the cell when commit is true.</summary>
        internal void StopEditing(bool commit)
        {
            if (editor == null || stopping) return;
            stopping = true;
            try
            {
                CellEditor ed = editor;
                Cell cell = editingCell;
                editor = null;
                editingCell = null;
                editRow = -1;
                editColumn = -1;
                if (ed.Control.ContainsFocus) grid.Focus();
                ed.Control.Visible = false;
                if (commit) ed.Save(cell);
            }
            finally
            {
                stopping = false;
            }
        }

        private void BeginInvokeSafe(Action action)
        {
            if (IsHandleCreated && !IsDisposed) BeginInvoke(action);
            else action();
        }

        /// <summary>Keys seen before the grid handles them: the editor's Enter, Escape and Tab, and the custom edit key.</summary>
        internal bool ProcessKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (IsEditing)
            {
                if (key == Keys.Enter || key == Keys.Tab)
                {
                    StopEditing(true);
                    return true;
                }
                if (key == Keys.Escape)
                {
                    StopEditing(false);
                    return true;
                }
                if (key == Keys.Up || key == Keys.Down || key == Keys.PageUp || key == Keys.PageDown)
                {
                    if (!(editor.Control is ComboBox combo && combo.DroppedDown)) StopEditing(true);
                }
                return false;
            }
            if (EditStartAction == EditStartAction.CustomKey &&
                keyData == CustomEditKey)
            {
                EditCell(FocusedCell);
                return true;
            }
            return false;
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && e.Modifiers == Keys.None && !IsEditing)
            {
                CellPos pos = FocusedCell;
                Cell cell = CellAt(pos.Row, pos.Column);
                if (cell != null && columnModel.Columns[pos.Column] is CheckBoxColumn &&
                    CanEdit(cell.Row, columnModel.Columns[pos.Column], cell))
                {
                    cell.Checked = !cell.Checked;
                    e.Handled = true;
                }
            }
            OnKeyDown(e);
        }

        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace, Enter or Escape are dropped, so the table's
            // own KeyPress never sees them, though a plain WinForms control, as XPTable's Table
            // is, receives them.
            if (char.IsControl(e.KeyChar)) return;
            OnKeyPress(e);
        }
        #endregion

        #region 鼠标
        private Cell CellAt(int row, int column)
        {
            if (tableModel == null || columnModel == null) return null;
            if (row < 0 || row >= tableModel.Rows.Count || column < 0 || column >= columnModel.Columns.Count) return null;
            Row r = tableModel.Rows[row];
            return column < r.Cells.Count ? r.Cells[column] : null;
        }

        private void Grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || columnModel == null || e.ColumnIndex >= columnModel.Columns.Count) return;
            Column column = columnModel.Columns[e.ColumnIndex];
            Cell cell = CellAt(e.RowIndex, e.ColumnIndex);
            if (e.Button == MouseButtons.Left && cell != null)
            {
                if (column is CheckBoxColumn && CanEdit(cell.Row, column, cell))
                {
                    cell.Checked = !cell.Checked;
                }
                else if (column is ButtonColumn && column.Enabled)
                {
                    CellButtonClicked?.Invoke(this, new CellButtonEventArgs(cell));
                }
            }
            CellClick?.Invoke(this, new CellMouseEventArgs(cell, e.RowIndex, e.ColumnIndex));
            if (e.Button == MouseButtons.Left && EditStartAction == EditStartAction.SingleClick)
            {
                EditCell(e.RowIndex, e.ColumnIndex);
            }
        }

        private void Grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            CellDoubleClick?.Invoke(this, new CellMouseEventArgs(CellAt(e.RowIndex, e.ColumnIndex), e.RowIndex, e.ColumnIndex));
            if (e.Button == MouseButtons.Left && EditStartAction == EditStartAction.DoubleClick)
            {
                EditCell(e.RowIndex, e.ColumnIndex);
            }
        }

        private void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || tableModel == null || e.RowIndex >= tableModel.Rows.Count) return;
            CellMouseEnter?.Invoke(this, new CellMouseEventArgs(CellAt(e.RowIndex, e.ColumnIndex), e.RowIndex, e.ColumnIndex));
        }

        /// <summary>A click on a sortable column's header sorts the rows by it, ascending then descending.</summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || headerStyle != ColumnHeaderStyle.Clickable) return;
            if (columnModel == null || tableModel == null || e.ColumnIndex < 0 || e.ColumnIndex >= columnModel.Columns.Count) return;
            Column column = columnModel.Columns[e.ColumnIndex];
            if (!column.Sortable) return;
            StopEditing(true);
            sortAscending = sortColumn == e.ColumnIndex ? !sortAscending : true;
            sortColumn = e.ColumnIndex;
            int index = e.ColumnIndex;
            int sign = sortAscending ? 1 : -1;
            tableModel.Rows.Sort((a, b) => sign * CompareCells(column,
                index < a.Cells.Count ? a.Cells[index] : null,
                index < b.Cells.Count ? b.Cells[index] : null));
            RefreshRows();
            foreach (DataGridViewColumn gc in grid.Columns)
            {
                if (gc.SortMode != DataGridViewColumnSortMode.NotSortable) gc.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            grid.Columns[index].HeaderCell.SortGlyphDirection = sortAscending ? SortOrder.Ascending : SortOrder.Descending;
        }

        private static int CompareCells(Column column, Cell a, Cell b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (column is CheckBoxColumn) return a.Checked.CompareTo(b.Checked);
            if (column is NumberColumn)
            {
                decimal? x = ToDecimal(a.Data), y = ToDecimal(b.Data);
                if (x.HasValue && y.HasValue) return x.Value.CompareTo(y.Value);
                return x.HasValue ? 1 : y.HasValue ? -1 : 0;
            }
            return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture);
        }

        private static decimal? ToDecimal(object value)
        {
            try
            {
                return value == null ? (decimal?)null : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return null;
            }
        }

        private void Grid_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing > 0 || columnModel == null || e.Column.Index >= columnModel.Columns.Count) return;
            StopEditing(true);
            columnModel.Columns[e.Column.Index].SetWidthFromTable(e.Column.Width);
            ColumnPropertyChanged?.Invoke(this, new ColumnEventArgs());
        }

        private MouseEventArgs Translate(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta);
        }

        private void Grid_Paint(object sender, PaintEventArgs e)
        {
            if (noItemsText.Length == 0 || (tableModel != null && tableModel.Rows.Count > 0)) return;
            int top = (grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0) + 8;
            Rectangle rect = new Rectangle(8, top, Math.Max(0, grid.ClientSize.Width - 16), Math.Max(0, grid.ClientSize.Height - top));
            TextRenderer.DrawText(e.Graphics, noItemsText, Font, rect, SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.Top | TextFormatFlags.WordBreak);
        }
        #endregion

        #region 控件
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            grid.Focus();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            grid.BackgroundColor = BackColor;
            grid.DefaultCellStyle.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            grid.DefaultCellStyle.ForeColor = ForeColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (columnModel != null && columnModel.Table == this) columnModel.Table = null;
                if (tableModel != null && tableModel.Table == this) tableModel.Table = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The DataGridView inside; it hands command keys to the table first.</summary>
        private sealed class InnerGrid : DataGridView
        {
            private readonly Table owner;

            internal InnerGrid(Table owner)
            {
                this.owner = owner;
                DoubleBuffered = true;
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (owner.ProcessKey(keyData)) return true;
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion
    }
}
