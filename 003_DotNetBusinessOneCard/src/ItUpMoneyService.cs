namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;

    /// <summary>
    /// 充值服务契约
    /// </summary>
    [ServiceContract]
    public interface ItUpMoneyService
    {
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">数据值列表</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">列，多个用逗号隔开</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="sort">排序</param>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">参数列表</param> 
        /// <param name="selectField">列，多个用逗号隔开</param>
        /// <param name="sort">排序</param>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 按分页参数取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="selectField">列，多个用逗号隔开</param>
        /// <param name="whereSql">条件SQL</param>
        /// <param name="group">聚合条件</param>
        /// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <returns>返回值</returns>
        [OperationContract]
        tUpMoneyEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据编号取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        [OperationContract]
        tUpMoneyEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据数据列与对应值获取记录主键值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        [OperationContract]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// ByCode取Name(Code属性有值才能用)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        [OperationContract]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据主键ById取Name
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">主键值</param>
        /// <returns>返回值</returns>
        [OperationContract]
        string GetNameById(BaseUserInfo userInfo, string Id);
        /// <summary>
        /// 根据主键Id取目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="targetField">要返回字段</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 根据条件取目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">查询条件</param>
        /// <param name="targetField">要返回字段</param>
        /// <returns>返回单条数据</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);

        /// <summary>
        /// 根据条件取目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">要返回字段</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 根据主键Id，设置目标属性字段值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">更新列值</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据列更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">列</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">列</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 更新 列更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">值</param>
        /// <param name="parameter">参数</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 更新 列更新列
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">列，代码中写死</param>
        /// <param name="values">数据值列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">值列表</param>
        /// <param name="updateField">目标列</param>
        /// <param name="updateValues">要添加的列值</param>
        /// <returns>返回值</returns>
        [OperationContract]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// SetBatchPropertiesByCode
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">列</param>
        /// <param name="updateValues">值列表</param>
        /// <returns>返回值</returns>
        [OperationContract]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        /// <summary>
        /// 根据主键，查询目标列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">数据列名</param>
        /// <param name="values">数据值列表</param>
        /// <param name="targetField">数据列变量</param>
        /// <returns>返回数组</returns> 
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 根据条件，查询目标列表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">数据列变量</param>
        /// <returns>返回数组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回值</returns>
        [OperationContract]
        string Add(BaseUserInfo userInfo, tUpMoneyEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns>返回值</returns>
        [OperationContract]
        int Update(BaseUserInfo userInfo, tUpMoneyEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据主键，置删除状态, 以供恢复
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据条件, 删除多条记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件列表</param>
        /// <returns>返回值</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据编号, 删除多条记录
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>返回值</returns>
        [OperationContract]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 批量增加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回值</returns>
        [OperationContract]
        string BatchAdd(BaseUserInfo userInfo, tUpMoneyEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回值</returns>
        [OperationContract]
        int BatchUpdate(BaseUserInfo userInfo, tUpMoneyEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// BatchSetDelete
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">主键列表</param>
        /// <returns>返回值</returns> 
        [OperationContract]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// BatchSetDeleteByCodes
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编号列表</param>
        /// <returns>返回值</returns> 
        [OperationContract]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
} 
