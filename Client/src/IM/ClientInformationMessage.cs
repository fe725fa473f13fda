/*
 * Declares the callback signature for handling a received Letter.
 */
namespace Client.IM
{
    using System.ServiceModel;
    using System.Entity.IM;

    public delegate void ReceivedEventHandler(Letter letter);
}
