using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    [ServiceContract]
    public interface ICateringMainService : ICateringMainServiceAuto
    {
        string Add(BaseUserInfo userInfo, DotNet.Business.OneCard.CateringMainEntity CateringMainEntity, List<CateringDetailEntity> CateringDetailEntityLst, List<CanYinTableEntity> CanYinTableEntityLst,List<CateringTableRcordEntity> CateringTableRcordEntityLst, 
            out string statusCode, out string statusMessage);
        string Update(BaseUserInfo userInfo, List<string> UpdateSql, List<CateringDetailEntity> CateringDetailEntityLst,  out string statusCode, out string statusMessage);
        string Update2(BaseUserInfo userInfo, List<string> UpdateSql, List<CateringDetailEntity> CateringDetailEntityLst, out string statusCode, out string statusMessage);
    }
}
