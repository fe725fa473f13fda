/*
 * Edits the filter settings of a report Adjustment Detail entity: a date range, five lookup fields
 * (department, employee, auditor, warehouse, item), a free-text batch number and a posting flag.
 * Assigning Current pushes the entity's values into the controls, and the handlers wired in
 * Form_Load write control changes back into that same entity. Each lookup combo opens a Selector
 * popup on click, and picking an entry stores both its ID and its Name. OK only raises Apply for
 * the owner to read Current, while Cancel closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Entity;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class AdjustmentDetail : Form
    {
        /// <summary>
        /// Backing entity shared by the setter, the change handlers and the selector callbacks; it
        /// stays null until Current is assigned or first read.
        /// </summary>
        private System.Entity.Report.Adjustment.Detail _Current;
        /// <summary>
        /// Raised by the OK button with the button's own sender and arguments; the form does not
        /// close or validate anything itself.
        /// </summary>
        public event EventHandler Apply;

        public System.Entity.Report.Adjustment.Detail Current
        {
            // Lazily creates an empty Detail, so reads through Current never return null.
            get
            {
                if (_Current == null) { _Current = new System.Entity.Report.Adjustment.Detail(); }
                return _Current;
            }
            set
            {
                // Assigning null stores null and leaves the controls showing their old values; the
                // next get then creates a fresh empty Detail. If Load has already run, each
                // assignment below fires the handler wired there. The date and check handlers
                // write the same value back. Setting a lookup combo to empty text also clears that
                // field's ID through its TextChanged handler. A date outside the picker's
                // MinDate/MaxDate makes the DateTimePicker throw.
                _Current = value; if (_Current == null) { return; }
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboRepertory.Text = _Current.RepertoryName;
                this.cboItem.Text = _Current.ItemName;
                this.cboPN.Text = _Current.PN;
                this.chkPosting.Checked = _Current.Posting;
            }
        }

        public AdjustmentDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached here rather than in the designer, so control changes made before
        /// the form loads, including a Current assignment, are not written back to the entity.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down keeps the native list from showing, so a click on these combos
            // only opens the selector popup wired below. cboPN is left normal and has no click
            // handler because it is typed in directly.
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboRepertory.DropDownHeight = 1;
            this.cboItem.DropDownHeight = 1;

            this.cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            this.cboRepertory.MouseClick += new MouseEventHandler(cboRepertory_MouseClick);
            this.cboItem.MouseClick += new MouseEventHandler(cboItem_MouseClick);
            this.chkPosting.CheckedChanged += new EventHandler(chkPosting_CheckedChanged);
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
            this.cboPN.TextChanged += new EventHandler(cboPN_TextChanged);
            this.cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);
            this.cboRepertory.TextChanged += new EventHandler(cboRepertory_TextChanged);
            this.cboItem.TextChanged += new EventHandler(cboItem_TextChanged);
        }

        /// <summary>
        /// Only clearing the text to empty resets both the ID and the name. Typing non-empty text
        /// changes neither, so the entity keeps the ID and name last chosen in the selector. The
        /// same pattern holds for the next four handlers.
        /// </summary>
        private void cboItem_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboItem.Text))
            {
                this._Current.Item = string.Empty;
                this._Current.ItemName = string.Empty;
            }
        }

        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboRepertory.Text))
            {
                this._Current.Repertory = string.Empty;
                this._Current.RepertoryName = string.Empty;
            }
        }

        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                this._Current.Auditor = string.Empty;
                this._Current.AuditorName = string.Empty;
            }
        }

        void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this._Current.Employee = string.Empty;
                this._Current.EmployeeName = string.Empty;
            }
        }

        void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this._Current.Organization = string.Empty;
                this._Current.OrganizationName = string.Empty;
            }
        }

        void cboPN_TextChanged(object sender, EventArgs e)
        {
            // Stores the trimmed text, so " A01 " becomes "A01". It goes through Current, so an
            // entity is created if none exists yet.
            this.Current.PN = this.cboPN.Text.Trim();
        }

        void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            // Copied on every change; nothing here checks that the end date is not before the
            // begin date.
            this.Current.EndDate = this.dtpEndDate.Value;
        }

        void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            this.Current.BeginDate = this.dtpBeginDate.Value;
        }

        void chkPosting_CheckedChanged(object sender, EventArgs e)
        {
            this.Current.Posting = this.chkPosting.Checked;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing discards nothing explicitly; any edits already written into Current stay
            // there.
            this.Close();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The null check covers the case of no subscribers.
            if (Apply != null) { Apply(sender, e); }
        }

        void cboItem_MouseClick(object sender, MouseEventArgs e)
        {
            // Each lookup combo's click opens its own selector instead of the suppressed native
            // drop-down.
            this.ShowItemSelector();
        }

        void cboRepertory_MouseClick(object sender, MouseEventArgs e)
        {
            this.ShowRepertorySelector();
        }

        void cboAuditor_MouseClick(object sender, MouseEventArgs e)
        {
            this.ShowAuditorSelector();
        }

        void cboEmployee_MouseClick(object sender, MouseEventArgs e)
        {            
            ShowEmployeeSelector();
        }

        void cboOrganization_MouseClick(object sender, MouseEventArgs e)
        {            
            ShowOrganizationSelector();
        }

        /// <summary>
        /// Creates a Selector over the organization folder type, seeded with the combo's trimmed
        /// text, and shows it as a popup under the combo. The selection callback writes into
        /// Current and the combo.
        /// </summary>
        private void ShowOrganizationSelector()
        {
            var _Selector = new UI.Win.Forms.Popup.Selector(
                typeof(UI.Win.Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);

            // The PointToScreen result is overwritten on both axes. Y is the form's Top plus the
            // combo's bottom edge, which places the popup just below the combo. X lines up the
            // popup's right edge with the combo's right edge. Example: form Left 100, combo Left
            // 94, width 183, selector width 300 gives X = 100 + 94 + 183 − 300 = 77.
            System.Drawing.Point _Point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            _Point.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            _Point.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - _Selector.Width;

            _Selector.ItemSelected += new UI.Win.Forms.Popup.ItemSelectedHandler(
                (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
                {
                    // A Tag counts only if its runtime type is exactly Organization.General or it
                    // is an INode, in which case its Entity is used. Other tags are skipped. With
                    // several selected items, each match overwrites the last, so the final one
                    // wins.
                    foreach (System.Windows.Forms.ListViewItem _Item in selected)
                    {
                        System.Entity.General _Entity = null;
                        if (_Item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        {
                            _Entity = (System.Entity.Organization.General)_Item.Tag;
                        }
                        else if (_Item.Tag is Client.Interface.INode)
                        {
                            _Entity = (_Item.Tag as Client.Interface.INode).Entity;
                        }

                        if (_Entity != null)
                        {
                            // The ID and name are stored before the text is set. If the entity's
                            // Name is empty and the combo text changes, the TextChanged handler
                            // then clears both fields again.
                            this.Current.Organization = _Entity.ID;
                            this.Current.OrganizationName = _Entity.Name;

                            this.cboOrganization.Text = _Entity.Name;
                        }
                    }

                    // The popup closes after the loop even when no selected item matched.
                    Program.PopupWindowHelper().ClosePopup();
                });

            Program.PopupWindowHelper().ShowPopup(this, _Selector, _Point);
        }

        /// <summary>
        /// Same flow as ShowOrganizationSelector, using the employee folder type and
        /// Employee.General, and filling the Employee and EmployeeName fields.
        /// </summary>
        private void ShowEmployeeSelector()
        {
            var _Selector = new UI.Win.Forms.Popup.Selector(
                typeof(UI.Win.Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);

            // Positions the popup below cboEmployee with its right edge aligned to the combo, as
            // computed for the organization popup.
            System.Drawing.Point _Point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            _Point.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
            _Point.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - _Selector.Width;

            _Selector.ItemSelected += new UI.Win.Forms.Popup.ItemSelectedHandler(
                (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
                {
                    foreach (System.Windows.Forms.ListViewItem _Item in selected)
                    {
                        System.Entity.General _Entity = null;
                        if (_Item.Tag.GetType() == typeof(System.Entity.Employee.General))
                        {
                            _Entity = (System.Entity.Employee.General)_Item.Tag;
                        }
                        else if (_Item.Tag is Client.Interface.INode)
                        {
                            _Entity = (_Item.Tag as Client.Interface.INode).Entity;
                        }

                        if (_Entity != null)
                        {
                            this.Current.Employee = _Entity.ID;
                            this.Current.EmployeeName = _Entity.Name;

                            this.cboEmployee.Text = _Entity.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                });

            Program.PopupWindowHelper().ShowPopup(this, _Selector, _Point);
        }

        /// <summary>
        /// Same flow for the auditor, but the lookup uses the user folder type and accepts
        /// User.General tags, storing into Auditor and AuditorName.
        /// </summary>
        private void ShowAuditorSelector()
        {
            var _Selector = new UI.Win.Forms.Popup.Selector(
                typeof(UI.Win.Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);

            // Positions the popup below cboAuditor, right-aligned to it.
            System.Drawing.Point _Point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            _Point.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
            _Point.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - _Selector.Width;

            _Selector.ItemSelected += new UI.Win.Forms.Popup.ItemSelectedHandler(
                (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
                {
                    foreach (System.Windows.Forms.ListViewItem _Item in selected)
                    {
                        System.Entity.General _Entity = null;
                        if (_Item.Tag.GetType() == typeof(System.Entity.User.General))
                        {
                            _Entity = (System.Entity.User.General)_Item.Tag;
                        }
                        else if (_Item.Tag is Client.Interface.INode)
                        {
                            _Entity = (_Item.Tag as Client.Interface.INode).Entity;
                        }

                        if (_Entity != null)
                        {
                            this.Current.Auditor = _Entity.ID;
                            this.Current.AuditorName = _Entity.Name;

                            this.cboAuditor.Text = _Entity.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                });

            Program.PopupWindowHelper().ShowPopup(this, _Selector, _Point);
        }

        /// <summary>
        /// Same flow for the warehouse, using the warehouse folder type and Repertory.General tags,
        /// storing into Repertory and RepertoryName.
        /// </summary>
        private void ShowRepertorySelector()
        {
            var _Selector = new UI.Win.Forms.Popup.Selector(
                typeof(UI.Win.Folders.EntityBasisWarehouse), this.cboRepertory.Text.Trim(), true);

            // Positions the popup below cboRepertory, right-aligned to it.
            System.Drawing.Point _Point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            _Point.Y = this.Top + this.cboRepertory.Top + this.cboRepertory.Height;
            _Point.X = this.Left + this.cboRepertory.Left + this.cboRepertory.Width - _Selector.Width;

            _Selector.ItemSelected += new UI.Win.Forms.Popup.ItemSelectedHandler(
                (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
                {
                    foreach (System.Windows.Forms.ListViewItem _Item in selected)
                    {
                        System.Entity.General _Entity = null;
                        if (_Item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                        {
                            _Entity = (System.Entity.Repertory.General)_Item.Tag;
                        }
                        else if (_Item.Tag is Client.Interface.INode)
                        {
                            _Entity = (_Item.Tag as Client.Interface.INode).Entity;
                        }

                        if (_Entity != null)
                        {
                            this.Current.Repertory = _Entity.ID;
                            this.Current.RepertoryName = _Entity.Name;

                            this.cboRepertory.Text = _Entity.Name;
                        }
                    }

                    Program.PopupWindowHelper().ClosePopup();
                });

            Program.PopupWindowHelper().ShowPopup(this, _Selector, _Point);
        }

        /// <summary>
        /// Same flow for the item, using the item folder type and Item.General tags, storing into
        /// Item and ItemName.
        /// </summary>
        private void ShowItemSelector()
        {
            var _Selector = new UI.Win.Forms.Popup.Selector(
                typeof(UI.Win.Folders.EntityBasisItem), this.cboItem.Text.Trim(), true);

            // Positions the popup below cboItem, right-aligned to it.
            System.Drawing.Point _Point = this.PointToScreen(new System.Drawing.Point(this.Left, this.Top));
            _Point.Y = this.Top + this.cboItem.Top + this.cboItem.Height;
            _Point.X = this.Left + this.cboItem.Left + this.cboItem.Width - _Selector.Width;

            _Selector.ItemSelected += new UI.Win.Forms.Popup.ItemSelectedHandler(
                (System.Windows.Forms.ListView.SelectedListViewItemCollection selected) =>
                {
                    foreach (System.Windows.Forms.ListViewItem _Item in selected)
                    {
                        System.Entity.General _Entity = null;
                        if (_Item.Tag.GetType() == typeof(System.Entity.Item.General))
                        {
                            _Entity = (System.Entity.Item.General)_Item.Tag;
                        }
                        else if (_Item.Tag is Client.Interface.INode)
                        {
                            _Entity = (_Item.Tag as Client.Interface.INode).Entity;
                        }

                        if (_Entity != null)
                        {
                            this.Current.Item = _Entity.ID;
                            this.Current.ItemName = _Entity.Name;

                            this.cboItem.Text = _Entity.Name;
                        }
                    }

                    // The popup helper is closed here, inside the callback, so it stays open until
                    // a selection is made or it is dismissed some other way.
                    Program.PopupWindowHelper().ClosePopup();
                });

            Program.PopupWindowHelper().ShowPopup(this, _Selector, _Point);
        }
    }
}
