using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 会员
    /// </summary>
    [ServiceContract]
    public interface IMemberServiceAuto
    {
        #region GetDataTable 获取数据表
        #region public DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="fieldName">字段名，用于过滤获取到的结果</param>
        /// <param name="values">过滤的对应的值</param>
        /// <returns>数据表表格</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
        /// <summary>
        /// 获取数据表，根据查询条件
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="parameters">查询条件集合</param>
        /// <param name="selectField">选择列名</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region public DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null)
        /// <summary>
        /// 获取数据表，直接传递条件
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="selectField">选择列名</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion
        #endregion

        #region GetDataTableByPage 分页读取数据表
        /// <summary>
        /// 分页读取数据表
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="recordCount">输出总记录数</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="pageIndex">分页页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">选择列名</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="group">分组字符串</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region GetEntity 获取得到实体/GetEntityByCode 根据单据号获取实体
        #region public MemberEntity GetEntity(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 获取得到实体
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="id">找到的实体的id</param>
        /// <returns>信息实体</returns>
        [OperationContract(Name = "GetEntity1")]
        MemberEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region public MemberEntity GetEntityByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据单据号获取实体
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="code">找到的实体的单据号</param>
        /// <returns>信息实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        MemberEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion
        #endregion

        #region GetIdByCode 根据单据号找到id
        #region public string GetIdByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 根据单据号找到id
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="code">单据号</param>
        /// <returns>id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion
        #endregion

        #region Add 添加记录
        #region public string Add(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态说明</param>
        /// <returns>Id</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage);
        #endregion
        #endregion

        #region Update 更新记录
        #region public int Update(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态说明</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, MemberEntity entity, out string statusCode, out string statusMessage);
        #endregion
        #endregion

        #region GetProperty 获取实体属性
        #region public string GetProperty(BaseUserInfo userInfo, string id, string targetField)
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="id">记录Id</param>
        /// <param name="targetField">获取字段名</param>
        /// <returns>获取得到的值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField)
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="parameters">查询条件集合</param>
        /// <param name="targetField">获取字段名</param>
        /// <returns>获取得到的值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        #endregion

        #region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField)
        /// <summary>
        /// 获取实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="parameters">查询条件集合</param>
        /// <param name="targetField">获取字段名</param>
        /// <returns>获取得到的值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion
        #endregion


        #region SetProperty 设置实体属性
        #region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="id">记录Id</param>
        /// <param name="parameters">更新参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="whereParameter">更新条件</param>
        /// <param name="parameters">更新参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="whereParameters">更新条件集合</param>
        /// <param name="parameters">更新参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="name">查询字段名</param>
        /// <param name="values">查询字段值</param>
        /// <param name="parameter">更新参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="name">查询字段名</param>
        /// <param name="values">查询字段值</param>
        /// <param name="parameters">更新参数集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion
        #endregion

        #region SetProperties 批量设置属性
        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置记录属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="ids">记录Id</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues)
        /// <summary>
        /// 批量设置记录属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="codes">单据号数组</param>
        /// <param name="updateField">更新字段名</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion
        #endregion

        #region GetProperties 批量获取属性
        #region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField)
        /// <summary>
        /// 批量获取实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">判定值</param>
        /// <param name="targetField">获取的字段名</param>
        /// <returns>属性值数组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion

        #region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField)
        /// <summary>
        /// 批量获取实体属性
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="whereParameters">查询条件集合</param>
        /// <param name="targetField">获取的字段名</param>
        /// <returns>属性值数组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion
        #endregion


        #region SetDeleted 伪删除对象
        #region public int SetDeleted(BaseUserInfo userInfo, string id)
        /// <summary>
        /// 伪删除记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="id">记录主键</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 伪删除记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="parameter">查询条件</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 伪删除记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="parameters">查询条件集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion


        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code)
        /// <summary>
        /// 伪删除记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="code">记录单据号</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion
        #endregion

        #region 批量操作

        #region BatchAdd 批量添加
        #region public string BatchAdd(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="entities">实体信息集合</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数或第一个实体信息的Id</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage);
        #endregion
        #endregion

        #region BatchUpdate 批量更新
        #region public int BatchUpdate(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage)
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="entities">实体信息集合</param>
        /// <param name="statusCode">状态编码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, MemberEntity[] entities, out string statusCode, out string statusMessage);
        #endregion
        #endregion

        #region BatchSetDelete 批量伪删除
        #region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids)
        /// <summary>
        /// 批量伪删除记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="ids">主键</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes)
        /// <summary>
        /// 批量伪删除记录
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="codes">单据号</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
        #endregion
        #endregion
    }
}
