/*
 * Shows a navigation tree of INode objects in the left pane and the selected node's IPanel in the
 * right pane, with a toolbar and a menu bar that starts hidden. A node is shown when the user
 * selects it (TreeView_AfterSelect) or when a host assigns IView.Node. Either way the Node setter
 * rebuilds the tree path down to that node, adds its grouping children, hooks their DragDrop and
 * Deleted events, and swaps the right-hand panel. Creating a folder sends a New command to the
 * selected node's ICOMMAND handler, adds a tree node and starts label editing, and
 * TreeView_AfterLabelEdit then either renames through a Rename command or removes that node. Drags
 * of tree nodes or list items are checked in DragOver by type and namespace and passed to
 * Program.DoDragDrop on drop. The tree itself changes later, when the node events call
 * INode_DragDrop or INode_Deleted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace UI.Win.Views
{
    /// <summary>
    /// Explorer view with the folder tree in SplitContainer.Panel1 and the chosen node's panel in
    /// SplitContainer.Panel2. Every TreeNode.Tag is cast to INode, IUnknown or Folders.Path, so any
    /// Tag set on a tree node must be an INode that also implements IUnknown.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Explorer : System.Windows.Forms.UserControl, Client.Interface.IUnknown, Client.Interface.IView, Infrastructure.IHandler
    {
        #region Explorer

        /// <summary>
        /// A new GUID per instance, so each view keeps a distinct ID for its lifetime.
        /// </summary>
        private string _IVIEW_ID = Guid.NewGuid().ToString();
        /// <summary>
        /// Null until the Node setter first selects a node. Restoring a null value clears the
        /// tree's selection.
        /// </summary>
        private TreeNode _SelectedNode = null;

        /// <summary>
        /// Backing delegate for the explicit IView.NodeSelected event. The Node setter invokes it
        /// with the newly shown node.
        /// </summary>
        private Client.Interface.INodeSelectedEventHandler NodeSelected;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first, because the lines after it use the TreeView and
        /// miTools controls it creates.
        /// </summary>
        public Explorer()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Adds 8 pixels to the row height the TreeView derives from its font.
            this.TreeView.ItemHeight += 8;
            // Underlines the node under the mouse pointer as it moves.
            this.TreeView.HotTracking = true;
            // 工具 → 修改密码 (the menu bar shows through 组织 → 布局 → 菜单栏)
            this.miTools.DropDownItems.Add("修改密码", null, this.miChangePassword_Click).Name = "miChangePassword";
        }

        #endregion

        #region IUnknown

        /// <summary>
        /// Returns this for IUNKNOWN, ICOMMAND and IVIEW, and null for any other id. Callers test
        /// for null, as at 175 and 445.
        /// </summary>
        object Client.Interface.IUnknown.QueryInterface(Client.Interface.InterfaceId iid)
        {
            Client.Interface.IUnknown punk = null;

            switch (iid)
            {
                // ICOMMAND also returns this, so a caller can cast the answer to
                // Infrastructure.IHandler and call Execute on this view.
                case Client.Interface.InterfaceId.IUNKNOWN:
                case Client.Interface.InterfaceId.ICOMMAND:
                case Client.Interface.InterfaceId.IVIEW:

                    punk = this; 
                    break;

                default: break;
            }

            return punk;
        }

        /// <summary>
        /// Any call throws NotSupportedException, and Cancel is never assigned.
        /// </summary>
        bool Client.Interface.IUnknown.Release(ref bool Cancel)
        {
            throw (new NotSupportedException());
        }

        #endregion

        #region IView

        /// <summary>
        /// The GUID string set when the field is initialised, unchanged for the life of the
        /// instance.
        /// </summary>
        string Client.Interface.IView.ID
        {
            get { return _IVIEW_ID; }
        }

        object Client.Interface.IView.Parent
        {
            // Write-only in practice: reading Parent throws. Setting it requires a Control and
            // docks the view to fill it.
            get { throw (new NotSupportedException()); }
            set
            {
                // A value that is not a Control throws InvalidCastException. Null passes the cast
                // and detaches the view from its container.
                this.Parent = (Control)value;
                // Docking after reparenting makes the view resize with its new container.
                this.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary>
        /// Visible and Enabled pass straight through to the Control properties of the same name.
        /// </summary>
        bool Client.Interface.IView.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        bool Client.Interface.IView.Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }

        }

        /// <summary>
        /// Reads the Tag of the tree's current selection. Both the IView getter and
        /// TreeView_DragDrop use it to find the folder being shown.
        /// </summary>
        private Client.Interface.INode Node
        {
            get
            {
                if (TreeView.SelectedNode != null)
                {
                    // Throws InvalidCastException if the selected node's Tag is not an INode.
                    return (Client.Interface.INode)TreeView.SelectedNode.Tag;
                }

                return null;
            }
        }

        Client.Interface.INode Client.Interface.IView.Node
        {
            get { return Node; }

            // The steps run in order: list vRoot's contents, collect its ancestors, make sure each
            // level exists in the tree and select vRoot, add its grouping children, move its panel
            // into Panel2, then raise NodeSelected and set the create-folder button.
            set
            {
                // A null node leaves the tree and the selection unchanged.
                if (value == null)
                {
                    return;
                }

                // Because value is non-null, vRoot always refers to value after this check.
                Client.Interface.INode vRoot = this.Node;

                if (vRoot != value)
                {
                    vRoot = value;
                }

                // Called before Children is enumerated below. It runs every time the node is
                // shown, even if it was shown before.
                vRoot.List(null);

                List<Client.Interface.INode> inodes = new List<Client.Interface.INode>();
                // Collects value and its ancestors, nearest first, up to but not including the
                // node that is its own Parent. For C→B→A with A.Parent == A, inodes is [C, B] and
                // A's children become top-level tree nodes.
                AncestorNodes(vRoot, ref inodes);

                // The descent starts at the top-level collection and narrows to each found level's
                // children.
                TreeNodeCollection nodes = this.TreeView.Nodes;
                TreeNode node = null;
                // Walks from the outermost ancestor down. Each lookup searches the subtree reached
                // so far, and a missing level is appended there. If vRoot is the top node itself,
                // the list is empty, nothing is selected, and nodes stays the top-level
                // collection.
                for (int i = inodes.Count - 1; i >= 0; i--)
                {
                    // The search is recursive, so an ancestor that already sits deeper in nodes is
                    // reused rather than added again.
                    node = SearchNode(inodes[i], nodes);
                    if (node == null)
                    {
                        // Add sets the label to the node's Name. The Tag lets later reference
                        // searches find this tree node.
                        node = nodes.Add(inodes[i].Name);
                        node.Tag = inodes[i];
                    }
                    // The label is refreshed on every pass, so a renamed INode shows its current
                    // Name.
                    node.Text = inodes[i].Name;
                    // This matches when inodes[i] is vRoot, which is the first list entry and so
                    // the last pass of the loop.
                    if (node.Tag == vRoot)
                    {
                        this.TreeView.SelectedNode = node;
                        // Kept so drag hover can move the highlight and DragLeave/DragDrop can put
                        // it back.
                        _SelectedNode = node;
                        // With HideSelection off, the highlight stays visible when focus moves to
                        // the panel in Panel2.
                        this.TreeView.HideSelection = false;
                        node.Expand();
                        node.EnsureVisible();
                    }
                    // After the loop this is vRoot's child collection, so the grouping children
                    // below are added under it.
                    nodes = node.Nodes;
                }

                // Handlers go on every child, grouping or not, so moves and deletions under vRoot
                // reach INode_DragDrop and INode_Deleted.
                foreach (Client.Interface.INode inode in vRoot.Children)
                {
                    inode.DragDrop += new Client.Interface.DragDropEventHandler(INode_DragDrop);
                    inode.Deleted +=new Client.Interface.DeletedEventHandler(INode_Deleted);
                    // Only children with Grouping set get a tree node.
                    if (inode.Grouping)
                    {
                        // When vRoot is the top node, nodes is still the top-level collection.
                        // AncestorNodes has already added its children there, so they are found
                        // and not added twice.
                        node = SearchNode(inode, nodes);

                        if (node == null)
                        {
                            node = nodes.Add(inode.Name);
                            node.Tag = inode;
                        }

                        node.Text = inode.Name;
                    }
                }


                // The interface is queried once to test for a panel and again below to fetch it.
                if (((Client.Interface.IUnknown)vRoot).QueryInterface(Client.Interface.InterfaceId.IPANEL) != null)
                {
                    Client.Interface.IPanel panel = (Client.Interface.IPanel)((Client.Interface.IUnknown)vRoot).QueryInterface(Client.Interface.InterfaceId.IPANEL);
                    // Panel2 is cleared only when a different panel takes over, so showing the
                    // same node again keeps its panel in place. Clear removes the old controls
                    // without disposing them.
                    if (panel.Parent != this.SplitContainer.Panel2)
                    {
                        this.SplitContainer.Panel2.Controls.Clear();
                    }

                    // The panel is reassigned to Panel2 even when it is already there.
                    panel.Parent = this.SplitContainer.Panel2;
                }

                // NodeSelected is raised only for grouping nodes.
                if (vRoot.Grouping && NodeSelected != null)
                {
                    // Handlers receive vRoot itself, the node now shown.
                    NodeSelected(vRoot);
                }

                if(vRoot.Grouping)
                {
                    try
                    {
                        // If vRoot is not a Folders.Path, the cast fails silently and
                        // btnCreateFolder keeps its previous visibility.
                        Folders.Path folder = (Folders.Path)vRoot;

                        // The button starts hidden in InitializeComponent. Only a grouping
                        // Folders.Path makes it visible, through its CreateFolder flag.
                        this.btnCreateFolder.Visible = folder.CreateFolder;

                    }
                    catch { }
                }

             }
        }

        /// <summary>
        /// Hooked to each child's Deleted event in the Node setter. It searches the whole tree by
        /// entity ID, and any error, such as a null entity, is dropped.
        /// </summary>
        private void INode_Deleted(System.Entity.General entity)
        {
            try
            {
                // Only the first tree node with this entity ID is removed.
                TreeNode node = SearchNode(entity.ID, this.TreeView.Nodes);
                if (node != null)
                {
                    node.Remove();
                }
            }
            catch { }
        }

        /// <summary>
        /// Hooked to each child's DragDrop event in the Node setter. It finds the source and target
        /// tree nodes by reference anywhere in the tree, then moves the source's child whose entity
        /// ID matches.
        /// </summary>
        private void INode_DragDrop(Client.Interface.INode source, Client.Interface.INode target, System.Entity.General entity)
        {
            try
            {
                // A null result for the source means nothing is moved. A null target only skips
                // the re-add below.
                TreeNode src = SearchNode(source, this.TreeView.Nodes);
                TreeNode dest = SearchNode(target, this.TreeView.Nodes);
                if (src != null)
                {
                    foreach (TreeNode node in src.Nodes)
                    {
                        // Only direct children of the source node are checked. When the target is
                        // not in the tree, the node is just removed.
                        if (((Client.Interface.INode)node.Tag).Entity.ID == entity.ID)
                        {
                            node.Remove();
                            if (dest != null)
                            {
                                // The removed TreeNode keeps its Tag and subtree, so re-adding it
                                // moves the whole branch under dest.
                                dest.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The Parent chain must end at a node that is its own Parent. A null Parent throws on the
        /// next call.
        /// </summary>
        private void AncestorNodes(Client.Interface.INode inode, ref List<Client.Interface.INode> inodes)
        {
            // Reference comparison. The recursion stops at the first node that is its own Parent.
            if (inode != inode.Parent)
            {
                inodes.Add(inode); 
                
                AncestorNodes(inode.Parent, ref inodes);
            }
            else
            {
                // At the top node, each child missing anywhere in the tree is added as a top-level
                // tree node. The top node itself never gets a tree node.
                foreach (Client.Interface.INode node in inode.Children)
                {
                    if (SearchNode(node, this.TreeView.Nodes) == null)
                    {
                        TreeView.Nodes.Add(node.Name).Tag = node;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first, returns the first match in pre-order, or null for an empty collection or no
        /// match. The cast to object makes this a reference comparison, bypassing any == overload.
        /// </summary>
        private TreeNode SearchNode(Client.Interface.INode inode, TreeNodeCollection nodes)
        {
            // Holds the result of each child search. A non-null value ends the walk at once.
            TreeNode node = null;

            foreach (TreeNode treenode in nodes)
            {
                if (treenode.Tag == (object)inode)
                {
                    return treenode;
                }

                node = SearchNode(inode, treenode.Nodes);

                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Same pre-order walk as the INode overload, but it matches by Entity.ID using string ==,
        /// which compares ordinally and case-sensitively.
        /// </summary>
        private TreeNode SearchNode(string ID, TreeNodeCollection nodes)
        {
            TreeNode node = null;

            foreach (TreeNode treenode in nodes)
            {
                // Nodes whose Tag is not an INode, or an INode without an entity (the top group
                // folders), are skipped, but their children are still searched.
                if (treenode.Tag is Client.Interface.INode && ((Client.Interface.INode)treenode.Tag).Entity != null && ((Client.Interface.INode)treenode.Tag).Entity.ID == ID)
                {
                    return treenode;
                }

                node = SearchNode(ID, treenode.Nodes);

                if (node != null)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Enter and Leave forward to the Control events, so handlers fire when focus enters or
        /// leaves any child control of the view.
        /// </summary>
        event EventHandler Client.Interface.IView.Enter
        {
            add { this.Enter += value; }
            remove { this.Enter -= value; }
        }

        event EventHandler Client.Interface.IView.Leave
        {
            add { this.Leave += value; }
            remove { this.Leave -= value; }
        }

        /// <summary>
        /// Explicit interface event backed by the private NodeSelected delegate that the Node
        /// setter invokes.
        /// </summary>
        event Client.Interface.INodeSelectedEventHandler Client.Interface.IView.NodeSelected
        {
            add
            {
                // Removing before adding keeps a handler registered at most once, even if it is
                // added repeatedly.
                NodeSelected -= value;
                NodeSelected += value;
            }

            remove { NodeSelected -= value; }
        }

        #endregion

        #region ICommand

        #region IHandler

        /// <summary>
        /// Only HTML sets Result. Other commands come back with Result as the caller left it.
        /// </summary>
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // The context is returned to the caller in every branch.
            switch (context.Command)
            {
                case Infrastructure.CommandType.HTML:
                    context.Result = Infrastructure.CommandResult.OK;
                    MessageBox.Show("usercontrol1"); 
                    return context;

                // CLOSE_VIEW and LOG_OFF_SUCCESS return the context untouched, the same as any
                // unlisted command.
                case Infrastructure.CommandType.CLOSE_VIEW:

                    return context;
                case Infrastructure.CommandType.LOG_OFF_SUCCESS:

                    return context;

            }

            return context;
        }

        /// <summary>
        /// Any read throws NotSupportedException.
        /// </summary>
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw (new NotSupportedException()); }
        }

        #endregion

        #endregion

        #region 菜单事件处理

        /// <summary>
        /// The check mark drives visibility. The menu bar starts hidden and unchecked, so both
        /// defaults must change together.
        /// </summary>
        private void miLayoutMenuBar_Click(object sender, EventArgs e)
        {
            // The check mark is toggled first, and the menu bar's visibility is then copied from
            // it.
            this.miLayoutMenuBar.Checked = !this.miLayoutMenuBar.Checked;

            this.MenuBar.Visible = this.miLayoutMenuBar.Checked;
        }

        /// <summary>
        /// Modal with this view as owner, so the call blocks until the dialog closes.
        /// </summary>
        private void miChangePassword_Click(object sender, EventArgs e)
        {
            new Forms.Popup.ChangePassword().ShowDialog(this);
        }

        #endregion

        #region TreeView

        /// <summary>
        /// Only keyboard and mouse selections reach the Node setter. The code sets SelectedNode
        /// itself at 147, 583, 669 and 702, and those changes report TreeViewAction.Unknown, so
        /// they neither re-enter the setter nor open the folder under a drag.
        /// </summary>
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
                {
                    TreeNode node = e.Node;

                    // A node without a Tag is ignored, so no panel or selection change follows.
                    if (node.Tag == null) return;

                    // A null INODE answer reaches the Node setter, which then does nothing.
                    Client.Interface.INode inode = (Client.Interface.INode)((Client.Interface.IUnknown)node.Tag).QueryInterface(Client.Interface.InterfaceId.INODE);

                    ((Client.Interface.IView)this).Node = inode;
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        #endregion

        #region 工具条事件处理

        #region 布局

        /// <summary>
        /// The detail panel starts collapsed and unchecked. Keep both in step.
        /// </summary>
        private void miLayoutDetailPanel_Click(object sender, EventArgs e)
        {
            this.miLayoutDetailPanel.Checked = !this.miLayoutDetailPanel.Checked;
            // Collapsed is the inverse of checked, so a checked item shows the lower detail pane.
            this.SplitContainerHorizontal.Panel2Collapsed = !this.miLayoutDetailPanel.Checked;
        }

        /// <summary>
        /// The navigation panel starts shown and checked. Keep both in step.
        /// </summary>
        private void miLayoutNavigationPanel_Click(object sender, EventArgs e)
        {
            this.miLayoutNavigationPanel.Checked = !this.miLayoutNavigationPanel.Checked;
            // Unchecking collapses Panel1, which hides the tree while Panel2 keeps the current
            // panel.
            this.SplitContainer.Panel1Collapsed = !this.miLayoutNavigationPanel.Checked;
        }

        #endregion

        #region 查看

        #endregion

        #endregion

        #region 切换视图选项卡

        private void FrameWnd_Layout(object sender, LayoutEventArgs e)
        {
        }
        #endregion

        #region TreeView

        /// <summary>
        /// Asks the selected node's ICOMMAND handler to create a child folder, then adds a tree
        /// node for it and opens its label for naming.
        /// </summary>
        private void btnCreateFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens without a selection or a Tag, and the button stays in whatever
                // state the Node setter left it.
                if (this.TreeView.SelectedNode == null) return;

                if (this.TreeView.SelectedNode.Tag == null) return;

                Client.Interface.IUnknown iu = (Client.Interface.IUnknown)this.TreeView.SelectedNode.Tag;

                if (iu.QueryInterface(Client.Interface.InterfaceId.ICOMMAND) != null)
                {
                    Infrastructure.IHandler handler = (Infrastructure.IHandler)iu.QueryInterface(Client.Interface.InterfaceId.ICOMMAND);

                    Infrastructure.Context context = new Infrastructure.Context();
                    // Parameter true goes with New. On OK, context.Tag must be the new INode.
                    context.Command = Infrastructure.CommandType.New;
                    context.Parameter = true;

                    // The returned context is the one read below, not the one sent.
                    context = handler.Execute(context);

                    if (context.Result == Infrastructure.CommandResult.OK)
                    {
                        // LabelEdit stays true only while a newly created folder is being named.
                        // TreeView_AfterLabelEdit reads it to decide whether to remove the node.
                        TreeView.LabelEdit = true;
                        Client.Interface.INode node = (Client.Interface.INode)context.Tag;

                        // The new folder's Name is its first label. The user then edits it, and
                        // TreeView_AfterLabelEdit decides its fate.
                        TreeNode treenode = this.TreeView.SelectedNode.Nodes.Add(node.Name);
                        treenode.Tag = context.Tag;
                        treenode.EnsureVisible();
                        // BeginEdit throws unless LabelEdit is already true, which is why 457
                        // comes first.
                        treenode.BeginEdit();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs when the edit of a new folder ends. It sends a Rename command with the typed label
        /// and keeps the node only if that returns OK.
        /// </summary>
        private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            bool bRename = false;
            Client.Interface.IUnknown iu = null;
            Folders.Path path = null;

            try
            {
                iu = (Client.Interface.IUnknown)e.Node.Tag;
                // A Tag that is not a Folders.Path throws here. The catch swallows it and the
                // finally block still runs.
                path = (Folders.Path)e.Node.Tag;

                // The edit is left here when the label is null (the edit was cancelled), empty,
                // equal to the node text, or equal to path.Name. For a fresh folder the text is
                // path.Name, so accepting the default name counts as no change.
                if (string.IsNullOrEmpty(e.Label) || e.Label == e.Node.Text || e.Label == path.Name) return;

                if (iu.QueryInterface(Client.Interface.InterfaceId.ICOMMAND) != null)
                {
                    Infrastructure.IHandler handler = (Infrastructure.IHandler)iu.QueryInterface(Client.Interface.InterfaceId.ICOMMAND);

                    Infrastructure.Context context = new Infrastructure.Context();
                    context.Command = Infrastructure.CommandType.Rename;
                    // The new label travels in Data. The handler's Result alone decides whether
                    // the node survives.
                    context.Data = e.Label;
                    context = handler.Execute(context);
                    if (context.Result == Infrastructure.CommandResult.OK)
                    {
                        // Marks success, so the finally block keeps the node and the TreeView
                        // takes the edited label.
                        bRename = true;


                    }
                }
            }
            catch
            { 
            
            }
            finally
            {
                // LabelEdit is true only during a create, so a cancelled label (null), an
                // unchanged label or a failed rename removes just the new tree node. The early
                // return at 484 still reaches this block.
                if (bRename == false && this.TreeView.LabelEdit == true)
                {
                    this.TreeView.Nodes.Remove(e.Node);
                }

                // Turned off again so nodes cannot be edited until the next create.
                this.TreeView.LabelEdit = false;
            }
        }

        /// <summary>
        /// A right-click on a grouping Folders.Path node shows that folder's context menu.
        /// </summary>
        private void TreeView_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // HitTest uses TreeView client coordinates, which MouseUp on the TreeView
                    // supplies.
                    TreeNode node = this.TreeView.HitTest(e.X, e.Y).Node;

                    if (node != null && node.Tag != null)
                    {
                        // A null INODE answer throws on the Grouping read below, and the outer
                        // catch shows the error.
                        Client.Interface.INode inode = (Client.Interface.INode)((Client.Interface.IUnknown)node.Tag).QueryInterface(Client.Interface.InterfaceId.INODE);
                      
                        if (inode.Grouping)
                        {
                            try
                            {

                                // A grouping node that is not a Folders.Path throws here, and the
                                // inner catch skips the menu without a message.
                                ContextMenu menu = ((Folders.Path)inode).ContextMenu;

                                foreach (MenuItem item in menu.MenuItems)
                                {
                                    // Each top-level item is passed with the node's name before
                                    // the menu is shown.
                                    Program.UpdateContextMenu(item, inode.Name);
                                }

                                // An empty menu is never shown.
                                if (menu.MenuItems.Count > 0)
                                {
                                    menu.Show(this, new Point(e.X, e.Y));
                                }
                            }
                            catch { }
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        /// <summary>
        /// Starts a move drag with the TreeNode itself as data. Only left-button drags start.
        /// </summary>
        private void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    // DoDragDrop blocks until the drop ends. DragOver and DragDrop read the node
                    // back with GetData(typeof(TreeNode)).
                    this.DoDragDrop(e.Item, DragDropEffects.Move); ;
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        #region DragDrop

        private void TreeView_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Starts from whatever the source allows. The checks below can only lower it to
                // None.
                e.Effect = e.AllowedEffect;

                // The drag supplies screen coordinates, so they are converted to tree client
                // coordinates. GetNodeAt returns null over empty space.
                TreeNode dest = this.TreeView.GetNodeAt(this.TreeView.PointToClient(new Point(e.X, e.Y)));
                // Moves the highlight to the hover target, or clears it over empty space.
                // DragLeave and DragDrop restore it.
                this.TreeView.SelectedNode = dest;

                // Null when the drag carries something other than a TreeNode, which sends control
                // to the ListView branch.
                TreeNode src = (TreeNode)e.Data.GetData(typeof(TreeNode));
                if (src != null && dest != null)
                {
                    // Both namespaces are upper-cased so the containment test ignores case. A null
                    // Namespace throws, and the catch shows the error.
                    String srcNamespace = ((Client.Interface.INode)src.Tag).Namespace.ToUpper();
                    String dstNamespace = ((Client.Interface.INode)dest.Tag).Namespace.ToUpper();

                    // A tree drop is refused onto the node itself, onto a node for which
                    // ContainsNode is true, onto its current parent, onto a different Tag type, or
                    // when the target namespace is not contained in the source's, ignoring case.
                    // For example, "A.B.C" may go onto "a.b" but not onto "A.D". An empty target
                    // namespace matches everything, because IndexOf("") is 0.
                    if (src.Equals(dest) || Program.ContainsNode(src, dest) || dest.Equals(src.Parent) || src.Tag.GetType() != dest.Tag.GetType() ||
                        srcNamespace.IndexOf(dstNamespace) < 0)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    // Null unless the drag comes from a ListView selection.
                    ListView.SelectedListViewItemCollection srcs = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
                    if (srcs != null && dest != null)
                    {
                        Client.Interface.INode inode = (Client.Interface.INode)dest.Tag;
                        string parent = string.Empty;
                        // When the target's ID equals its type name, parent stays empty.
                        if (inode.ID != inode.GetType().ToString())
                        {
                            parent = inode.ID;
                        }
                        foreach (ListViewItem item in srcs)
                        {
                            // Items that are neither entities nor of the target's node type are
                            // refused in the else branch.
                            if (item.Tag is System.Entity.General || item.Tag.GetType() == dest.Tag.GetType())
                            {
                                System.Entity.General entity = null;

                                if (item.Tag is System.Entity.General)
                                {
                                    entity = (System.Entity.General)item.Tag;
                                }

                                if (item.Tag.GetType() == dest.Tag.GetType())
                                {
                                    // For an item of the target's node type, its INode's Entity is
                                    // the one checked.
                                    entity = ((Client.Interface.INode)item.Tag).Entity;
                                }

                                // Refused when the entity's namespace lacks the target's, when it
                                // is the target itself, or when it already sits directly under the
                                // target.
                                if (entity.Namespace.ToUpper().IndexOf(inode.Namespace.ToUpper()) < 0 || entity.ID == parent || entity.Parent == parent)
                                {
                                    e.Effect = DragDropEffects.None; 
                                }
                            }
                            else if (item.Tag.GetType() != dest.Tag.GetType())
                            {
                                e.Effect = DragDropEffects.None; 
                            }

                            // The first refused item ends the check, so one bad item blocks the
                            // whole drop.
                            if (e.Effect == DragDropEffects.None)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        /// <summary>
        /// Completes a tree-node drop or a list-item drop through Program.DoDragDrop, then restores
        /// the selection that DragOver moved.
        /// </summary>
        private void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TreeNode dest = this.TreeView.GetNodeAt(this.TreeView.PointToClient(new Point(e.X, e.Y)));

                TreeNode src = (TreeNode)e.Data.GetData(typeof(TreeNode));
                System.Entity.General entity = null;

                if (src != null && dest != null)
                {
                    // The moved entity is the dragged node's Entity, passed on with its old and
                    // new parents.
                    entity = ((Client.Interface.INode)src.Tag).Entity;

                    // This does not move tree nodes itself. INode_DragDrop, hooked to each child's
                    // DragDrop event in the Node setter, relocates them.
                    if (e.Effect == DragDropEffects.Move)
                    {
                        // The old parent is the tree parent's INode, or, for a top-level tree
                        // node, the INode's own Parent.
                        Client.Interface.INode srcParent = src.Parent != null ? src.Parent.Tag as Client.Interface.INode : ((Client.Interface.INode)src.Tag).Parent;
                        Program.DoDragDrop(srcParent, dest.Tag as Client.Interface.INode, entity);
                    }

                    // The target is expanded even when the drop was refused.
                    dest.Expand();
                }

                // Put back before this.Node is read for the list drop below.
                this.TreeView.SelectedNode = _SelectedNode;

                ListView.SelectedListViewItemCollection srcs = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
                // List items are sent one by one only on a Move drop onto a tree node.
                if (srcs != null && dest != null && e.Effect == DragDropEffects.Move)
                {
                    foreach (ListViewItem item in srcs)
                    {
                        if (item.Tag is System.Entity.General)
                        {
                            // An entity item is passed as is. An item of the target's node type
                            // passes its Entity instead.
                            entity = item.Tag as System.Entity.General;
                        }
                        else if (item.Tag.GetType() == dest.Tag.GetType())
                        {
                            entity = ((Client.Interface.INode)item.Tag).Entity;
                        }

                        // SelectedNode was restored at 669 just before this, so this.Node is the
                        // folder being viewed and not the hover target. Keep that order.
                        Program.DoDragDrop(this.Node, dest.Tag as Client.Interface.INode, entity);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowException(ex);
            }
        }

        private void TreeView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts any offered effect here. TreeView_DragOver narrows it.
            e.Effect = e.AllowedEffect;
        }

        private void TreeView_DragLeave(object sender, EventArgs e)
        {
            // Restores the highlight that DragOver moved onto hover targets.
            this.TreeView.SelectedNode = _SelectedNode;
        }

        #endregion

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container, which owns the ImageList, before base
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Explorer));
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.btnOrganize = new System.Windows.Forms.ToolStripDropDownButton();
            this.miCut = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.miPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.miUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.miRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.miLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.miLayoutMenuBar = new System.Windows.Forms.ToolStripMenuItem();
            this.miLayoutDetailPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.miLayoutNavigationPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miClose = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateFolder = new System.Windows.Forms.ToolStripButton();
            this.MenuBar = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.SplitContainerHorizontal = new System.Windows.Forms.SplitContainer();
            this.SplitContainer = new System.Windows.Forms.SplitContainer();
            this.TreeView = new System.Windows.Forms.TreeView();
            this.ImageList = new System.Windows.Forms.ImageList(this.components);
            this.ToolBar.SuspendLayout();
            this.MenuBar.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerHorizontal)).BeginInit();
            this.SplitContainerHorizontal.Panel1.SuspendLayout();
            this.SplitContainerHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).BeginInit();
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOrganize,
            this.btnCreateFolder});
            this.ToolBar.Location = new System.Drawing.Point(0, 0);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.ToolBar.Size = new System.Drawing.Size(1024, 30);
            this.ToolBar.Stretch = true;
            this.ToolBar.TabIndex = 17;
            // 
            // btnOrganize
            // 
            this.btnOrganize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOrganize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCut,
            this.miCopy,
            this.miPaste,
            this.miUndo,
            this.miRedo,
            this.toolStripSeparator4,
            this.miSelectAll,
            this.toolStripSeparator1,
            this.miLayout,
            this.toolStripSeparator2,
            this.miDelete,
            this.miRename,
            this.miProperties,
            this.toolStripSeparator3,
            this.miClose});
            this.btnOrganize.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOrganize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOrganize.Name = "btnOrganize";
            this.btnOrganize.Size = new System.Drawing.Size(45, 27);
            this.btnOrganize.Text = "组织";
            this.btnOrganize.ToolTipText = "组织文件夹内容";
            // 
            // miCut
            // 
            this.miCut.Enabled = false;
            this.miCut.Name = "miCut";
            this.miCut.Size = new System.Drawing.Size(152, 22);
            this.miCut.Text = "剪切";
            // 
            // miCopy
            // 
            this.miCopy.Enabled = false;
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(152, 22);
            this.miCopy.Text = "复制";
            // 
            // miPaste
            // 
            this.miPaste.Enabled = false;
            this.miPaste.Name = "miPaste";
            this.miPaste.Size = new System.Drawing.Size(152, 22);
            this.miPaste.Text = "粘贴";
            // 
            // miUndo
            // 
            this.miUndo.Enabled = false;
            this.miUndo.Name = "miUndo";
            this.miUndo.Size = new System.Drawing.Size(152, 22);
            this.miUndo.Text = "撤消";
            // 
            // miRedo
            // 
            this.miRedo.Enabled = false;
            this.miRedo.Name = "miRedo";
            this.miRedo.Size = new System.Drawing.Size(152, 22);
            this.miRedo.Text = "重做";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            // 
            // miSelectAll
            // 
            this.miSelectAll.Enabled = false;
            this.miSelectAll.Name = "miSelectAll";
            this.miSelectAll.Size = new System.Drawing.Size(152, 22);
            this.miSelectAll.Text = "全选";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // miLayout
            // 
            this.miLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miLayoutMenuBar,
            this.miLayoutDetailPanel,
            this.miLayoutNavigationPanel,
            this.toolStripSeparator5});
            this.miLayout.Name = "miLayout";
            this.miLayout.Size = new System.Drawing.Size(152, 22);
            this.miLayout.Text = "布局";
            // 
            // miLayoutMenuBar
            // 
            this.miLayoutMenuBar.Name = "miLayoutMenuBar";
            this.miLayoutMenuBar.Size = new System.Drawing.Size(112, 22);
            this.miLayoutMenuBar.Text = "菜单栏";
            this.miLayoutMenuBar.Click += new System.EventHandler(this.miLayoutMenuBar_Click);
            // 
            // miLayoutDetailPanel
            // 
            this.miLayoutDetailPanel.Name = "miLayoutDetailPanel";
            this.miLayoutDetailPanel.Size = new System.Drawing.Size(112, 22);
            this.miLayoutDetailPanel.Text = "明细栏";
            this.miLayoutDetailPanel.Click += new System.EventHandler(this.miLayoutDetailPanel_Click);
            // 
            // miLayoutNavigationPanel
            // 
            this.miLayoutNavigationPanel.Checked = true;
            this.miLayoutNavigationPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.miLayoutNavigationPanel.Name = "miLayoutNavigationPanel";
            this.miLayoutNavigationPanel.Size = new System.Drawing.Size(112, 22);
            this.miLayoutNavigationPanel.Text = "导航栏";
            this.miLayoutNavigationPanel.Click += new System.EventHandler(this.miLayoutNavigationPanel_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(109, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // miDelete
            // 
            this.miDelete.Enabled = false;
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new System.Drawing.Size(152, 22);
            this.miDelete.Text = "删除";
            // 
            // miRename
            // 
            this.miRename.Enabled = false;
            this.miRename.Name = "miRename";
            this.miRename.Size = new System.Drawing.Size(152, 22);
            this.miRename.Text = "重命名";
            // 
            // miProperties
            // 
            this.miProperties.Enabled = false;
            this.miProperties.Name = "miProperties";
            this.miProperties.Size = new System.Drawing.Size(152, 22);
            this.miProperties.Text = "属性";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // miClose
            // 
            this.miClose.Enabled = false;
            this.miClose.Name = "miClose";
            this.miClose.Size = new System.Drawing.Size(152, 22);
            this.miClose.Text = "关闭";
            // 
            // btnCreateFolder
            // 
            this.btnCreateFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCreateFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCreateFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateFolder.Image")));
            this.btnCreateFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateFolder.Name = "btnCreateFolder";
            this.btnCreateFolder.Size = new System.Drawing.Size(72, 27);
            this.btnCreateFolder.Text = "新建文件夹";
            this.btnCreateFolder.Visible = false;
            this.btnCreateFolder.Click += new System.EventHandler(this.btnCreateFolder_Click);
            // 
            // MenuBar
            // 
            this.MenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miEdit,
            this.miView,
            this.miTools,
            this.miHelp});
            this.MenuBar.Location = new System.Drawing.Point(0, 0);
            this.MenuBar.Name = "MenuBar";
            this.MenuBar.Size = new System.Drawing.Size(1024, 24);
            this.MenuBar.TabIndex = 16;
            this.MenuBar.Visible = false;
            // 
            // miFile
            // 
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(44, 20);
            this.miFile.Text = "文件";
            // 
            // miEdit
            // 
            this.miEdit.Name = "miEdit";
            this.miEdit.Size = new System.Drawing.Size(44, 20);
            this.miEdit.Text = "编辑";
            // 
            // miView
            // 
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(44, 20);
            this.miView.Text = "视图";
            // 
            // miTools
            // 
            this.miTools.Name = "miTools";
            this.miTools.Size = new System.Drawing.Size(44, 20);
            this.miTools.Text = "工具";
            // 
            // miHelp
            // 
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(44, 20);
            this.miHelp.Text = "帮助";
            // 
            // ContentPanel
            // 
            this.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.ContentPanel.Controls.Add(this.SplitContainerHorizontal);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 30);
            this.ContentPanel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(1024, 630);
            this.ContentPanel.TabIndex = 18;
            // 
            // SplitContainerHorizontal
            // 
            this.SplitContainerHorizontal.BackColor = System.Drawing.Color.Transparent;
            this.SplitContainerHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainerHorizontal.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.SplitContainerHorizontal.IsSplitterFixed = true;
            this.SplitContainerHorizontal.Location = new System.Drawing.Point(0, 0);
            this.SplitContainerHorizontal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.SplitContainerHorizontal.Name = "SplitContainerHorizontal";
            this.SplitContainerHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainerHorizontal.Panel1
            // 
            this.SplitContainerHorizontal.Panel1.Controls.Add(this.SplitContainer);
            this.SplitContainerHorizontal.Panel2Collapsed = true;
            this.SplitContainerHorizontal.Size = new System.Drawing.Size(1024, 630);
            this.SplitContainerHorizontal.SplitterDistance = 572;
            this.SplitContainerHorizontal.TabIndex = 0;
            // 
            // SplitContainer
            // 
            this.SplitContainer.BackColor = System.Drawing.Color.Transparent;
            this.SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.SplitContainer.Name = "SplitContainer";
            // 
            // SplitContainer.Panel1
            // 
            this.SplitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.SplitContainer.Panel1.Controls.Add(this.TreeView);
            // 
            // SplitContainer.Panel2
            // 
            this.SplitContainer.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.SplitContainer.Size = new System.Drawing.Size(1024, 630);
            this.SplitContainer.SplitterDistance = 244;
            this.SplitContainer.TabIndex = 0;
            // 
            // TreeView
            // 
            this.TreeView.AllowDrop = true;
            this.TreeView.BackColor = System.Drawing.Color.WhiteSmoke;
            this.TreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeView.FullRowSelect = true;
            this.TreeView.HideSelection = false;
            this.TreeView.Location = new System.Drawing.Point(0, 0);
            this.TreeView.Name = "TreeView";
            this.TreeView.Size = new System.Drawing.Size(244, 630);
            this.TreeView.TabIndex = 0;
            this.TreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TreeView_AfterLabelEdit);
            this.TreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.TreeView_ItemDrag);
            this.TreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
            this.TreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeView_DragDrop);
            this.TreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.TreeView_DragEnter);
            this.TreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeView_DragOver);
            this.TreeView.DragLeave += new System.EventHandler(this.TreeView_DragLeave);
            this.TreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseUp);
            // 
            // ImageList
            // 
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MenuBar);
            this.DoubleBuffered = true;
            this.Name = "Explorer";
            this.Size = new System.Drawing.Size(1024, 660);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FrameWnd_Layout);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.MenuBar.ResumeLayout(false);
            this.MenuBar.PerformLayout();
            this.ContentPanel.ResumeLayout(false);
            this.SplitContainerHorizontal.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainerHorizontal)).EndInit();
            this.SplitContainerHorizontal.ResumeLayout(false);
            this.SplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SplitContainer)).EndInit();
            this.SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        /// <summary>
        /// Designer-created controls, assigned in InitializeComponent. The constructor and the
        /// handlers rely on them existing after it runs.
        /// </summary>
        private ToolStrip ToolBar;

        #region IView Members


        #endregion

        private ToolStripDropDownButton btnOrganize;
        private ToolStripMenuItem miCut;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miPaste;
        private ToolStripMenuItem miUndo;
        private ToolStripMenuItem miRedo;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem miSelectAll;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miLayout;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem miDelete;
        private ToolStripMenuItem miRename;
        private ToolStripMenuItem miProperties;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem miClose;
        /// <summary>
        /// Hidden at start and shown only through the miLayoutMenuBar toggle. It holds the Tools
        /// menu that gets the change-password item.
        /// </summary>
        private MenuStrip MenuBar;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miEdit;
        private ToolStripMenuItem miView;
        private ToolStripMenuItem miTools;
        private ToolStripMenuItem miHelp;
        private Panel ContentPanel;
        private ToolStripMenuItem miLayoutMenuBar;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem miLayoutDetailPanel;
        private ToolStripMenuItem miLayoutNavigationPanel;
        private ImageList ImageList;
        /// <summary>
        /// Panel1 holds SplitContainer. Panel2 starts collapsed and is toggled by
        /// miLayoutDetailPanel.
        /// </summary>
        private SplitContainer SplitContainerHorizontal;
        /// <summary>
        /// Panel1 can be collapsed by miLayoutNavigationPanel. Panel2 receives each node's IPanel
        /// from the Node setter.
        /// </summary>
        private SplitContainer SplitContainer;
        private TreeView TreeView;
        /// <summary>
        /// Hidden at start. The Node setter shows or hides it from Folders.Path.CreateFolder for
        /// grouping nodes.
        /// </summary>
        private ToolStripButton btnCreateFolder;
    }
}
