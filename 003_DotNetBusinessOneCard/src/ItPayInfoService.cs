/*
 * Declares the payment-info service contract, extending the generated ItPayInfoServiceAuto with a
 * raw SQL query operation and extra Add overloads that carry related entities along with the
 * payment record. WCF cannot expose overloaded methods under one name, so each Add overload has
 * its own OperationContract Name. The base contract already uses Add1, so the names here must stay
 * unique across both interfaces. Renaming any of them changes the wire operation that existing
 * clients bind to.
 */
using System.Collections.Generic;

using DotNet.Utilities;
using System.Data;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 支付信息
    /// 服务接口契约代码
    /// </summary>
    [ServiceContract]
    public interface ItPayInfoService : ItPayInfoServiceAuto
    {
        #region DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL)
        /// <summary>
		///执行sql返回datatable
		/// </summary>
		/// <param name="userInfo">操作用户</param>
        /// <param name="sSQL">sql语句</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = "GetDataTableBySql")]
        DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL);
        #endregion
        #region string Add(BaseUserInfo userInfo, tPayInfoEntity entity, tPayInfoEntity tPayInfoEntityOld, out string statusCode, out string statusMessage)
        /// <summary>
        /// Takes a second tPayInfoEntity besides the new one; it is exposed as Add5, so it does not
        /// clash with Add1 from the base contract or with the other overloads here.
        /// </summary>
        [OperationContract(Name = "Add5")]
        string Add(BaseUserInfo userInfo, tPayInfoEntity entity, tPayInfoEntity tPayInfoEntityOld, out string statusCode, out string statusMessage);
        #endregion

        #region string Add(BaseUserInfo userInfo, tPayInfoEntity entity, ticketpaywayEntity ticketpaywayEntity, out string statusCode, out string statusMessage)
        /// <summary>
        /// Overload that pairs the payment record with a single ticketpaywayEntity; exposed on the
        /// wire as Add2.
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add(BaseUserInfo userInfo, tPayInfoEntity entity, ticketpaywayEntity ticketpaywayEntity, out string statusCode, out string statusMessage);
        #endregion
        #region string Add(BaseUserInfo userInfo, tPayInfoEntity entity, ticketpaywayEntity ticketpaywayEntity, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst, List<tActivitySessionAll> list, out string statusCode, out string statusMessage)
        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">返回状态码 (返回值)</param>
        /// <param name="statusMessage">返回结果消息 (返回值)</param>
        /// <returns>返回结果</returns>
        [OperationContract(Name = "Add3")]
        string Add(BaseUserInfo userInfo, tPayInfoEntity entity, ticketpaywayEntity ticketpaywayEntity, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst, List<tActivitySessionAll> list, out string statusCode, out string statusMessage);
        #endregion
        #region string Add(BaseUserInfo userInfo, tPayInfoEntity entity, List<ticketpaywayEntity> ticketpaywayEntitylist, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst, List<tActivitySessionAll> list, List<CloudPrintRecordEntity> CloudPrintRecordEntityLst, HotelLogin HotelLogin, out string statusCode, out string statusMessage)
        /// <summary>
        /// Widest overload: it takes a list of ticketpaywayEntity instead of one, plus cloud print
        /// records and a HotelLogin. Like the others, its status comes back through the two out
        /// parameters.
        /// </summary>
        [OperationContract(Name = "Add4")]
        string Add(BaseUserInfo userInfo, tPayInfoEntity entity, List<ticketpaywayEntity> ticketpaywayEntitylist, tMobileBillMainEntity tMobileBillMainEntity, List<tMobileBillDetailEntity> tMobileBillDetailEntityLst, List<tMobileBillDetailIDMsgEntity> tMobileBillDetailIDMsgEntityLst, List<tActivitySessionAll> list, List<CloudPrintRecordEntity> CloudPrintRecordEntityLst, HotelLogin HotelLogin, out string statusCode, out string statusMessage);
        #endregion
    }
}
