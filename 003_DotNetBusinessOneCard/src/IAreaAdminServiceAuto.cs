using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ServiceModel;

using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 自动生成的Service接口（2018-01-09 07:42:42）。
    /// </summary>
    [ServiceContract]
    public partial interface IAreaAdminServiceAuto
    {
        /// <summary>
        /// GetDataTable。
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// GetDataTable。
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// GetDataTable。
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 分页查询GetDataTableByPage。
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// GetEntity。
        /// </summary>
        [OperationContract(Name = "GetEntity1")]
        AreaAdminEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// GetEntityByCode。
        /// </summary>
        [OperationContract(Name = "GetEntityByCode1")]
        AreaAdminEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 通过Code获取Id。
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 通过Code获取Name。
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 通过Id获取Name。
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// Add。
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, AreaAdminEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// Update。
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, AreaAdminEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// GetProperty。
        /// </summary>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// GetProperty。
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// GetProperty。
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// SetProperty。
        /// </summary>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperty。
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperty。
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperty。
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// SetProperty。
        /// </summary>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperties。
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// SetPropertiesByCode。
        /// </summary>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// GetProperties。
        /// </summary>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// GetProperties。
        /// </summary>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// SetDeleted。
        /// </summary>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// SetDeleted。
        /// </summary>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// SetDeleted。
        /// </summary>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetDeletedByCode。
        /// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// BatchAdd。
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, AreaAdminEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// BatchUpdate。
        /// </summary>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, AreaAdminEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除Id。
        /// </summary>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量删除Code。
        /// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
