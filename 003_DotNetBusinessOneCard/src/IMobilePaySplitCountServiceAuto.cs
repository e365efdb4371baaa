namespace DotNet.Business.OneCard
{
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using DotNet.Utilities;
    
    /// <summary>
    /// MobilePaySplitCountService WCF服务操作协议
    /// </summary>
    [ServiceContract]
    public interface IMobilePaySplitCountServiceAuto
    {
        #region 获取数据
        /// <summary>
        /// 根据条件获取符合条件的记录集,可用于分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值，多个值之间为 Or 的关系</param>
        /// <returns>获取符合条件的记录集,可用于分页</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 根据条件获取符合条件的记录集,可用于分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="selectField">查询的字段,为null或""时为所有字段</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>获取符合条件的记录集,可用于分页</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 根据条件获取符合条件的记录集,可用于分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询的字段,为null或""时为所有字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="sort">排序字符串</param>
        /// <returns>获取符合条件的记录集,可用于分页</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 根据条件获得符合条件的记录集,可用于分页
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">记录总数</param>
        /// <param name="sort">排序字符串</param>
        /// <param name="pageIndex">pageIndex</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">查询的字段,为null或""时为所有字段</param>
        /// <param name="whereSql">条件语句</param>
        /// <param name="group">分组语句</param>
        /// <returns>获取符合条件的记录集,可用于分页</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 根据 ID 获取数据实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID</param>
        /// <returns>数据实体</returns>
        [OperationContract(Name = "GetEntity1")]
        MobilePaySplitCountEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据 Code 获取数据实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code</param>
        /// <returns>数据实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        MobilePaySplitCountEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		
        /// <summary>
        /// 根据 Code 获取对应的Id
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code(Code 为空值时返回 null)</param>
        /// <returns>主键 Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据 Code 获取对应的Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code(Code 为空值时返回 null)</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据 Id 获取对应的Name
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id(Id 为空值时返回 null)</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态码信息</param>
        /// <returns>data.ReturnValue 返回新的记录 ID。</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, MobilePaySplitCountEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据实体的主键ID更新一条记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">数据实体对象</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态码信息</param>
        /// <returns>data.ReturnValue 为 -1 表示没有数据被更新。</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, MobilePaySplitCountEntity entity, out string statusCode, out string statusMessage);

        #endregion

		#region 获取/设置 字段值

        #region GetProperty

        /// <summary>
        /// 根据 ID 获取对应的目标字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id(ID为null或""或不存在时返回null)</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>单个目标字段的值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 根据 条件 获得对应记录的第一条记录的指定字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>单个目标字段的值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 根据 条件 获得对应记录的第一条记录的指定字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>单个目标字段的值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        #endregion

        #region SetProperty

        /// <summary>
        /// 根据 ID 更新指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id(ID为null或""或不存在时返回0)</param>
        /// <param name="parameters">需要更新的字段名及值集</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据 条件 更新指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">需要更新的字段名及值集，用“,”分隔</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据 条件 更新指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">需要更新的字段名及值集，用“,”分隔</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据 条件(name in values) 更新指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段名</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameter">需要更新的字段名及值集</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数。</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据 条件(name in values) 更新指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">条件字段名</param>
        /// <param name="values">条件字段值</param>
        /// <param name="parameters">需要更新的字段名及值集</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数。</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        #endregion

        #region SetBatchProperties

        /// <summary>
        /// 根据给定的 ID 修改指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ID 数组</param>
        /// <param name="updateField">目标字段名</param>
        /// <param name="updateValues">字段值</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 根据给定的代码（如单据编号）修改指定的字段
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code 数组</param>
        /// <param name="updateField">目标字段名</param>
        /// <param name="updateValues">字段值</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        #endregion


        #region GetProperties

        /// <summary>
        /// 获取整个字段的值数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">条件字段名</param>
        /// <param name="values">条件值，多个值之间为 Or 的关系</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>获取整个字段约束下的值数组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取整个字段的值数组
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>获取整个字段约束下的值数组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        #endregion

        #endregion

        #region 删除

        /// <summary>
        /// 根据 ID 修改指定的字段为已删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id(ID为null或""或不存在时返回0)</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据 条件 修改指定的字段为已删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">已删除标志的字段名及值</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据 多个条件 修改指定的字段为已删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">已删除标志的字段名及值集合</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        
        /// <summary>
        /// 根据 Code 修改指定的字段为已删除标志
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">Code(code为null或""或不存在时返回0)</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示记录的条数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        
        #endregion

        #region 批量添加/更新

        /// <summary>
        /// 批量添加记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">数据实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态码信息</param>
        /// <returns>data.ReturnValue 返回 IDs（用“,”号分隔）。</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, MobilePaySplitCountEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据实体的主键ID批量更新记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">数据实体</param>
        /// <param name="statusCode">返回状态码</param>
        /// <param name="statusMessage">返回状态码信息</param>
        /// <returns>data.ReturnValue 为 -1 表示没有数据被更新。</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, MobilePaySplitCountEntity[] entities, out string statusCode, out string statusMessage);

        #endregion

        #region 批量删除

        /// <summary>
        /// 根据给定的ID数组批量删除一批记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ID数组</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示更新的记录条数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 根据给定的Code（如单据编号）批量删除一批记录
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">Code</param>
        /// <returns>-1：表示更新异常，0：表示没有数据需要更新，大于0：表示更新的记录条数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

        #endregion
    }
}
