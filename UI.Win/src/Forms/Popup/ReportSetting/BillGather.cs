/*
 * Edits a bill-summary report filter held in a Gather object: a date range, lookups for
 * organization, employee, auditor, company and account, a bill type, a posted flag and five
 * summary check boxes. Assigning Current copies its values into the controls. Form_Load fills the
 * type list and wires handlers that write each later control change straight back into _Current.
 * Clicking a lookup combo opens a Selector popup whose choice sets both the ID and the name. OK
 * raises Apply and leaves the caller to read Current. Handlers use the field rather than the
 * property, so Current must be read or assigned before the user edits anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Entity;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class BillGather : Form
    {
        /// <summary>
        /// Raised only by OK, with the button's sender and arguments. The form does not close
        /// itself, so a subscriber reads Current and decides what happens next.
        /// </summary>
        public event EventHandler Apply;

        /// <summary>
        /// Handlers write to this field directly, while the selector callbacks go through Current,
        /// which creates it on demand.
        /// </summary>
        private System.Entity.Report.Bill.Gather _Current;
        public System.Entity.Report.Bill.Gather Current
        {
            get 
            {
                // Creates an empty Gather on first read, so callers always get an object to fill
                // or pass on.
                if (_Current == null)
                {
                    _Current = new System.Entity.Report.Bill.Gather();
                }
                return _Current;
            }
            set 
            { 
                _Current = value;
                // A null assignment leaves the controls showing whatever they held before.
                if (_Current == null) return;
                dtpBeginDate.Value = _Current.BeginDate;
                dtpEndDate.Value = _Current.EndDate;
                cboOrganization.Text = _Current.OrganizationName;
                cboEmployee.Text = _Current.EmployeeName;
                cboAuditor.Text = _Current.AuditorName;
                cboCompany.Text = _Current.CompanyName;
                cboAccount.Text = _Current.AccountName;
                chkPosting.Checked = _Current.Posting;
                // An empty type clears the selection. cboType_SelectedIndexChanged ignores a null
                // SelectedItem, so this does not overwrite Type or TypeName.
                if (string.IsNullOrEmpty(_Current.Type))
                {
                    cboType.SelectedIndex = -1;
                }
                // The items are the key/value pairs added in Form_Load. If this setter runs before
                // Load, the list is empty and no type is selected. A non-empty Type with no
                // matching key leaves the earlier selection in place.
                foreach (KeyValuePair<string, string> item in cboType.Items)
                {
                    if (item.Key == _Current.Type)
                    {
                        cboType.SelectedItem = item;
                        break;
                    }
                }
                chkOrganization.Checked = _Current.ByOrganization;
                chkEmployee.Checked = _Current.ByEmployee;
                chkAuditor.Checked = _Current.ByAuditor;
                chkCompany.Checked = _Current.ByCompany;
                chkAccount.Checked = _Current.ByAccount;
            }
        }

        /// <summary>
        /// Only builds the controls. Handlers and the type list are set up later in Form_Load.
        /// </summary>
        public BillGather()
        {
            InitializeComponent();
        }
        //loaded
        private void Form_Load(object sender, EventArgs e)
        {
            // Initial
            cboOrganization.DropDownHeight = 1;
            // A drop-down height of 1 on each lookup combo keeps its own list from showing, so the
            // Selector popup opened on MouseClick acts as the picker.
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboCompany.DropDownHeight = 1;
            cboAccount.DropDownHeight = 1;
            // Event
            cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            cboEmployee.MouseClick += new MouseEventHandler(cboEmployee_MouseClick);
            cboAuditor.MouseClick += new MouseEventHandler(cboAuditor_MouseClick);
            cboCompany.MouseClick += new MouseEventHandler(cboCompany_MouseClick);
            cboAccount.MouseClick += new MouseEventHandler(cboAccount_MouseClick);
            // Handlers are attached only at Load. If Current is assigned before the form loads,
            // filling the controls writes nothing back. If it is assigned after, each control
            // update echoes the same value into _Current.
            chkPosting.CheckedChanged += new EventHandler(chkPosting_CheckedChanged);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            dtpBeginDate.ValueChanged += new EventHandler(dtpBeginDate_ValueChanged);
            dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
            // Rebuilds the type list from the shared bill type list on every Load, so repeated
            // loads don't duplicate entries.
            cboType.Items.Clear();
            foreach (KeyValuePair<string, string> item in System.Entity.Transaction.Bill.Type.List)
            {
                cboType.Items.Add(item);
            }
            cboType.DisplayMember = "Value";
            cboType.ValueMember = "Key";
            // Attached after the items are added, so filling the list does not fire it and
            // overwrite Type.
            cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
            chkOrganization.CheckedChanged += new EventHandler(chkOrganization_CheckedChanged);
            chkEmployee.CheckedChanged += new EventHandler(chkEmployee_CheckedChanged);
            chkAuditor.CheckedChanged += new EventHandler(chkAuditor_CheckedChanged);
            chkCompany.CheckedChanged += new EventHandler(chkCompany_CheckedChanged);
            chkAccount.CheckedChanged += new EventHandler(chkAccount_CheckedChanged);
            // 文本为空时，清空原始数据
            cboOrganization.TextChanged +=new EventHandler(cboOrganization_TextChanged);
            cboEmployee.TextChanged +=new EventHandler(cboEmployee_TextChanged);
            cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);
            cboCompany.TextChanged +=new EventHandler(cboCompany_TextChanged);
            cboAccount.TextChanged +=new EventHandler(cboAccount_TextChanged);
        }

        /// <summary>
        /// Only an emptied box clears the stored ID and name. Typing other text changes neither; a
        /// new ID comes only from the selector callback.
        /// </summary>
        void cboAccount_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboAccount.Text))
            {
                _Current.Account = string.Empty;
                _Current.AccountName = string.Empty;
            }
        }

        /// <summary>
        /// Same rule as the account box, for the company ID and name.
        /// </summary>
        void cboCompany_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboCompany.Text))
            {
                _Current.Company = string.Empty;
                _Current.CompanyName = string.Empty;
            }
        }

        /// <summary>
        /// Same rule, for the auditor ID and name.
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
        /// Same rule, for the employee ID and name.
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
        /// Same rule, for the organization ID and name.
        /// </summary>
        void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }
        /// <summary>
        /// Each summary check box mirrors its state into the matching By flag on _Current. The next
        /// four handlers do the same for their own dimension.
        /// </summary>
        void chkAccount_CheckedChanged(object sender, EventArgs e)
        {
            _Current.ByAccount = chkAccount.Checked;
        }

        void chkCompany_CheckedChanged(object sender, EventArgs e)
        {
            _Current.ByCompany = chkCompany.Checked;
        }

        void chkAuditor_CheckedChanged(object sender, EventArgs e)
        {
            _Current.ByAuditor = chkAuditor.Checked;
        }

        void chkEmployee_CheckedChanged(object sender, EventArgs e)
        {
            _Current.ByEmployee = chkEmployee.Checked;
        }

        void chkOrganization_CheckedChanged(object sender, EventArgs e)
        {
            _Current.ByOrganization = chkOrganization.Checked;
        }

        /// <summary>
        /// A cleared selection returns early, so the previous Type and TypeName are kept. Otherwise
        /// the key becomes Type and the display text becomes TypeName.
        /// </summary>
        void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboType.SelectedItem == null) return;
            _Current.Type = ((KeyValuePair<string, string>)cboType.SelectedItem).Key;
            _Current.TypeName = ((KeyValuePair<string, string>)cboType.SelectedItem).Value;
        }

        /// <summary>
        /// Copies the picker's full DateTime value, including its time of day, with no comparison
        /// against BeginDate.
        /// </summary>
        void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            _Current.EndDate = dtpEndDate.Value;
        }

        /// <summary>
        /// Same copy for the start of the range, with no comparison against EndDate.
        /// </summary>
        void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            _Current.BeginDate = dtpBeginDate.Value;
        }

        void chkPosting_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the posted flag, which the designer checks by default.
            _Current.Posting = chkPosting.Checked;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With no subscriber, OK does nothing and the form stays open.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (this.Apply != null)
            {
                Apply(sender, e);
            }
        }

        /// <summary>
        /// A click anywhere on the combo opens the selector, seeded with the trimmed current text.
        /// </summary>
        void cboAccount_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAccountSelector();
        }

        void cboCompany_MouseClick(object sender, MouseEventArgs e)
        {
            ShowCompanySelector();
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

        private void ShowOrganizationSelector()
        {
            // The folder type passed in sets what the selector lists, and the combo's trimmed text
            // is passed along with it.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            // Both X and Y are reassigned below, so the point comes from the form's position plus
            // control offsets. Example: form at (100,200), combo at Left 82, Top 145, Width 168,
            // Height 20, selector width 300 gives Y = 200+145+20 = 365 and X = 100+82+168-300 =
            // 50. The popup's right edge then lines up with the combo's right edge, just below it.
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            point.X = this.Left + cboOrganization.Left + cboOrganization.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((ListView.SelectedListViewItemCollection selected) =>
            {
                // Each usable item overwrites the previous one, so with several selected the last
                // one wins.
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General e = null;
                    // Accepts a tag of exactly the organization type, or any INode whose Entity is
                    // used. Any other tag is skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        e = (System.Entity.Organization.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        e = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (e != null)
                    {
                        Current.Organization = e.ID;
                        Current.OrganizationName = e.Name;
                        // Setting Text fires TextChanged, but the name is not empty there, so the
                        // ID just stored is kept.
                        cboOrganization.Text = e.Name;
                    }
                }
                //增加取消selector选择wpf卡死问题
                Program.PopupWindowHelper().ClosePopup();
            });
            // The popup is shown through the shared helper, anchored at the computed screen point.
            // The callback closes it after processing, even when no item was usable.
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowEmployeeSelector()
        {
            // Same flow as the organization selector, for employees. It accepts Employee.General
            // tags or INode entities and fills Employee and EmployeeName.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), cboEmployee.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            point.X = this.Left + cboEmployee.Left + cboEmployee.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        e = (System.Entity.Employee.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        e = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (e != null)
                    {
                        Current.Employee = e.ID;
                        Current.EmployeeName = e.Name;
                        cboEmployee.Text = e.Name;
                    }
                }
                //增加取消selector选择wpf卡死问题
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowAuditorSelector()
        {
            // Auditors are chosen from the user folder. Matching tags are User.General or INode,
            // and they fill Auditor and AuditorName.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisUser), cboAuditor.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            point.X = this.Left + cboAuditor.Left + cboAuditor.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                    {
                        e = (System.Entity.User.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        e = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (e != null)
                    {
                        Current.Auditor = e.ID;
                        Current.AuditorName = e.Name;
                        cboAuditor.Text = e.Name;
                    }
                }
                //增加取消selector选择wpf卡死问题
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
        private void ShowCompanySelector()
        {
            // Company lookup follows the same pattern. It accepts Company.General tags or INode
            // entities and positions the popup under cboCompany.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisCompany), cboCompany.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboCompany.Top + cboCompany.Height;
            point.X = this.Left + cboCompany.Left + cboCompany.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Company.General))
                    {
                        e = (System.Entity.Company.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        e = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (e != null)
                    {
                        Current.Company = e.ID;
                        Current.CompanyName = e.Name;
                        cboCompany.Text = e.Name;
                    }
                }
                //增加取消selector选择wpf卡死问题
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }

        private void ShowAccountSelector()
        {
            // Account lookup uses the chart-of-account Account.General type or an INode entity,
            // and fills Account and AccountName.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisAccount), cboAccount.Text.Trim(), true);
            Point point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + cboAccount.Top + cboAccount.Height;
            point.X = this.Left + cboAccount.Left + cboAccount.Width - selector.Width;
            selector.ItemSelected += new ItemSelectedHandler((ListView.SelectedListViewItemCollection selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General e = null;
                    if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.Account.General))
                    {
                        e = (System.Entity.ChartOfAccount.Account.General)item.Tag;
                    }
                    else if (item.Tag is Client.Interface.INode)
                    {
                        e = (item.Tag as Client.Interface.INode).Entity;
                    }
                    if (e != null)
                    {
                        // Sets the ID and name through Current before updating the text, so the
                        // TextChanged handler sees a non-empty value and keeps them.
                        Current.Account = e.ID;
                        Current.AccountName = e.Name;
                        cboAccount.Text = e.Name;
                    }
                }
                //增加取消selector选择wpf卡死问题
                Program.PopupWindowHelper().ClosePopup();
            });
            Program.PopupWindowHelper().ShowPopup(this, selector, point);
        }
    }
}
