using System.ServiceModel;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 订单表
    /// </summary>
    [ServiceContract]
    public interface IOrderBillService : IOrderBillServiceAuto
    {
    }
}
