using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 坏账欠费 服务契约。
    /// </summary>
    [ServiceContract]
    public partial interface ItDebtRecordServiceAuto
    {

        #region 获取数据

        #region GetDataTable(获取数据)

        #region GetDataTable(根据字段获取数据)
        /// <summary>
        /// 坏账欠费 根据字段获取数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">内容</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region List<KeyValuePair<string, object>> parameters(根据条件语句获取实体)
        /// <summary>
        /// 坏账欠费 获取数据。
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">搜索补充条件</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序字段，请务必输入排序字段，否则会影响分页</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region GetDataTable (根据条件语句获取数据)
        /// <summary>
        /// 坏账欠费 根据条件语句获取数据.
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字段</param>
        /// <returns>数据表</returns>
        /// <example>GetDataTable("ID","columnname=columnvalue ");</example>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region GetDataTableByPage(获取数据)
        /// <summary>
        /// 坏账欠费 获取数据.
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">输出参数，返回获取的记录数</param>
        /// <param name="sort">排序字段，请务必输入排序字段，否则会影响分页</param>
        /// <param name="pageIndex">当前页面索引</param>
        /// <param name="pageSize">每一页的记录数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">查询条件SQL</param>
        /// <param name="group">分组字段</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #endregion

        #region GetEntity(获取对象)

        #region GetEntity(根据主键字段获取对象)
        /// <summary>
        /// 坏账欠费 根据主键字段获取对象。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">记录主键值</param>
        /// <returns>坏账欠费对象</returns>
        [OperationContract(Name = "GetEntity1")]
        tDebtRecordEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region GetEntityByCode(根据记录号字段获取对象)
        /// <summary>
        /// 坏账欠费 根据记录号字段获取对象。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">记录号编码</param>
        /// <returns>坏账欠费对象</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tDebtRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #endregion

        #region GetIdByCode(根据记录号获取数据库表主键值)
        /// <summary>
        /// 坏账欠费 根据记录号获取数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">记录号</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameByCode, GetNameById (根据代码返回名称）

        #region GetNameByCode(根据记录号返回名称字段)
        /// <summary>
        /// 坏账欠费 根据记录号返回名称字段。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">字段记录号</param>
        /// <returns>返回名称字段</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameById(根据主键返回名称字段)
        /// <summary>
        /// 坏账欠费 根据主键返回名称字段。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">对象主键</param>
        /// <returns>返回名称字段</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #endregion

        #region Add(新增数据)

        #region Add(新增一条数据.)
        /// <summary>
        /// 坏账欠费 新增一条数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">坏账欠费实体对象</param>
        /// <param name="statusCode">返回状态编码,0代表新增成功</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增的主键</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tDebtRecordEntity entity, out string statusCode, out string statusMessage);
        #endregion


        #endregion

        #region Update (更新数据)

        #region Update(更新一条数据，使用主键)
        /// <summary>
        /// 坏账欠费 更新数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">坏账欠费实体对象</param>
        /// <param name="statusCode">返回状态编码,0代表更新成功</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tDebtRecordEntity entity, out string statusCode, out string statusMessage);
        #endregion


        #endregion

        #region GetProperty (获取单个属性)

        #region GetProperty(根据主键属性ID,获取对象中其他单个属性)
        /// <summary>
        /// 坏账欠费 根据主键属性ID,获取对象中其他单个属性。
        /// </summary>
        /// <param name="id">记录主键值</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">获取的单个属性，如果该字段不存在的话将出现错误</param>
        /// <returns>单个属性值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region GetProperty(根据条件语句获取对象中其他单个属性)
        /// <summary>
        /// 坏账欠费 根据主键属性ID,获取对象中其他单个属性。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">获取的单个属性，如果该字段不存在的话将出现错误</param>
        /// <param name="parameters">参数</param>
        /// <returns>单个属性值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        #endregion

        #region GetProperty(根据条件语句获取对象中其他单个属性)
        /// <summary>
        /// 坏账欠费 根据主键属性ID,获取对象中其他单个属性。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="targetField">获取的单个属性，如果该字段不存在的话将出现错误</param>
        /// <param name="parameters">参数</param>
        /// <returns>单个属性值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #endregion

        #region SetProperty (更新单个属性)

        #region SetProperty(根据主键ID, 更新单个属性)
        /// <summary>
        /// 坏账欠费 根据主键ID, 更新单个属性。
        /// </summary>
        /// <param name="userInfo">登录者信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数的列表，可以一次性更新多列</param>
        /// <returns>受影响的数据条数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty(根据条件语句,更新单个属性)
        /// <summary>
        /// 坏账欠费 根据条件语句,更新单个属性。
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="whereParameter">查询条件</param>
        /// <param name="parameters">列属性</param>
        /// <returns>受影响的数据条数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty(根据条件语句,更新单个属性)
        /// <summary>
        /// 坏账欠费 根据条件语句,更新单个属性。
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="parameters">列属性</param>
        /// <returns>受影响的数据条数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty(根据条件语句,更新单个属性)
        /// <summary>
        /// 坏账欠费 根据条件语句,更新单个属性。
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="name">字段</param>
        /// <param name="values">值</param>
        /// <param name="parameter">参数</param>
        /// <returns>受影响的数据条数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region SetProperty(根据条件语句,更新单个属性)
        /// <summary>
        /// 坏账欠费 根据条件语句,更新单个属性。
        /// </summary>
        /// <param name="userInfo">登录者</param>
        /// <param name="name">字段</param>
        /// <param name="values">值</param>
        /// <param name="parameters">参数</param>
        /// <returns>受影响的数据条数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #endregion

        #region SetProperties(批量更新单个属性)

        #region  SetBatchProperties(根据主键批量更新所选列)
        /// <summary>
        /// 坏账欠费 根据主键更新多条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新内容</param>
        /// <returns>返回受影响记录数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, String[] ids, string updateField, string[] updateValues);
        #endregion

        #region  SetBatchPropertiesByCode (根据代码批量更新所选列)
        /// <summary>
        /// 坏账欠费 根据记录号更新多条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">记录号数组</param>
        /// <param name="updateField">更新列</param>
        /// <param name="updateValues">更新内容</param>
        /// <returns>返回受影响记录数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion


        #endregion

        #region GetProperties (获取多个属性值)

        #region GetProperties(根据条件语句获取对象中其他多个属性)
        /// <summary>
        /// 坏账欠费 根据主键属性ID,获取对象中其他单个属性。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">获取的单个属性，如果该字段不存在的话将出现错误</param>
        /// <returns>单个属性值</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region GetProperties(根据主键属性ID,获取对象中其他单个属性。)
        /// <summary>
        /// 坏账欠费 根据主键属性ID,获取对象中其他单个属性。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">记录代码</param>
        /// <param name="values">记录代码</param>
        /// <param name="targetField">获取的多个属性，如果该字段不存在的话将出现错误</param>
        /// <returns>单个属性值</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion
        #endregion

        #region SetDeleted(软删除)

        #region SetDeleted(根据主键软删除)
        /// <summary>
        /// 坏账欠费 通过主键软删除一条数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region SetDeleted(根据条件软删除)
        /// <summary>
        /// 坏账欠费 根据条件软删除一条数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">条件更新的对象</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region SetDeleted(根据条件软删除)
        /// <summary>
        /// 坏账欠费 根据条件软删除数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件更新的参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetDeletedByCode(根据记录号软删除)
        /// <summary>
        /// 坏账欠费 根据记录号软删除一条数据。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">记录号</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #endregion

        #region BatchAdd (批量新增记录)

        #region BatchAdd (批量新增实体)

        #region BatchAdd(批量新增数据)
        /// <summary>
        /// 坏账欠费 批量新增数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">坏账欠费实体数组</param>
        /// <param name="statusCode">返回状态编码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>新增成功的行数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tDebtRecordEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #endregion

        #endregion

        #region BatchUpdate(批量更新数据)
        /// <summary>
        /// 坏账欠费 根据实体更新数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体更新数据</param>
        /// <param name="statusCode">返回状态编码</param>
        /// <param name="statusMessage">返回状态信息</param>
        /// <returns>更新记录数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tDebtRecordEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region BatchSetDelete(批量软删除根据主键)
        /// <summary>
        /// 坏账欠费 批量软删除数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>删除记录数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, String[] ids);
        #endregion

        #region BatchSetDeleteByCodes(批量软删除根据记录号数组)
        /// <summary>
        /// 坏账欠费 批量软删除数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">记录号数组</param>
        /// <returns>删除记录数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, String[] codes);
        #endregion

        #endregion

    }
}
