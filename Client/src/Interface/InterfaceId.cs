namespace Client.Interface
{
    /// <summary>
    /// Interface ids passed to IUnknown.QueryInterface.
    /// Every name the callers use has a value of its own: one QueryInterface switch may list two
    /// names that mean the same interface, so equal values would be duplicate case labels.
    /// </summary>
    public enum InterfaceId
    {
        IUnknown = 0,
        IApplication = 1,
        IMainWindow = 2,
        IHandler = 3,
        IView = 4,
        INode = 5,
        IPanel = 6,

        #region 大写名称
        IUNKNOWN = 7,
        IHANDLER = 8,
        IPANEL = 9,
        IVIEW = 10,
        INODE = 11,
        ICOMMAND = 12,
        UNKNOWN = 13,
        PANEL = 14,
        MESSAGEHANDLER = 15,
        #endregion

        #region 其他名称
        IID_IUnknown = 16,
        IID_IPanel = 17,
        IID_IFolder = 18,
        Handler = 19,
        Node = 20,
        Frame = 21,
        General = 22,
        Panel = 23,
        Model = 24,
        Selector = 25,
        IExecute = 26,
        IDataEntryInterface = 27,
        IComponent = 28,
        IClient = 29,
        IUI = 30,
        IResource = 31,
        ISerialize = 32,
        #endregion
    }
}
