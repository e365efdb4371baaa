using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    ///  tCardResCount业务逻辑(服务接口)
    /// </summary>
    [ServiceContract]
    public interface ItCardResCountServiceAuto
    {
        #region 公共方法

        #region 实体与数据表相互方法
        /// <summary>
        /// 根据条件获取数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// 根据参数获取数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">查询的字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// 获取数据表 
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        /// <summary>
        /// 获取分页对象
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组条件</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region 获取实体
        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        tCardResCountEntity GetEntity(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 根据Code获取实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tCardResCountEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 根据Code获取Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "GetIdByCode1")]
        String GetIdByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 根据Code获取ObjectName
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        String GetNameByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 根据Id获取ObjectName
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        String GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region 添加操作
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作标识</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tCardResCountEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 修改操作
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作标识</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tCardResCountEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 设置属性
        /// <summary>
        /// 根据Id获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">要获取的属性</param>
        /// <returns>属性</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
        /// 根据参数获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">要获取的属性</param>
        /// <returns>属性</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// 根据参数获取属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">要获取的属性</param>
        /// <returns>属性</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">更新条件</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">更新条件</param>
        /// <param name="parameters">设置参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置指定字段数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">要更新的字段</param>
        /// <param name="values">要更新的值</param>
        /// <param name="parameter">需要变化的框架级参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 设置指定字段数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">要更新的字段</param>
        /// <param name="values">要更新的值</param>
        /// <param name="parameters">更新的条件</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id集合</param>
        /// <param name="updateField">更新的字段名</param>
        /// <param name="updateValues">更新的字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code集合</param>
        /// <param name="updateField">更新的字段名</param>
        /// <param name="updateValues">更新的字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取属性集合
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>主键属性集合，范例：dotnet,dotnet2</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取属性集合
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">要获取的字段</param>
        /// <returns>主键属性集合，范例：dotnet,dotnet2</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region 设置删除
        /// <summary>
        /// 根据Id删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        /// <summary>
        /// 根据参数删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">删除条件</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 根据条件批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">删除条件</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 根据编号删除状态
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 批处理
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">操作标识</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>第一个主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tCardResCountEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体集合</param>
        /// <param name="statusCode">操作标识</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tCardResCountEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
        #endregion
    }
}
