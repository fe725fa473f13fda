/*
 * Defines a view with an id, a parent, a bound node, visibility and enabled state, and events for
 * entering, leaving and selecting a node.
 */
namespace Client.Interface
{
    using System;

    public interface IView
    {
        string ID { get; }
        object Parent { get; set; }
        INode Node { get; set; }
        bool Visible { get; set; }
        bool Enabled { get; set; }

        event EventHandler Enter;
        event EventHandler Leave;
        event INodeSelectedEventHandler NodeSelected;
    }
}
