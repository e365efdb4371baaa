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
        CardStockEntity GetEntityByCardno(BaseUserInfo userInfo, string Cardno);
        string BatchAdd(BaseUserInfo userInfo, List<CardStockEntity> entities, out string statusCode, out string statusMessage);
        string GetNextLogicCardno(BaseUserInfo userInfo);
        string LingPiao(BaseUserInfo userInfo, List<CardStockEntity> entities, List<m3detailEntity> m3detailEntityLst, out string statusCode, out string statusMessage);
    }
}
