/*
 * Extends the generated merchant ticket service contract with two checked write operations, which
 * report their outcome through out status code and message values.
 */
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
        /// <summary>
        /// Operation names must stay unique across the inherited contract, which already uses
        /// Update1 and Add1.
        /// </summary>
        [OperationContract(Name = "UpdateWithCheck1")]
        int UpdateWithCheck(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage);
        [OperationContract(Name = "AddWithCheck1")]
        string AddWithCheck(BaseUserInfo userInfo, Merchant_TicketEntity entity, out string statusCode, out string statusMessage);
    }
    #endregion
}
