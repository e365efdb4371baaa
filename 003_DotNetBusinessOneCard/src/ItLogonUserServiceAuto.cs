using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ItLogonUserServiceAuto（WCF服务约定接口）(主键：Id、表名：tLogonUser)
    /// 登录用户
    /// </summary>
    [ServiceContract]
    public interface ItLogonUserServiceAuto
    {
        #region 方法

        #region 高级
        #region 根据条件获取dataTable：GetDataTable（针对基本数据类型）
        /// <summary>
        /// 根据条件获取列表信息(DataTable数据集合)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">数值数组（支持数据类型为string、int、long、decimal、double、bool、enum、Guid类型）</param>
        /// <returns>DataTable数据集合</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region 根据条件获取dataTable：GetDataTable（针对可变参数）
        /// <summary>
        /// 根据条件获取列表信息(DataTable数据集合)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">查询列，默认值：*</param>
        /// <param name="sort">排序，默认值：Id</param>
        /// <returns>list</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region 根据条件获取dataTable：GetDataTable（针对条件语句）
        /// <summary>
        /// 根据条件获取列表信息(DataTable数据集合)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询列，默认值：*</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序</param>
        /// <returns>list</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion 
        #endregion

        #region 高级GetDataTableByPage
        /// <summary>
        /// 获取分页列表信息(DataTable数据集合)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序，默认：Id</param>
        /// <param name="pageIndex">当前索引</param>
        /// <param name="pageSize">每页显示的记录数</param>
        /// <param name="selectField">查询列，默认：*</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组</param>
        /// <returns>list</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region 高级GetEntity
        /// <summary>
        /// 根据Id获取得到实体对象：GetEntity
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">值</param>
        [OperationContract(Name = "GetEntity1")]
        tLogonUserEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据Code获取得到实体对象
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>实体对象</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tLogonUserEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetIdByCode 通过编码查询Id值
        /// <summary>
        /// 根据Code查询Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameByCode 通过Code查询Name值
        /// <summary>
        /// 根据编码查名称
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region kendoUIDropDownList加载数据
        #region GetNameById
        /// <summary>
        /// GetNameById
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">主键Id</param>
        /// <returns>Name</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion
        #endregion

        #region 业务逻辑成功函数，返回Id

        #region Add
        /// <summary>
        /// 添加实体对象
        /// </summary> 
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">登录用户</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回提示消息</param>
        /// <returns>主键Id</returns>
        [OperationContract(Name = "Add1")]
        String Add(BaseUserInfo userInfo, tLogonUserEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region Update
        /// <summary>
        /// 修改实体对象
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">登录用户</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回提示消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tLogonUserEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #endregion

        #region 简单属性设置与获取

        #region GetProperty
        /// <summary>
        /// 获取表中的某个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 获取表中的某个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 获取表中的某个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region SetProperty
        /// <summary>
        /// 修改表中的各个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 修改表中的各个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">whereParameter</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 修改表中的各个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">whereParameters</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据字段名修改表中的某个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">数值</param>
        /// <param name="parameter">修改对应的字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// SetProperty
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段</param>
        /// <param name="values">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetBatchProperties
        #region SetProperties
        /// <summary>
        /// 批量修改表中的某些字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">Id数组</param>
        /// <param name="updateField">修改的字段名</param>
        /// <param name="updateValues">修改的值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region SetPropertiesByCode
        /// <summary>
        /// 批量修改表中的某些字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">修改的字段名</param>
        /// <param name="updateValues">修改的值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #endregion

        #region GetProperties
        /// <summary>
        /// 获取多个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">数值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>数组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 根据表达式批量获取多个表中的某个字段值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">whereParameters</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>list</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion
        
        #region SetDeleted
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetDeletedByCode
        /// <summary>
        /// 根据Code删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion
        #endregion

        #region 批量操作

        #region 批量新增
        /// <summary>
        /// 添加实体对象
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">登录用户数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回提示消息</param>
        /// <returns>主键Id</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tLogonUserEntity[] entities, out string statusCode,
            out string statusMessage);
        #endregion

        #region 批量修改
        /// <summary>
        /// 修改实体对象
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">登录用户数组</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回提示消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tLogonUserEntity[] entities, out string statusCode,
            out string statusMessage);
        #endregion

        #region 批量删除
        /// <summary>
        /// 批量删除ById
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键Id集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量删除ByCodes
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
        #endregion

        #endregion
    }
}
