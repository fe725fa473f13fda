using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace UI.Win.Forms.Popup
{
    /// <summary>
    /// 附件: the pictures kept for one item, in the folder Attachments\&lt;item id&gt; beside the program.
    /// Pictures can be added; when Selectable, the chosen ones are handed to ImagesSelected (the
    /// sender is the List&lt;string&gt; of their paths), as the item's web page editor does to insert
    /// them.
    /// </summary>
    public partial class Attachment : Form
    {
        #region Private Properties

        private System.Entity.Item.General _Entity;

        #endregion

        #region Constructor

        public Attachment()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The item whose pictures are listed.
        /// </summary>
        public System.Entity.Item.General Entity
        {
            set
            {
                _Entity = value;
                Text = "附件 - " + _Entity.Name;
                LoadFiles();
            }
        }

        /// <summary>
        /// Whether pictures can be chosen and inserted (the 插入 button).
        /// </summary>
        public bool Selectable
        {
            set
            {
                btnInsert.Visible = value;
                lvwFiles.MultiSelect = value;
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised by 插入 with the chosen pictures' paths (a List&lt;string&gt;) as the sender.
        /// </summary>
        public event EventHandler ImagesSelected;

        #endregion

        #region Private Function

        /// <summary>
        /// 附件目录
        /// </summary>
        private string Folder
        {
            get
            {
                return System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Attachments"), _Entity.ID);
            }
        }

        private void LoadFiles()
        {
            lvwFiles.Items.Clear();
            if (_Entity == null || !Directory.Exists(Folder)) return;
            foreach (string file in Directory.GetFiles(Folder))
            {
                ListViewItem item = lvwFiles.Items.Add(System.IO.Path.GetFileName(file));
                item.SubItems.Add(new FileInfo(file).Length.ToString());
                item.Tag = file;
            }
        }

        #endregion

        #region Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (_Entity == null) return;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.gif;*.bmp|所有文件|*.*";
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                try
                {
                    Directory.CreateDirectory(Folder);
                    foreach (string file in dialog.FileNames)
                    {
                        File.Copy(file, System.IO.Path.Combine(Folder, System.IO.Path.GetFileName(file)), true);
                    }
                }
                catch (Exception err)
                {
                    Program.ShowException(err);
                }
            }
            LoadFiles();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            List<string> files = new List<string>();
            foreach (ListViewItem item in lvwFiles.SelectedItems)
            {
                files.Add((string)item.Tag);
            }
            if (files.Count == 0) return;
            if (ImagesSelected != null) ImagesSelected(files, EventArgs.Empty);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
