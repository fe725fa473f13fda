/*
 * Defines a tree node carrying identity, display data, a parent and children, an attached entity,
 * and drag-drop and deletion events, plus a node-selection callback.
 */
namespace Client.Interface
{
    using System.Collections.Generic;

    using Infrastructure;
    using System.Entity;

    public interface INode : IUnknown
    {
        string ID { get; set; }
        string Name { get; set; }
        string Namespace { get; set; }
        bool Grouping { get; set; }
        bool Visible { get; set; }
        object Icon { get; set; }
        object Tag { get; set; }
        string Path { get; set; }
        INode Parent { get; set; }
        /// <summary>
        /// Children has only a getter, so callers add or remove child nodes through the returned
        /// list rather than replacing it.
        /// </summary>
        List<INode> Children { get; }
        void List(INode inode);
        General Entity { get; set; }
        event DragDropEventHandler DragDrop;
        event DeletedEventHandler Deleted;
    }

    /// <summary>
    /// 节点选择事件
    /// </summary>
    /// <param name="inode">加载的节点</param>
    public delegate void INodeSelectedEventHandler(INode inode);
}
