/*
 * Declares the WCF service contract for CardWaitDownListEntity rows: DataTable queries in four
 * shapes, entity fetch by id or code, id and name lookups, add and update with a status pair,
 * single-field get and set, SetDeleted calls, and batch forms of these. Every operation takes a
 * BaseUserInfo first. C# overloads share one method name, so each carries its own
 * OperationContract Name, and clients see that name, not the method name.
 */
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 待下载导出警卫人员数据表自动生成服务接口类
    /// 1、具体的方法应该在Service那一层。
    /// 2、添加新的方法时应该考虑轻度的方法抽象。
    /// 3、尽量写出明白的注释。
    /// 4、创建代码一定要进行排错工作。
    /// </summary>
    [ServiceContract]
    public interface ICardWaitDownListServiceAuto
    {
        /// <summary>
        /// 获取満足条件的数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">过滤字段名</param>
        /// <param name="values">过滤字段值</param>
        [OperationContract(Name = "GetDataTable1")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// WCF rejects two operations with the same name in one contract, so the trailing number
        /// keeps the overloads apart. Changing it breaks clients already bound to it.
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// The null defaults help only C# callers compiling against this interface and are not part
        /// of the WCF contract. A bare null as the second argument fits both this overload and the
        /// one above, so callers must give it a type.
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        /// <summary>
        /// recordCount is an out parameter, so WCF returns it in the reply alongside the page. A
        /// DataTable sent over WCF needs a TableName set, or serialization fails.
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        //entity
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">表的主键</param>
        [OperationContract(Name = "GetEntity1")]
        DotNet.Business.OneCard.CardWaitDownListEntity GetEntity(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">实体的关联键值</param>
        [OperationContract(Name = "GetEntityByCode1")]
        DotNet.Business.OneCard.CardWaitDownListEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        /// <summary>
        /// WCF sends the statusCode and statusMessage out values back in the same reply as the
        /// string result, so callers read all three after one call.
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, DotNet.Business.OneCard.CardWaitDownListEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// Update returns an int rather than a string, but fills the same status pair as Add.
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, DotNet.Business.OneCard.CardWaitDownListEntity entity, out string statusCode, out string statusMessage);

        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
        /// The values are typed object, so anything beyond primitive types needs a known type
        /// declared before it can cross the wire.
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        /// <summary>
        /// The five SetProperty overloads are named SetProperty1 to SetProperty5 in declaration
        /// order; they differ only in how the target rows are picked.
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
        /// <summary>
        /// On the wire this is SetProperties1, not SetBatchProperties, and the code-based form
        /// below is SetProperties2.
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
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
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        //批处理
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, DotNet.Business.OneCard.CardWaitDownListEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// The whole array yields one string result and one statusCode and statusMessage pair, not
        /// one per entity.
        /// </summary>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, DotNet.Business.OneCard.CardWaitDownListEntity[] entities, out string statusCode, out string statusMessage);
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        /// <summary>
        /// BatchSetDeleteByCodes is the code-keyed form of BatchSetDelete, as SetDeletedByCode is
        /// of SetDeleted.
        /// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
