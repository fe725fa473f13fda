/*
 * Edits a report transform Gather object in a borderless popup form: a date range, organization,
 * employee, auditor, repertory, item and PN filters, a Posting flag and five By… flags. The
 * Current setter copies a Gather into the controls. Once the form has loaded, control events write
 * each change straight back into that same object, so Current always holds the latest edits. Five
 * combo boxes open a Selector popup when clicked, and the chosen entity's ID and name go into
 * Current. OK raises Apply so the caller can read Current, while Cancel only closes the form.
 */
using System;
using System.Drawing;
using System.ServiceModel;
using System.Windows.Forms;
using System.Entity;
using System.Core;
using Client.Helpers;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class TransformGather : Form
    {
        /// <summary>
        /// Backing store for Current: the getter creates it on first read, and the setter may leave
        /// it null.
        /// </summary>
        private System.Entity.Report.Transform.Gather _Current;

        public System.Entity.Report.Transform.Gather Current
        {
            get
            {
                // Because of this lazy creation, the check box, date and PN handlers, which go
                // through Current, always have an object to write into.
                if (_Current == null) _Current = new System.Entity.Report.Transform.Gather();
                return _Current;
            }
            set
            {
                // Assigning null stores null and leaves the controls showing their old values; the
                // next read of Current then creates a fresh default Gather that the controls do
                // not reflect.
                _Current = value;
                if (_Current == null) return;
                // After Load, each assignment below fires its handler, which writes the value back
                // into this same object. cboPN's handler stores trimmed text, and an empty name
                // replacing non-empty box text also blanks the matching ID. Before Load no handler
                // is attached, so nothing is written back.
                this.dtpBeginDate.Value = _Current.BeginDate;
                this.dtpEndDate.Value = _Current.EndDate;
                this.cboOrganization.Text = _Current.OrganizationName;
                this.cboEmployee.Text = _Current.EmployeeName;
                this.cboAuditor.Text = _Current.AuditorName;
                this.cboRepertory.Text = _Current.RepertoryName;
                this.cboItem.Text = _Current.ItemName;
                this.cboPN.Text = _Current.PN;
                this.chkPosting.Checked = _Current.Posting;
                this.chkOrganization.Checked = _Current.ByOrganization;
                this.chkEmployee.Checked = _Current.ByEmployee;
                this.chkAuditor.Checked = _Current.ByAuditor;
                this.chkRepertory.Checked = _Current.ByRepertory;
                this.chkItem.Checked = _Current.ByItem;
            }
        }

        /// <summary>
        /// Raised only by the OK button, with the button as sender; the form does not close itself
        /// on OK.
        /// </summary>
        public event System.EventHandler Apply;

        public TransformGather()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All event handlers are attached here rather than in InitializeComponent, so values set
        /// into controls before the form loads do not write back into Current.
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            // A one-pixel drop-down hides the native list, so a click on these boxes shows the
            // selector popup wired below instead. cboPN keeps its normal drop-down and has no
            // selector.
            cboOrganization.DropDownHeight = 1;
            cboEmployee.DropDownHeight = 1;
            cboAuditor.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            this.cboOrganization.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboOrganization_MouseClick);
            this.cboEmployee.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboEmployee_MouseClick);
            this.cboAuditor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboAuditor_MouseClick);
            this.cboRepertory.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboRepertory_MouseClick);
            this.cboItem.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboItem_MouseClick);
            this.chkPosting.CheckedChanged += new System.EventHandler(this.chkPosting_CheckedChanged);            
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.dtpBeginDate.ValueChanged += new System.EventHandler(this.dtpBeginDate_ValueChanged);
            this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtpEndDate_ValueChanged);            
            this.cboPN.TextChanged += new System.EventHandler(this.cboPN_TextChanged);
            this.chkOrganization.CheckedChanged += new System.EventHandler(this.chkOrganization_CheckedChanged);
            this.chkEmployee.CheckedChanged += new System.EventHandler(this.chkEmployee_CheckedChanged);
            this.chkAuditor.CheckedChanged += new System.EventHandler(this.chkAuditor_CheckedChanged);
            this.chkRepertory.CheckedChanged += new System.EventHandler(this.chkRepertory_CheckedChanged);
            this.chkItem.CheckedChanged += new System.EventHandler(this.chkItem_CheckedChanged);
            this.cboOrganization.TextChanged += new System.EventHandler(this.cboOrganization_TextChanged);
            this.cboEmployee.TextChanged += new System.EventHandler(this.cboEmployee_TextChanged);
            this.cboAuditor.TextChanged += new System.EventHandler(this.cboAuditor_TextChanged);
            this.cboRepertory.TextChanged += new System.EventHandler(this.cboRepertory_TextChanged);
            this.cboItem.TextChanged += new System.EventHandler(this.cboItem_TextChanged);
        }

        /// <summary>
        /// Only emptying the box resets the item. Typing a non-empty name leaves Item and ItemName
        /// unchanged, so an ID can be set only through the selector. The four handlers below follow
        /// the same rule for their own fields.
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

        private void cboEmployee_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboEmployee.Text))
            {
                this._Current.Employee = string.Empty;
                this._Current.EmployeeName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                this._Current.Organization = string.Empty;
                this._Current.OrganizationName = string.Empty;
            }
        }

        /// <summary>
        /// Each check box handler copies its flag into Current as soon as it changes, so Current is
        /// already up to date when OK is pressed.
        /// </summary>
        private void chkItem_CheckedChanged(object sender, EventArgs e)
        {
            this.Current.ByItem = this.chkItem.Checked;
        }

        private void chkRepertory_CheckedChanged(object sender, EventArgs e)
        {
            this.Current.ByRepertory = this.chkRepertory.Checked;
        }

        private void chkAuditor_CheckedChanged(object sender, EventArgs e)
        {
            this.Current.ByAuditor = this.chkAuditor.Checked;
        }

        private void chkEmployee_CheckedChanged(object sender, EventArgs e)
        {
            this.Current.ByEmployee = this.chkEmployee.Checked;
        }

        private void chkOrganization_CheckedChanged(object sender, EventArgs e)
        {
            this.Current.ByOrganization = this.chkOrganization.Checked;
        }

        private void cboPN_TextChanged(object sender, EventArgs e)
        {
            // PN is free text and is stored trimmed: "  A1 " in the box becomes "A1" in Current,
            // while the box keeps its spaces.
            this.Current.PN = this.cboPN.Text.Trim();
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            // The picker's full DateTime value is copied as it stands; no ordering against
            // BeginDate is applied here.
            this.Current.EndDate = this.dtpEndDate.Value;
        }

        private void dtpBeginDate_ValueChanged(object sender, EventArgs e)
        {
            this.Current.BeginDate = this.dtpBeginDate.Value;
        }

        private void chkPosting_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts this box checked, but the setter replaces that with the Posting
            // value of any Gather assigned.
            this.Current.Posting = this.chkPosting.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without raising Apply; edits the handlers have already written into Current
            // are not undone.
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply != null) Apply(sender, e);
        }

        private void cboItem_MouseClick(object sender, MouseEventArgs e)
        {
            // A new selector and a new ItemSelected handler are created on every click.
            ShowItemSelector();
        }

        private void cboRepertory_MouseClick(object sender, MouseEventArgs e)
        {
            ShowRepertorySelector();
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
        /// 显示部门选择器
        /// </summary>
        private void ShowOrganizationSelector()
        {
            // The selector is given the folder type to list, the box's trimmed text and a true
            // flag.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // The form is borderless, so its Left/Top are also the screen origin of its client
            // area, and the box's Left/Top are measured inside pnlContent at (0,0). The popup
            // therefore opens just under the box, with its right edge at the box's right edge.
            // Example: form at (500, 300), box at (93, 146) sized 148×20, selector 200 wide: Y =
            // 300 + 146 + 20 = 466 and X = 500 + 93 + 148 − 200 = 541.
            p.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            p.X = this.Left + cboOrganization.Left + cboOrganization.Width - selector.Width;
            // For each selected list item, a Tag that is an organization entity or an INode
            // supplies an entity whose ID and Name go into Current. When several items qualify,
            // the last one wins.
            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem n in selected)
                {
                    System.Entity.General entity = null;
                    // GetType equality matches only the exact type; a subclass is taken only
                    // through the INode branch, if it implements INode.
                    if (n.Tag.GetType() == typeof(System.Entity.Organization.General))
                    {
                        entity = (System.Entity.Organization.General)n.Tag;
                    }
                    else if (n.Tag is Client.Interface.INode)
                    {
                        entity = (n.Tag as Client.Interface.INode).Entity;
                    }
                    // Current is written before the box text. A non-empty name therefore passes
                    // through the TextChanged handler unchanged, but an empty name replacing
                    // non-empty box text would clear the ID just stored.
                    if (entity != null)
                    {
                        Current.Organization = entity.ID;
                        Current.OrganizationName = entity.Name;
                        cboOrganization.Text = entity.Name;
                    }
                }
                // The popup closes after the loop, even when no item yielded an entity.
                Program.PopupWindowHelper().ClosePopup();
            };
            // p is in screen coordinates as computed above.
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }

        /// <summary>
        /// 显示职员选择器
        /// </summary>
        private void ShowEmployeeSelector()
        {
            // Same flow as the organization selector, but for the employee folder; results go to
            // Employee, EmployeeName and cboEmployee.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisEmployee), cboEmployee.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboEmployee.Top + cboEmployee.Height;
            p.X = this.Left + cboEmployee.Left + cboEmployee.Width - selector.Width;
            selector.ItemSelected += selected =>
                {
                    foreach (ListViewItem n in selected)
                    {
                        System.Entity.General entity = null;
                        if (n.Tag.GetType() == typeof(System.Entity.Employee.General))
                        {
                            entity = (System.Entity.Employee.General)n.Tag;
                        }
                        else if (n.Tag is Client.Interface.INode)
                        {
                            entity = (n.Tag as Client.Interface.INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.Employee = entity.ID;
                            Current.EmployeeName = entity.Name;
                            cboEmployee.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }

        /// <summary>
        /// 显示审核人选择器
        /// </summary>
        private void ShowAuditorSelector()
        {
            // Same flow for auditors: the user folder is listed, User.General tags are matched,
            // and results go to Auditor, AuditorName and cboAuditor.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisUser), cboAuditor.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboAuditor.Top + cboAuditor.Height;
            p.X = this.Left + cboAuditor.Left + cboAuditor.Width - selector.Width;
            selector.ItemSelected += selected =>
                {
                    foreach (ListViewItem n in selected)
                    {
                        System.Entity.General entity = null;
                        if (n.Tag.GetType() == typeof(System.Entity.User.General))
                        {
                            entity = (System.Entity.User.General)n.Tag;
                        }
                        else if (n.Tag is Client.Interface.INode)
                        {
                            entity = (n.Tag as Client.Interface.INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.Auditor = entity.ID;
                            Current.AuditorName = entity.Name;
                            cboAuditor.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }

        /// <summary>
        /// 显示仓库选择器
        /// </summary>
        private void ShowRepertorySelector()
        {
            // Same flow for repertories: the warehouse folder is listed, Repertory.General tags
            // are matched, and results go to Repertory, RepertoryName and cboRepertory.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisWarehouse), cboRepertory.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboRepertory.Top + cboRepertory.Height;
            p.X = this.Left + cboRepertory.Left + cboRepertory.Width - selector.Width;
            selector.ItemSelected += selected =>
                {
                    foreach (ListViewItem n in selected)
                    {
                        System.Entity.General entity = null;
                        if (n.Tag.GetType() == typeof(System.Entity.Repertory.General))
                        {
                            entity = (System.Entity.Repertory.General)n.Tag;
                        }
                        else if (n.Tag is Client.Interface.INode)
                        {
                            entity = (n.Tag as Client.Interface.INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.Repertory = entity.ID;
                            Current.RepertoryName = entity.Name;
                            cboRepertory.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }

        /// <summary>
        /// 显示产品选择器
        /// </summary>
        private void ShowItemSelector()
        {
            // Same flow for items: the item folder is listed, Item.General tags are matched, and
            // results go to Item, ItemName and cboItem.
            Selector selector = new Selector(typeof(UI.Win.Folders.EntityBasisItem), cboItem.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboItem.Top + cboItem.Height;
            p.X = this.Left + cboItem.Left + cboItem.Width - selector.Width;
            selector.ItemSelected += selected =>
            {
                foreach (ListViewItem n in selected)
                {
                    System.Entity.General entity = null;
                    if (n.Tag.GetType() == typeof(System.Entity.Item.General))
                    {
                        entity = (System.Entity.Item.General)n.Tag;
                    }
                    else if (n.Tag is Client.Interface.INode)
                    {
                        entity = (n.Tag as Client.Interface.INode).Entity;
                    }
                    if (entity != null)
                    {
                        Current.Item = entity.ID;
                        Current.ItemName = entity.Name;
                        cboItem.Text = entity.Name;
                    }
                }
                // Closing here, inside the handler, ends the popup on every selection, whether or
                // not Current changed.
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }
    }
}
