/*
 * Hosts a folder's panel in a tool window so that an editor can pick entities or folders. The
 * constructor creates the folder by reflection from the given type, marks it as a popup, adds any
 * filter pairs, subscribes to its ItemSelected and docks its panel to fill the form. On Load the
 * folder either lists or searches the trimmed keyword on page 1. When the folder raises
 * ItemSelected, the form raises its own ItemSelected, closes the popup through
 * Program.PopupWindowHelper and then closes itself. The second Selector class only forwards the
 * two public constructors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Client.Interface;

namespace UI.Win.Forms.Popup
{
    /// <summary>
    /// 选中列表项事件：参数为列表中选中的项，每项的 Tag 为实体或文件夹。
    /// </summary>
    public delegate void ItemSelectedHandler(ListView.SelectedListViewItemCollection items);

    /// <summary>
    /// 弹出选择器：编辑器用它挑选部门、职员、产品……
    /// It creates the folder of the given type (UI.Win.Folders.*), hosts that folder's selector
    /// panel, lists it (or searches the keyword) and passes the panel's ItemSelected on.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Selector : Form
    {
        #region 成员变量

        /// <summary>
        /// Created from folderType; its ItemSelected is the only thing that raises this form's
        /// ItemSelected.
        /// </summary>
        private Folders.Path _Folder;

        /// <summary>
        /// Already trimmed, and empty when null was passed; empty means list rather than search.
        /// </summary>
        private string _Keyword;

        public event ItemSelectedHandler ItemSelected;

        #endregion

        #region 构造函数

        public Selector(Type folderType, string keyword, bool allowSelectFolder)
            : this(folderType, keyword, allowSelectFolder, null)
        {
        }

        public Selector(Type folderType, List<KeyValuePair<string, object>> filter)
            : this(folderType, string.Empty, false, filter)
        {
        }

        /// <summary>
        /// Both public constructors end here: the keyword one passes no filter, and the filter one
        /// passes an empty keyword and no folder selection.
        /// </summary>
        private Selector(Type folderType, string keyword, bool allowSelectFolder, List<KeyValuePair<string, object>> filter)
        {
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            // With Manual the form opens at whatever Location the caller sets before showing it.
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(640, 420);
            this.Text = "选择";

            _Keyword = (keyword ?? string.Empty).Trim();
            // folderType must derive from Folders.Path and have a public parameterless
            // constructor, or the creation or the cast throws before the form is shown.
            _Folder = (Folders.Path)Activator.CreateInstance(folderType);
            _Folder.Popup = true;
            if (filter != null)
            {
                _Folder.Filter.AddRange(filter);
            }
            _Folder.ItemSelected += new Folders.Selectors.ItemSelectedHandler(Folder_ItemSelected);
            // Replaces the plain 选择 title once the folder's name is known.
            this.Text = "选择" + _Folder.Name;

            Control panel = _Folder.Panel;
            // A folder without a panel leaves the form empty, but Load still lists or searches.
            if (panel != null)
            {
                // The flag is passed by member name through Folders.Path.SetMember rather than
                // through a typed property.
                Folders.Path.SetMember(panel, "AllowSelectFolder", allowSelectFolder);
                panel.Dock = DockStyle.Fill;
                this.Controls.Add(panel);
            }

            // Listing is deferred to Load, so it runs only when the form is shown, after the panel
            // is in place.
            this.Load += new EventHandler(Selector_Load);
        }

        #endregion

        /// <summary>
        /// Lists the folder's first page, or searches the keyword when one was given.
        /// </summary>
        private void Selector_Load(object sender, EventArgs e)
        {
            try
            {
                // A keyword of only spaces was trimmed to empty in the constructor and takes the
                // listing branch.
                if (string.IsNullOrEmpty(_Keyword))
                {
                    _Folder.List(null);
                }
                else
                {
                    // The panel is given the keyword before Find runs on page 1.
                    Folders.Path.SetMember(_Folder.Panel, "Keyword", _Keyword);
                    _Folder.Find(_Keyword, 1);
                }
            }
            catch (Exception ex)
            {
                // A failed list or search is reported, and the form stays open.
                Program.ShowException(ex);
            }
        }

        private void Folder_ItemSelected(ListView.SelectedListViewItemCollection items)
        {
            // Listeners receive the items before the popup or the form is closed.
            if (this.ItemSelected != null)
            {
                this.ItemSelected(items);
            }
            Program.PopupWindowHelper().ClosePopup();
            // The form closes itself only while it is undisposed and visible, so a selection after
            // it has been closed or hidden does nothing more.
            if (!this.IsDisposed && this.Visible)
            {
                this.Close();
            }
        }
    }
}

namespace UI.Win.Forms
{
    /// <summary>
    /// 选择器 (the same popup, under the name the report dialogs and some editors use).
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Selector : Popup.Selector
    {
        public Selector(Type folderType, string keyword, bool allowSelectFolder)
            : base(folderType, keyword, allowSelectFolder)
        {
        }

        public Selector(Type folderType, List<KeyValuePair<string, object>> filter)
            : base(folderType, filter)
        {
        }
    }
}
