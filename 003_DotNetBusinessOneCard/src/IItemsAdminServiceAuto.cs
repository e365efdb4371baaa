/*
 * Sets out the WCF service contract for ItemsAdminEntity; the interface holds no code, so
 * behaviour comes from the class that implements it, and clients talk to it through a generated
 * proxy or a channel. BaseUserInfo is the first parameter of every operation, so it is sent with
 * each call. Because WCF needs unique operation names within a contract, each overload carries its
 * own Name on its OperationContract. Read operations return tables, entities, strings or string
 * arrays; write operations return a string or an int, some with status out values.
 */
using DotNet.Utilities;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 接口
    /// 物品类型管理（办卡用品管理） 服务接口
    /// </summary>
    [ServiceContract]
    public interface IItemsAdminServiceAuto
    {
        /// <summary>
        /// This Name, not the method name, is what the service description and clients use, so it
        /// must stay stable once clients exist.
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// Values in these pairs are declared as object; the serializer handles primitives such as
        /// string or int, and other types must be registered as known types or the call fails.
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// A DataTable passes through WCF only when its TableName is set, because its XML
        /// serialization fails on an unnamed table; recordCount comes back as an out value in the
        /// same reply.
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        [OperationContract(Name = "GetEntity1")]
        ItemsAdminEntity GetEntity(BaseUserInfo userInfo, string id);

        [OperationContract(Name = "GetEntityByCode1")]
        ItemsAdminEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// The out values statusCode and statusMessage are returned inside the response message
        /// along with the string result.
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, ItemsAdminEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, ItemsAdminEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);


        /// <summary>
        /// All five SetProperty overloads return an int and end with a parameters argument that is
        /// either a list or a single pair; they differ only in the arguments placed before it.
        /// </summary>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// GetProperties returns a plain string array, so values reach the client as one array in
        /// the reply instead of a DataTable.
        /// </summary>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// The by-code forms, here and in SetBatchPropertiesByCode and BatchSetDeleteByCodes, take
        /// code strings where their siblings take id strings, with the same int return.
        /// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 批量添加实体（采用同一个事务）
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, ItemsAdminEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新实体（采用同一个事务）
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities"></param>
        /// <param name="statusCode"></param>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, ItemsAdminEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量伪删除
        /// </summary>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// Only an int comes back here; BatchAdd and BatchUpdate are the batch calls that also
        /// return status out values.
        /// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
