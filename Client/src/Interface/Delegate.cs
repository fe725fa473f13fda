/*
 * Declares callback signatures for entity deletion, node drag-and-drop and context execution.
 */
namespace Client.Interface
{
    using System.Entity;
    using Infrastructure;

    public delegate void DeletedEventHandler(General entity);
    public delegate void DragDropEventHandler(INode source, INode target, General entity);
    public delegate Context ExecuteEventHandler(Context context);
}
