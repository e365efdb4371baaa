using System.ServiceModel;
using System.ServiceModel.Web;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    #region IMerchant_TicketService
    /// <summary>
    /// IMerchant_TicketService WCF服务操作协议
    /// </summary>
    [ServiceContract]
    public interface IMerchant_TicketService : IMerchant_TicketServiceAuto
    {
        int UpdateWithCheck(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage);
        string AddWithCheck(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage);
    }
    #endregion
}
