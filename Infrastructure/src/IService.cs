using System;
using System.ServiceModel;
using System.Entity.IM;

namespace Infrastructure
{
    /// <summary>The service contract that Services.Service implements (the client's proxy is Service.IService).</summary>
    [ServiceContract]
    public interface IService
    {
        [OperationContract]
        Context Execute(Context context);

        [OperationContract]
        Letter Receive(string user);

        [OperationContract]
        bool CheckVersion(Version version);
    }
}
