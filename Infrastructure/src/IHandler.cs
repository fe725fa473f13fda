using System;
using System.Collections.Generic;
using System.Entity.IM;

namespace Infrastructure
{
    /// <summary>
    /// A link of the handler chain: a parent runs its children in order, then its own command.
    /// </summary>
    public interface IHandler
    {
        Context Execute(Context context);
        List<IHandler> IHandlerCollection { get; }
    }

    public delegate void ExecutedDelegate(Context context);

    public delegate void ReceivedDelegate(Letter letter);

    /// <summary>The IM server's mark (IM.Server); nothing calls through it.</summary>
    public interface IMessenger
    {
    }
}
