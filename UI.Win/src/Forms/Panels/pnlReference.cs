/*
 * Lists, for one transaction, the documents it references and the documents that reference it,
 * each in its own tree, and opens a document on double-click. Setting TransactionData runs a
 * SelectReference command through Client.Global.Execute. On success the table in context.Data
 * fills the source tree and the table in context.Value fills the target tree, one node per row. A
 * double-click reads the node's Name back as an entity ID, runs a Select command and shows the
 * returned entity.
 */
using System;
using System.Entity.Transaction;
using System.Windows.Forms;
using Infrastructure;

namespace UI.Win.Forms.Panels
{
    /// <summary>
    /// 审核前置条件
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisibleAttribute(false)]
    [global::System.ComponentModel.ToolboxItem(false)]
    public partial class pnlReference : UserControl
    {
        /// <summary>
        /// The transaction last assigned through TransactionData; the panel uses it only as the
        /// entity for the reference query.
        /// </summary>
        private General _transaction;

        /// <summary>
        /// 初始化引用窗口面板
        /// </summary>
        public pnlReference(): base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 载入单据
        /// </summary>
        public General TransactionData
        {
            // Write-only: each assignment reloads both trees. Any exception is swallowed, so a
            // failure part way leaves the trees holding whatever nodes they had at that moment.
            set
            {
                _transaction = value;

                Context context = new Context();
                try
                {
                    context.ActiveHandler = new Client.Entity.Transaction.Handler(Client.Global.Session);
                    context.Command = CommandType.SelectReference;
                    context.Entity = _transaction;
                    context = Client.Global.Execute(context);

                    // When the command does not succeed neither tree is cleared, so nodes from the
                    // previously assigned transaction stay visible.
                    if (context.Result == CommandResult.Success)
                    {
                        // loop within source reference details
                        var reader = ((System.Data.DataTable)context.Data).CreateDataReader();
                        tvwSource.Nodes.Clear();

                        // 源单据
                        while (reader.Read())
                        {
                            TreeNode node = new TreeNode();
                            // The id goes into Name so a double-click can turn the node back into
                            // an entity ID without another lookup.
                            node.Name = reader["id"].ToString();
                            node.Text = reader["name"].ToString();
                            tvwSource.Nodes.Add(node);
                        }
                        reader.Close();

                        // loop within target reference details
                        reader = ((System.Data.DataTable)context.Value).CreateDataReader();
                        tvwTarget.Nodes.Clear();

                        // 目标单据
                        while (reader.Read())
                        {
                            TreeNode node = new TreeNode();
                            node.Name = reader["id"].ToString();
                            node.Text = reader["name"].ToString();
                            tvwTarget.Nodes.Add(node);
                        }
                        reader.Close();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 双击树节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwSource_DoubleClick(object sender, EventArgs e)
        {
            // With no node selected the double-click does nothing.
            if (tvwSource.SelectedNode == null) return;

            // Only the ID is set; the Select command's result in context.Data is what gets shown.
            System.Entity.General entity = new System.Entity.General();
            entity.ID = tvwSource.SelectedNode.Name;

            Context context = new Context();
            context.Command = CommandType.Select;
            context.ActiveHandler = new Client.Entity.Handler(Client.Global.Session);
            context.Entity = entity;
            context = Client.Global.Execute(context);
            if (context.Result == CommandResult.Success)
            {
                // The cast uses as, so a Data value of another type reaches ShowEntity as null.
                Program.ShowEntity(context.Data as System.Entity.General, Program.GetOwnerForm(this));
            }
        }

        /// <summary>
        /// 双击树节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwTarget_DoubleClick(object sender, EventArgs e)
        {
            // Same lookup as tvwSource_DoubleClick, reading the ID from the target tree's selected
            // node.
            if (tvwTarget.SelectedNode == null) return;

            System.Entity.General entity = new System.Entity.General();
            entity.ID = tvwTarget.SelectedNode.Name;

            Context context = new Context();
            context.Command = CommandType.Select;
            context.ActiveHandler = new Client.Entity.Handler(Client.Global.Session);
            context.Entity = entity;
            context = Client.Global.Execute(context);
            if (context.Result == CommandResult.Success)
            {
                Program.ShowEntity(context.Data as System.Entity.General, Program.GetOwnerForm(this));
            }
        }
    }
}
