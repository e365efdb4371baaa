using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 一卡通_本地通用控制（LockerUniControl）
    /// </summary>
    [ServiceContract]
    public interface ILockerUniControlServiceAuto
    {
        #region 基础查询
        /// <summary>
        /// 读取记录内容的数据集表GetDataTable（public base.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)）
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// Each overload needs its own Name, because WCF rejects a contract with duplicate
        /// operation names when the host opens.
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// Default values are not exported in metadata, so remote callers pass all arguments. A
        /// bare null second argument is ambiguous with GetDataTable2 in C#.
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 读取记录内容的数据集表GetDataTableByPage（带页码的数据集）
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 读取记录内容GetEntity（public base.LockerUniControlEntity GetEntity(BaseUserInfo userInfo, string id)）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">系统编号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        LockerUniControlEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 读取记录内容GetEntityByCode（public base.LockerUniControlEntity GetEntityByCode(BaseUserInfo userInfo, string code)）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        LockerUniControlEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 读取记录编号GetIdByCode（public string GetIdByCode(BaseUserInfo userInfo, string code)）
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 读取记录名称GetNameByCode（public string GetNameByCode(BaseUserInfo userInfo, string code)）
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 读取记录名称GetNameById（public string GetNameById(BaseUserInfo userInfo, string Id)）
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region 基础新增、修改、设置属性、删除等功能
        /// <summary>
        /// 新增记录Add（public string Add(BaseUserInfo userInfo, LockerUniControlEntity entity, out string statusCode, out string statusMessage)）
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, LockerUniControlEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新记录Update（public int Update(BaseUserInfo userInfo, LockerUniControlEntity entity, out string statusCode, out string statusMessage）
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, LockerUniControlEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 读取单一属性GetProperty（public string GetProperty(BaseUserInfo userInfo, string id, string targetField)）
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
        /// Clients call this as "GetProperty2". Renaming or renumbering it changes the wire
        /// contract for every existing caller.
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// A bare null here also fits GetProperty1's string id, so the call is ambiguous until it
        /// is cast.
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 批量设置属性SetProperty（public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)）
        /// </summary>
        /// <param name="id">业务对象的记录编号</param>
        /// <returns>数据库受影响的行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Values in the pairs are typed object and must be known to the data contract serializer,
        /// or the call fails in serialization.
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// SetProperty(userInfo, null, parameters) matches both this overload and SetProperty1, so
        /// cast null to pick one.
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Null as the last argument always binds to SetProperty5, since this struct parameter
        /// cannot be null.
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
        /// The suffix only makes each Name unique within the contract.
        /// </summary>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置属性SetProperties（根据编号数组设置记录属性）
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
        /// The wire name SetProperties2 hides the C# name SetBatchPropertiesByCode, and generated
        /// proxies expose the wire name.
        /// </summary>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        /// <summary>
        /// 读取属性的集合GetProperties（获取字段值的列表，根据n个键获取字段值的列表）
        /// </summary>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        /// <summary>
        /// The argument count differs from GetProperties1, so overload resolution never confuses
        /// the two.
        /// </summary>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// 设置逻辑删除记录SetDeleted（public int SetDeleted(BaseUserInfo userInfo, string id)）
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        /// <summary>
        /// This struct overload never takes null. SetDeleted(userInfo, null) is ambiguous between
        /// SetDeleted1 and SetDeleted3.
        /// </summary>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
        /// The same Names appear in the sibling locker contracts without clashing, because each
        /// action is qualified by its contract name.
        /// </summary>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置逻辑删除记录SetDeletedByCode（public int SetDeletedByCode(BaseUserInfo userInfo, string code)）
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 批量增删改 BatchAdd、BatchUpdate、BatchDelete
        /// <summary>
        /// 批量插入记录BatchAdd（public string BatchAdd(BaseUserInfo userInfo, LockerUniControlEntity[] entities, out string statusCode, out string statusMessage)）
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, LockerUniControlEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改记录BatchUpdate（public int BatchUpdate(BaseUserInfo userInfo, LockerUniControlEntity[] entities, out string statusCode, out string statusMessage)）
        /// </summary>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, LockerUniControlEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量逻辑删除记录BatchSetDelete（public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)）
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 根据编码批量逻辑删除记录BatchSetDeleteByCodes（public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)）
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
