using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// 补返天数记录
	/// </summary>
    [ServiceContract]
    public interface ITicketAddDaysRecordService : ITicketAddDaysRecordServiceAuto
    {
        /// <summary>
        /// 保存补返天数记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="TicketAddDaysRecordEntityLst">补返天数记录实体列表</param>
        /// <param name="cardEntityLst">符合条件的卡实体列表</param>
        /// <param name="tCardResCountEntityLst">符合条件的卡明细列表</param>
        /// <param name="tCardResCountHisEntityLst">符合条件的卡明细记录列表</param>
        /// <param name="statusCode">外部系统返回状态代码</param>
        /// <param name="statusMessage">外部系统返回状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "AddWithCards")]
        string Add(BaseUserInfo userInfo, List<TicketAddDaysRecordEntity> TicketAddDaysRecordEntityLst, List<cardEntity> cardEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tCardResCountHisEntity> tCardResCountHisEntityLst, out string statusCode, out string statusMessage);
    }
}
