/*
 * Declares the WCF service contracts for sightareadetailEntity records: an Auto contract with the
 * numbered generic operations, and a derived contract that adds a raw-query read plus two
 * operations pairing a detail entity with a list of tPosDownTaskEntity. AddNew and UpdateNew take
 * the same three inputs, so one call carries the detail row and its related task rows. AddNew
 * returns a string and UpdateNew an int, and both report statusCode and statusMessage as out
 * values. The derived operations have explicit Names that differ from every base Name, which keeps
 * operation names unique across the inherited contract. Every operation takes BaseUserInfo first.
 */
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 区域Detail
    /// 服务接口
    /// ( auto )
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IsightareadetailService : IsightareadetailServiceAuto
    {
        /// <summary>
        /// The GetDataTable overloads take fields, pairs or a where fragment, but this one takes
        /// the whole statement text as sSQL and returns its rows as a DataTable.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTableBySql")]
        DataTable GetDataTableBySql(BaseUserInfo userInfo, string sSQL);

        #region UpdateNew()

        /// <summary>
        /// 商品推入Pos任务状态
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="tPosDownTaskEntityLst"></param>
        /// <param name="entity"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract(Name = "UpdateNew")]
        int UpdateNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, sightareadetailEntity entity, out string statusCode, out string statusMessage);
        #endregion

        /// <summary>
        /// Named AddNew, not a numbered Add, so it stays apart from Add1 in the base contract. It
        /// takes the same inputs as UpdateNew but returns a string.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "AddNew")]
        string AddNew(BaseUserInfo userInfo, List<tPosDownTaskEntity> tPosDownTaskEntityLst, sightareadetailEntity entity, out string statusCode, out string statusMessage);
    }

    /// <summary>
    /// 区域Detail
    /// 服务接口(基础操作)
    /// ( auto )
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IsightareadetailServiceAuto
    {
        /// <summary>
        /// Clients call this as GetDataTable1; the numbered Names keep the three GetDataTable
        /// overloads separate on the wire.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// selectField and sort default to null only at compile time for C# callers; a WCF message
        /// does not carry these defaults.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        [System.ServiceModel.OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// Returns one page of rows and sends the full count back through the out parameter
        /// recordCount; sort is a required argument here.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        [System.ServiceModel.OperationContract(Name = "GetEntity1")]
        sightareadetailEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// The code-based lookups mirror the id-based GetEntity and GetNameById, and each returns a
        /// single result.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "GetEntityByCode1")]
        sightareadetailEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        [System.ServiceModel.OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        [System.ServiceModel.OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        [System.ServiceModel.OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// Returns a string key with statusCode and statusMessage. The derived AddNew takes the
        /// same entity plus a task list.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, sightareadetailEntity entity, out string statusCode, out string statusMessage);

        [System.ServiceModel.OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, sightareadetailEntity entity, out string statusCode, out string statusMessage);

        [System.ServiceModel.OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        [System.ServiceModel.OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        [System.ServiceModel.OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// The SetProperty overloads write a list of pairs, choosing the row by id, by one pair or
        /// by a list of pairs.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        [System.ServiceModel.OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        [System.ServiceModel.OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperty4 takes a single pair and SetProperty5 a list; both first take a field name
        /// and an object array.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        [System.ServiceModel.OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// updateValues is a separate array from ids or codes, written into the single column
        /// updateField.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        [System.ServiceModel.OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        [System.ServiceModel.OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        [System.ServiceModel.OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// The four delete operations differ only in how rows are chosen: by id, by one pair, by a
        /// list of pairs, or by code.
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
        /// Each batch call gives one status pair for the whole array rather than one per element.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, sightareadetailEntity[] entities, out string statusCode, out string statusMessage);

        [System.ServiceModel.OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, sightareadetailEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// Takes an array of ids, or of codes in BatchSetDeleteByCodes, and returns one int.
        /// </summary>
        [System.ServiceModel.OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        [System.ServiceModel.OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
