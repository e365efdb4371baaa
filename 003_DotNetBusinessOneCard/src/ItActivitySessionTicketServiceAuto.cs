using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using DotNet.Utilities;
using Newtonsoft.Json.Linq;

namespace DotNet.Business.OneCard
{
	#region ItActivitySessionTicketService
	/// <summary>
	/// 场次票团购门票表
	/// </summary>
	[ServiceContract]
	public interface ItActivitySessionTicketServiceAuto
	{
		#region GetDataTable(数据表)
		/// <summary>
		/// 取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">未删除的数据行的查询字段名</param>
		/// <param name="values">未删除的数据行的查询字段值</param>
		/// <returns>部分属性</returns>
        [OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件参数列表(KeyValuePair<string, object>(列名, 值))</param>
        /// <param name="selectField">选择列。为空时默认为*</param>
		/// <param name="sort">排序</param>
        /// <returns>部分属性</returns>
        [OperationContract(Name = "GetDataTable2")]
	    DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">选择列。为空时默认为*</param>
        /// <param name="whereSql">查询条件。可为空</param>
        /// <param name="sort">排序字段。可为空</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		
		/// <summary>
        /// 根据条件取数据表(分页)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">记录总数</param>
		/// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页大小</param>
		/// <param name="selectField">选择列。为空时默认为*</param>
		/// <param name="whereSql">查询条件。可为空</param>
        /// <param name="group">分组列。可为空</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		#endregion

		#region GetEntity(实体)
		/// <summary>
        /// 根据Id取得实体
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
        /// <returns>记录实体</returns>
        [OperationContract(Name = "GetEntity1")]
        tActivitySessionTicketEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据Code取得实体
        /// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="code">代码</param>
        /// <returns>记录实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tActivitySessionTicketEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetIdByCode(Id)
		/// <summary>
        /// 根据code取得id
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">代码</param>
		/// <returns>记录Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetNameByCode(名称)
		/// <summary>
        /// 根据Code取得名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">代码</param>
		/// <returns>记录名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetNameById(名称)
		/// <summary>
        /// 根据Id取得名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
        /// <param name="Id">Id</param>
		/// <returns>记录名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
		#endregion

		#region Add(添加)
		/// <summary>
		/// 添加实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体对象</param>
		/// <param name="statusCode">返回状态值</param>
		/// <param name="statusMessage">返回状态息</param>
		/// <returns>主键列名</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tActivitySessionTicketEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region Update(更新)
        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entity">实体对象</param>
        /// <param name="statusCode">返回状态值</param>
        /// <param name="statusMessage">返回状态息</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tActivitySessionTicketEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region GetProperty(所取得的属性的值)
        /// <summary>
        /// 根据 主健Id 取得一个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标字段值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 根据 条件 取得一个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件参数(KeyValuePair<string, object>(列名, 值))</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标字段值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 根据 条件 取得一个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">查询条件参数列表(List<KeyValuePair<string, object>>(列名, 值))</param>
        /// <param name="targetField">目标列</param>
        /// <returns>目标字段值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		#endregion

		#region SetProperty(保存属性)
		/// <summary>
        /// 根据 主健Id 保存一个字段的值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <param name="parameters">设置的参数</param>
		/// <returns>受影响的行数</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据 条件 保存一个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">where条件</param>
        /// <param name="parameters">设置的参数</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据 条件 保存一个字段的值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">where条件</param>
        /// <param name="parameters">设置的参数</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// SetProperty(可变更项, 查询条件)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">可变更项</param>
        /// <param name="values">可变更项。name=values[0]</param>
        /// <param name="parameter">where条件</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// SetProperty(可变更项, 查询条件)
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">可变更项</param>
        /// <param name="values">可变更项。name=values[0]</param>
        /// <param name="parameters">查询条件</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量更新某项属性
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">Ids</param>
		/// <param name="updateField">需更新项</param>
        /// <param name="updateValues">需更新值</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批量更新某项属性
        /// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">Codes</param>
		/// <param name="updateField">需更新项</param>
        /// <param name="updateValues">需更新值</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties(取得属性)
		/// <summary>
        /// 根据 条件 取得多个属性列值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">列名</param>
		/// <param name="values">列值</param>
        /// <param name="targetField">属性列名</param>
        /// <returns>属性列表</returns>
        [OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);


        /// <summary>
        /// 根据 条件 取得多个属性列值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">where条件</param>
        /// <param name="targetField">目标列名</param>
        /// <returns>属性列表</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		#endregion

        #region SetDelete(删除)
        /// <summary>
        /// 根据Id删除记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">标识号</param>
		/// <returns>操作大于0表示成功</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据条件删除记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">查询条件</param>
		/// <returns>操作大于0表示成功</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据条件删除记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">查询条件</param>
		/// <returns>操作大于0表示成功</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据code删除记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">标识号</param>
		/// <returns>操作大于0表示成功</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

#region BatchAdd(批量添加)

/// <summary>
/// 批量添加记录
/// </summary>
/// <param name="userInfo">用户信息</param>
/// <param name="entities">批量实体</param>
/// <param name="statusCode">返回状态值</param>
/// <param name="statusMessage">返回状态息</param>
/// <returns>添加成功数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tActivitySessionTicketEntity[] entities, out string statusCode, out string statusMessage);

#endregion

#region BatchUpdate(批量更新)
/// <summary>
/// 批量更新记录
/// </summary>
/// <param name="userInfo">用户信息</param>
/// <param name="entities">批量实体</param>
/// <param name="statusCode">返回状态值</param>
/// <param name="statusMessage">返回状态息</param>
/// <returns>更新成功数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tActivitySessionTicketEntity[] entities, out string statusCode, out string statusMessage);
#endregion
#region BatchSetDelete(批量删除)
/// <summary>
/// 批量删除记录
/// </summary>
/// <param name="userInfo">用户信息</param>
/// <param name="ids">Ids</param>
/// <returns>删除成功数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

/// <summary>
/// 批量删除记录
/// </summary>
/// <param name="userInfo">用户信息</param>
/// <param name="codes">Codes</param>
/// <returns>删除成功数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

#endregion
    }
	#endregion
}
