/*
 * Extends the generated tCardNoAndPeople WCF contract with two extra operations, which clients
 * reach through the same ItCardNoAndPeopleService endpoint as the inherited ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardNoAndPeopleService 的服务接口:ItCardNoAndPeopleServiceAuto 之外的操作
    /// </summary>
    [ServiceContract]
    public interface ItCardNoAndPeopleService : ItCardNoAndPeopleServiceAuto
    {
        /// <summary>
        /// Takes the card-people record and a card stock record in one call; the outcome comes back
        /// through statusCode and statusMessage.
        /// </summary>
        [OperationContract(Name = "AddJieZhi")]
        string AddJieZhi(BaseUserInfo UserInfo, tCardNoAndPeopleEntity tCardNoAndPeopleEntity, CardStockEntity CardStockEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// Unlike AddJieZhi, this one names the record by its ID string.
        /// </summary>
        [OperationContract(Name = "RemoveJieZhi")]
        string RemoveJieZhi(BaseUserInfo UserInfo, string ID, CardStockEntity CardStockEntity, out string statusCode, out string statusMessage);
    }
}
