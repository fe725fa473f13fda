/*
 * Edits the custom property list of a General entity in a grid and saves it through Global.Execute
 * as an Update command. The caller assigns Entity; on Load, Init builds the four columns and a
 * fresh table model, reloads rows from that entity, and then the grid and toolbar events are
 * wired. The grid rows are the working copy, and they are written back into the entity only when
 * the Entity getter is read. A successful save raises Execute with the resulting context and
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using U = UI.Win.Forms;

using UI.Win.Controls.XPTable.Models;
using UI.Win.Controls.XPTable.Renderers;
using UI.Win.Controls.XPTable.Editors;
using UI.Win.Controls.XPTable.Events;

using System.Entity;
using Client;
using Client.Entity;

using Client.Interface;

using Infrastructure;

using UI.Win.Resources;

using Tornetro;
namespace UI.Win.Forms
{
    /// <summary>
    /// 自定义属性
    /// </summary>
    public partial class EntityProperty : Form
    {
        #region 私有属性

        /// <summary>
        /// The column objects are kept as fields so that AddRow and the Entity getter can find each
        /// column's position with IndexOf instead of relying on a fixed order.
        /// </summary>
        TextColumn COL_CATEGORY = new TextColumn();
        TextColumn COL_NAME = new TextColumn();
        ComboBoxColumn COL_TYPE = new ComboBoxColumn();
        TextColumn COL_VALUE = new TextColumn();

        /// <summary>
        /// Entity being edited. The add button and the Entity getter dereference it, so it must be
        /// assigned before either is used.
        /// </summary>
        General _Entity;

        #endregion

        #region 构造函数

        public EntityProperty()
        {
            InitializeComponent();
            this.Load += Form_Load;
        }

        #endregion

        #region 公共属性

        public General Entity
        {
            // Reading has a side effect: each read replaces the entity's Properties with one entry
            // per grid row.
            get 
            {
                ColumnCollection columns = grdList.ColumnModel.Columns;
                int index_category = columns.IndexOf(COL_CATEGORY);
                int index_name = columns.IndexOf(COL_NAME);
                int index_type = columns.IndexOf(COL_TYPE);
                int index_value = columns.IndexOf(COL_VALUE);

                // Clearing first means rows deleted in the grid are dropped from the entity; with
                // no rows the list ends up empty.
                _Entity.Properties.Clear();

                foreach (Row r in grdList.TableModel.Rows)
                {
                    // Every entry takes the entity's ID and the raw cell texts; a row showing
                    // category A, name Size and value 10 becomes an entry with those exact
                    // strings, whatever type was chosen.
                    _Entity.Properties.Add(new General.PropertyEntry { ID = _Entity.ID, Category = r.Cells[index_category].Text, Name = r.Cells[index_name].Text, Type = r.Cells[index_type].Text, Value = r.Cells[index_value].Text });
                }

                return _Entity; 
            }
            set 
            { 
                // Init runs on Load and creates a new TableModel, then reloads the rows from the
                // entity set here.
                _Entity = value;
                // Clearing first stops a second assignment from appending to the previous entity's
                // rows.
                grdList.TableModel.Rows.Clear();
                foreach (General.PropertyEntry pp in _Entity.Properties)
                {
                    AddRow(pp);
                }
            }
        }

        #endregion

        #region 公共事件

        public event Client.Interface.ExecuteEventHandler Execute;

        #endregion

        #region 公共函数
        public void Init()
        {
            // Updates are suspended while the columns and rows are rebuilt and resumed at the end.
            grdList.BeginUpdate();

            // 表格列
            COL_CATEGORY.Text = "分类";
            COL_CATEGORY.Width = 60;

            COL_NAME.Text = "名称";
            COL_NAME.Width = 90;
            COL_NAME.Sortable = false;

            // The drop-down list editor limits edits of the type cell to these four entries;
            // AddRow still shows whatever text an entry holds.
            ComboBoxCellEditor t = new ComboBoxCellEditor();
            t.Items.AddRange(new string[] { "文字", "数字", "布尔", "日期" });
            t.DropDownStyle = DropDownStyle.DropDownList;
            COL_TYPE.Editor = t;
            COL_TYPE.Text = "类型";
            COL_TYPE.Width = 50;

            COL_VALUE.Text = "值";
            COL_VALUE.Width = 120;

            // Column and table models are replaced here, so Init reloads the rows from the entity
            // if one is set.
            grdList.ColumnModel = new ColumnModel();
            grdList.ColumnModel.Columns.AddRange(new Column[] { COL_CATEGORY, COL_NAME, COL_TYPE, COL_VALUE });
            grdList.TableModel = new TableModel();
            if (_Entity != null)
            {
                foreach (General.PropertyEntry pp in _Entity.Properties)
                {
                    AddRow(pp);
                }
            }

            grdList.EndUpdate();
        }

        #endregion

        #region 事件

        private void Form_Load(object sender, EventArgs e)
        {
            // Init runs before the handlers are attached, so rows of an entity assigned before
            // showing are already in place.
            Init();

            ShowInTaskbar = false;
            ShowIcon = false;
            grdList.KeyDown += new KeyEventHandler(grdList_KeyDown);
            grdList.CellClick += new CellMouseEventHandler(grdList_CellClick);
            grdList.SelectionChanged += new SelectionEventHandler(grdList_SelectionChanged);

            grdList.SelectionStyle = SelectionStyle.Grid;
            grdList.FullRowSelect = true;
            // Multiple selection lets RemoveSelection delete several rows at once.
            grdList.MultiSelect = true;

            grdList.HeaderRenderer = new FlatHeaderRenderer();
            grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            // Editing starts on a single click here and also through the CellClick handler.
            grdList.EditStartAction = EditStartAction.SingleClick;
            grdList.CustomEditKey = Keys.Return;
            grdList.SelectionBackColor = SystemColors.Info;
            grdList.SelectionForeColor = SystemColors.HotTrack;

            btnAddItem.Image = IconResources.GetBitmapMisc(IconResources.Icons.AddItem);
            btnRemoveItem.Image = IconResources.GetBitmapCommon(IconResources.Icons.RemoveItem);
            btnSave.Image = IconResources.GetBitmapCommon(IconResources.Icons.Save);
            btnClose.Image = null;

            btnAddItem.Click += btnAddItem_Click;
            btnRemoveItem.Click += btnRemoveItem_Click;
            btnClose.Click += BtnClose_Click;
            btnSave.Click += BtnSave_Click;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Save reports failures itself, so this handler only decides whether to close.
                if (Save().Result == CommandResult.Success)
                {
                    this.Close();
                }
            }
            catch { }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        Context Save()
        {
            Context ret = new Context();
            try
            {
                ret.ActiveHandler = new Client.Entity.Handler(Global.Session);
                ret.Command = CommandType.Update;
                // Reading Entity here rebuilds the entity's Properties from the grid before it is
                // sent.
                ret.Entity = this.Entity;
                ret = Global.Execute(ret);

                if (ret.Result == CommandResult.Success)
                {
                    if (this.Execute != null)
                    {
                        // Subscribers receive the context returned by Global.Execute, not the one
                        // built above.
                        Execute(ret);
                    }
                }
                else
                {
                    Program.ShowException(ret.Exception);
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
            // If an exception is thrown, it is shown and the returned context may not be a success.
            // The dialog then stays open.
            return ret;
        }

        /// <summary>
        /// One cell is created per column in column order, and the cell at each tracked column's
        /// index gets the matching field. With Init's order, cell 0 gets Category and cell 3 gets
        /// Value; cells of any other column stay empty.
        /// </summary>
        void AddRow(General.PropertyEntry p)
        {
            ColumnCollection columns = grdList.ColumnModel.Columns;
            int index_category = columns.IndexOf(COL_CATEGORY);
            int index_name = columns.IndexOf(COL_NAME);
            int index_type = columns.IndexOf(COL_TYPE);
            int index_value = columns.IndexOf(COL_VALUE);

            Row row = new Row();

            for (int i = 0; i < columns.Count; i++)
            {
                Cell c = new Cell();
                if (i == index_category)
                {
                    c.Text = p.Category;
                }
                if (i == index_name)
                {
                    c.Text = p.Name;
                }
                if (i == index_type)
                {
                    c.Text = p.Type;
                }
                if (i == index_value)
                {
                    c.Text = p.Value;
                }

                row.Cells.Add(c);
            }

            grdList.TableModel.Rows.Add(row);
        }

        #endregion

        #region 工具栏按钮事件
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A new row starts blank, with the first type entry preselected and the entity's
                // ID attached.
                AddRow(new General.PropertyEntry { ID = _Entity.ID, Category = "", Name = "", Type = "文字", Value = "" });
            }
            catch { }
        }
        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            RemoveSelection();
        }

        private void RemoveSelection()
        {
            // Every selected row is removed from the grid only; the entity changes when Entity is
            // next read.
            this.grdList.TableModel.Rows.RemoveRange(this.grdList.SelectedItems);
            this.OnAutoValidateChanged(new EventArgs());
        }
        #endregion

        #region 表格控件事件
        private void grdList_SelectionChanged(object sender, SelectionEventArgs e)
        {
            // The remove button is shown only while at least one row is selected; the designer
            // starts it hidden.
            btnRemoveItem.Visible = e.NewSelectedIndicies.Length != 0;
        }

        private void grdList_CellClick(object sender, CellMouseEventArgs e)
        {
            grdList.EditCell(e.Row, e.Column);
        }

        private void grdList_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys are left to the grid for moving focus, so they never open an editor.
            if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right) ||
                (e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Down))
            {
                return;
            }

            // Delete removes rows only when no cell is being edited, so inside an editor it still
            // acts on the text.
            if ((!grdList.IsEditing) && (e.KeyCode == Keys.Delete))
            {
                this.RemoveSelection();
            }

            // Any other key pressed while rows are selected opens the focused cell's editor, so
            // typing starts an edit.
            if (grdList.SelectedItems.Length != 0)
            {
                grdList.EditCell(grdList.FocusedCell);
            }
        }
        #endregion
    }
}
