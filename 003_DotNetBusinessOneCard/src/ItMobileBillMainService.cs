using DotNet.Utilities;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tMobileBillMainService
    /// </summary>
    [ServiceContract]
    public interface ItMobileBillMainService : ItMobileBillMainServiceAuto
    {
        #region 保存一卡通记录
        /// <summary>
        /// 保存入库账单
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tMobileBillMainEntity">账单表main实体</param>
        /// <param name="tMobileBillDetailEntityLst">账单表detail实体列表</param>
        /// <param name="tMobileBillDetailIDMsgEntityLst">账单表detail实体列表</param>
        /// <param name="tMobileBillCardnoListEntityLst">账单表detail实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SaveBill")]
        string SaveBill(BaseUserInfo userInfo, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst, List<tMobileBillCardnoListEntity> tMobileBillCardnoListEntityLst, out string statusCode, out string statusMessage);
        #endregion

        /// <summary>
        /// 保存账单及打印记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tMobileBillMainEntity">账单表main实体</param>
        /// <param name="tMobileBillDetailEntityLst">账单表detail实体列表</param>
        /// <param name="CloudPrintRecordEntityLst">打印记录实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Save")]
        string Save(BaseUserInfo userInfo, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<CloudPrintRecordEntity> CloudPrintRecordEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新账单
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tMobileBillMainEntity">账单表main实体</param>
        /// <param name="tMobileBillDetailEntityLst">账单表detail实体列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Update")]
        void Update(BaseUserInfo userInfo, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新餐桌
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="CanYinTableEntityOld">原餐桌实体</param>
        /// <param name="CanYinTableEntityNew">新餐桌实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Update2")]
        void Update(BaseUserInfo userInfo, CanYinTableEntity CanYinTableEntityOld, CanYinTableEntity CanYinTableEntityNew, out string statusCode, out string statusMessage);
    }
}
