/*
 * Declares the WCF service contract through which clients query and change
 * tTicketControlRoleEntity records. It offers DataTable queries (plain or paged), entity lookups
 * by id or code, single-field reads and writes, flagging records as deleted, and batch add, update
 * and delete. A BaseUserInfo leads every operation, so user context is passed per call. Each
 * overload gets its own wire name through OperationContract Name. Add, Update and both batch save
 * calls return statusCode and statusMessage as out values beside their result.
 */
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace DotNet.Business.OneCard
{
    /// <summary>
    ///WCF 服务接口(自动)
    /// </summary>
    [ServiceContract]
    public interface ItTicketControlRoleServiceAuto
    {
        #region 方法签名
        #region 取得DataTable
        /// <summary>
        /// These Name strings, not the C# method names, identify the operations on the wire. WCF
        /// needs them because overloads sharing one name cannot coexist in a contract, and editing
        /// one breaks clients that use the old name.
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values);

          /// <summary>
          /// The null defaults for selectField and sort apply only to callers compiled against this
          /// interface. Service metadata does not carry C# default values, so a generated proxy
          /// must pass all arguments.
          /// </summary>
          [OperationContract(Name="GetDataTable2")]
        DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

                  [OperationContract(Name="GetDataTable3")]
        DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

                /// <summary>
                /// The paged query hands back the rows as the DataTable and recordCount as an out
                /// value in the same reply. Only selectField, whereSql and group may be left out.
                /// </summary>
                [OperationContract(Name="GetDataTableByPage1")]
        DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo,out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        #endregion

        #region 取得实体
        /// <summary>
        /// 取得实体
        /// </summary>
            [OperationContract(Name = "GetEntity1")]
        tTicketControlRoleEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id);

            [OperationContract(Name = "GetEntityByCode1")]
        tTicketControlRoleEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        #endregion

        #region 取得其他字段
                [OperationContract(Name="GetIdByCode1")]
        string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);

                [OperationContract(Name="GetNameByCode1")]
        string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);

                /// <summary>
                /// The parameter name Id becomes the message element name, so changing its spelling
                /// or case alters the wire contract.
                /// </summary>
                [OperationContract(Name="GetNameById1")]
        string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id);

        #endregion

        #region 保存数据
        /// <summary>
        /// 添加
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(DotNet.Utilities.BaseUserInfo userInfo, tTicketControlRoleEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新
        /// </summary>
        [OperationContract(Name="Update1")]
        int Update(DotNet.Utilities.BaseUserInfo userInfo, tTicketControlRoleEntity entity, out string statusCode, out string statusMessage);
        #endregion

               #region 取得某条记录的某字段的值
                [OperationContract(Name="GetProperty1")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField);

                /// <summary>
                /// GetProperty1 to GetProperty3 select the record by id, by one field/value pair,
                /// or by a list of pairs. Each returns targetField as a string whatever the
                /// column's type, so callers convert it back themselves.
                /// </summary>
                [OperationContract(Name="GetProperty2")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

                [OperationContract(Name="GetProperty3")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        #endregion

        #region 批量更新
                [OperationContract(Name="SetProperty1")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

                [OperationContract(Name="SetProperty2")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

                [OperationContract(Name="SetProperty3")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

                [OperationContract(Name="SetProperty4")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);


                [OperationContract(Name="SetProperty5")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        #endregion

        #region 批量更新

                /// <summary>
                /// Nothing in this signature makes ids and updateValues the same length. How the
                /// two arrays are matched up, for example ids[1] with updateValues[1], is decided
                /// by the implementing service.
                /// </summary>
                [OperationContract(Name="SetProperties1")]
        int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

                [OperationContract(Name="SetProperties2")]
        int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        #endregion

        #region 取得某条记录的某字段的值列表
                [OperationContract(Name="GetProperties1")]
        string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

                [OperationContract(Name="GetProperties2")]
        string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object >> whereParameters, string targetField);

        #endregion

        #region 假删除数据
                [OperationContract(Name="SetDeleted1")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id);

                [OperationContract(Name="SetDeleted2")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

                /// <summary>
                /// The three SetDeleted overloads mirror the GetProperty selectors (id, one pair,
                /// list of pairs), so a client can flag records with the same key shape it reads
                /// them by.
                /// </summary>
                [OperationContract(Name="SetDeleted3")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string,object >> parameters);
        #endregion

        #region 假删除数据
                [OperationContract(Name="SetDeletedByCode1")]
        int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code); 
        #endregion

        #region 批添加

                [OperationContract(Name="BatchAdd1")]
        string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tTicketControlRoleEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量单条更新
                [OperationContract(Name="BatchUpdate1")]
        int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tTicketControlRoleEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量假删除
                /// <summary>
                /// Each batch delete takes a whole array and returns a single int, not one result
                /// per id or code.
                /// </summary>
                [OperationContract(Name="BatchSetDelete1")]
        int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids);

                [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes);
        #endregion
        #endregion
    }
}
