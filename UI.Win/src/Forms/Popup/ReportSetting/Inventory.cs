/*
 * Edits an Entities.Report.Inv filter in a borderless form holding organization, repertory, item
 * and PN boxes plus a HideWhenZero checkbox. Assigning Current copies its names and flag into the
 * controls, and the handlers wired in Form_Load copy the user's edits back into it. Clicking the
 * organization, repertory or item box opens a Selector popup below it, and picking an entry stores
 * its ID and Name. OK only raises Apply, so the caller reads Current and closes the form. Cancel
 * just closes it.
 */
#region Using Directives

using Client.Helper;
using System;
using System.Drawing;
using System.Windows.Forms;
using UI.Win.Folders;
using Entities = System.Entity;

#endregion

namespace UI.Win.Forms.Popup.ReportSetting
{
    public partial class Inventory : Form
    {
        #region Fields (2) 

        /// <summary>
        /// Backing field for Current, null until Current is read or assigned a value. The event
        /// handlers write to it directly, so one of those must happen before the user edits
        /// anything.
        /// </summary>
        private Entities.Report.Inv _Current = null;

        public event EventHandler Apply;

        #endregion Fields 

        #region Constructors (1) 

        public Inventory()
        {
            InitializeComponent();
            // Handlers are attached only on Load, so values pushed through the Current setter
            // before the form is shown do not fire the TextChanged handlers.
            Load += new EventHandler(Form_Load);
        }
        #endregion Constructors 

        #region Properties (1) 

        public Entities.Report.Inv Current
        {
            get
            {
                // Lazily creates an empty filter so callers of the getter never receive null.
                if (_Current == null)
                {
                    _Current = new Entities.Report.Inv();
                };
                return _Current;
            }
            set
            {
                _Current = value;
                // Assigning null leaves the controls showing their old values, and the next get
                // creates a fresh empty filter.
                if (_Current == null) return;

                // After Load, these assignments fire the TextChanged handlers. PN is written back
                // trimmed, and an empty name also blanks the matching ID in _Current.
                cboOrganization.Text = _Current.OrganizationName;
                cboRepertory.Text = _Current.RepertoryName;
                cboItem.Text = _Current.ItemName;
                cboPN.Text = _Current.PN;
                chkHideWhenZero.Checked= _Current.HideWhenZero;
            }
        }

        #endregion Properties 

        #region Methods (14) 


        private void Form_Load(object sender, System.EventArgs e)
        {
            // Shrinks the built-in drop-down list to one pixel, so a click on these boxes in
            // practice shows only the Selector popup opened by the MouseClick handlers.
            cboOrganization.DropDownHeight = 1;
            cboRepertory.DropDownHeight = 1;
            cboItem.DropDownHeight = 1;

            cboOrganization.MouseClick += new MouseEventHandler(cboOrganization_MouseClick);
            cboRepertory.MouseClick += new MouseEventHandler(cboRepertory_MouseClick);
            cboItem.MouseClick += new MouseEventHandler(cboItem_MouseClick);
            cboPN.TextChanged += new System.EventHandler(cboPN_TextChanged);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            cboOrganization.TextChanged += new EventHandler(cboOrganization_TextChanged);
            cboRepertory.TextChanged += new EventHandler(cboRepertory_TextChanged);
            cboItem.TextChanged += new EventHandler(cboItem_TextChanged);

            chkHideWhenZero.CheckedChanged += new EventHandler(chkHideWhenZero_CheckedChanged);
        }

        private void chkHideWhenZero_CheckedChanged(object sender, EventArgs e)
        {
             _Current.HideWhenZero = chkHideWhenZero.Checked;
        }

