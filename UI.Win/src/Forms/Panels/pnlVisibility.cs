/*
 * Edits an entity's Visibility list of ((user id, user name), visible) pairs through a
 * three-column grid. EntityData loads the list into rows. Users are added from a popup selector or
 * by dropping ListView selections, and rows are removed by the toolbar button or the Delete key.
 * After each change Calculate clears Visibility and rebuilds it from the grid rows, so the grid is
 * the working copy and the entity list follows it. Toolbar, key and drag handlers are attached in
 * UserControl_Load, so they only act once the control has loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Entity;
using UI.Win.Controls.XPTable.Models;
using System.Drawing;

namespace UI.Win.Forms.Panels
{
    /// <summary>
    /// 操作可见性
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisibleAttribute(false)]
    [global::System.ComponentModel.ToolboxItem(false)]
    public partial class pnlVisibility : UserControl
    {
        /// <summary>
        /// The entity being edited; EntityData must be set before any add or remove, since
        /// Calculate and the duplicate check both dereference it.
        /// </summary>
        private General _Entity;

        /// <summary>
        /// Column objects are kept as fields so row code can find their positions with IndexOf
        /// instead of fixed indexes.
        /// </summary>
        private TextColumn COL_USERID = new TextColumn();
        private TextColumn COL_USERNAME = new TextColumn();
        private CheckBoxColumn COL_VISIBLE = new CheckBoxColumn();

        /// <summary>
        /// Write-only. Replaces all rows with one per Visibility entry, in list order; value must
        /// not be null because its Visibility is read directly. Loading does not call Calculate, so
        /// the entity list is not rewritten until the first edit.
        /// </summary>
        public General EntityData
        {
            set
            {
                _Entity = value;
                this.grdList.TableModel.Rows.Clear();

                foreach (KeyValuePair<KeyValuePair<string, string>, bool> i in _Entity.Visibility)
                {
                    AddRow(i);
                }
            }
        }

        /// <summary>
        /// 初始化可见性窗口面板
        /// </summary>
        public pnlVisibility(): base()
        {
            InitializeComponent();

            // 清单表格
            this.grdList.BeginUpdate();
            COL_USERID.Visible = false;
            COL_USERID.Text = "用户标识";
            // All three columns are non-sortable, so rows keep the order in which they were added,
            // which is also the order Calculate writes back.
            COL_USERID.Sortable = false;
            COL_USERID.Editable = false;

            COL_USERNAME.Text = "用户";
            COL_USERNAME.Width = 200;
            COL_USERNAME.Sortable = false;
            COL_USERNAME.Editable = false;

            COL_VISIBLE.Text = "是否可见";
            COL_VISIBLE.Width = 100;
            COL_VISIBLE.Sortable = false;
            COL_VISIBLE.Editable = false;

            this.grdList.ColumnModel = new ColumnModel();
            // Column order is id, name, visible; the id column is hidden but must stay, because
            // Calculate reads user ids back from it.
            this.grdList.ColumnModel.Columns.AddRange(new Column[] { COL_USERID, COL_USERNAME, COL_VISIBLE });
            this.grdList.TableModel = new TableModel();
            this.grdList.EndUpdate();
        }

        /// <summary>
        /// 计算属性
        /// </summary>
        private void Calculate()
        {
            // Indexes are looked up on every call so the rebuild does not depend on column order.
            ColumnCollection col = this.grdList.ColumnModel.Columns;
            int COL_USERID_Index = col.IndexOf(COL_USERID);
            int COL_USERNAME_Index = col.IndexOf(COL_USERNAME);
            int COL_VISIBLE_Index = col.IndexOf(COL_VISIBLE);

            // Clearing first leaves Visibility with exactly one entry per grid row, in row order;
            // three rows with only the middle one unchecked become three pairs valued true, false,
            // true.
            this._Entity.Visibility.Clear();

            foreach (UI.Win.Controls.XPTable.Models.Row row in this.grdList.TableModel.Rows)
            {
                this._Entity.Visibility.Add(new KeyValuePair<KeyValuePair<string, string>, bool>(new KeyValuePair<string, string>(row.Cells[COL_USERID_Index].Text, row.Cells[COL_USERNAME_Index].Text), row.Cells[COL_VISIBLE_Index].Checked));
            }
        }

        #region CONTROL EVENTS

        /// <summary>
        /// 窗口载入时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Load(object sender, EventArgs e)
        {
            this.grdList.KeyDown += this.grdList_KeyDown;
            this.grdList.CellClick += this.grdList_CellClick;

            this.grdList.SelectionChanged += this.grdList_SelectionChanged;
            this.grdList.MouseMove += this.grdList_MouseMove;
            this.grdList.DragOver += this.grdList_DragOver;
            this.grdList.DragDrop += this.grdList_DragDrop;

            this.grdList.SelectionStyle = UI.Win.Controls.XPTable.Models.SelectionStyle.Grid;
            this.grdList.FullRowSelect = true;
            // MultiSelect lets RemoveSelection drop several rows at once through SelectedItems.
            this.grdList.MultiSelect = true;

            this.grdList.HeaderRenderer = new UI.Win.Controls.XPTable.Renderers.FlatHeaderRenderer();
            this.grdList.HeaderRenderer.BackColor = Color.AliceBlue;
            // Editing starts on Enter, besides the explicit EditCell calls in the click and key
            // handlers.
            this.grdList.EditStartAction = UI.Win.Controls.XPTable.Editors.EditStartAction.CustomKey;
            this.grdList.CustomEditKey = Keys.Enter;
            this.grdList.SelectionBackColor = SystemColors.Info;
            this.grdList.SelectionForeColor = SystemColors.HotTrack;
            this.btnAddItem.Image = Resources.IconResources.GetBitmapMisc(Resources.IconResources.Icons.AddItem);
            this.btnAddItem.Click += this.btnAddItem_Click;
            this.btnRemoveItem.Click += this.btnRemoveItem_Click;
        }

        /// <summary>
        /// 通过选择器添加通知用户
        /// </summary>
        /// <param name="selected"></param>
        private void UserSelector_ItemSelected(ListView.SelectedListViewItemCollection selected)
        {
            try
            {
                foreach (ListViewItem item in selected)
                {
                    // Items whose Tag is not exactly a User.General, subclasses included, are
                    // skipped; a null Tag throws here and ends in the catch below.
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                    {
                        // The duplicate check searches the entity list, not the grid, and relies
                        // on Find returning a pair with a null or empty user id when nothing
                        // matches; new users go in as visible.
                        System.Entity.User.General user = item.Tag as System.Entity.User.General;
                        // 如果清单中不存在，则添加

                        if (string.IsNullOrEmpty(this._Entity.Visibility.Find(i => i.Key.Key == user.ID).Key.Key))
                        {
                            this.AddRow(new KeyValuePair<KeyValuePair<string, string>, bool>(new KeyValuePair<string, string>(user.ID, user.Name), true));
                            this.OnAutoValidateChanged(new EventArgs());
                        }
                        // Calling Calculate after each user puts that user into Visibility at
                        // once, so a second copy of the same user later in this selection is
                        // caught by the check above.
                        this.Calculate();
                    }
                }
            }
            catch(Exception result)
            {
                // An exception ends the loop, so items after the failing one are not added.
                Program.ShowException(result);
            }
        }

        /// <summary>
        /// 添加行
        /// </summary>
        private void AddRow(KeyValuePair<KeyValuePair<string, string>, bool> visible)
        {
           ColumnCollection col = this.grdList.ColumnModel.Columns;
           int COL_USERID_Index = col.IndexOf(COL_USERID);
           int COL_USERNAME_Index = col.IndexOf(COL_USERNAME);
           int COL_VISIBLE_Index = col.IndexOf(COL_VISIBLE);

            UI.Win.Controls.XPTable.Models.Row row = new UI.Win.Controls.XPTable.Models.Row();

            // One cell is created per column and filled by matching its index, so a row stays
            // aligned with the columns whatever their order.
            for (int i = 0; i < col.Count; ++i)
            {
                UI.Win.Controls.XPTable.Models.Cell cell = new UI.Win.Controls.XPTable.Models.Cell();

                if (i == COL_USERID_Index)
                {
                    cell.Text = visible.Key.Key.ToString();
                }
                if (i == COL_USERNAME_Index)
                {
                    cell.Text = visible.Key.Value.ToString();
                }
                if (i == COL_VISIBLE_Index)
                {
                    cell.Checked = visible.Value;
                }
                row.Cells.Add(cell);
            }

            this.grdList.TableModel.Rows.Add(row);
        }

        #endregion

        #region TOOLBAR BUTTONS
        /// <summary>
        /// 添加通知用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Screen point just below the toolbar: with the designer layout (pnlList at 18,17,
                // toolbar 30 high) the offset added is 18 in X and 17+30=47 in Y.
                System.Drawing.Point p = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
                p.X = p.X + this.pnlList.Left;
                p.Y = p.Y + this.pnlList.Top + this.ToolBarForList.Height;

                Popup.Selector form = new Popup.Selector(typeof(Folders.EntityBasisUser), string.Empty, false);
                // Once a selection is handled the popup closes; errors in that step are shown
                // rather than passed on.
                form.ItemSelected += i =>
                {
                    try
                    {
                        UserSelector_ItemSelected(i);
                        Program.PopupWindowHelper().ClosePopup();
                    }
                    catch (Exception ex)
                    {
                        Program.ShowException(ex);
                    }
                };

                // ClosePopup runs before ShowPopup so a selector left open by an earlier click is
                // dismissed before the new one appears.
                Program.PopupWindowHelper().ClosePopup();
                Program.PopupWindowHelper().ShowPopup(Program.GetOwnerForm(this), form, p);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 删除选择项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            this.RemoveSelection();
        }

        /// <summary>
        /// 删除行
        /// </summary>
        private void RemoveSelection()
        {
            // Removes every selected row, then rebuilds Visibility from the rows that remain.
            this.grdList.TableModel.Rows.RemoveRange(this.grdList.SelectedItems);
            this.Calculate();
            this.OnAutoValidateChanged(new EventArgs()); // to display unsaved icon
        }
       
        #endregion

        #region LIST CONTROL

        /// <summary>
        /// 向目标控件的drag区域中拖放数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdList_DragOver(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the drag source allows; the payload type is checked only on
            // drop.
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// 将拖放的数据放到目标控件中去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only a SelectedListViewItemCollection payload is used; other data makes GetData
                // return null and the drop is ignored.
                ListView.SelectedListViewItemCollection selected = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
                if (selected != null)
                {
                    UserSelector_ItemSelected(selected);
                }
            }
            catch (Exception result)
            {
                Program.ShowException(result);
            }
        }

        /// <summary>
        /// 鼠标移动时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdList_MouseMove(object sender, MouseEventArgs e)
        {
            this.grdList.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 选择变化时，显示或隐藏删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdList_SelectionChanged(object sender, UI.Win.Controls.XPTable.Events.SelectionEventArgs e)
        {
            // The remove button, hidden in the designer, is shown only while at least one row is
            // selected.
            if (e.NewSelectedIndicies.Length > 0)
            {
                this.btnRemoveItem.Visible = true;
            }
            else
            {
                this.btnRemoveItem.Visible = false;
            }
        }

        /// <summary>
        /// 开始编辑单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdList_CellClick(object sender, UI.Win.Controls.XPTable.Events.CellMouseEventArgs e)
        {
            // Any cell click starts editing that cell directly, without waiting for the Enter key
            // set in UserControl_Load.
            this.grdList.EditCell(e.Row, e.Column);
        }

        /// <summary>
        /// 按键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdList_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys return early so moving the selection does not open an editor.
            if(e.KeyCode == Keys.Left | e.KeyCode == Keys.Right | e.KeyCode == Keys.Up | e.KeyCode == Keys.Down)
            {
                return;
            }
            
            // Delete removes rows only when no cell is being edited, so inside an editor it stays
            // an ordinary key.
            if(!this.grdList.IsEditing && e.KeyCode == Keys.Delete)
            {
                this.RemoveSelection();
            }

            // Every key that reaches this point, Delete included, opens the focused cell for
            // editing while any row is still selected.
            if (this.grdList.SelectedItems.Length > 0)
            {
                this.grdList.EditCell(this.grdList.FocusedCell);
            }
        }

        #endregion
    }
}
