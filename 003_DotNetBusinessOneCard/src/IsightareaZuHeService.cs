/*
 * Declares two WCF service contracts for sightareaZuHeEntity records. The Auto contract holds the
 * generic operations: tabular and paged reads, lookups by id or code, field reads and writes,
 * delete marking and batch work. Each overload there gets a numbered OperationContract Name,
 * because WCF requires unique operation names. The derived contract adds AddNew, UpdateNew,
 * AddNew2 and DeleteNew. Apart from DeleteNew, which takes only an id, these take a
 * sightareaZuHeEntity together with one or two lists of sightareadetailEntity, so a single call
 * carries a main record and its detail rows. Those four have no Name set, so they appear on the
 * wire under their method names, which must not collide with base names such as Add1 or Update1.
 */
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// set
    /// 服务接口
    /// ( auto )
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IsightareaZuHeService : IsightareaZuHeServiceAuto
    {


        #region AddNew()

        /// <summary>
        /// 新增组合数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据主表</param>
        /// <param name="AddLst">新增的数据详情表</param>
        /// <param name="UpdateLst">修改的数据详情表</param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        string AddNew(BaseUserInfo userInfo, sightareaZuHeEntity entity, List<sightareadetailEntity> AddLst, List<sightareadetailEntity> UpdateLst, out string statusCode, out string statusMessage);
        #endregion

        #region DeleteNew()
        /// <summary>
        /// 删除组合数据及详情数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entityid">数据主表</param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        int DeleteNew(BaseUserInfo userInfo, string entityid);
        #endregion

        #region UpdateNew()

        /// <summary>
        /// 修改组合数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据主表</param>
        /// <param name="AddLst">数据详情表</param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        int UpdateNew(BaseUserInfo userInfo, sightareaZuHeEntity entity, List<sightareadetailEntity> AddLst, out string statusCode, out string statusMessage);
        #endregion


        #region AddNew2()

        /// <summary>
        /// 新增组合数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据主表</param>
        /// <param name="AddLst">数据详情表</param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        string AddNew2(BaseUserInfo userInfo, sightareaZuHeEntity entity, List<sightareadetailEntity> AddLst, out string statusCode, out string statusMessage);
        #endregion
    }

    /// <summary>
    /// set
    /// 服务接口(基础操作)
    /// ( auto )
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IsightareaZuHeServiceAuto
    {
        /// <summary>
        /// Selects rows by fieldName and the values array. A client proxy calls it as
        /// GetDataTable1, not by the C# method name.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// Takes its conditions as a list of name/value pairs. The null defaults for selectField
        /// and sort apply only to C# callers compiled against this interface.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// A call with userInfo alone lands here under C# overload resolution, because the other
        /// GetDataTable overloads need more arguments.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// recordCount is an out value returned along with the page. sort is required, while
        /// selectField, whereSql and group default to null.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        [System.ServiceModel.OperationContract(Name = "GetEntity1")]
        sightareaZuHeEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// GetEntityByCode, GetIdByCode and GetNameByCode look up by code, while GetEntity and
        /// GetNameById take an id; each returns a single result.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetEntityByCode1")]
        sightareaZuHeEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        [System.ServiceModel.OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        [System.ServiceModel.OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        [System.ServiceModel.OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// Reports a string key plus statusCode and statusMessage. Unlike AddNew in the derived
        /// contract, it takes only the main entity and no detail lists.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, sightareaZuHeEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// Has the same status outputs as Add but returns an int. It takes no detail list, whereas
        /// UpdateNew also takes AddLst.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, sightareaZuHeEntity entity, out string statusCode, out string statusMessage);

        [System.ServiceModel.OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        [System.ServiceModel.OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        [System.ServiceModel.OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        [System.ServiceModel.OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// The row is chosen by one pair here, by an id in SetProperty1 and by a list of pairs in
        /// SetProperty3. In all three, the values to write come as a list of pairs.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        [System.ServiceModel.OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// Unlike SetProperty1 to 3, SetProperty4 and SetProperty5 take a field name and an object
        /// array, then one pair or a list of pairs.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        [System.ServiceModel.OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperties1 is keyed by ids and SetProperties2 by codes. Both write the single
        /// updateField using a separate updateValues array.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        [System.ServiceModel.OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// GetProperties1 and 2 return a string array read from targetField. Rows are chosen either
        /// by a field with a values array or by a list of pairs.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        [System.ServiceModel.OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// DeleteNew in the derived contract also takes one id and returns an int, but it is a
        /// separate operation from this one.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        [System.ServiceModel.OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        [System.ServiceModel.OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        [System.ServiceModel.OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// BatchAdd and BatchUpdate each return one statusCode and statusMessage covering the whole
        /// array.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, sightareaZuHeEntity[] entities, out string statusCode, out string statusMessage);

        [System.ServiceModel.OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, sightareaZuHeEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// BatchSetDelete and BatchSetDeleteByCodes take arrays of ids or codes and return one int
        /// for the whole batch.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        [System.ServiceModel.OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }

}
