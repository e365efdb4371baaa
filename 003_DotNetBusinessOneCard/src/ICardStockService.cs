/*
 * Extends ICardStockServiceAuto with CardStockEntity operations: a lookup by Cardno, a BatchAdd
 * taking a List instead of an array, GetNextLogicCardno taking only the caller, and LingPiao,
 * which takes stock entities with m3detailEntity rows and returns status out values.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡台库存
    /// </summary>
    [ServiceContract]
    public interface ICardStockService : ICardStockServiceAuto
    {
        [OperationContract(Name = "GetEntityByCardno1")]
        CardStockEntity GetEntityByCardno(BaseUserInfo userInfo, string Cardno);
        [OperationContract(Name = "BatchAdd2")]
        string BatchAdd(BaseUserInfo userInfo, List<CardStockEntity> entities, out string statusCode, out string statusMessage);
        [OperationContract(Name = "GetNextLogicCardno1")]
        string GetNextLogicCardno(BaseUserInfo userInfo);
        [OperationContract(Name = "LingPiao1")]
        string LingPiao(BaseUserInfo userInfo, List<CardStockEntity> entities, List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage);
    }
}
