using System.Collections.Generic;
using System.Data.SqlClient;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 发票领用记录服务
    /// </summary>
    [ServiceContract]
    public interface ItFaPiaoUseRecordService : ItFaPiaoUseRecordServiceAuto
    {
        /// <summary>
        /// 领用发票资源申请
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tFaPiaoUseRecordEntity">领用发票资源申请单主表实体</param>
        /// <param name="tFaPiaoStockEntity">领用发票资源申请单子表实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态提示消息</param>
        /// <returns>领用预录卡单据编号</returns>
        [OperationContract(Name = "ApplyFaPiaoAdd")]
        string ApplyFaPiaoAdd(BaseUserInfo userInfo, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity, tFaPiaoStockEntity tFaPiaoStockEntity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 领用发票资源申请
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tFaPiaoUseRecordEntity">领用发票资源申请单主表实体</param>
        /// <param name="tFaPiaoStockEntity">领用发票资源申请单子表实体</param>
        /// <param name="cardEntityLst">需要保留的申请表</param>
        /// <param name="tFaPiaoUseRecordDetailEntityLst">需要保留的明细表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态提示消息</param>
        /// <returns>领用预录卡单据编号</returns>
        [OperationContract(Name = "ApplyFaPiaoUpdate")]
        string ApplyFaPiaoUpdate(BaseUserInfo userInfo, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity, tFaPiaoStockEntity tFaPiaoStockEntity, List<cardEntity> cardEntityLst, List<tFaPiaoUseRecordDetailEntity> tFaPiaoUseRecordDetailEntityLst, out string statusCode, out string statusMessage);

        /// <summary>
        /// 领用发票资源申请
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tFaPiaoUseRecordEntity">主表</param>
        /// <param name="tpaidformainEntity">交款记录</param>
        /// <param name="cardEntityLst">与交款记录相关联的领用卡号记录</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态提示消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "ApplyFaPiaoDelete")]
        string ApplyFaPiaoDelete(BaseUserInfo userInfo, tFaPiaoUseRecordEntity tFaPiaoUseRecordEntity, tpaidformainEntity tpaidformainEntity, List<cardEntity> cardEntityLst, out string statusCode, out string statusMessage);
    }
}
