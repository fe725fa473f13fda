/*
 * Edits an inventory report filter held in Current, covering the organization, warehouse and item.
 * Clicking any of those three combo boxes opens a Selector popup just below it. Choosing an entry
 * writes its ID and name into Current and shows the name in the box. Clearing a box's text clears
 * the matching ID and name. OK raises Apply for the caller to read Current, and Cancel closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Entity.Report;
using Client.Interface;

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class InventoryCache : Form
    {
        /// <summary>
        /// Backing field for Current; it stays null until the Current getter or setter runs.
        /// </summary>
        System.Entity.Report.InvCache _Current;

        /// <summary>
        /// Raised by the OK button with that button's sender and arguments. The form does not close
        /// itself on OK.
        /// </summary>
        public event EventHandler Apply;

        public InventoryCache()
        {
            InitializeComponent();
            // Handlers are attached only on Load, so setting Current before the form loads changes
            // the organization text without triggering the clearing handler.
            Load += Form_Load;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // A one-pixel drop-down keeps the built-in list from showing, so a click effectively
            // opens only the selector popup.
            cboOrganization.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            cboOrganization.MouseClick += cboOrganization_MouseClick;
            cboRepertory.MouseClick += cboRepertory_MouseClick;
            cboItem.MouseClick += cboItem_MouseClick;
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            // These handlers act only on empty text. Typing a name by hand leaves the stored ID
            // unchanged, so ID and text stay in step only through the selectors.
            cboOrganization.TextChanged += cboOrganization_TextChanged;
            cboRepertory.TextChanged += cboRepertory_TextChanged;
            cboItem.TextChanged += cboItem_TextChanged;
        }

        private void cboItem_TextChanged(object sender, EventArgs e)
        {
            // Deleting the item text, for example, resets both Item and ItemName to empty strings.
            if (string.IsNullOrEmpty(cboItem.Text))
            {
                Current.Item = string.Empty;
                Current.ItemName = string.Empty;
            }
        }

        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRepertory.Text))
            {
                Current.Repertory = string.Empty;
                Current.RepertoryName = string.Empty;
            }
        }
        /// <summary>
        /// Organization fields are set through a cast to the report General base type, the same way
        /// the Current setter reads them.
        /// </summary>
        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                ((System.Entity.Report.General)Current).Organization = string.Empty;
                ((System.Entity.Report.General)Current).OrganizationName = string.Empty;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The event is raised only when a handler is subscribed.
            if (Apply != null)
            {
                Apply(sender, e);
            }
        }

        private void cboItem_MouseClick(object sender, MouseEventArgs e)
        {
            ShowItemSelector();
        }

        private void cboRepertory_MouseClick(object sender, MouseEventArgs e)
        {
            ShowRepertorySelector();
        }

        private void cboOrganization_MouseClick(object sender, MouseEventArgs e)
        {
            ShowOrganizationSelector();
        }

        private void ShowOrganizationSelector()
        {
            // The selector is built from the entity folder type, the box's trimmed current text
            // and a true flag.
            UI.Win.Forms.Selector form = new UI.Win.Forms.Selector(typeof(Folders.EntityBasisOrganization), cboOrganization.Text.Trim(), true);

            // Both coordinates are overwritten next. Y lands just under the box, and X
            // right-aligns the popup with the box's right edge. For example, Left 100, box Left
            // 89, box Width 197 and selector Width 300 give X = 100 + 89 + 197 - 300 = 86.
            Point point = PointToScreen(new Point(Left, Top));
            point.Y = Top + cboOrganization.Top + cboOrganization.Height;
            point.X = Left + cboOrganization.Left + cboOrganization.Width - form.Width;

            form.ItemSelected += selected =>
            {
                // Each selected row overwrites the same fields, so with several rows the last
                // matching one wins.
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General organization = null;

                    // Only a Tag whose exact type is the organization entity, or an INode wrapping
                    // an entity, is used. Any other Tag is skipped.
                    if (item.Tag.GetType() == typeof(System.Entity.Organization.General))
                        organization = (System.Entity.Organization.General)item.Tag;
                    else if (item.Tag is INode)
                        organization = (item.Tag as INode).Entity;

                    if (organization != null)
                    {
                        ((System.Entity.Report.General)Current).Organization = organization.ID;
                        ((System.Entity.Report.General)Current).OrganizationName = organization.Name;

                        cboOrganization.Text = organization.Name;
                    }
                }

                // The popup closes after the loop even if no row matched.
                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, form, point);
        }

        private void ShowRepertorySelector()
        {
            UI.Win.Forms.Selector form = new UI.Win.Forms.Selector(typeof(Folders.EntityBasisWarehouse), cboRepertory.Text.Trim(), true);

            Point point = PointToScreen(new Point(Left, Top));
            point.Y = Top + cboRepertory.Top + cboRepertory.Height;
            point.X = Left + cboRepertory.Left + cboRepertory.Width - form.Width;

            form.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General repertory = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Repertory.General))
                        repertory = (System.Entity.Repertory.General)item.Tag;
                    else if (item.Tag is INode)
                        repertory = (item.Tag as INode).Entity;

                    if (repertory != null)
                    {
                        Current.Repertory = repertory.ID;
                        Current.RepertoryName = repertory.Name;

                        cboRepertory.Text = repertory.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, form, point);
        }

        private void ShowItemSelector()
        {
            UI.Win.Forms.Selector form = new UI.Win.Forms.Selector(typeof(Folders.EntityBasisItem), cboItem.Text.Trim(), true);

            Point point = PointToScreen(new Point(Left, Top));
            point.Y = Top + cboItem.Top + cboItem.Height;
            point.X = Left + cboItem.Left + cboItem.Width - form.Width;

            form.ItemSelected += selected =>
            {
                foreach (ListViewItem item in selected)
                {
                    System.Entity.General i = null;

                    if (item.Tag.GetType() == typeof(System.Entity.Item.General))
                        i = (System.Entity.Item.General)item.Tag;
                    else if (item.Tag is INode)
                        i = (item.Tag as INode).Entity;

                    if (i != null)
                    {
                        Current.Item = i.ID;
                        Current.ItemName = i.Name;

                        cboItem.Text = i.Name;
                    }
                }

                Program.PopupWindowHelper().ClosePopup();
            };

            Program.PopupWindowHelper().ShowPopup(this, form, point);
        }

        public System.Entity.Report.InvCache Current
        {
            get
            {
                // Lazy creation lets the TextChanged handlers and selectors write fields without a
                // null check.
                if (_Current == null)
                    _Current = new System.Entity.Report.InvCache();

                return _Current;
            }
            set
            {
                _Current = value;

                // Assigning null just clears the field, and the next get creates a fresh empty
                // instance.
                if (_Current == null)
                    return;

                // Only the organization text is refreshed from the new value. The warehouse and
                // item boxes keep whatever text they had.
                cboOrganization.Text = ((System.Entity.Report.General)_Current).OrganizationName;
            }
        }
    }
}
