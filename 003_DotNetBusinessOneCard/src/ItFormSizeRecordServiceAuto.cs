using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tFormSizeRecordService
    /// </summary>
    public partial interface ItFormSizeRecordService
    {
        #region 获取数据表

        /// <summary>
        /// 获取数据表 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">获取数据的数据列名</param>
        /// <param name="values">获取数据的条件列名属性值</param>
        /// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据表 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">获取数据的数据列</param>
        /// <param name="whereSql">获取数据的条件 如 Id in('xxx','xxxx');</param>
        /// <param name="sort">排序数据列 如Id desc</param>
        /// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取数据表 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数(KeyValuePair逻辑关系均为且)</param>
        /// <param name="selectField">获取数据的数据列</param>
        /// <param name="sort">排序数据列 如Id desc</param>
        /// <returns></returns>
        [OperationContract]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">获取数据的数据列</param>
        /// <param name="whereSql">获取数据的条件 如 Id in('xxx','xxxx')</param>
        /// <param name="group">按多列分组</param>
        /// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        #endregion

        #region 取实体

        /// <summary>
        /// 取实体 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>实体</returns>
        [OperationContract]
        tFormSizeRecordEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 按编号取实体 tFormSizeRecord
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        [OperationContract]
        tFormSizeRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据 Code 检取 Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        [OperationContract]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据 Code 取得 Name(显示名称)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns></returns>
        [OperationContract]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据 Id 取得 Name(显示名称)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        [OperationContract]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        [OperationContract]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">属性名和属性值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        [OperationContract]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        [OperationContract]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        #endregion

        #region 设置属性值

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">属性名和属性值</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">属性名和属性值</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">属性名和属性值</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据属性值集设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性集</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据属性值集设置属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性集</param>
        /// <param name="parameters">需要更新的属性列表</param>
        /// <returns></returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">源键值数组</param>
        /// <param name="updateField">更新列名</param>
        /// <param name="updateValues">更新值数组</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 根据编号批量对应更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">源编号数组</param>
        /// <param name="updateField">更新属性名</param>
        /// <param name="updateValues">更新属性值数组</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">属性名</param>
        /// <param name="values">属性值集</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        [OperationContract]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">属性名和属性值</param>
        /// <param name="targetField">目标列</param>
        /// <returns>属性值</returns>
        [OperationContract]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        #endregion

        #region 新增、更新

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增记录主键</returns>
        [OperationContract]
        string Add(BaseUserInfo userInfo, tFormSizeRecordEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int Update(BaseUserInfo userInfo, tFormSizeRecordEntity entity, out string statusCode, out string statusMessage);

        #endregion

        #region 置删除标志

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 按编号置删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region 批量新增、批量更新

        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>新增记录主键</returns>
        [OperationContract]
        string BatchAdd(BaseUserInfo userInfo, tFormSizeRecordEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int BatchUpdate(BaseUserInfo userInfo, tFormSizeRecordEntity[] entities, out string statusCode, out string statusMessage);

        #endregion

        #region 批量置删除标志

        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id集</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量按编号置删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响行数</returns>
        [OperationContract]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

        #endregion
    }
}
