using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 服务契约
    /// </summary>
    [ServiceContract]
    public interface ILockerUseDetaiServiceAuto
    {
        /// <summary>
        /// 返回DataTable结构的实体信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询的参数列表</param>
        /// <param name="selectField">查询的字段</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// 按条件查询
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询的字段</param>
        /// <param name="whereSql">查询的条件</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 返回DataTable结构的分页实体信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        /// <summary>
        /// 返回实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体编号</param>
        /// <returns>实体类</returns>
        [OperationContract(Name = "GetEntity1")]
        LockerUseDetaiEntity GetEntity(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 返回实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体编码</param>
        /// <returns>实体类</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        LockerUseDetaiEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 根据代码查找ID
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体代码</param>
        /// <returns>实体编号</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        /// <summary>        
        /// 根据代码查找Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体代码</param>
        /// <returns>实体编号</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        /// <summary>        
        /// 根据ID查找Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">实体编号</param>
        /// <returns>实体编号</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>实体编号</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, LockerUseDetaiEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, LockerUseDetaiEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 获取一个属性的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">键值</param>
        /// <param name="targetField">目标属性</param>
        /// <returns></returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
        /// Every overload carries its own OperationContract Name because WCF rejects two operations
        /// with the same name in one contract. The name, not the C# signature, is what clients bind
        /// to, so renaming "GetProperty2" breaks existing proxies. Here the where-condition is one
        /// field/value pair, and only the value of targetField from the matching record comes back
        /// as a string.
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// Same lookup as GetProperty2, but with a list of field/value pairs as the condition. The
        /// name "GetProperty3" has to stay unique among this contract's operations, or the service
        /// host fails when it opens.
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置某个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">被变更的实体编号</param>
        /// <param name="parameters">要变更的字段、字段类型(可空)及值</param>
        /// <returns>大于0代表正常值，并且为受到影响的记录数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Updates the records that match a single field/value pair instead of an id. The returned
        /// int follows the SetProperty1 rule: greater than 0 is the number of rows changed.
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Takes a list of where-pairs instead of one pair. An empty parameters list gives nothing
        /// to set, so keep at least one entry.
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Here name and values pick the rows: one field name with several accepted values, and
        /// each matching row gets the single parameter pair. The C# overload differs only by the
        /// last parameter type, so the distinct wire name "SetProperty4" is what tells the two
        /// apart for clients.
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// Like SetProperty4, but sets several fields per matching row. Clients see it only as
        /// "SetProperty5", so keep that name when reordering the overloads.
        /// </summary>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量更新某个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">被变更的实体编号</param>
        /// <param name="updateField">要变更的字段</param>
        /// <param name="updateValues">变更的值</param>
        /// <returns>大于0代表正常，并且为受到影响的记录数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
        /// 批量更新某个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">被变更的实体编号</param>
        /// <param name="updateField">要变更的字段</param>
        /// <param name="updateValues">变更的值</param>
        /// <returns>大于0代表正常，并且为受到影响的记录数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取对应列值，返回数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">搜索字段名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>返回对应列值，返回数组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        /// <summary>
        /// 获取对应列值，返回数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">搜索条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>返回对应列值，返回数组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">实体编号</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">查询的参数</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询的参数列表</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体代码</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, LockerUseDetaiEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, LockerUseDetaiEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">实体编号列表</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">实体代码列表</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

    }


}
