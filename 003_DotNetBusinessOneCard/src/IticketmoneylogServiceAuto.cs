namespace DotNet.Business.OneCard
{
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    using DotNet.Utilities;

    /// <summary>
	/// ticketmoneylog
	/// </summary>
	[ServiceContract]
    public interface IticketmoneylogServiceAuto
    {
        #region GetDataTable(获取列表数据表)
        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">字段值列表</param>
        /// <returns>返回数据库表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据库列表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">查询参数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序</param>
        /// <returns>返回数据库表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        /// <summary>
        /// 从数据库获取列表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序</param>
        /// <returns>返回数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region  GetDataTableByPage(获取列表数据表)
        /// <summary>
        /// 获取列表数据表
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页索引</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组方式</param>
        /// <returns>返回数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region GetEntity(按ID查询) + ticketmoneylogEntity GetEntity(获取对象根据关键字)
        /// <summary>
        /// 按ID查询
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">关键字</param>
        /// <returns>返回ticketmoneylogEntity实体对象</returns>
        [OperationContract(Name = "GetEntity1")]
        ticketmoneylogEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region ticketmoneylogEntity GetEntityByCode(获取对象根据关键字)
        /// <summary>
        /// 获取对象根据关键字
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>返回ticketmoneylogEntity实体对象</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        ticketmoneylogEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetIdByCode(按Code查询Id)
        /// <summary>
        /// 按Code查询Id
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>返回对应的Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameByCode(按Code查询Name)
        /// <summary>
        /// 按Code查询显示名
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>返回对应的显示名</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameById(按Id查询Name)
        /// <summary>
        /// 按Id查询Name
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="Id">关键字</param>
        /// <returns>返回对应的显示名</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region string Add(添加新的ticketmoneylogEntity记录)
        /// <summary>
        /// 添加新的ticketmoneylogEntity记录
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">ticketmoneylogEntity</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>新记录的Id</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, ticketmoneylogEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region int Update(更新对象根据关键字)
        /// <summary>
        /// 更新对象根据关键字
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entity">业务对象</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, ticketmoneylogEntity entity, out string statusCode, out string statusMessage);
        #endregion


        #region GetProperty(查询字段值)
        /// <summary>
        /// 按ID查询
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">关键字</param>
        /// <param name="targetField">字段结构</param>
        /// <returns>返回字段值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 查询字段值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">字段查询名称和参数</param>
        /// <param name="targetField">字段结构</param>
        /// <returns>返回字段值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 查询字段值
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">字段查询名称和参数</param>
        /// <param name="targetField">字段结构</param>
        /// <returns>返回字段值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region SetProperty(设置修改字段)
        /// <summary>
        /// 按ID修改
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">关键字</param>
        /// <param name="parameters">修改字段和参数</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">修改条件名称和参数</param>
        /// <param name="parameters">修改字段和参数</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">修改条件名称和参数</param>
        /// <param name="parameters">修改字段和参数</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 按字段的多个值修改
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">字段的值数组</param>
        /// <param name="parameter">修改字段和参数</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 按字段的多个值修改
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="name">字段名称</param>
        /// <param name="values">字段的值数组</param>
        /// <param name="parameters">修改字段和参数</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetBatchProperties(批量更新相同字段)
        /// <summary>
        /// 批量更新相同字段
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">业务对象的Id数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新后的值，与上面的Id一一对应</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region SetBatchPropertiesByCode(批量更新相同字段)
        /// <summary>
        /// 批量更新相同字段
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">业务对象的Code数组</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新后的值，与上面的Code一一对应</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region GetProperties(批量获取属性)
        /// <summary>
        /// 多个关键字查询
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="values">字段值数组</param>
        /// <param name="targetField">返回的字段</param>
        /// <returns>返回string[]集合</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 多个关键字查询
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="whereParameters">查询条件</param> 
        /// <param name="targetField">返回的字段</param>
        /// <returns>返回string[]集合</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region SetDeleted(删除对象根据关键字)
        /// <summary>
        /// 根据ID逻辑删除ticketmoneylog记录
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="id">关键字</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 删除一个对象或多个对象
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameter">查询条件名称和值</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 删除一个对象或多个对象
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="parameters">查询条件名称和值</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据Code删除ticketmoneylog记录
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="code">关键字</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 批量操作sql语句

        #region string BatchAdd(批量添加数据)
        /// <summary>
        /// 批量添加数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">业务对象</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>产生的Id</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, ticketmoneylogEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region int BatchUpdate(批量更新对象根据关键字)
        /// <summary>
        /// 批量更新对象根据关键字
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="entities">业务对象</param>
        /// <param name="statusCode">执行状态码</param>
        /// <param name="statusMessage">执行的消息</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, ticketmoneylogEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region int BatchSetDelete(批量删除数据)
        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="ids">删除对象ID的数组</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region int BatchSetDeleteByCodes(根据Code批量删除)
        /// <summary>
        /// 根据Code批量删除
        /// </summary>
        /// <param name="userInfo">用户登录信息</param>
        /// <param name="codes">删除对象的Code数组</param>
        /// <returns>影响的记录数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion

        #endregion
    }
}
