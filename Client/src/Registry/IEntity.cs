/*
 * Defines a tree-shaped registry entry with id, name, grouping and auto-save flags, an untyped
 * value, a parent and children.
 */
namespace Client.Registry
{
    using System.Collections.Generic;

    public interface IEntity
    {
        string ID { get; set; }
        string Name { get; set; }
        bool Grouping { get; set; }
        bool AutoSave { get; set; }
        object Value { get; set; }
        IEntity Parent { get; set; }
        List<IEntity> Children { get; }
    }
}
