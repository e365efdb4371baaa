using System.ServiceModel;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 图片表
    /// </summary>
    [ServiceContract]
    public interface IPictureService : IPictureServiceAuto
    {
    }
}
