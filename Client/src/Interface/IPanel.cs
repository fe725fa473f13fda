/*
 * Defines a panel whose only member is a settable, untyped Parent.
 */
namespace Client.Interface
{
    public interface IPanel
    {
        object Parent { get; set; }
    }
}
