using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 盘点
    /// </summary>
    [ServiceContract]
    public interface IPosPanDianMainService : IPosPanDianMainServiceAuto
    {
        string Add(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<PosPanDianDetailEntity> PosPanDianDetailEntityLst, out string statusCode, out string statusMessage);

        void Update(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<ticketkindShopStockEntity> ticketkindShopEntityLst, out string statusCode, out string statusMessage);

        string 盘点保存(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<PosPanDianDetailEntity> PosPanDianDetailEntityLst, out string statusCode, out string statusMessage);


        void 盘点审核(BaseUserInfo userInfo, PosPanDianMainEntity PosPanDianMainEntity, List<string>  UpdateLst, out string statusCode, out string statusMessage);

    }
}
