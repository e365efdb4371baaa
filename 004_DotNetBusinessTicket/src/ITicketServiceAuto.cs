using System.Collections.Generic;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;


namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 入场券
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface ITicketServiceAuto
    {
        #region 表的基础服务(8个)

        #region 获取表的数据：GetDataTable(三选一)
        /// <summary>
        /// 获取表的数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">数组</param>
        /// <returns>表的数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetDataTable1")]
        System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// 获取表的数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询参数列表</param>
        /// <param name="selectField">需要查询的字段</param>
        /// <param name="sort">排序</param>
        /// <returns>表的数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetDataTable2")]
        System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// 获取表的数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="selectField">需要查询的字段</param>
        /// <param name="whereSql">where条件</param>
        /// <param name="sort">排序</param>
        /// <returns>表的数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetDataTable3")]
        System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region 获取分页数据：GetDataTableByPage
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段（必须有值，如果为空则传入主键）</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">大小</param>
        /// <param name="selectField">需要查询的字段</param>
        /// <param name="whereSql">where条件</param>
        /// <param name="group">分组</param>
        /// <returns>分页数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetDataTableByPage1")]
        System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region 获取所有数据：GetEntity(二选一)
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <returns>所有数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetEntity1")]
        TicketEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id);
        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">可以用自然主键</param>
        /// <returns>所有数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetEntityByCode1")]
        TicketEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        #endregion

        #region 获取主键型数据：GetIdByCode
        /// <summary>
        /// 获取主键型数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">自然主键</param>
        /// <returns>主键型数据</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetIdByCode1")]
        string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        #endregion

        #region 添加数据：Add
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回的信息</param>
        /// <returns>主键</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "Add1")]
        string Add(DotNet.Utilities.BaseUserInfo userInfo, TicketEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 更新数据：Update
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entity">对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回的信息</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "Update1")]
        int Update(DotNet.Utilities.BaseUserInfo userInfo, TicketEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 获取单条数据：GetProperty(三选一)
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">要获取单条数据的属性值</param>
        /// <returns>属性值</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetProperty1")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询参数名</param>
        /// <param name="targetField">要获取单条数据的属性值</param>
        /// <returns>属性值</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetProperty2")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// 获取单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询参数列表</param>
        /// <param name="targetField">要获取单条数据的属性值</param>
        /// <returns>属性值</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetProperty3")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region 设置单条数据：SetProperty(五选一)
        /// <summary>
        /// 设置单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">更改字段的列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperty1")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameter">查询参数名</param>
        /// <param name="parameters">更改字段的列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperty2")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameters">查询参数列表</param>
        /// <param name="parameters">更改字段的列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperty3")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameter">更改字段的参数</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperty4")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 设置单条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="name">属性名</param>
        /// <param name="values">属性值数组</param>
        /// <param name="parameters">更改字段的列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperty5")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region 设置值：SetProperties
        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">主键列表</param>
        /// <param name="updateField">要设置的字段</param>
        /// <param name="updateValues">要设置的值列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperties1")]
        int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">针对自然主键</param>
        /// <param name="updateField">要设置的字段</param>
        /// <param name="updateValues">要设置的值列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region 获取多条数据：GetProperties
        /// <summary>
        /// 获取多条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="fieldName">属性名</param>
        /// <param name="values">属性值</param>
        /// <param name="targetField">获取属性名</param>
        /// <returns>属性值列表</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetProperties1")]
        string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        /// <summary>
        /// 获取多条数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="whereParameters">查询参数</param>
        /// <param name="targetField">获取属性名</param>
        /// <returns>属性值列表</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "GetProperties2")]
        string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region 设置删除数据：SetDeleted(三选一)
        /// <summary>
        /// 设置删除数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetDeleted1")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id);
        /// <summary>
        /// 设置删除数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameter">查询参数</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetDeleted2")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 设置删除数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="parameters">查询参数列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetDeleted3")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置删除数据
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="code">可以用自然主键</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        #endregion

        #region 批量操作:BatchXXXX

        #region 批量添加：BatchAdd
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">批量数据</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回的信息</param>
        /// <returns>主键</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "BatchAdd1")]
        string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, TicketEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量更新：BatchUpdate
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="entities">批量数据</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回的信息</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "BatchUpdate1")]
        int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, TicketEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量设置删除：BatchSetDelete
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="ids">主键列表</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "BatchSetDelete1")]
        int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids);
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="userInfo">操作员</param>
        /// <param name="codes">针对自然主键</param>
        /// <returns>影响行数</returns>
        [System.ServiceModel.OperationContractAttribute(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes);
        #endregion

        #endregion

        #endregion 表的基础服务(8个)
    }
}
