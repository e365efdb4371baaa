using System.ServiceModel;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 优惠券规则
    /// </summary>
    [ServiceContract]
    public interface ITicketRuleService : ITicketRuleServiceAuto
    {
    }
}
