namespace DotNet.Business.OneCard
{
    using DotNet.Business;
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.ServiceModel;
    /// <summary>
    /// tActivity管理
    /// </summary>
    [ServiceContract]
    public interface ItActivityService : ItActivityServiceAuto
    {
        string AddAll(BaseUserInfo userInfo, List<tActivityAll> tActivityAllLst, out string statusCode, out string statusMessage);
        string AddAll(BaseUserInfo userInfo, List<tActivitySessionRoom> tActivityAllLst, List<tActivityEntity> tActivitylist, List<tPlaceAdminEntity> placelist, out string statusCode, out string statusMessage);
        string AddAll(BaseUserInfo userInfo, List<tActivitySessionRoom> tActivityAllLst, List<tActivityEntity> tActivitylist, List<tPlaceAdminEntity> placelist, List<tActivitySessionTicketInUseEntity> tActivitySessionTicketInUseEntityLst, out string statusCode, out string statusMessage);
     
	}
}
