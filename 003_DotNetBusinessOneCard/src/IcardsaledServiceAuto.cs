/*
 * Declares the WCF service contract for cardsaledEntity records, with the caller's BaseUserInfo as
 * the first argument of every operation. It exposes table queries, including a paged one, entity
 * lookups by id or code, Add and Update, property reads and writes keyed by id, code or key/value
 * filters, deletes, and batch forms of add, update and delete. Overloaded C# methods are told
 * apart on the wire only by their OperationContract Name values, such as GetDataTable1 to
 * GetDataTable3. The contract holds no state and needs no order of calls.
 */
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// icardsaled
    /// </summary>
    [ServiceContractAttribute]
    public interface IcardsaledServiceAuto
    {
        #region 获取数据表 GetDataTable

        /// <summary>
        /// Each overload needs its own Name because WCF allows only one operation per name in a
        /// contract. These Names are what generated client proxies call, so changing one is a
        /// breaking change for clients.
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// Default values such as selectField = null do not pass into service metadata. Clients
        /// using generated proxies must supply every parameter, while code compiled against this
        /// interface can leave them off.
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// Calling GetDataTable(userInfo, null) is ambiguous between this overload and
        /// GetDataTable2, because null fits both string and List. Cast the argument to choose one.
        /// With only userInfo, this overload is the only candidate.
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        #endregion

        #region 获取数据表 DataTable GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField, whereSql, group)
        /// <summary>
        /// The out recordCount is returned in the same reply as the DataTable page. Like the other
        /// DataTable results, the table has to carry a TableName for WCF to serialize it.
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region 实体方法 XXXEntity GetXXXEntity...

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        cardsaledEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        cardsaledEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region 获取编号/名称的方法 XXXIdByCodeXXX...

        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region string GetNameByCode(userInfo, code)
        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string GetNameById(userInfo, Id)
        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region 增删改方法 XXXUpdate(XXXEntity entity)...

        #region string Add(userInfo, entity)
        /// <summary>
        /// Add returns a string and fills statusCode and statusMessage, and all three travel back
        /// in one reply.
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, cardsaledEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region int Update(userInfo, entity)
        /// <summary>
        /// The cardsaledEntity is sent as a serialized copy and is not passed by ref, so edits made
        /// on the service side are not seen in the caller's object. The outcome comes back as an
        /// int plus the status pair.
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, cardsaledEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #endregion

        #region 其他自定义方法

        #region 其他属性相关方法

        #region string GetProperty(userInfo, id, targetField)
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// The object-typed Value of the KeyValuePair has to be a type the serializer knows.
        /// Primitive values serialize as is, and other types need known-type declarations.
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// GetProperty(userInfo, null, field) cannot pick GetProperty2, because KeyValuePair is a
        /// struct, but it matches both GetProperty1 and this overload, so it fails to compile as
        /// ambiguous.
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region int SetProperty

        #region int SetProperty(userInfo, string id, List<KeyValuePair<string, object>> parameters)

        /// <summary>
        /// SetProperty1 to SetProperty5 share one C# name, and only the Name values separate them
        /// for clients. This form pairs one id with a list of key/value pairs.
        /// </summary>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        #endregion

        #region int SetProperty(userInfo, KeyValuePair<string, object> whereParameter

        /// <summary>
        /// Because KeyValuePair is a struct, whereParameter can never be null. Its default form has
        /// a null Key and a null Value.
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter,
            List<KeyValuePair<string, object>> parameters);

        #endregion

        #region int SetProperty(userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)

        /// <summary>
        /// whereParameters and parameters have the same list type, so the compiler does not catch
        /// them passed in reverse order.
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            List<KeyValuePair<string, object>> parameters);

        #endregion

        #region int SetProperty(userInfo, string name, object[] values, KeyValuePair<string, object> parameter)

        /// <summary>
        /// The object[] values are serialized element by element as object, so each element's type
        /// must be known to the serializer.
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values,
            KeyValuePair<string, object> parameter);
        #endregion

        #region int SetProperty(userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)

        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values,
            List<KeyValuePair<string, object>> parameters);

        #endregion

        #endregion

        #region int SetBatchProperties
        /// <summary>
        /// The wire names SetProperties1 and SetProperties2 differ from the method names
        /// SetBatchProperties and SetBatchPropertiesByCode. Both take one updateField and a string
        /// array of updateValues, and they differ only in using ids or codes.
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region string[] GetProperties
        /// <summary>
        /// GetProperties1 uses the same fieldName and values inputs as GetDataTable1 and returns a
        /// string array for targetField.
        /// </summary>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters,
            string targetField);
        #endregion

        #endregion

        #region 删除操作
        /// <summary>
        /// SetDeleted(userInfo, null) matches this string overload and the list overload
        /// SetDeleted3, but not the struct KeyValuePair of SetDeleted2, so the call is ambiguous.
        /// </summary>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 根据编号删除
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 批量操作

        #region 新增
        /// <summary>
        /// The batch add takes an array of entities yet returns a single string and a single status
        /// pair for the whole call.
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, cardsaledEntity[] entities, out string statusCode, out string statusMessage);

        #endregion

        #region 更新
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, cardsaledEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量删除
        /// <summary>
        /// BatchSetDelete and BatchSetDeleteByCodes take arrays of ids or codes and return an int,
        /// with no status out parameters.
        /// </summary>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion

        #endregion

        #endregion
    }
}
