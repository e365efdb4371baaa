/*
 * Extends the generated money-list service contract with hand-written WCF operations: one that
 * takes an SQL string and returns a DataTable, two card top-up calls, and variants of batch update
 * and add. The top-up and add calls each take a group of related entities and lists in a single
 * request, so a caller passes the whole set of records in one call rather than calling one
 * operation per record. Every write operation here hands back statusCode and statusMessage as out
 * parameters alongside its return value. Each operation carries its own OperationContract Name
 * because WCF needs operation names in a contract to be unique, and C# overloads alone do not
 * satisfy that.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IticketmoneyListService服务接口   
    /// </summary>
    [ServiceContract]
    public partial interface IticketmoneyListService : IticketmoneyListServiceAuto
    {
        #region 扩展部分

        #region public System.Data.DataTable GetDataTableBySql(BaseUserInfo userInfo, string SSQL);
        /// <summary>
        /// 获取数据表
        /// </summary>
        [OperationContract(Name = "GetDataTableBySql")]
        System.Data.DataTable GetDataTableBySql(BaseUserInfo userInfo,string sSQL);
        #endregion
        #region public string CardAddMoney(BaseUserInfo userInfo,tpaidformainEntity tpaidformainEntity, ...)
        /// <summary>
        /// 购卡续费
        /// </summary>
        [OperationContract(Name = "CardAddMoney")]
        string CardAddMoney(BaseUserInfo userInfo,tpaidformainEntity tpaidformainEntity,
            cardEntity  cardEntity,
            List<ticketmoneyListEntity> ticketmoneyListEntityLst,
            List<ticketpaywayEntity> ticketpaywayEntityLst,
            tPayInfoEntity tPayInfoEntity,
         out string statusCode, out string statusMessage);

        /// <summary>
        /// This overload matches the one above except that it takes a List&lt;tPayInfoEntity&gt;
        /// instead of a single tPayInfoEntity. C# tells the two apart by their parameter types, but
        /// WCF identifies operations only by name, so the name "CardAddMoney2" is the only thing
        /// that separates them for clients. If both used the same name, WCF would reject the
        /// contract when the service is loaded.
        /// </summary>
        [OperationContract(Name = "CardAddMoney2")]
        string CardAddMoney(BaseUserInfo userInfo, tpaidformainEntity tpaidformainEntity,
            cardEntity cardEntity,
            List<ticketmoneyListEntity> ticketmoneyListEntityLst,
            List<ticketpaywayEntity> ticketpaywayEntityLst,
            List<tPayInfoEntity> tPayInfoEntityLst,
         out string statusCode, out string statusMessage);
        #endregion

        #region public int BatchUpdate2(BaseUserInfo userInfo, ticketmoneyListEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        [OperationContract(Name = "BatchUpdate2")]
        int BatchUpdate2(BaseUserInfo userInfo, ticketmoneyListEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region public string Add2(BaseUserInfo userInfo, ticketmoneyListEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 返回新产生的ID，添加一条数据
        /// </summary>
        [OperationContract(Name = "Add2")]
        string Add2(BaseUserInfo userInfo, ticketmoneyListEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region public string Add(BaseUserInfo userInfo,List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardResCountEntity> Update_tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> listEntity, List<ticketpaywayEntity> paywaylist, ticketkindEntity ticketkind, List<RentRecordListEntity> 租赁列表, List<string> UpdateLst, List<tFenSoldalixRecordEntity> tFenSoldalixRecordEntityLst, out string statusCode, out string statusMessage)
        /// <summary>
        /// 新增购票(单卡)
        /// </summary>
        [OperationContract(Name = "Add")]
        string Add(BaseUserInfo userInfo,List<ticketmoneyListEntity> ticketmoneyListEntityLst, List<tCardResCountEntity> Update_tCardResCountEntityLst, tbticketsaleEntity tbticketsaleEntity, List<tbticketsaleListEntity> listEntity, List<ticketpaywayEntity> paywaylist, ticketkindEntity ticketkind, List<RentRecordListEntity> 租赁列表, List<string> UpdateLst, List<tFenSoldalixRecordEntity> tFenSoldalixRecordEntityLst, out string statusCode, out string statusMessage);
        #endregion
        #endregion
    }
}
