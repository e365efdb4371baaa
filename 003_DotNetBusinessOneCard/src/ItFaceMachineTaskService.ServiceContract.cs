using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>人脸下发任务表，服务接口</summary>
    [ServiceContract]
    public partial interface ItFaceMachineTaskService : ItFaceMachineTaskServiceAuto
    {
    }
}
