using System.ServiceModel;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tbticketsaleService  的摘要说明。
	/// </summary>
	[ServiceContract]
	public interface ItbticketsaleServiceAuto
	{
		#region 数据访问

		/// <summary>
		/// 获取存放于数据表中的特定属性的集合。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="fieldName">要进行条件判断的字段名。</param>
		/// <param name="values">字段的候选值列表。</param>
		/// <returns>数据表。</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

		/// <summary>
		/// 获取存放于数据表中的特定属性的集合。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="parameters">SQL过滤条件列表。</param>
		/// <param name="selectField">查询的字段，如果不输入，即为全部字段。</param>
		/// <param name="sort">排序表达式。</param>
		/// <returns>数据表。</returns>
		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

		/// <summary>
		/// 获取存放于数据表中的特定属性的集合。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="selectField">查询的字段，如果不输入，即为全部字段。</param>
		/// <param name="whereSql">SQL过滤条件。</param>
		/// <param name="sort">排序表达式。</param>
		/// <returns>数据表。</returns>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

		/// <summary>
		/// 分页获取存放于数据表中的特定属性的集合。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="recordCount">总记录条数。</param>
		/// <param name="sort">排序表达式。</param>
		/// <param name="pageIndex">页码，用于分页显示。</param>
		/// <param name="pageSize">页面大小，用于分页显示。</param>
		/// <param name="selectField">查询的字段，如果不输入，即为全部字段。</param>
		/// <param name="whereSql">SQL过滤条件。</param>
		/// <param name="group">分组聚合过滤语句。</param>
		/// <returns>数据表。</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

		/// <summary>
		/// 获取实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="id">本实体的Id。</param>
		/// <returns>返回本实体。</returns>
		[OperationContract(Name = "GetEntity1")]
		tbticketsaleEntity GetEntity(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 获取实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="code">本实体的Code。</param>
		/// <returns>返回本实体。</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		tbticketsaleEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		/// <summary>
		/// 根据编号获取ID。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="code">编号。</param>
		/// <returns>ID。</returns>
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);
		
		/// <summary>
		/// 根据编号获取名称。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="code">编号。</param>
		/// <returns>名称。</returns>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);

		/// <summary>
		/// 根据Id获取名称。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="Id">Id。</param>
		/// <returns>名称。</returns>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);

		/// <summary>
		/// 添加实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="entity">本实体的属性列表。更新成功返回实体ID</param>
		/// <param name="statusCode">返回操作码:(操作成功 OperationReturnType.Success值为:"200",操作不成功　OperationReturnType.Error值为:"500",主键冲突　OperationReturnType.PrimaryKey值为:-"900")。</param> 
		/// <param name="statusMessage">返回系统信息。</param>
		/// <returns>返回操作SQL的语句。</returns>
		[OperationContract(Name = "Add1")]
		string Add(BaseUserInfo userInfo, tbticketsaleEntity entity, out string statusCode, out string statusMessage);
		/// <summary>
		/// 更新实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="entity">本实体的属性列表。</param>
		/// <param name="statusCode">返回操作码:(操作成功 OperationReturnType.Success值为:"200",操作不成功　OperationReturnType.Error值为:"500",主键冲突　OperationReturnType.PrimaryKey值为:-"900")。</param> 
		/// <param name="statusMessage">返回系统信息。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "Update1")]
		int Update(BaseUserInfo userInfo, tbticketsaleEntity entity, out string statusCode, out string statusMessage);

		/// <summary>
		/// 获取属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="id">本实体的Id。</param>
		/// <param name="targetField">目标字段。</param>
		/// <returns>返回属性。</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);
		/// <summary>
		/// 获取属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="parameters">过滤参数。</param>
		/// <param name="targetField">目标字段。</param>
		/// <returns>返回属性。</returns>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
		/// <summary>
		/// 获取属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="parameters">过滤参数。</param>
		/// <param name="targetField">目标字段。</param>
		/// <returns>返回属性。</returns>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

		/// <summary>
		/// 更改属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="id">本实体的Id。</param>
		/// <param name="parameters">属性列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 更改属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="whereParameter">过滤列表。</param>
		/// <param name="parameters">属性列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 更改属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="whereParameters">过滤列表。</param>
		/// <param name="parameters">属性列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 更改属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="name">名称值。</param>
		/// <param name="values">值列表。</param>
		/// <param name="parameter">更新键值列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
		/// <summary>
		/// 更改属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="name">名称值。</param>
		/// <param name="values">值列表。</param>
		/// <param name="parameters">更新键值列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 批量更新多行属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="ids">本实体的Ids列表。</param>
		/// <param name="updateField">待更新字段。</param>
		/// <param name="updateValues">更新值列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
		/// <summary>
		/// 批量更新多行属性。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="codes">本实体的编号列表。</param>
		/// <param name="updateField">待更新字段。</param>
		/// <param name="updateValues">更新值列表。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

		/// <summary>
		/// 获取属性数组。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="fieldName">字段名。</param>
		/// <param name="values">值列表。</param>
		/// <param name="targetField">目标字段。</param>
		/// <returns>属性数组。</returns>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		/// <summary>
		/// 获取属性数组。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="whereParameters">过滤列表。</param>
		/// <param name="targetField">目标字段。</param>
		/// <returns>属性数组。</returns>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		
		/// <summary>
		/// 根据Id设置该记录设置为已删除状态。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="id">本实体的Id。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);


		/// <summary>
		/// 根据索引键值对将记录设置为已删除状态。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="parameter">索引键值对。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

		/// <summary>
		/// 根据过滤条件将记录设置为已删除状态。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="parameters">过滤条件集合。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 根据编号将该记录设置为已删除状态。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="code">本实体的code。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);

		/// <summary>
		/// 批量添加实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="entities">本实体的属性列表集合。</param>
		/// <param name="statusCode">返回操作码:(操作成功 OperationReturnType.Success值为:"200",操作不成功　OperationReturnType.Error值为:"500",主键冲突　OperationReturnType.PrimaryKey值为:-"900")。</param> 
		/// <param name="statusMessage">返回系统信息。</param>
		/// <returns>返回操作SQL的语句。</returns>
		[OperationContract(Name = "BatchAdd1")]
		string BatchAdd(BaseUserInfo userInfo, tbticketsaleEntity[] entities, out string statusCode, out string statusMessage);

		/// <summary>
		/// 批量更新实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="entities">本实体的属性列表集合。</param>
		/// <param name="statusCode">返回操作码:(操作成功 OperationReturnType.Success值为:"200",操作不成功　OperationReturnType.Error值为:"500",主键冲突　OperationReturnType.PrimaryKey值为:-"900")。</param> 
		/// <param name="statusMessage">返回系统信息。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "BatchUpdate1")]
		int BatchUpdate(BaseUserInfo userInfo, tbticketsaleEntity[] entities, out string statusCode, out string statusMessage);

		/// <summary>
		/// 批量删除实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="ids">数据主键数组。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "BatchSetDelete1")]
		int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

		/// <summary>
		/// 批量删除实体。
		/// </summary>
		/// <param name="userInfo">登录用户信息。</param>
		/// <param name="codes">数据主键数组。</param>
		/// <returns>影响的行数。</returns>
		[OperationContract(Name = "BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

		#endregion

	}
}
