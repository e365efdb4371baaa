/*
 * Declares the WCF service contract for shift-handover sheet header records
 * (tQuanYuTongSheetEntity), shaped like the detail contract. It covers DataTable queries, paged
 * retrieval, lookups, add and update, property get and set, batch operations and soft-delete.
 * Every method takes BaseUserInfo first and carries its own OperationContract Name, since WCF maps
 * operations by name and the C# overloads would otherwise collide. The interface keeps no state
 * and places no order on calls.
 */
using DotNet.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 泉行通ERP交班填报表（itQuanYuTongSheetServiceAuto）
    /// </summary>
    [ServiceContract]
    public interface ItQuanYuTongSheetServiceAuto
    {
        /// <summary>
        /// GetDataTable1 filters one field against an array of values. GetDataTable2 and
        /// GetDataTable3 take condition pairs or a where string, with optional selectField and
        /// sort.
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        /// <summary>
        /// The paging parameters come before the optional selectField, whereSql and group because
        /// C# requires that order. The out recordCount travels back in the reply with the page.
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        [OperationContract(Name = "GetEntity1")]
        tQuanYuTongSheetEntity GetEntity(BaseUserInfo userInfo, string id);
        [OperationContract(Name = "GetEntityByCode1")]
        tQuanYuTongSheetEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// Each of these three lookups returns one string, a narrower reply than GetEntity or
        /// GetDataTable.
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// The client learns the outcome of Add and Update through the statusCode and statusMessage
        /// out parameters. WCF serializes these into the response next to the return value.
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tQuanYuTongSheetEntity entity, out string statusCode, out string statusMessage);
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tQuanYuTongSheetEntity entity, out string statusCode, out string statusMessage);

        /* 根据某个条件快速取表字段值 */
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
        /// The single-pair and list-of-pairs forms (GetProperty2 and GetProperty3) must stay
        /// separate operations, since their parameter types differ and WCF cannot overload an
        /// operation name.
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /* 根据某个条件快速设置表字段值 */
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// The values array and the value in each KeyValuePair are declared only as object.
        /// Whatever is passed in them must therefore be a type the WCF serializer can handle.
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Clients see these two operations as SetProperties1 and SetProperties2. Each takes an
        /// array of ids or codes and an array of updateValues for the one updateField.
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);


        #region 删除
        /// <summary>
        /// Soft deletes select by id, by one pair, by a list of pairs, or by code through
        /// SetDeletedByCode. The array-based BatchSetDelete and BatchSetDeleteByCodes are declared
        /// below.
        /// </summary>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region BatchAdd(批量增加记录)
        /// <summary>
        /// 批量增加记录
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="entities">要增加的表实体数组。</param>
        /// <param name="statusCode">返回的处理状态码。</param>
        /// <param name="statusMessage">返回的处理状态信息。</param>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tQuanYuTongSheetEntity[] entities, out string statusCode, out string statusMessage);
        #endregion
        #region BatchUpdate(批量修改ID是entities的id的所有记录的属性值)
        /// <summary>
        /// 批量修改ID是entities的id的所有记录的属性值
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="entities">要批量修改的表实体数组对象。</param>
        /// <param name="statusCode">返回的处理状态码。</param>
        /// <param name="statusMessage">返回的处理状态信息。</param>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tQuanYuTongSheetEntity[] entities, out string statusCode, out string statusMessage);
        #endregion
        #region BatchSetDelete(批量置删除状态ID是dataTable的Id出现的所有记录的属性值)
        /// <summary>
        /// 批量置删除状态ID是dataTable的Id出现的所有记录的属性值
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="ids">要批量置删除状态的主键数组。</param>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量置删除状态Code是dataTable的Code出现的所有记录的属性值
        /// </summary>
        /// <param name="userInfo">操作用户。</param>
        /// <param name="codes">要批量置删除状态的编号数组。</param>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]

        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
