using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PreCard
    /// </summary>
    [ServiceContract]
    public interface IPreCardServiceAuto
    {
        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <returns>动态数据集</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <returns>动态数据集</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <returns>动态数据集</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region 获取数据列表
        /// <summary>
        /// 获取数据列表
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <returns>动态数据集</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion
        #region 获取一个实体
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <returns>实体对象</returns>
        [OperationContract(Name = "GetEntity1")]
        PreCardEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region 获取一个实体
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体对象</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        PreCardEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 获取一个实体键值
        /// <summary>
        /// 获取一个实体键值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体键值</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 获取一个实体名称
        /// <summary>
        /// 获取一个实体名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 获取一个实体名称
        /// <summary>
        /// 获取一个实体名称
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="Id">主键</param>
        /// <returns>实体名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region 新增实体
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体对象</param>
        /// <returns>新增后的主键值</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, PreCardEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">实体对象</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, PreCardEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region GetProperty
        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键名称</param>
        /// <param name="targetField">目的属性字段名称</param>
        /// <returns>数据表结构</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region GetProperty
        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">where字段名称和值</param>
        /// <param name="targetField">目的属性字段名称</param>
        /// <returns>数据集结构</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        #endregion

        #region GetProperty
        /// <summary>
        /// 获取单一属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">where字段的值名称</param>
        /// <param name="targetField">目的属性字段名称</param>
        /// <returns>数据集结构</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键名称</param>
        /// <param name="parameters">更新的字段和值</param>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">where字段名称和值</param>
        /// <param name="parameters">更新的字段和值</param>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">where字段名称和值</param>
        /// <param name="parameters">更新的字段和值</param>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">where字段名称</param>
        /// <param name="values">where字段的值</param>
        /// <param name="parameter">更新的字段和值</param>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region SetProperty
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">where字段名称</param>
        /// <param name="values">where字段的值</param>
        /// <param name="parameters">更新的字段和值</param>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region 设置多个实体属性
        /// <summary>
        /// 设置多个实体属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">主键值</param>
        /// <param name="updateField">修改栏目</param>
        /// <param name="updateValues">修改栏目值</param>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region 设置多个实体属性
        /// <summary>
        /// 设置多个实体属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">编码值</param>
        /// <param name="updateField">修改栏目</param>
        /// <param name="updateValues">修改栏目值</param>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region 获取批量属性
        /// <summary>
        /// 获取批量属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">键值</param>
        /// <param name="targetField">目的属性字段</param>
        /// <returns>目的属性集合</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion

        #region 获取批量属性
        /// <summary>
        /// 获取批量属性
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">参数</param>
        /// <param name="targetField">目的属性字段</param>
        /// <returns>目的属性集合</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region 设置删除
        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="id">主键值</param>
        /// <param name="userInfo">当前用户</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region 设置删除
        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <param name="userInfo">当前用户</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region 设置删除
        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="userInfo">当前用户</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region 设置删除
        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="code">Code编码</param>
        /// <param name="userInfo">当前用户</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 批量新增实体
        /// <summary>
        /// 批量新增实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, PreCardEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量更新实体
        /// <summary>
        /// 批量更新实体
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, PreCardEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region 批量设置删除
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="ids">主键数值</param>
        /// <param name="userInfo">当前用户</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region 批量设置删除
        /// <summary>
        /// 批量设置删除
        /// </summary>
        /// <param name="codes">Code编码</param>
        /// <param name="userInfo">当前用户</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
