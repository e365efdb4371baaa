using System.Collections.Generic;

using DotNet.Utilities;
using System.Data;
using System.ServiceModel;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 需要审批的单据
    /// 服务接口契约代码(自动生成)
    /// </summary>
    [ServiceContract]
    public interface ItNeedAuditBillServiceAuto
    {
	
		#region DataTable GetDataTable(string fieldName, string[] values)
		/// <summary>
		/// 获取记录 (返回乱序的 id, code, name, deleted 字段)
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件列名</param>
		/// <param name="values">查询值列表</param>
		/// <returns>结果集</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		#endregion


		#region DataTable GetDataTable(List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null)
		/// <summary>
		/// 获取记录 (按查询参数列表，返回列表)
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">查询参数列表</param>
		/// <param name="selectField">查询列名列表</param>
		/// <param name="sort">排序</param>
		/// <returns>结果集</returns>
		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
		#endregion


		#region DataTable GetDataTable(string selectField = null, string whereSql = null, string sort = null)
		/// <summary>
		/// 获取记录 (按自定义SQL Where条件，返回自定义查询列列表)
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">所需列名列表</param>
		/// <param name="whereSql">sql条件</param>
		/// <param name="sort">排序</param>
		/// <returns>结果集</returns>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		#endregion


		#region DataTable GetDataTableByPage(out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql=null)
		/// <summary>
		/// 按分页获取数据 (按自定义SQL Where条件)
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">总记录数 (返回值)</param>
		/// <param name="sort">排序规则 (必须)</param>
		/// <param name="pageIndex">当前页数(页数从 1 开始)</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="selectField">查询列名列表</param>
		/// <param name="whereSql">sql条件（不用输入 where ）</param>
		/// <param name="group">分组列名列表(group by)</param>
		/// <returns>结果集</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		#endregion




        #region tNeedAuditBillEntity GetEntity(string id)
        /// <summary>
        /// 根据数据库记录 得到数据实体类
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <returns>tNeedAuditBillEntity</returns>
		[OperationContract(Name = "GetEntity1")]
		tNeedAuditBillEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion


        #region tNeedAuditBillEntity GetEntityByCode(string code)
        /// <summary>
        /// 得到最新的一个实体(一条记录)
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>tNeedAuditBillEntity</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		tNeedAuditBillEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion


        #region string GetIdByCode(string code)
        /// <summary>
        /// 根据code返回 数据表的 Id
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">code</param>
		/// <returns>符合条件的 Id</returns>
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);
		#endregion



		#region string GetNameByCode(string code)
		/// <summary>
		/// 根据code返回 数据表的 Name 字段的值
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">code</param>
		/// <returns>数据表的 Name 字段的值</returns>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);
		#endregion



		#region string GetNameById(string Id)
		/// <summary>
		/// 根据Id返回 数据表的 Name 字段的值
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">Id</param>
		/// <returns>数据表的 Name 字段的值</returns>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		#endregion




        #region string Add(tNeedAuditBillEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 插入记录
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">tNeedAuditBillEntity</param>
		/// <param name="statusCode">插入操作返回状态码 (返回值)</param>
        /// <param name="statusMessage">插入操作返回结果消息 (返回值)</param>
		/// <returns>新数据的 Id</returns>
		[OperationContract(Name = "Add1")]
		string Add(BaseUserInfo userInfo, tNeedAuditBillEntity entity, out string statusCode, out string statusMessage);
        #endregion


        #region int Update(tNeedAuditBillEntity entity, out string statusCode, out string statusMessage)
        /// <summary>
        /// 更新记录
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">tNeedAuditBillEntity</param>
		/// <param name="statusCode">插入操作返回状态码 (返回值)</param>
        /// <param name="statusMessage">插入操作返回结果消息 (返回值)</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "Update1")]
		int Update(BaseUserInfo userInfo, tNeedAuditBillEntity entity, out string statusCode, out string statusMessage);
        #endregion


		#region string GetProperty(string id, string targetField)
		/// <summary>
		/// 根据Id 获取记录某个列的值
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <param name="targetField">目标字段名</param>
		/// <returns>列的值</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);
		#endregion


		#region string GetProperty(KeyValuePair<string, object> parameters, string targetField)
		/// <summary>
		/// 根据 单个查询参数对 获取记录 某个列 的值
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">查询参数</param>
		/// <param name="targetField">目标字段名</param>
		/// <returns>列的值</returns>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
		#endregion


		#region string GetProperty(List<KeyValuePair<string, object>> parameters, string targetField)
		/// <summary>
		/// 根据 查询参数对 获取记录 某个列 的值
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">查询参数列表</param>
		/// <param name="targetField">目标字段名</param>
		/// <returns>列的值</returns>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		#endregion




		#region int SetProperty(string id, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 根据Id 修改记录的某个列
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
		#endregion


		#region int SetProperty(KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 根据单个查询参数对 修改记录的某个列
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">条件参数</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
		#endregion


		#region int SetProperty(List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 根据查询参数对 修改记录的某个列
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数列表</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
		#endregion


		#region int SetProperty(string name, object[] values, KeyValuePair<string, object> parameter)
		/// <summary>
		/// 根据条件参数列表 修改记录某个列
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">name数组</param>
		/// <param name="values">values数组</param>
		/// <param name="parameter">值参数</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
		#endregion

		#region int SetProperty(string name, object[] values, List<KeyValuePair<string, object>> parameters)
		/// <summary>
		/// 根据条件参数列表 修改记录某个列
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">name数组</param>
		/// <param name="values">values数组</param>
		/// <param name="parameters">值参数</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		#endregion




		#region int SetBatchProperties(string[] ids, string updateField, string[] updateValues)
		/// <summary>
		/// 根据编号集合 修改相应记录某个列
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">编号集合</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
		#endregion

		#region int SetBatchPropertiesByCode(string[] codes, string updateField, string[] updateValues);
		/// <summary>
		/// 根据编号集合 批量修改相应记录某个列的值
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号集合</param>
		/// <param name="updateField">更新列</param>
		/// <param name="updateValues">更新列值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region string[] GetProperties(string fieldName, string[] values, string targetField)
		/// <summary>
		/// 根据条件字段查询数据集 获取记录的某个列的值集合
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件列名</param>
		/// <param name="values">查询值列表</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标列集合</returns>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
		#endregion

		#region string[] GetProperties(List<KeyValuePair<string, object>> whereParameters, string targetField)
		/// <summary>
		/// 根据条件字段查询数据集 获取记录的某个列的值集合
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">查询条件列表</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标列集合</returns>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		#endregion




		#region int SetDeleted(string id)
		/// <summary>
		/// 设置对象状态为删除状态   Deleted = 1
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);
		#endregion


        #region int SetDeleted(KeyValuePair<string, object> parameter)
        /// <summary>
        /// 设置状态为删除状态   Deleted = 1  (单个查询参数对)
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">查询值参数对 (一个)</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region int SetDeleted(List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 设置状态为删除状态   Deleted = 1  (查询参数对列表)
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">查询值参数对 (列表)</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion


		#region int SetDeletedByCode(string code)
		/// <summary>
		/// 设置记录状态为删除状态   Deleted = 1  (根据 Code 编号字段值)
		/// [自动生成]
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">code编号</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion




        #region string BatchAdd(tNeedAuditBillEntity[] entities)
        /// <summary>
        /// 批量插入记录
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">tNeedAuditBillEntity[]</param>
		/// <param name="statusCode">插入操作返回状态码 (返回值)</param>
        /// <param name="statusMessage">插入操作返回结果消息 (返回值)</param>
		/// <returns>插入的第一条记录的 Id</returns>
		[OperationContract(Name = "BatchAdd1")]
		string BatchAdd(BaseUserInfo userInfo, tNeedAuditBillEntity[] entities, out string statusCode, out string statusMessage);
        #endregion


        #region int BatchUpdate(tNeedAuditBillEntity[] entities)
        /// <summary>
        /// 批量更新记录
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">tNeedAuditBillEntity[]</param>
		/// <param name="statusCode">插入操作返回状态码 (返回值)</param>
        /// <param name="statusMessage">插入操作返回结果消息 (返回值)</param>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tNeedAuditBillEntity[] entities, out string statusCode, out string statusMessage);
		#endregion



        #region int BatchSetDelete(string[] ids)
        /// <summary>
        /// 批量设置记录状态为删除
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">编号集合</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "BatchSetDelete1")]
		int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region int BatchSetDeleteByCodes(string[] codes)
        /// <summary>
        /// 根据编号集合 批量修改相应记录状态为删除
        /// [自动生成]
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号集合</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
