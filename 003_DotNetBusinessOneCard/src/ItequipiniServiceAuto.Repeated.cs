using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tequipiniService
    /// </summary>
    [ServiceContract]
    public interface ItequipiniServiceAuto
    {
        #region GetDataTable
        /// <summary>
        /// 根据字段条件获取数据
        /// </summary>
        /// <param name="fieldName">查询字段</param>
        /// <param name="values">条件</param>
        /// <param name="userInfo">用户</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 得到返回DataTable
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, String sort = null);

        /// <summary>
        /// 得到返回DataTable
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, String sort = null);

        /// <summary>
        /// 得到分页返回DataTable
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        #endregion

        #region GetEntity
        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <param name="id">对应表的主键</param>
        /// <param name="userInfo">用户</param>
        /// <returns>tequipiniEntity</returns>
        [OperationContract(Name = "GetEntity1")]
        tequipiniEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据Code获取实体
        /// </summary>
        /// <param name="code">Code</param>
        /// <param name="userInfo">用户</param>
        /// <returns>tequipiniEntity</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tequipiniEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetIdByCode
        /// <summary>
        /// 根据Code得到Id
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameByCode
        /// <summary>
        /// 根据Code得到Name
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameById
        /// <summary>
        /// 根据Id得到Name
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region Add
        /// <summary>
        /// 新增操作
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns></returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tequipiniEntity entity,out string statusCode, out string statusMessage);

        #endregion

        #region Update
        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="userInfo">用户</param>
        /// <returns></returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tequipiniEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region GetProperty
        /// <summary>
        /// 根据主键获取属性
        /// </summary>
        /// <param name="id">tequipiniId</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="userInfo">用户</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);


        /// <summary>
        /// 根据条件获取属性
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="userInfo">用户</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);


        /// <summary>
        /// 根据条件获取属性
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="userInfo">用户</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        #endregion

        #region SetProperty
        /// <summary>
        /// 根据主键设置属性值
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">属性</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据过滤条件设置属性值
        /// </summary>
        /// <param name="whereParameter">过滤条件</param>
        /// <param name="parameters">属性</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据过滤条件设置属性值
        /// </summary>
        /// <param name="whereParameters">过滤条件</param>
        /// <param name="parameters">属性</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据过滤条件设置属性值
        /// </summary>
        /// <param name="name">过滤字段</param>
        /// <param name="values">值范围</param>
        /// <param name="parameter">属性</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据过滤条件设置属性值
        /// </summary>
        /// <param name="name">过滤字段</param>
        /// <param name="values">值范围</param>
        /// <param name="parameters">属性</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置多个属性值
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 根据Code设置多个属性值
        /// </summary>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 根据过滤条件获取属性
        /// </summary>
        /// <param name="fieldName">过滤字段</param>
        /// <param name="values">值范围</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="userInfo">用户</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, String[] values, string targetField);

        /// <summary>
        /// 根据过滤条件获取属性
        /// </summary>
        /// <param name="whereParameters">过滤条件</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="userInfo">用户</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region SetDeleted
        /// <summary>
        /// 根据主键设置删除
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据过滤条件设置删除
        /// </summary>
        /// <param name="parameter">过滤条件</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据过滤条件设置删除
        /// </summary>
        /// <param name="parameters">过滤条件</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据Code设置删除
        /// </summary>
        /// <param name="code">Code</param>
        /// <param name="userInfo">用户</param>
        /// <returns>1成功,其它失败</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region BatchAdd
        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">要批量增加的实体</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tequipiniEntity[] entities,out string statusCode, out string statusMessage);
        #endregion

        #region BatchUpdate
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">要批量更新的实体</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tequipiniEntity[] entities, out string statusCode, out string statusMessage);

        #endregion

        #region BatchSetDelete
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">要批量删除的主键</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        #endregion

        #region BatchSetDeleteByCodes
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">要批量删除的Code</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

        #endregion

    }
}
