/*
 * Defines a main window that can be shown, hidden and loaded from an application, raises Execute
 * and sets the active view.
 */
namespace Client.Interface
{
    using Infrastructure;

    public interface IMainWindow
    {
        void Show();
        void Hide();
        void Load(IApplication iapplication);
        event ExecuteEventHandler Execute;
        void SetActiveView(IUnknown iunknow);
    }
}
