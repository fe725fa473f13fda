/*
 * Turns the form's controls into edits of the report settings held in Current. Form_Load attaches
 * the handlers below. The date pickers copy their value straight into the settings, and clearing a
 * box's text wipes the stored ID and name. Clicking a box opens a Selector popup under it; for
 * organization, employee and auditor a pick writes the ID, the name and the box text together,
 * while the account box gets text only. OK only raises Apply, and Cancel closes the form without
 * raising it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Entities = System.Entity;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class BalanceSheet
    {
        /// <summary>
        /// Handlers are attached here rather than in the designer, so assigning Current before the
        /// form loads fills the controls without any of these handlers running.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down height leaves the native list no visible room, so clicking a
            // box in effect only opens the Selector popup wired below.
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboChartOfAccount.DropDownHeight = 1;

            this.cboOrganization.MouseClick += new System.Windows.Forms.MouseEventHandler(cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new System.Windows.Forms.MouseEventHandler(cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new System.Windows.Forms.MouseEventHandler(cboAuditor_MouseClick);
            this.cboChartOfAccount.MouseClick += new System.Windows.Forms.MouseEventHandler(cboAccount_MouseClick);

            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);

            // The account box gets no TextChanged handler; its text is the only place this form
            // keeps the chosen account.
            this.cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);
        }

        void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            // Only an empty box clears the stored ID and name; typed non-empty text leaves them
            // untouched, so the ID changes only through the selector.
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

        /// <summary>
        /// Once the form has loaded, each change is copied straight into the settings, without
        /// waiting for OK.
        /// </summary>
        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            this._Current.EndDate = this.dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            this._Current.BeginDate = this.dtpBeginDate.Value;
        }

        /// <summary>
        /// Closes without raising Apply, but any edits the handlers above already wrote into
        /// Current stay in that object.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Raises Apply with the OK button as sender; the form stays open after the event returns.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply != null) Apply(sender, e);
        }

        private void cboAccount_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAccountSelector();
        }

        private void cboAuditor_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAuditorSelector();
        }

        private void cboEmployee_MouseClick(object sender, MouseEventArgs e)
        {
            ShowEmployeeSelector();
        }

        private void cboOrganization_MouseClick(object sender, MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }

        /// <summary>
        /// Opens a Selector over chart-of-account items, seeded with the box's trimmed text; a pick
        /// updates only the box text, not Current.
        /// </summary>
        private void ShowAccountSelector()
        {
            Selector selector = new Selector(
                typeof(EntityBasisItem), this.cboChartOfAccount.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            // Y is the form's top plus the box's bottom, which puts the popup just under the box,
            // and X lines up the popup's right edge with the box's right edge. With the form at
            // Left 500 and Top 300, the box at Left 87, Top 255, Width 182 and Height 20, and a
            // selector 250 wide, this gives Y = 300 + 255 + 20 = 575 and X = 500 + 87 + 182 - 250
            // = 519.
            point.Y = this.Top + this.cboChartOfAccount.Top + this.cboChartOfAccount.Height;
            point.X = this.Left + this.cboChartOfAccount.Left + this.cboChartOfAccount.Width - selector.Width;
            // Runs on a confirmed pick; when several items are selected, each match overwrites the
            // box text, so the last match wins.
            selector.ItemSelected += (selected) =>
                {
                    foreach (ListViewItem item in selected)
                    {
                        Entities.General entity = null;
                        // The exact-type test matches only a ChartOfAccount.General itself; any
                        // other Tag counts only if it is an INode, whose Entity is used. Items
                        // that match neither are skipped.
                        if (item.Tag.GetType() == typeof(Entities.ChartOfAccount.General))
                        {
                            entity = (Entities.ChartOfAccount.General)item.Tag;
                        }
                        else if (item.Tag is Client.Interface.INode)
                        {
                            entity = (item.Tag as Client.Interface.INode).Entity;
                        }
                        if (entity != null)
                        {
                            this.cboChartOfAccount.Text = entity.Name;
                        }
                    }
                    // The popup closes after the loop even when no item matched.
                    Program.PopupWindowHelper().ClosePopup();
                };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same flow as the account selector but over users, and a match also stores the user's ID
        /// and name as the auditor in Current.
        /// </summary>
        private void ShowAuditorSelector()
        {
            Selector selector = new Selector(
                typeof(EntityBasisUser), this.cboAuditor.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboAuditor.Top + this.cboAuditor.Height;
            point.X = this.Left + this.cboAuditor.Left + this.cboAuditor.Width - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    Entities.General entity = null;
                    if (item.Tag.GetType() == typeof(Entities.User.General))
                    {
                        entity = (Entities.User.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        entity = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (entity != null)
                    {
                        // Writes go through Current, which creates a blank settings object if none
                        // was assigned. Setting the box text afterwards fires TextChanged, but
                        // that clears nothing as long as the name is non-empty.
                        this.Current.Auditor = entity.ID;
                        this.Current.AuditorName = entity.Name;
                        this.cboAuditor.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same flow over employees; a match stores the employee's ID and name in Current and shows
        /// the name in the box.
        /// </summary>
        private void ShowEmployeeSelector()
        {
            Selector selector = new Selector(
                typeof(EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboEmployee.Top + this.cboEmployee.Height;
            point.X = this.Left + this.cboEmployee.Left + this.cboEmployee.Width - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    Entities.General entity = null;
                    if (item.Tag.GetType() == typeof(Entities.Employee.General))
                    {
                        entity = (Entities.Employee.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        entity = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (entity != null)
                    {
                        this.Current.Employee = entity.ID;
                        this.Current.EmployeeName = entity.Name;
                        this.cboEmployee.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        /// <summary>
        /// Same flow over organizations; with this box at Top 165, the position example above gives
        /// Y = 300 + 165 + 20 = 485.
        /// </summary>
        private void ShowOrganizationSelector()
        {
            Selector selector = new Selector(
                typeof(EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            point.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - selector.Width;
            selector.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    Entities.General entity = null;
                    if (item.Tag.GetType() == typeof(Entities.Organization.General))
                    {
                        entity = (Entities.Organization.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        entity = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (entity != null)
                    {
                        this.Current.Organization = entity.ID;
                        this.Current.OrganizationName = entity.Name;
                        this.cboOrganization.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
    }
}
