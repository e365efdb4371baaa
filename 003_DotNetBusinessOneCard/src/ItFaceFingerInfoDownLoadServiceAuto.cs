using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DotNet.Utilities;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    [ServiceContract]
    public interface ItFaceFingerInfoDownLoadServiceAuto
    {
        /// <summary>
        /// 获取数据 Table
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段</param>
        /// <param name="values">值</param>
        /// <returns>数据 Table</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据 Table
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据 Table</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取数据  Table
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>数据 Table</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取数据 Table（分页）（需指定排序键）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序键</param>
        /// <param name="pageIndex">分页号</param>
        /// <param name="pageSize">分页长度</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组键</param>
        /// <returns>数据 Table</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">id</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        tFaceFingerInfoDownLoadEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tFaceFingerInfoDownLoadEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 获取id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 获取名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">对象</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态消息</param>
        /// <returns>编码</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">对象</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <param name="statusMessage">返回状态消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">id</param>
        /// <param name="targetField">获取字段集</param>
        /// <returns>值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">获取字段集</param>
        ///<returns>值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">获取字段集</param>
        /// <returns>值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">id</param>
        /// <param name="parameters">参数</param>
        /// <returns> 影响行数 </returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns> 影响行数 </returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns> 影响行数 </returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">字段值</param>
        /// <param name="parameter">参数</param>
        /// <returns> 影响行数 </returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">字段值</param>
        /// <param name="parameters">参数</param>
        /// <returns> 影响行数 </returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">Array[ids]</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批量设置属性:按编码Codes
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">Array[codes]</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值数组</param>
        /// <param name="targetField">获取字段名</param>
        /// <returns>值</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">获取字段名</param>
        /// <returns>值</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 逻辑删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">添加对象集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态吗消息</param>
        /// <returns>添加个数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">更新对象集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态吗消息</param>
        /// <returns>更新个数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tFaceFingerInfoDownLoadEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量逻辑删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">ID集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量逻辑删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编码集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
