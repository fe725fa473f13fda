namespace Client.Interface
{
    /// <summary>
    /// Interface ids passed to IUnknown.QueryInterface.
    /// </summary>
    public enum IID
    {
        IUnknown = 0,
        IApplication = 1,
        IMainWindow = 2,
        IHandler = 3,
        IView = 4,
        INode = 5,
        IPanel = 6,
    }
}
