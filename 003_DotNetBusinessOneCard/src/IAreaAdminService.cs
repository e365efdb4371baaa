using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 行政区域服务接口
    /// </summary>
    [ServiceContract]
    public interface IAreaAdminService : IAreaAdminServiceAuto
    {
    }
}
