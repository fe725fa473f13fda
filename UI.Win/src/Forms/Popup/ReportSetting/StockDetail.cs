/*
 * Edits the parameters of a stock report held in a Detail object through a borderless popup form.
 * Assigning Current copies the Detail into the controls, and Form_Load then attaches handlers that
 * write each later edit straight back into that same object, so the form edits it in place. The
 * five lookup combos do not use their own lists: a mouse click opens a Selector popup below the
 * combo, and a pick writes both the ID and the name into Current. OK raises Apply so the caller
 * can read Current; Cancel only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Entity.Report.Stock;
using Client.Interface;

namespace UI.Win.Forms.Popup.ReportSetting
{
    /// <summary>
    /// 窗体：报表参数设置(库存)
    /// </summary>   
    public partial class StockDetail : Form
    {
        #region 属性，变量

        /// <summary>
        /// Raised by OK with the button as sender. The form stays open, so the subscriber decides
        /// whether to read Current and close it.
        /// </summary>
        public event EventHandler Apply;

        /// <summary>
        /// The change handlers write to this field directly and bypass the lazy getter. It stays
        /// null until Current is assigned or read, so one of those must happen before the user
        /// edits a control.
        /// </summary>
        private Detail _Current;
        public Detail Current
        {
            // Creates an empty Detail on the first read when none was assigned, so callers always
            // get an object.
            get { return _Current ?? ( _Current = new Detail()); }
            set
            {
                _Current = value;
                // A null assignment leaves the controls unchanged and the field null, so the next
                // read of Current yields a fresh Detail.
                if (_Current == null) return;
                // If Current is assigned after Form_Load, each control assignment below fires its
                // change handler, which writes the same value back into _Current. An empty name
                // text also clears the matching ID.
                dtpBeginDate.Value = _Current.BeginDate;
                dtpEndDate.Value = _Current.EndDate;
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
                cboRepertory.Text = _Current.RepertoryName;
                cboItem.Text = _Current.ItemName;
                cboPN.Text = _Current.PN;
                // Type is stored one below the list index. Type -1 selects the first of the four
                // items and 2 the last; for example, Type 0 shows index 1. A Type outside -1..2
                // makes SelectedIndex throw ArgumentOutOfRangeException.
                cboType.SelectedIndex = _Current.Type + 1;
                chkPosting.Checked = _Current.Posting;
            }
        }

        #endregion

        public StockDetail()
        {
            InitializeComponent();
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down height keeps the native list from showing, so a click on these
            // combos shows only the Selector popup.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            #region 绑定事件

            // Handlers are attached here rather than in the designer, so values pushed by a
            // Current assignment made before the form loads do not echo back through them.
            cboOrganization.MouseClick += cboOrganization_MouseClick;
            cboEmployee.MouseClick += cboEmployee_MouseClick;
            cboAuditor.MouseClick += cboAuditor_MouseClick;
            cboRepertory.MouseClick += cboRepertory_MouseClick;
            cboItem.MouseClick += cboItem_MouseClick;
            chkPosting.CheckedChanged += chkPosting_CheckedChanged;
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            dtpBeginDate.ValueChanged += dtpBeginDate_ValueChanged;
            dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;
            cboPN.TextChanged += cboPN_TextChanged;
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboEmployee.TextChanged += cboEmployee_TextChanged;
            cboAuditor.TextChanged += cboAuditor_TextChanged;
            cboRepertory.TextChanged += cboRepertory_TextChanged;
            cboItem.TextChanged += cboItem_TextChanged;

            #endregion
        }

        #region 事件
        /// <summary>
        /// Typing clears the stored item only when the text becomes empty. Any other typed text
        /// leaves the ID and name from the last selector pick untouched, so the ID changes only
        /// through ShowItemSelector.
        /// </summary>
        void cboItem_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboItem.Text))
            {
                _Current.Item = string.Empty;
                _Current.ItemName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule as for the item, applied to the warehouse ID and name.
        /// </summary>
        void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRepertory.Text))
            {
                _Current.Repertory = string.Empty;
                _Current.RepertoryName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule, applied to the auditor ID and name.
        /// </summary>
        void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboAuditor.Text))
            {
                _Current.Auditor = string.Empty;
                _Current.AuditorName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule, applied to the employee ID and name.
        /// </summary>
        void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboEmployee.Text))
            {
                _Current.Employee = string.Empty;
                _Current.EmployeeName = string.Empty;
            }
        }

        /// <summary>
        /// Same clearing rule, applied to the organization ID and name.
        /// </summary>
        void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }

        void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Inverse of the Current setter's mapping: index 0 stores -1 and index 3 stores 2.
            _Current.Type = cboType.SelectedIndex - 1;
        }

        void cboPN_TextChanged(object sender, EventArgs e)
        {
            // The batch number is free text with no selector, stored trimmed on every keystroke.
            _Current.PN = cboPN.Text.Trim();
        }

        /// <summary>
        /// Each date picker copies its full Value into the Detail as it changes, and the two dates
        /// are stored independently.
        /// </summary>
        void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            _Current.EndDate = dtpEndDate.Value;
        }

        void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            _Current.BeginDate = dtpBeginDate.Value;
        }

        void chkPosting_CheckedChanged(object sender, EventArgs e)
        {
            _Current.Posting = chkPosting.Checked;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing does not roll back edits the handlers have already written into Current.
            Close();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (Apply != null)
                Apply(sender, e);
        }

        /// <summary>
        /// Each click on a lookup combo opens a fresh Selector; the combo's own list never drives
        /// the value.
        /// </summary>
        void cboItem_MouseClick(object sender, MouseEventArgs e)
        {
            ShowItemSelector();
        }

        void cboRepertory_MouseClick(object sender, MouseEventArgs e)
        {
            ShowRepertorySelector();
        }

        void cboAuditor_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAuditorSelector();
        }

        void cboEmployee_MouseClick(object sender, MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }

        void cboOrganization_MouseClick(object sender, MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }

        #endregion

        #region 方法

        /// <summary>
        /// Builds a Selector for the organization folder, seeded with the combo's trimmed text.
        /// </summary>
        private void ShowOrganizationSelector()
        {
            var selector = new Selector(typeof(Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(Left, Top));
            // Y places the popup just under the combo, and X aligns its right edge with the
            // combo's right edge. Both use the form's Left/Top plus control offsets, which works
            // because the form is borderless and pnlContent sits at 0,0. Example: Left 100, combo
            // Left 89 and Width 181 give a right edge of 370, so a 250-wide selector gets X 120.
            point.Y = Top + cboOrganization.Top + cboOrganization.Height;
            point.X = (Left + cboOrganization.Left + cboOrganization.Width) - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                // Every selected row is applied in turn, so with several rows the last one that
                // yields an entity wins.
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    // Tag is either the organization entity itself, matched by exact type, or a
                    // tree node wrapping an entity. Any other Tag leaves entity null, and the row
                    // is skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        entity = (System.Entity.Organization.General)item.Tag;
                    else if (item.Tag is INode)
                        entity = (item.Tag as INode).Entity;

                    if (entity != null)
                    {
                        Current.Organization = entity.ID;
                        Current.OrganizationName = entity.Name;
                        // Setting the text fires cboOrganization_TextChanged. If the entity's name
                        // is empty and the text changes, that handler clears the ID just stored.
                        cboOrganization.Text = entity.Name;
                    }
                }
                // The popup is closed after the loop, even when no row produced an entity.
                UI.Win.Program.PopupWindowHelper().ClosePopup();
            };
            UI.Win.Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// 显示职员选择窗口
        /// </summary>
        private void ShowEmployeeSelector()
        {
            // Same flow as ShowOrganizationSelector for employees: matches the exact Employee
            // entity type or an INode, and writes Employee and EmployeeName.
            var selector = new Selector(typeof(Folders.EntityBasisEmployee), cboEmployee.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(Left, Top));
            point.Y = Top + cboEmployee.Top + cboEmployee.Height;
            point.X = (Left + cboEmployee.Left + cboEmployee.Width) - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                        entity = (System.Entity.Employee.General)item.Tag;
                    else if (item.Tag is INode)
                        entity = (item.Tag as INode).Entity;

                    if (entity != null)
                    {
                        Current.Employee = entity.ID;
                        Current.EmployeeName = entity.Name;
                        cboEmployee.Text = entity.Name;
                    }
                }
                UI.Win.Program.PopupWindowHelper().ClosePopup();
            };
            UI.Win.Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// 显示审核人选择窗口
        /// </summary>
        private void ShowAuditorSelector()
        {
            // Same flow for auditors, drawn from the user folder and matched on the User entity
            // type.
            var selector = new Selector(typeof(Folders.EntityBasisUser), cboAuditor.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(Left, Top));
            point.Y = Top + cboAuditor.Top + cboAuditor.Height;
            point.X = (Left + cboAuditor.Left + cboAuditor.Width) - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                        entity = (System.Entity.User.General)item.Tag;
                    else if (item.Tag is INode)
                        entity = (item.Tag as INode).Entity;

                    if (entity != null)
                    {
                        Current.Auditor = entity.ID;
                        Current.AuditorName = entity.Name;
                        cboAuditor.Text = entity.Name;
                    }
                }
                UI.Win.Program.PopupWindowHelper().ClosePopup();
            };
            UI.Win.Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// 显示仓库选择窗口
        /// </summary>
        private void ShowRepertorySelector()
        {
            // Same flow for warehouses, matched on the Repertory entity type, and writes Repertory
            // and RepertoryName.
            var selector = new Selector(typeof(Folders.EntityBasisWarehouse), cboRepertory.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(Left, Top));
            point.Y = Top + cboRepertory.Top + cboRepertory.Height;
            point.X = (Left + cboRepertory.Left + cboRepertory.Width) - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                        entity = (System.Entity.Repertory.General)item.Tag;
                    else if (item.Tag is INode)
                        entity = (item.Tag as INode).Entity;

                    if (entity != null)
                    {
                        Current.Repertory = entity.ID;
                        Current.RepertoryName = entity.Name;
                        cboRepertory.Text = entity.Name;
                    }
                }
                UI.Win.Program.PopupWindowHelper().ClosePopup();
            };
            UI.Win.Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// 显示产品选择窗口
        /// </summary>
        private void ShowItemSelector()
        {
            // Same flow for products, matched on the Item entity type, and writes Item and
            // ItemName.
            var selector = new Selector(typeof(Folders.EntityBasisItem), cboItem.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(Left, Top));
            point.Y = Top + cboItem.Top + cboItem.Height;
            point.X = (Left + cboItem.Left + cboItem.Width) - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                        entity = (System.Entity.Item.General)item.Tag;
                    else if (item.Tag is INode)
                        entity = (item.Tag as INode).Entity;

                    if (entity != null)
                    {
                        Current.Item = entity.ID;
                        Current.ItemName = entity.Name;
                        cboItem.Text = entity.Name;
                    }
                }
                // As in the other selectors, the popup closes once the selection has been applied,
                // whatever was matched.
                UI.Win.Program.PopupWindowHelper().ClosePopup();
            };
            UI.Win.Program.PopupWindowHelper().ShowPopup(this, selector, point);
        } 
        #endregion
    }
}