        private void cboItem_TextChanged(object sender, EventArgs e)
        {
            // Only clearing is handled here. Typed text never sets an ID, because only a Selector
            // pick writes Item and ItemName together.
            if (string.IsNullOrEmpty(cboItem.Text))
            {
                _Current.Item = string.Empty;
                _Current.ItemName = string.Empty;
            }
        }

        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboRepertory.Text))
            {
                _Current.Repertory = string.Empty;
                _Current.RepertoryName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboOrganization.Text))
            {
                _Current.Organization = string.Empty;
                _Current.OrganizationName = string.Empty;
            }
        }

        private void cboPN_TextChanged(object sender, System.EventArgs e)
        {
            // PN is free text, so it is copied on every change, with surrounding spaces removed.
            _Current.PN = cboPN.Text.Trim();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Forwards the button's sender and args unchanged and does not close the form or check
            // the values.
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
            // The selector starts from the box's trimmed text.
            Selector selector = new Selector(typeof(EntityBasisOrganization), cboOrganization.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            // Places the popup just below the box and aligns its right edge with the box's right
            // edge. For example, with form Left 100, box Left 89, Width 197 and selector Width
            // 300, X = 100 + 89 + 197 - 300 = 86.
            p.Y = this.Top + cboOrganization.Top + cboOrganization.Height;
            p.X = this.Left + cboOrganization.Left + cboOrganization.Width - selector.Width;

            selector.ItemSelected += new ItemSelectedHandler((selected) =>
           {
               foreach (ListViewItem li in selected)
               {
                   Entities.General entity = null;
                   // This is an exact type match, so a subclass falls through to the INode check.
                   // A tag of any other type is skipped.
                   if (li.Tag.GetType() == typeof(Entities.Organization.General))
                   {
                       entity = (Entities.Organization.General)li.Tag;
                   }
                   else if (li.Tag is Client.Interface.INode)
                   {
                       entity = (li.Tag as Client.Interface.INode).Entity;
                   }
                   // If several rows are selected, each one overwrites the previous, so the last
                   // match is kept.
                   if (entity != null)
                   {
                       Current.Organization = entity.ID;
                       Current.OrganizationName = entity.Name;
                       // This fires cboOrganization_TextChanged. If entity.Name is empty, that
                       // handler blanks the ID and name that were just stored.
                       cboOrganization.Text = entity.Name;
                   }
               }
               // The popup closes after every selection event, even when no row produced an
               // entity.
               Program.PopupWindowHelper().ClosePopup();
           });
            Program.PopupWindowHelper().ShowPopup(this, selector, p);

        }

        private void ShowRepertorySelector()
        {
            Selector selector = new Selector(typeof(EntityBasisWarehouse), cboRepertory.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboRepertory.Top + cboRepertory.Height;
            // This uses the same below-and-right-aligned placement as the organization selector.
            p.X = this.Left + cboRepertory.Left + cboRepertory.Width - selector.Width;

            selector.ItemSelected += new ItemSelectedHandler((selected) =>
           {
               foreach (ListViewItem li in selected)
               {
                   Entities.General entity = null;
                   if (li.Tag.GetType() == typeof(Entities.Repertory.General))
                   {
                       entity = (Entities.Repertory.General)li.Tag;
                   }
                   else if (li.Tag is Client.Interface.INode)
                   {
                       entity = (li.Tag as Client.Interface.INode).Entity;
                   }
                   if (entity != null)
                   {
                       Current.Repertory = entity.ID;
                       Current.RepertoryName = entity.Name;
                       // As with the organization box, an empty Name here clears Repertory through
                       // cboRepertory_TextChanged.
                       cboRepertory.Text = entity.Name;
                   }
               }
               Program.PopupWindowHelper().ClosePopup();
           });
            Program.PopupWindowHelper().ShowPopup(this, selector, p);

        }

        private void ShowItemSelector()
        {
            Selector selector = new Selector(typeof(EntityBasisItem), cboItem.Text.Trim(), true);
            Point p = this.PointToScreen(new Point(this.Left, this.Top));
            p.Y = this.Top + cboItem.Top + cboItem.Height;
            p.X = this.Left + cboItem.Left + cboItem.Width - selector.Width;

            selector.ItemSelected += new ItemSelectedHandler((selected) =>
                {
                    foreach (ListViewItem li in selected)
                    {
                        Entities.General entity = null;
                        // Only an exact Entities.Item.General tag or an INode tag yields an
                        // entity.
                        if (li.Tag.GetType() == typeof(Entities.Item.General))
                        {
                            entity = (Entities.Item.General)li.Tag;
                        }
                        else if (li.Tag is Client.Interface.INode)
                        {
                            entity = (li.Tag as Client.Interface.INode).Entity;
                        }
                        if (entity != null)
                        {
                            Current.Item = entity.ID;
                            Current.ItemName = entity.Name;
                            // Setting the text after storing ID and name means an empty Name is
                            // cleared again by cboItem_TextChanged.
                            cboItem.Text = entity.Name;
                        }
                    }
                    Program.PopupWindowHelper().ClosePopup();
                });
            Program.PopupWindowHelper().ShowPopup(this, selector, p);
        }
        #endregion Methods 

    }
}
