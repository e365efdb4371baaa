using System;
using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRoomUseInDetailService
    /// </summary>
    [ServiceContract]
    public interface ItRoomUseInDetailServiceAuto
    {
        #region 系统模块

        /// <summary>
        /// 获取数据根据指定的IN条件字符串值集合
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, String fieldName, String[] values);

        /// <summary>
        /// 获取数据(根据键值对集合和排序方式)
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, String selectField = null, String sort = null);

        /// <summary>
        /// 高性能通用的获取数据(根据查询条件和排序方式)
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, String selectField = null, String whereSql = null, String sort = null);

        /// <summary>
        /// 高性能通用的获取分页数据(根据查询条件和排序方式) 
        /// 注意：如果排序字段有重复的情况，翻页会使数据紊乱
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, String sort, int pageIndex, int pageSize, String selectField = null, String whereSql = null, String group = null);

        /// <summary>
        /// 获取实体
        /// </summary>
        [OperationContract(Name = "GetEntity1")]
        tRoomUseInDetailEntity GetEntity(BaseUserInfo userInfo, String id);

        /// <summary>
        /// 依据编号获取实体
        /// </summary>
        [OperationContract(Name = "GetEntityByCode1")]
        tRoomUseInDetailEntity GetEntityByCode(BaseUserInfo userInfo, String code);

        /// <summary>
        /// 根据code获取Id
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        String GetIdByCode(BaseUserInfo userInfo, String code);

        /// <summary>
        /// 根据code获取Name
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        String GetNameByCode(BaseUserInfo userInfo, String code);

        /// <summary>
        /// 根据id获取Name
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        String GetNameById(BaseUserInfo userInfo, String Id);

        /// <summary>
        /// 添加一条数据
        /// </summary>
        [OperationContract(Name = "Add1")]
        String Add(BaseUserInfo userInfo, tRoomUseInDetailEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据Id更新一条数据
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tRoomUseInDetailEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据Id获取任意一个字段的值
        /// </summary>
        [OperationContract(Name = "GetProperty1")]
        String GetProperty(BaseUserInfo userInfo, String id, String targetField);

        /// <summary>
        /// 获取任意一个字段的值
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        String GetProperty(BaseUserInfo userInfo, KeyValuePair<String, Object> parameters, String targetField);

        /// <summary>
        /// 获取任意一个字段的值
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        String GetProperty(BaseUserInfo userInfo, List<KeyValuePair<String, Object>> parameters, String targetField);

        /// <summary>
        /// 根据Id来更新任意一个字段的值
        /// </summary>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, String id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据filed, value来更新任意一个字段的值
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据filed, value来更新任意一个字段的值
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据filed指定的一组值来更新任意一个字段的值
        /// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, String name, Object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据filed, value来更新任意一个字段的值
        /// </summary>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, String name, Object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置某一属性
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, String[] ids, String updateField, String[] updateValues);

        /// <summary>
        /// 批量设置某一属性
        /// </summary>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, String[] codes, String updateField, String[] updateValues);

        /// <summary>
        /// 批量获取(KeyField与ValueField必须在Id, code, ParentId中)
        /// </summary>
        [OperationContract(Name = "GetProperties1")]
        String[] GetProperties(BaseUserInfo userInfo, String fieldName, String[] values, String targetField);

        /// <summary>
        /// 获取集合
        /// </summary>
        [OperationContract(Name = "GetProperties2")]
        String[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, String targetField);

        /// <summary>
        /// 把指定记录设置为删除状态
        /// 删除时判断是否相关记录，如果有则标示为删除状态，没有则直接删除
        /// </summary>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 把指定记录设置为删除状态
        /// 删除时判断是否相关记录，如果有则标示为删除状态，没有则直接删除
        /// </summary>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 把指定记录设置为删除状态
        /// 删除时判断是否相关记录，如果有则标示为删除状态，没有则直接删除
        /// </summary>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据code把指定记录设置为删除状态
        /// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        ///  添加一批数据
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        String BatchAdd(BaseUserInfo userInfo, tRoomUseInDetailEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据Id更新一批数据
        /// </summary>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tRoomUseInDetailEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除记录
        /// </summary>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 根据code批量删除记录
        /// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
