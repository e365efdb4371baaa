using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tNeedAuditBillService
    /// 审核申报单
    /// </summary>
    [ServiceContract(Namespace = "OneCard.DotNet/")]
    public interface ItNeedAuditBillServiceAuto
    {
        #region GetDataTable(userInfo, fieldName, values) 获取数据表 01
        /// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件字段名</param>
		/// <param name="values">值列表</param>
		/// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region GetDataTable(userInfo, selectField, whereSql, sort) 获取数据表 02
        /// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">返回特定列值</param>
		/// <param name="whereSql">条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByWhere")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region GetDataTable(userInfo, parameters, selectField, sort) 获取数据表 03
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="selectField">返回特定列值</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByParameters")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region DataTable GetDataTableByPage(userInfo, out recordCount, sort, pageIndex, pageSize, selectField = null, whereSql = null, group = null)
        /// <summary>
		/// 取分页数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">返回记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">页面大小</param>
		/// <param name="selectField">返回特定列值</param>
		/// <param name="whereSql">条件</param>
		/// <param name="group">按什么分组</param>
		/// <returns>数据表</returns>
		[OperationContract]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region tNeedAuditBillEntity GetEntity(userInfo, id)
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <returns>tNeedAuditBillEntity</returns>
        [OperationContract]
        tNeedAuditBillEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region tNeedAuditBillEntity GetEntityByCode(userInfo, code) 按编号取实体
        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>tNeedAuditBillEntity</returns>
        [OperationContract]
        tNeedAuditBillEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string GetIdByCode(userInfo, code) 按编号取标识列
        /// <summary>
        /// 按编号取标识列
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        [OperationContract]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string GetNameByCode(userInfo, code) GetNameByCode
        /// <summary>
        /// 按编号取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Name</returns>
        [OperationContract]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string GetNameById(userInfo, Id) GetNameById
        /// <summary>
        /// 按Id取Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">标识列</param>
        /// <returns>Name</returns>
        [OperationContract]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region string GetProperty(userInfo, id, targetField) 获取属性 01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        [OperationContract]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region string GetProperty(userInfo, parameter, targetField) 获取属性 02
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetPropertyByParameter")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);
        #endregion

        #region string GetProperty(userInfo, parameters, targetField) 获取属性 03
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetPropertyByParameters")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region int SetProperty(userInfo, id, parameters) 设置属性 01
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <param name="parameters">列名与列值</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetProperty(userInfo, whereParameter, parameters) 设置属性 02
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">按什么条件更新</param>
        /// <param name="parameters">列名与列值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetPropertyByWhereParameter")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetProperty(userInfo, whereParameters, parameters) 设置属性 03
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">列名与列值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetPropertyByWhereParameters")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetProperty(userInfo, name, values, parameter) 设置属性 04
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">数值列表</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetPropertyByValues")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region int SetProperty(userInfo, name, values, parameters) 设置属性 05
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">数值列表</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetPropertyByValuesAndParameters")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetBatchProperties(userInfo, ids, updateField, updateValues) 批量设置属性
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="ids">条件Id</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion
        
        #region int SetBatchPropertiesByCode(userInfo, codes, updateField, updateValues) 按编号批量更新数据
        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        /// <param name="codes">条件Code</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新列值</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion
        
        #region string[] GetProperties(userInfo, fieldName, values, targetField) 获取多属性 01
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件数值列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段数组</returns>
        [OperationContract]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion

        #region string[] GetProperties(userInfo, whereParameters, targetField) 获取多属性 02
        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段数组</returns>
        [OperationContract(Name = "GetPropertiesByParameters")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion
        
        #region string Add(userInfo, entity, out statusCode, out statusMessage) 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">tNeedAuditBillEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>标识列</returns>
        [OperationContract]
        string Add(BaseUserInfo userInfo, tNeedAuditBillEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region int Update(userInfo, entity, out statusCode, out statusMessage) 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">tNeedAuditBillEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int Update(BaseUserInfo userInfo, tNeedAuditBillEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region int SetDeleted(userInfo, id) 根据Id置删除状态
        /// <summary>
        /// 根据Id置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">标识列</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region int SetDeleted(userInfo, parameter) 根据条件置删除状态
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByParameter")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region int SetDeleted(userInfo, parameters) 根据条件置删除状态
        /// <summary>
        /// 根据条件置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByParameters")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion
        
        #region int SetDeletedByCode(userInfo, code) 根据编号置删除
        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string BatchAdd(userInfo, entities, out statusCode, out statusMessage) 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tNeedAuditBillEntity数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>标识列</returns>
        [OperationContract]
        string BatchAdd(BaseUserInfo userInfo, tNeedAuditBillEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region int BatchUpdate(userInfo, entities, out statusCode, out statusMessage) 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">tNeedAuditBillEntity数组</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int BatchUpdate(BaseUserInfo userInfo, tNeedAuditBillEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region int BatchSetDelete(userInfo, ids) 批量根据Id置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">标识列数组</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region int BatchSetDeleteByCodes(userInfo, codes) 批量根据Code置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
