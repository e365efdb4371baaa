using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 坏账欠费 服务契约。
    /// </summary>
    [ServiceContract]
    public partial interface ItDebtRecordService : ItDebtRecordServiceAuto
    {
        /// <summary>
        /// 批量新增坏账记录、翻押金记录、修改预存款轧差表。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tDebtRecordEntity">坏账欠费实体对象</param>
        /// <param name="tPayInfoEntity">缴费信息实体对象</param>
        /// <param name="ticketpaywayEntity">支付方式实体对象</param>
        /// <param name="statusCode">返回状态编码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "AddWithPayWay")]
        int Add(BaseUserInfo userInfo, tDebtRecordEntity tDebtRecordEntity, tPayInfoEntity tPayInfoEntity, ticketpaywayEntity ticketpaywayEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新欠费人规则的欠费状态、催费状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tDebtRecordEntityLst">坏账欠费实体列表</param>
        /// <param name="tDebtPersonEntityLst">欠费人规则实体列表</param>
        /// <param name="statusCode">返回状态编码</param>
        /// <param name="statusMessage">返回状态信息</param>
        [OperationContract(Name = "UpdateDebts")]
        void Update(BaseUserInfo userInfo, List<tDebtRecordEntity> tDebtRecordEntityLst, List<tDebtPersonEntity> tDebtPersonEntityLst, out string statusCode, out string statusMessage);
    }
}
