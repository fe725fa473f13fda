/*
 * Edits an inventory-queue report filter held in Current on a borderless WinForms panel. Form_Load
 * collapses the department, warehouse and product drop-downs and wires mouse clicks to popup
 * selectors. Each selector writes the chosen entity's ID and name into Current and shows the name
 * in its box. Emptying a box clears the matching ID and name through its text-changed handler. OK
 * copies the trimmed batch number into Current and raises Apply, while Cancel only closes, so the
 * caller reads the same Current object the handlers write to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using UI.Win.Forms;
using UI.Win.Folders;
using UI.Win.Controls;
using Client;
using Client.Extensions;
using Client.Interface;
using System.Entity;
using Report = System.Entity.Report;
using Organization = System.Entity.Organization;
using Repertory = System.Entity.Repertory;
using Item = System.Entity.Item;
namespace UI.Win.Forms.Popup.ReportSetting
{
    /// <summary>
    /// A borderless filter panel. Each field but the batch number, which is typed, is filled only
    /// through its popup picker.
    /// </summary>
    public class InventoryQueue : Form
    {
        /// <summary>
        /// Stays null until Current is first read or assigned.
        /// </summary>
        private Report.InvQueue _Current = null;
        /// <summary>
        /// 获取或设置窗体当前数据
        /// </summary>
        public Report.InvQueue Current
        {
            // The getter never returns null, so the handlers can write to the filter without a
            // null check.
            get { return this._Current != null ? this._Current : (this._Current = new Report.InvQueue()); }
            // Null is stored as is, and the next get then creates an empty filter. Only the
            // department, warehouse and product boxes are refreshed from the new value.
            set { this._Current = value; if (this._Current == null) return; cboOrganization.Text = ((Report.General)_Current).OrganizationName; cboRepertory.Text = _Current.RepertoryName; cboItem.Text = _Current.ItemName; }
        }
        /// <summary>
        /// Raised only by OK, with the toolbar button as sender; with no subscriber the click only
        /// updates the batch number.
        /// </summary>
        public event EventHandler Apply;

        public InventoryQueue()
        {
            // Handlers are wired in Load, so setting Current before the form is shown does not
            // trigger the clearing handlers.
            InitializeComponent(); this.Load += Form_Load;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // A drop-down height of one pixel leaves the native list practically invisible, so a
            // mouse click opens the popup selector in its place.
            this.cboOrganization.DropDownHeight = 1; this.cboRepertory.DropDownHeight = 1; this.cboItem.DropDownHeight = 1;
            // Load runs before the form is first shown, so these handlers are attached once and
            // are live for every later edit.
            this.cboOrganization.MouseClick += cboOrganization_MouseClick;
            this.cboRepertory.MouseClick += cboRepertory_MouseClick;
            this.cboItem.MouseClick += cboItem_MouseClick;
            this.btnOK.Click += btnOK_Click;
            this.btnCancel.Click += btnCancel_Click;
            // Once these are attached, assigning Current whose name is empty sets empty text here,
            // and that clears the matching ID in the new filter.
            this.cboOrganization.TextChanged += cboOrganization_TextChanged;
            this.cboRepertory.TextChanged += cboRepertory_TextChanged;
            this.cboItem.TextChanged += cboItem_TextChanged;

        }

        private void cboItem_TextChanged(object sender, EventArgs e)
        {
            // Only empty text clears the filter. Typed text keeps the previous ID, which changes
            // only through the selector.
            if (string.IsNullOrEmpty(this.cboItem.Text))
            {
                Current.Item = string.Empty;
                Current.ItemName = string.Empty;
            }
        }

        private void cboRepertory_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text is not empty, so it keeps the stored warehouse ID and name.
            if (string.IsNullOrEmpty(this.cboRepertory.Text))
            {
                Current.Repertory = string.Empty;
                Current.RepertoryName = string.Empty;
            }
        }

        private void cboOrganization_TextChanged(object sender, EventArgs e)
        {
            // Department fields are reached through a cast to Report.General, as in the Current
            // setter.
            if (string.IsNullOrEmpty(this.cboOrganization.Text))
            {
                ((Report.General)Current).Organization = string.Empty;
                ((Report.General)Current).OrganizationName = string.Empty;
            }
        }

        /// <summary>
        /// Edits already written to Current are kept after closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) { this.Close(); }
        /// <summary>
        /// The panel stays open here. The caller reads Current when Apply fires.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) { this.Current.PN = this.cboPN.Text.Trim(); if (Apply != null) Apply(sender, e); }
        /// <summary>
        /// Any click on the box, arrow included, opens the selector; typing never does.
        /// </summary>
        private void cboItem_MouseClick(object sender, MouseEventArgs e) { this.ShowItemSelector(); }
        private void cboRepertory_MouseClick(object sender, MouseEventArgs e) { this.ShowRepertorySelector(); }
        private void cboOrganization_MouseClick(object sender, MouseEventArgs e) { this.ShowOrganizationSelector(); }

        /// <summary>
        /// 显示部门选择窗体
        /// </summary>
        private void ShowOrganizationSelector()
        {
            var s = new Selector(typeof(Folders.EntityBasisOrganization), this.cboOrganization.Text.Trim(), true);
            // Both coordinates of this point are overwritten below, so only the form and control
            // offsets decide where the popup appears.
            var point = this.PointToScreen(new Point(this.Left, this.Top));
            // The form is borderless and the panel sits at 0,0, so form position plus control
            // offset lands near the field on screen. With the form at (100,200) and a 300-wide
            // selector, Y = 200+146+20 = 366 and X = 100+89+196-300 = 85, which puts the popup's
            // right edge under the field's right edge.
            point.Y = this.Top + this.cboOrganization.Top + this.cboOrganization.Height;
            point.X = this.Left + this.cboOrganization.Left + this.cboOrganization.Width - s.Width;
            s.ItemSelected += (selected) =>
            {
                // Each recognised item overwrites the last, so the last one wins. An empty
                // selection changes nothing, but the popup still closes.
                foreach (ListViewItem o in selected)
                {
                    General e = null;
                    // The type test is exact, so a subclass of Organization.General is handled
                    // only if it also implements INode; any other tag is skipped.
                    if (o.Tag.GetType() == typeof(Organization.General)) e = (Organization.General)o.Tag;
                    else if (o.Tag is Client.Interface.INode) e = (o.Tag as Client.Interface.INode).Entity;
                    if (e != null)
                    {
                        ((Report.General)this.Current).Organization = e.ID; ((Report.General)this.Current).OrganizationName = e.Name;
                        // The ID is stored before the text is set. If the name is empty, the
                        // text-changed handler would then clear the ID it was just given.
                        this.cboOrganization.Text = e.Name;
                    }
                }
                // Closing happens after the loop, so the popup closes even when no selected row
                // yields an entity.
                Program.PopupWindowHelper().ClosePopup();
            };
            // Returns at once; the lambda above runs later, when the user picks rows in the popup.
            Program.PopupWindowHelper().ShowPopup(this, s, point);
        }

        /// <summary>
        /// 显示仓库选择窗体
        /// </summary>
        private void ShowRepertorySelector()
        {
            // Same layout as the department selector but one row lower: with the form at
            // (100,200), Y = 200+172+20 = 392.
            var s = new Selector(typeof(Folders.EntityBasisWarehouse), this.cboRepertory.Text.Trim(), true);
            var point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboRepertory.Top + this.cboRepertory.Height;
            point.X = this.Left + this.cboRepertory.Left + this.cboRepertory.Width - s.Width;
            s.ItemSelected += (selected) =>
            {
                foreach (ListViewItem o in selected)
                {
                    General e = null;
                    // Exact type match, with the INode entity as the fallback, as for departments.
                    if (o.Tag.GetType() == typeof(Repertory.General)) e = (Repertory.General)o.Tag;
                    else if (o.Tag is Client.Interface.INode) e = (o.Tag as Client.Interface.INode).Entity;
                    if (e != null)
                    {
                        // Warehouse fields live on InvQueue itself, so no cast is needed; the ID
                        // is stored before the text, for the reason given for departments.
                        this.Current.Repertory = e.ID; this.Current.RepertoryName = e.Name;
                        this.cboRepertory.Text = e.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, s, point);
        }

        /// <summary>
        /// 显示产品选择窗体
        /// </summary>
        private void ShowItemSelector()
        {
            // Lowest picker row: with the form at (100,200), Y = 200+198+20 = 418, and X is worked
            // as for departments.
            var s = new Selector(typeof(Folders.EntityBasisItem), this.cboItem.Text.Trim(), true);
            var point = this.PointToScreen(new Point(this.Left, this.Top));
            point.Y = this.Top + this.cboItem.Top + this.cboItem.Height;
            point.X = this.Left + this.cboItem.Left + this.cboItem.Width - s.Width;
            s.ItemSelected += (selected) =>
            {
                foreach (ListViewItem o in selected)
                {
                    General e = null;
                    if (o.Tag.GetType() == typeof(Item.General)) e = (Item.General)o.Tag;
                    else if (o.Tag is Client.Interface.INode) e = (o.Tag as Client.Interface.INode).Entity;
                    if (e != null)
                    {
                        // The ID and name go into Current before the text is set, so the
                        // text-changed handler sees non-empty text unless the name is empty.
                        this.Current.Item = e.ID; this.Current.ItemName = e.Name;
                        this.cboItem.Text = e.Name;
                    }
                }
                Program.PopupWindowHelper().ClosePopup();
            };
            Program.PopupWindowHelper().ShowPopup(this, s, point);
        }

        private IContainer components = null;
        private Panel pnlContent;
        private ComboBox cboSpec;
        private Label lblSpec;
        /// <summary>
        /// Its text is typed freely and is read, trimmed, only when OK is clicked; editing it
        /// changes nothing in Current before then.
        /// </summary>
        private ComboBox cboPN;
        private Label lblPN;
        private ComboBox cboItem;
        private Label lblItem;
        private ComboBox cboRepertory;
        private Label lblRepertory;
        private ComboBox cboOrganization;
        private Label lblOrganization;
        private ToolStrip ToolBar;
        /// <summary>
        /// Right-aligned items are laid out from the right edge in the order added, so this blank
        /// label sits rightmost, with Cancel and then OK to its left.
        /// </summary>
        private ToolStripLabel lblHide;
        private ToolStripButton btnCancel;
        private ToolStripButton btnOK;

        /// <summary>
        /// Disposes the components container only when disposing and when one exists, then lets the
        /// base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Pickers are stacked 26 pixels apart from y=146 to y=250 at x=89 with width 196, inside a
        /// panel at 0,0; the selector methods rely on these offsets to place popups under each box.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InventoryQueue));
            this.pnlContent = new Panel();
            this.cboSpec = new ComboBox();
            this.lblSpec = new Label();
            this.cboPN = new ComboBox();
            this.lblPN = new Label();
            this.cboItem = new ComboBox();
            this.lblItem = new Label();
            this.cboRepertory = new ComboBox();
            this.lblRepertory = new Label();
            this.cboOrganization = new ComboBox();
            this.lblOrganization = new Label();
            this.ToolBar = new ToolStrip();
            this.lblHide = new ToolStripLabel();
            this.btnCancel = new ToolStripButton();
            this.btnOK = new ToolStripButton();
            this.pnlContent.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = Color.WhiteSmoke;
            this.pnlContent.BorderStyle = BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.cboSpec);
            this.pnlContent.Controls.Add(this.lblSpec);
            this.pnlContent.Controls.Add(this.cboPN);
            this.pnlContent.Controls.Add(this.lblPN);
            this.pnlContent.Controls.Add(this.cboItem);
            this.pnlContent.Controls.Add(this.lblItem);
            this.pnlContent.Controls.Add(this.cboRepertory);
            this.pnlContent.Controls.Add(this.lblRepertory);
            this.pnlContent.Controls.Add(this.cboOrganization);
            this.pnlContent.Controls.Add(this.lblOrganization);
            this.pnlContent.Controls.Add(this.ToolBar);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(315, 450);
            this.pnlContent.TabIndex = 5;
            // 
            // cboSpec
            // 
            this.cboSpec.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboSpec.FormattingEnabled = true;
            this.cboSpec.Location = new Point(89, 250);
            this.cboSpec.Name = "cboSpec";
            this.cboSpec.Size = new Size(196, 20);
            this.cboSpec.TabIndex = 4;
            // 
            // lblSpec
            // 
            this.lblSpec.AutoSize = true;
            this.lblSpec.Location = new Point(48, 250);
            this.lblSpec.Name = "lblSpec";
            this.lblSpec.Size = new Size(35, 12);
            this.lblSpec.TabIndex = 42;
            this.lblSpec.Text = "批号:";
            // 
            // cboPN
            // 
            this.cboPN.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboPN.FormattingEnabled = true;
            this.cboPN.Location = new Point(89, 224);
            this.cboPN.Name = "cboPN";
            this.cboPN.Size = new Size(196, 20);
            this.cboPN.TabIndex = 3;
            // 
            // lblPN
            // 
            this.lblPN.AutoSize = true;
            this.lblPN.Location = new Point(48, 224);
            this.lblPN.Name = "lblPN";
            this.lblPN.Size = new Size(35, 12);
            this.lblPN.TabIndex = 40;
            this.lblPN.Text = "批号:";
            // 
            // cboItem
            // 
            this.cboItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboItem.FormattingEnabled = true;
            this.cboItem.Location = new Point(89, 198);
            this.cboItem.Name = "cboItem";
            this.cboItem.Size = new Size(196, 20);
            this.cboItem.TabIndex = 2;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new Point(48, 198);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new Size(35, 12);
            this.lblItem.TabIndex = 38;
            this.lblItem.Text = "产品:";
            // 
            // cboRepertory
            // 
            this.cboRepertory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboRepertory.FormattingEnabled = true;
            this.cboRepertory.Location = new Point(89, 172);
            this.cboRepertory.Name = "cboRepertory";
            this.cboRepertory.Size = new Size(196, 20);
            this.cboRepertory.TabIndex = 1;
            // 
            // lblRepertory
            // 
            this.lblRepertory.AutoSize = true;
            this.lblRepertory.Location = new Point(48, 175);
            this.lblRepertory.Name = "lblRepertory";
            this.lblRepertory.Size = new Size(35, 12);
            this.lblRepertory.TabIndex = 36;
            this.lblRepertory.Text = "仓库:";
            // 
            // cboOrganization
            // 
            this.cboOrganization.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboOrganization.FormattingEnabled = true;
            this.cboOrganization.Location = new Point(89, 146);
            this.cboOrganization.Name = "cboOrganization";
            this.cboOrganization.Size = new Size(196, 20);
            this.cboOrganization.TabIndex = 0;
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSize = true;
            this.lblOrganization.Location = new Point(48, 149);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new Size(35, 12);
            this.lblOrganization.TabIndex = 30;
            this.lblOrganization.Text = "部门:";
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = Color.AliceBlue;
            this.ToolBar.Dock = DockStyle.Bottom;
            this.ToolBar.Font = new Font("Segoe UI", 9F);
            this.ToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new ToolStripItem[] { this.lblHide, this.btnCancel, this.btnOK });
            this.ToolBar.Location = new Point(0, 415);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = ToolStripRenderMode.System;
            this.ToolBar.Size = new Size(313, 33);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 6;
            // 
            // lblHide
            // 
            this.lblHide.Alignment = ToolStripItemAlignment.Right;
            this.lblHide.Name = "lblHide";
            this.lblHide.Size = new Size(16, 30);
            this.lblHide.Text = "   ";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = ToolStripItemAlignment.Right;
            this.btnCancel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnCancel.Image = (Image)resources.GetObject("btnCancel.Image");
            this.btnCancel.ImageTransparentColor = Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(37, 30);
            this.btnCancel.Text = "取消";
            this.btnCancel.ToolTipText = "关闭";
            // 
            // btnOK
            // 
            this.btnOK.Alignment = ToolStripItemAlignment.Right;
            this.btnOK.BackgroundImageLayout = ImageLayout.None;
            this.btnOK.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnOK.Image = (Image)resources.GetObject("btnOK.Image");
            this.btnOK.ImageTransparentColor = Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Overflow = ToolStripItemOverflow.Never;
            this.btnOK.RightToLeft = RightToLeft.No;
            this.btnOK.Size = new Size(37, 30);
            this.btnOK.Text = "确定";
            this.btnOK.ToolTipText = "保存并关闭本窗口";
            // 
            // InventoryQueue
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(315, 450);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "InventoryQueue";
            this.ShowInTaskbar = false;
            this.Text = "InventoryQueue";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
