/*
 * Lets the user edit the filter settings of a bill detail report and hands them to a listener. The
 * Current entity is the shared state: its setter copies an entity into the date pickers, lookup
 * combos, posting check box and bill type list, and handlers wired in Form_Load write each later
 * control change back into it. The five lookup combos don't drop down; a click opens a Selector
 * popup under the combo, and the chosen entity's ID and name are stored. Clearing a combo's text
 * clears both its ID and name. OK raises Apply without closing the form, so a subscriber reads
 * Current; Cancel closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Client.Interface;
using UI.Win.Forms.Popup;
using UI.Win.Folders;

namespace UI.Win.Forms.Popup.ReportSetting
{
    /// <summary>账单明细报表设置界面</summary>
    public partial class BillDetail : Form
    {
        /// <summary>
        /// Only builds the designer controls; every event handler is attached later in Form_Load,
        /// so control changes made before the form loads are not copied into Current.
        /// </summary>
        public BillDetail()
        {
            InitializeComponent();
        }
        
        #region 字段
        /// <summary>设置报表实体</summary>
        private System.Entity.Report.Bill.Detail _Current;

        #endregion

        #region 属性

        /// <summary>设置报表实体</summary>
        public System.Entity.Report.Bill.Detail Current
        {
            // Lazily creates an empty entity, so the handlers can write into Current even when no
            // entity was ever assigned, and reading Current never returns null.
            get { return _Current ?? (_Current = new System.Entity.Report.Bill.Detail()); }
            set
            {
                // The entity is a reference type, so after this assignment the handlers below edit
                // the caller's object directly.
                _Current = value;
		        // A null assignment leaves the controls showing their previous values; the next
		        // read of Current then creates a fresh empty entity.
		        if(_Current == null)
		        {
		            return;
		        }
                // DateTimePicker throws ArgumentOutOfRangeException for a value outside its
                // MinDate to MaxDate range, so both dates must hold real dates. After load, each
                // assignment also fires the ValueChanged handler, which writes the same value
                // back.
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                // Only display names go into the combos; the IDs stay in the entity. After load,
                // changing a combo to empty text fires TextChanged, which also clears the matching
                // ID, e.g. an empty OrganizationName blanks Organization too.
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.chkPosting.Checked = _Current.Posting;
                this.cboCompany.Text = _Current.CompanyName;
                this.cboAccount.Text = _Current.AccountName;
                // An empty type deselects the list; cboType_SelectedIndexChanged then sees a null
                // item and leaves Current.Type as it is. The loop below still runs and selects
                // only an item whose key equals Type.
                if (string.IsNullOrEmpty(_Current.Type))
                {
                    this.cboType.SelectedIndex = -1;
                }
                // Matches by key because the list holds KeyValuePair items added in Form_Load;
                // before load the list is empty, so no type gets selected. A non-empty key not
                // found in the list leaves the previous selection in place.
                foreach (KeyValuePair<string, string> item in this.cboType.Items)
                {
                    if (item.Key == _Current.Type)
                    {
                        this.cboType.SelectedItem = item;
                        break;
                    }
                }
            }
        }
        #endregion 属性

        #region 方法

        /// <summary>
        /// Raised when OK is clicked, with the button as sender; the form does nothing else with
        /// the settings, so a subscriber must read Current.
        /// </summary>
        public event EventHandler Apply;

        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down height keeps the native list from showing anything, so a click
            // on these combos serves to open the selector popup wired below.
            this.cboOrganization.DropDownHeight = 1;
            this.cboEmployee.DropDownHeight = 1;
            this.cboAuditor.DropDownHeight = 1;
            this.cboCompany.DropDownHeight = 1;
            this.cboAccount.DropDownHeight = 1;
            this.cboOrganization.MouseClick += cboOrganization_MouseClick;
            this.cboEmployee.MouseClick += cboEmployee_MouseClick;
            this.cboAuditor.MouseClick += cboAuditor_MouseClick;
            this.cboCompany.MouseClick += cboCompany_MouseClick;
            this.cboAccount.MouseClick += cboAccount_MouseClick;
            this.chkPosting.CheckedChanged += chkPosting_CheckedChanged;
            this.btnOK.Click += btnOK_Click;
            this.btnCancel.Click += btnCancel_Click;
            this.dtpBeginDate.ValueChanged += dtpBeginDate_ValueChanged;
            this.dtpEndDate.ValueChanged += dtpEndDate_ValueChanged;
            //填充账单类型
            this.cboType.Items.Clear();
            // The items are the KeyValuePair entries of the bill type list, shown by Value and
            // matched by Key; the Current setter and cboType_SelectedIndexChanged both cast them
            // to KeyValuePair<string, string>, so any other item type would throw.
            foreach (var item in System.Entity.Transaction.Bill.Type.List)
            {
                this.cboType.Items.Add(item);
            }
            this.cboType.DisplayMember = "Value";
            this.cboType.ValueMember = "Key";
            // Hooked only after the list is filled, so loading the items never writes a type into
            // Current.
            this.cboType.SelectedIndexChanged += new EventHandler(cboType_SelectedIndexChanged);
            // These handlers act only on clearing; typed text that isn't empty changes neither the
            // ID nor the name, which only the selector popups set.
            this.cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new EventHandler(cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new EventHandler(cboAuditor_TextChanged);
            this.cboCompany.TextChanged += new EventHandler(cboCompany_TextChanged);
            this.cboAccount.TextChanged += new EventHandler(cboAccount_TextChanged);
        }

        /// <summary>
        /// Clearing the account text drops both the stored ID and name, so Current no longer holds
        /// an account; the four handlers below follow the same rule for their fields.
        /// </summary>
        private void cboAccount_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboAccount.Text))
            {
                this.Current.Account = string.Empty;
                this.Current.AccountName = string.Empty;
            }
        }

        private void cboCompany_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboCompany.Text))
            {
                this.Current.Company = string.Empty;
                this.Current.CompanyName = string.Empty;
            }
        }

        private void cboAuditor_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboAuditor.Text))
            {
                this.Current.Auditor = string.Empty;
                this.Current.AuditorName = string.Empty;
            }
        }

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this.Current.Employee = string.Empty;
                this.Current.EmployeeName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this.Current.Organization = string.Empty;
                this.Current.OrganizationName = string.Empty;
            }
        }

        /// <summary>
        /// SelectedItem is null after SelectedIndex is set to -1, e.g. by the Current setter for an
        /// empty type; returning then keeps the previous Type and TypeName.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboType.SelectedItem == null)
                return;
            this.Current.Type = ((KeyValuePair<string, string>)this.cboType.SelectedItem).Key;
            this.Current.TypeName = ((KeyValuePair<string, string>)this.cboType.SelectedItem).Value;
        }

        /// <summary>
        /// Each picker change is copied at once, so after load Current matches what the pickers
        /// show.
        /// </summary>
        void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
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
            this.Close();
        }

        /// <summary>
        /// Without subscribers the click does nothing; the form stays open either way, so closing
        /// is left to the subscriber.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            if (this.Apply == null)
                return;

            this.Apply(sender, e);
        }

        private void cboAccount_MouseClick(object sender, MouseEventArgs e)
        {
            ShowAccountSelector();
        }

        private void cboCompany_MouseClick(object sender, MouseEventArgs e)
        {
            ShowCompanySelector();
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

        /// <summary>显示部门选择弹出窗体</summary>
        void ShowOrganizationSelector()
        {
            // The current combo text, trimmed, goes to the Selector together with the organization
            // entity type.
            var pop = new Selector(typeof(EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            Point pointToShow = this.PointToScreen(new Point(this.Left, this.Top));
            // Places the popup just under the combo, its right edge lined up with the combo's
            // right edge: with form Left 100, Top 50 and the combo at 91,142 sized 197x20, a
            // 300-wide popup gets X = 100 + 91 + 197 - 300 = 88 and Y = 50 + 142 + 20 = 212.
            pointToShow.Y = Top + cboOrganization.Top + cboOrganization.Height;
            pointToShow.X = Left + cboOrganization.Left + cboOrganization.Width - pop.Width;
            // Runs when the user picks. Every selected item is examined and each usable one
            // overwrites the ID and name, so with several picks the last usable one wins. A Tag
            // counts if its type is exactly System.Entity.Organization.General or if it is an
            // INode, whose Entity is used; other tags are skipped. A Tag must not be null, since
            // GetType is called on it.
            pop.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        entity = (System.Entity.Organization.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if (entity != null)
                    {
                        // ID and name are stored before the text is set; a non-empty name then
                        // fires TextChanged without clearing them.
                        Current.Organization = entity.ID;
                        Current.OrganizationName = entity.Name;
                        this.cboOrganization.Text = entity.Name;
                    }
                }
                // The popup closes after the loop even when no item yielded an entity, leaving
                // Current unchanged.
                Program.PopupWindowHelper().ClosePopup();
            };
            // Opens the popup at the computed point through the shared helper; the handler above
            // runs later, once the user chooses.
            Program.PopupWindowHelper().ShowPopup(this, pop, pointToShow);
        }

        /// <summary>显示职员选择弹出窗体</summary>
        void ShowEmployeeSelector()
        {
            // Same flow as ShowOrganizationSelector, but the Tag type checked is
            // System.Entity.Employee.General and the results go to the Employee fields.
            var pop = new Selector(typeof(EntityBasisEmployee), this.cboEmployee.Text.Trim(), true);
            Point pointToShow = this.PointToScreen(new Point(this.Left, this.Top));
            pointToShow.Y = Top + cboEmployee.Top + cboEmployee.Height;
            pointToShow.X = Left + cboEmployee.Left + cboEmployee.Width - pop.Width;
            pop.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Employee.General))
                    {
                        entity = (System.Entity.Employee.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if (entity != null)
                    {
                        Current.Employee = entity.ID;
                        Current.EmployeeName = entity.Name;
                        this.cboEmployee.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, pop, pointToShow);
        }

        /// <summary>显示审核人选择弹出窗体</summary>
        void ShowAuditorSelector()
        {
            // Same flow again for the auditor; auditors are picked from users, so the Tag type
            // checked is System.Entity.User.General.
            var pop = new Selector(typeof(EntityBasisUser), this.cboAuditor.Text.Trim(), true);
            Point pointToShow = this.PointToScreen(new Point(this.Left, this.Top));
            pointToShow.Y = Top + cboAuditor.Top + cboAuditor.Height;
            pointToShow.X = Left + cboAuditor.Left + cboAuditor.Width - pop.Width;
            pop.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.User.General))
                    {
                        entity = (System.Entity.User.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if (entity != null)
                    {
                        Current.Auditor = entity.ID;
                        Current.AuditorName = entity.Name;
                        this.cboAuditor.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, pop, pointToShow);
        }

        /// <summary>显示往来单位选择弹出窗体</summary>
        void ShowCompanySelector()
        {
            // Same flow for the company fields, matching System.Entity.Company.General tags.
            var pop = new Selector(typeof(EntityBasisCompany), this.cboCompany.Text.Trim(), true);
            Point pointToShow = this.PointToScreen(new Point(this.Left, this.Top));
            pointToShow.Y = Top + cboCompany.Top + cboCompany.Height;
            pointToShow.X = Left + cboCompany.Left + cboCompany.Width - pop.Width;
            pop.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    if (item.Tag.GetType() == typeof(System.Entity.Company.General))
                    {
                        entity = (System.Entity.Company.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if (entity != null)
                    {
                        Current.Company = entity.ID;
                        Current.CompanyName = entity.Name;
                        this.cboCompany.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, pop, pointToShow);
        }

        /// <summary>显示账户选择弹出窗体</summary>
        void ShowAccountSelector()
        {
            var pop = new Selector(typeof(EntityBasisAccount), this.cboAccount.Text.Trim(), true);
            Point pointToShow = this.PointToScreen(new Point(this.Left, this.Top));
            pointToShow.Y = Top + cboAccount.Top + cboAccount.Height;
            pointToShow.X = Left + cboAccount.Left + cboAccount.Width - pop.Width;
            pop.ItemSelected += (selected) =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General entity = null;
                    // As in the other selectors the type must match exactly, so a subclass of the
                    // account type is taken only when wrapped in an INode.
                    if (item.Tag.GetType() == typeof(System.Entity.ChartOfAccount.Account.General))
                    {
                        entity = (System.Entity.ChartOfAccount.Account.General)item.Tag;
                    }
                    else if (item.Tag is INode)
                    {
                        entity = (item.Tag as INode).Entity;
                    }
                    if (entity != null)
                    {
                        Current.Account = entity.ID;
                        Current.AccountName = entity.Name;
                        this.cboAccount.Text = entity.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, pop, pointToShow);
        }

        #endregion
    }
}
