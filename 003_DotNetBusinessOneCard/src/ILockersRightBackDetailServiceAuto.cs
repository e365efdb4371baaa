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
    public interface ILockersRightBackDetailServiceAuto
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
        LockersRightBackDetailEntity GetEntity(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 返回实体类
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">实体编码</param>
        /// <returns>实体类</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        LockersRightBackDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code);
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
        string Add(BaseUserInfo userInfo, LockersRightBackDetailEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, LockersRightBackDetailEntity entity, out string statusCode, out string statusMessage);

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
        /// Refund-detail lookup by one field/value pair, returning only targetField as a string.
        /// Because the service is WCF, the OperationContract Name is the client-facing identity,
        /// and two operations sharing a name stop the host from opening.
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// Variant with a list of condition pairs, published as "GetProperty3".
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
        /// Updates the refund-detail rows that match one field/value pair. A result greater than 0
        /// is the number of rows changed.
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Variant with a list of where-pairs. The fields to set come from parameters, one pair per
        /// field.
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Selects rows whose field name matches any value in values, then applies the single
        /// parameter pair to each. It differs from SetProperty5 only by the last parameter, so the
        /// wire name is what separates them.
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// Multi-field form of SetProperty4, exposed as "SetProperty5".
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
        string BatchAdd(BaseUserInfo userInfo, LockersRightBackDetailEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体类列表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, LockersRightBackDetailEntity[] entities, out string statusCode, out string statusMessage);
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
