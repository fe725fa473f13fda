/*
 * Defines an application host that exposes a main window, a command handler and plugin
 * applications, and can be started up and exited.
 */
namespace Client.Interface
{
    using System.Collections.Generic;

    using Infrastructure;

    public interface IApplication
    {
        IMainWindow MainWindow { get; }
        IHandler Handler { get; }
        List<IApplication> Plugins { get; }
        bool Startup(IApplication iapplication, string CommandLine = "");
        bool Exit();
    }
}
