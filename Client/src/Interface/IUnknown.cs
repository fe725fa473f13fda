/*
 * Defines interface lookup by id and a release call whose Cancel flag is passed by reference.
 */
namespace Client.Interface
{
    public interface IUnknown
    {
        object QueryInterface(InterfaceId iid);
        bool Release(ref bool Cancel);
    }
}
