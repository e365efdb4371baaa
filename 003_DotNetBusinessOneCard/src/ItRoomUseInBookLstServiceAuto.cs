using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Net.Cache;
using System.Net.Security;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 客房预定使用明细表服务接口
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInBookLstServiceAuto
    {
        #region 通用接口
        /// <summary>
        /// 获取对应字段的值数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值数组</param>
        /// <returns>对应字段的值数组</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取分页对象
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">输出总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页，下标从1开始</param>
        /// <param name="pageSize">一页的记录数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>分页对象</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        tRoomUseInBookLstEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">字段code值</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tRoomUseInBookLstEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 获取编号
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">字段code值</param>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 获取Name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">字段code值</param>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 获取name
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">编号</param>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作返回状态码</param>
        /// <param name="statusMessage">操作返回消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tRoomUseInBookLstEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作返回状态码</param>
        /// <param name="statusMessage">操作返回消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tRoomUseInBookLstEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 读取单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>单个属性的值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 读取单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>单个属性的值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 读取单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">查询参数集合</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>单个属性的值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">执行条件参数</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">执行条件参数集合</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置单个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
    
        /// <summary>
        /// 设置多个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">编号数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 设置多个属性的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编码数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 读取数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">枚举数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>查询出来的结果数组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 读取数组
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>查询出来的结果数组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编号</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作返回状态码</param>
        /// <param name="statusMessage">操作返回消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tRoomUseInBookLstEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作返回状态码</param>
        /// <param name="statusMessage">操作返回消息</param>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tRoomUseInBookLstEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">编号数组</param>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编码数组</param>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
