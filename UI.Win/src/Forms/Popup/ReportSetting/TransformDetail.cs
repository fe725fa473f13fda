/*
 * Edits one transform report filter held in a Detail: a date range, five lookup fields, a batch
 * number and a posting flag. Assigning Current copies the Detail into the controls; the handlers
 * attached in Form_Load then write user changes back into the same Detail. The five lookup combo
 * boxes never show their own list: a click opens a Selector popup, and the chosen entity's ID and
 * name are stored in Current and shown in the box. Clearing a lookup box blanks both its ID and
 * name, the batch number is free text, OK raises Apply without closing the form, and Cancel closes
 * it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Entity.Report.Transform;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class TransformDetail : Form
    {
        /// <summary>
        /// Raised by the OK button with the button's own sender and event args; the form does not
        /// close or check anything before raising it.
        /// </summary>
        public event EventHandler Apply;
        /// <summary>
        /// Stays null until the Current getter or setter runs.
        /// </summary>
        private Detail _Current = null;
        /// <summary>
        /// The name change handlers write through _Current, not this getter. So Current must be read or
        /// set before the user edits a name field.
        /// </summary>
        public Detail Current
        {
            // Creates an empty Detail on first read, so the getter never returns null and every
            // later read returns that same instance until the setter replaces it.
            get
            {
                if (_Current == null) { _Current = new Detail(); }
                return _Current;
            }
            set
            {
                // Assigning null clears the backing field but leaves the controls as they were;
                // the next read then creates a fresh Detail.
                _Current = value;
                if (_Current == null) { return; }
                // DateTimePicker.Value throws when the date lies outside the picker's MinDate to
                // MaxDate range, so both Detail dates must fall within it.
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                // If Form_Load has already run, each assignment below fires its change handler: an
                // empty name that changes a box's text also blanks the matching ID, and the batch
                // number is stored back trimmed.
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboRepertory.Text = _Current.RepertoryName;
                this.cboItem.Text = _Current.ItemName;
                this.cboPN.Text = _Current.PN;
                this.chkPosting.Checked = _Current.Posting;
            }
        }
        public TransformDetail()
        {
            InitializeComponent();
        }

        private void Form_Load(Object sender, EventArgs e)
        {
            // A one-pixel drop-down keeps the list from showing, so a click brings up only the
            // selector popup; cboPN is left out and stays an ordinary text box.
            this.cboOrganization.DropDownHeight = 1; this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1; this.cboRepertory.DropDownHeight = 1;
            this.cboItem.DropDownHeight = 1; 
            // Handlers are attached here and not in the constructor, so a Detail assigned before
            // the form loads fills the controls without any handler writing back into it.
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

        private void cboItem_TextChanged(Object sender, EventArgs e)
        {
            // Only an empty box changes Current; typing a non-empty name leaves the stored ID and
            // name as they were, so a name gets an ID only through the selector.
            if (String.IsNullOrEmpty(this.cboItem.Text))
            {
                this._Current.Item = String.Empty; this._Current.ItemName = String.Empty;
            }
        }

        private void cboRepertory_TextChanged(Object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.cboRepertory.Text))
            {
                this._Current.Repertory = String.Empty; this._Current.RepertoryName = String.Empty;
            }
        }

        private void cboAuditor_TextChanged(Object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.cboAuditor.Text))
            {
                this._Current.Auditor = String.Empty; this._Current.AuditorName = String.Empty;
            }
        }

        private void cboEmployee_TextChanged(Object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this._Current.Employee = String.Empty; this._Current.EmployeeName = String.Empty;
            }
        }

        private void cboOrganization_TextChanged(Object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this._Current.Organization = String.Empty; this._Current.OrganizationName = String.Empty;
            }
        }

        private void cboPN_TextChanged(Object sender, EventArgs e)
        {
            // The stored value is trimmed but the box keeps the user's text: " A12 " is shown as
            // typed and saved as "A12".
            this.Current.PN = this.cboPN.Text.Trim();
        }

        private void dtpEndDate_ValueChanged(Object sender, EventArgs e)
        {
            // Each date is stored as soon as it changes; nothing here keeps the begin date at or
            // before the end date.
            this.Current.EndDate = this.dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(Object sender, EventArgs e)
        {
            this.Current.BeginDate = this.dtpBeginDate.Value;
        }

        private void chkPosting_CheckedChanged(Object sender, EventArgs e)
        {
            // The designer starts the box checked, so a form whose Current is never assigned shows
            // Posting as checked even though the new Detail may hold another value.
            this.Current.Posting = this.chkPosting.Checked;
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            // Closes without raising Apply, so edits already written into Current stay in that
            // Detail.
            this.Close();
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            // Leaves reading Current and closing the form to the Apply subscriber.
            if (Apply != null) { Apply(sender, e); }
        }

        private void cboItem_MouseClick(Object sender, MouseEventArgs e)
        {
            // Any click in the box, text area included, opens the selector, because the drop-down
            // list is suppressed.
            ShowItemSelector();
        }

        private void cboRepertory_MouseClick(Object sender, MouseEventArgs e)
        {
            ShowRepertorySelector();
        }

        private void cboAuditor_MouseClick(Object sender, MouseEventArgs e)
        {
            ShowAuditorSelector();
        }

        private void cboEmployee_MouseClick(Object sender, MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }

        private void cboOrganization_MouseClick(Object sender, MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }
        
        private void ShowOrganizationSelector()
        {
            // Opens an organization selector seeded with the box's trimmed text, places it under
            // the box with its right edge on the box's right edge, and on selection copies the
            // entity's ID and name into Current.
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            // Both coordinates of the PointToScreen result are overwritten below, so only the
            // form's Left and Top plus the box's offsets decide the position.
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            // Example: form Left 100, box Left 90 and Width 197, selector width 150 gives X = 100
            // + 90 + 197 - 150 = 237; with form Top 200, box Top 148 and Height 20, Y = 368.
            location.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - sel.Width;
            sel.ItemSelected += new ItemSelectedHandler((selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General en = null;
                    // The tag must be exactly this type, not a subclass; otherwise an INode tag
                    // supplies its Entity, and any other tag is skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    { en = (System.Entity.Organization.General)item.Tag; }
                    else if (item.Tag is Client.Interface.INode)
                    { en = ((Client.Interface.INode)item.Tag).Entity; }
                    if (en != null)
                    {
                        // With several selected items each overwrites the last, so the final
                        // resolvable one wins; Current is written before the text, so a non-empty
                        // name passes through the TextChanged handler without clearing anything.
                        this.Current.Organization = en.ID; this.Current.OrganizationName = en.Name;
                        this.cboOrganization.Text = en.Name;
                    }
                }
                // The popup closes even when no selected item resolved to an entity, leaving
                // Current unchanged.
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, sel, location);
        }

        private void ShowEmployeeSelector()
        {
            // Same flow as the organization selector, over employees, accepting Employee.General
            // tags or INode entities.
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
            location.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - sel.Width;
            sel.ItemSelected += new ItemSelectedHandler((selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General en = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    { en = (System.Entity.Employee.General)item.Tag; }
                    else if (item.Tag is Client.Interface.INode)
                    { en = ((Client.Interface.INode)item.Tag).Entity; }
                    if (en != null)
                    {
                        this.Current.Employee = en.ID; this.Current.EmployeeName = en.Name;
                        this.cboEmployee.Text = en.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, sel, location);
        }

        private void ShowAuditorSelector()
        {
            // Same flow, but the auditor is picked from users, so the tag type checked is
            // User.General.
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisUser), this.cboAuditor.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
            location.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - sel.Width;
            sel.ItemSelected += new ItemSelectedHandler((selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General en = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                    { en = (System.Entity.User.General)item.Tag; }
                    else if (item.Tag is Client.Interface.INode)
                    { en = ((Client.Interface.INode)item.Tag).Entity; }
                    if (en != null)
                    {
                        this.Current.Auditor = en.ID; this.Current.AuditorName = en.Name;
                        this.cboAuditor.Text = en.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, sel, location);
        }

        private void ShowRepertorySelector()
        {
            // Same flow over warehouses; the result is stored in the Repertory and RepertoryName
            // fields.
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisWarehouse), this.cboRepertory.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + this.cboRepertory.Top + this.cboRepertory.Height;
            location.X = this.Left + this.cboRepertory.Left + this.cboRepertory.Width - sel.Width;
            sel.ItemSelected += new ItemSelectedHandler((selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General en = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                    { en = (System.Entity.Repertory.General)item.Tag; }
                    else if (item.Tag is Client.Interface.INode)
                    { en = ((Client.Interface.INode)item.Tag).Entity; }
                    if (en != null)
                    {
                        this.Current.Repertory = en.ID; this.Current.RepertoryName = en.Name;
                        this.cboRepertory.Text = en.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, sel, location);
        }

        private void ShowItemSelector()
        {
            // Same flow over items, storing Item and ItemName; the batch number box is not cleared
            // when the item changes.
            Selector sel = new Selector(typeof(UI.Win.Folders.EntityBasisItem), this.cboItem.Text.Trim(), true);
            Point location = this.PointToScreen(new Point(this.Left, this.Top));
            location.Y = this.Top + this.cboItem.Top + this.cboItem.Height;
            location.X = this.Left + this.cboItem.Left + this.cboItem.Width - sel.Width;
            sel.ItemSelected += new ItemSelectedHandler((selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General en = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                    { en = (System.Entity.Item.General)item.Tag; }
                    else if (item.Tag is Client.Interface.INode)
                    { en = ((Client.Interface.INode)item.Tag).Entity; }
                    if (en != null)
                    {
                        this.Current.Item = en.ID; this.Current.ItemName = en.Name;
                        this.cboItem.Text = en.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, sel, location);
        }
    }
}
