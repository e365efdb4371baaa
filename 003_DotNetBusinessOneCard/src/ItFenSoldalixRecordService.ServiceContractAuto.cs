using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>门店分账记录表，服务接口</summary>
    [ServiceContract]
    public partial interface ItFenSoldalixRecordServiceAuto
    {
        #region Get DataTable

        /// <summary>
        /// 返回DataTable
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">搜索值集合</param>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 返回DataTable
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 返回DataTable
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">搜索条件</param>
        /// <param name="sort">排序</param>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        #endregion

        #region Get Data By Page

        /// <summary>
        /// 返回DataTable，分页多表查询，mySql数据库必须排序
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="selectField">要查询的字段。为Null或空时查询所有字段</param>
        /// <param name="sort">排序。可以为null，这样就会按照主键（聚集索引）排序</param>
        /// <param name="whereSql">搜索条件, 如这里废除不再使用，此处为null，whereSql为“排除的或仅参与查询但不返回给前台的固定条件”时，where子句为查询设计器拼出，用于了解原始设计条件与界面条件间的逻辑关系</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页记录数</param>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        #endregion

        #region Get Entity

        /// <summary>
        /// 返回实体，找不到时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="id">唯一编码</param>
        [OperationContract(Name = "GetEntity1")]
        tFenSoldalixRecordEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 返回实体，找不到时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="code">编码</param>
        [OperationContract(Name = "GetEntityByCode1")]
        tFenSoldalixRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region Get Id

        /// <summary>
        /// 返回实体编码，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="code">编码</param>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region GetNameByCode

        /// <summary>
        /// 根据编码获取名称
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="code">编码</param>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region GetNameById

        /// <summary>
        /// 返回实体名称，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="Id">唯一编码</param>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        #endregion

        #region Add

        /// <summary>
        /// 增加。成功时返回实体主键，失败时返回空且statusMessage中有提示信息
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="entity">实体</param>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tFenSoldalixRecordEntity entity, out string statusCode, out string statusMessage);

        #endregion

        #region Update

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="entity">实体</param>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tFenSoldalixRecordEntity entity, out string statusCode, out string statusMessage);

        #endregion

        #region Set and Get Property

        #region Get Property

        /// <summary>
        /// 根据Id返回字段值，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="id">唯一编码</param>
        /// <param name="targetField">要返回的字段名</param>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 返回指定字段值，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">要返回的字段名</param>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 返回指定字段值，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="targetField">要返回的字段名</param>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        #endregion

        #region Set Property

        /// <summary>
        /// 写入指定字段值
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 写入指定字段值
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="whereParameter">参数</param>
        /// <param name="parameters">参数</param>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 写入指定字段值
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="whereParameters">参数集合</param>
        /// <param name="parameters">参数</param>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 写入字段，多个字段名称和字段值相对应
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="name">字段名数组</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">参数</param>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 写入字段，多个字段名称和字段值相对应
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="name">字段名数组</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数集合</param>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置属性值
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="ids">唯一编码集合</param>
        /// <param name="updateField">修改的字段</param>
        /// <param name="updateValues">修改的字段值</param>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 根据编码批量修改属性
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="codes">编码集合</param>
        /// <param name="updateField">修改的字段</param>
        /// <param name="updateValues">修改的字段值</param>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        #endregion

        #region Get Properties

        /// <summary>
        /// 返回指定字段值集合，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="fieldName">字段名称,用于搜索的字段名</param>
        /// <param name="values">字段名称集合</param>
        /// <param name="targetField">要返回的字段名</param>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 返回指定字段值集合，找不到或异常时返回null
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="whereParameters">参数集合</param>
        /// <param name="targetField">要返回的字段名</param>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        #endregion
        
        #endregion

        #region SetDelete

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="id">唯一编码</param>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 设置删除
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="parameter">参数</param>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        
        /// <summary>
        /// 根据列表设置删除
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="parameters">参数集合</param>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        #endregion
        
        #region SetDeletedByCode

        /// <summary>
        /// 根据编码将状态设置为已删除
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="code">编码</param>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region Add BatchAdd

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="entities">实体集合</param>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tFenSoldalixRecordEntity[] entities, out string statusCode, out string statusMessage);

        #endregion

        #region Update BatchUpdate

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="entities">实体集合</param>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tFenSoldalixRecordEntity[] entities, out string statusCode, out string statusMessage);

        #endregion

        #region Batch set delete

        /// <summary>
        /// 批量设置实体删除
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="ids">唯一编码集合</param>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 根据编码批量设置实体删除
        /// </summary>
        /// <param name="userInfo">当前用户基类</param>
        /// <param name="codes">编码号集合</param>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

        #endregion
    }
}
