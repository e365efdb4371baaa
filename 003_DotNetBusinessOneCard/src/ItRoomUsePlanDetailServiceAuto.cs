using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 接口:tRoomUsePlanDetailService
	/// </summary>
	[ServiceContract]
	public interface ItRoomUsePlanDetailServiceAuto
	{
		#region GetDataTable
		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取一个列表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">字段对应的值</param>
		/// <returns>datatable类型的数据集</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable( BaseUserInfo userInfo, string fieldName, string[] values);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取一个列表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数</param>
		/// <param name="selectField">检索字段</param>
		/// <param name="sort">排序</param>
		/// <returns>datatable类型的数据集</returns>
		[OperationContract(Name = "GetDataTable2")]
		  DataTable GetDataTable( BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField=null, string sort=null );

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取一个列表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">检索字段</param>
		/// <param name="whereSql">检索条件部分sql</param>
		/// <param name="sort">排序</param>
		/// <returns>datatable类型的数据集</returns>
		[OperationContract(Name = "GetDataTable3")]
		  DataTable GetDataTable( BaseUserInfo userInfo, string selectField=null, string whereSql=null, string sort=null);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取分页数据集
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">总记录数</param>
		/// <param name="sort">排序字段</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">检索字段</param>
		/// <param name="whereSql">检索条件部分sql</param>
		/// <param name="group">分组</param>
		/// <returns>数据集</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		 DataTable GetDataTableByPage(BaseUserInfo userInfo, 
		out int recordCount, string sort, int pageIndex, int pageSize, string selectField=null, string whereSql=null, string group=null);
		#endregion

		#region GetEntity

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取一个实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">记录ID</param>
		/// <returns>tRoomUsePlanDetailEntity值</returns>
		[OperationContract(Name = "GetEntity1")]
		 tRoomUsePlanDetailEntity GetEntity( BaseUserInfo userInfo, string id);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取一个实体，根据唯一的代码。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">代码</param>
		/// <returns>tRoomUsePlanDetailEntity值</returns>
		[OperationContract(Name = "GetEntityByCode1")]
	 tRoomUsePlanDetailEntity GetEntityByCode( BaseUserInfo userInfo, string code);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据代码得到ID。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">代码</param>
		/// <returns>ID</returns>
		[OperationContract(Name = "GetIdByCode1")]
	 string GetIdByCode( BaseUserInfo userInfo, string code);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据代码得到名称。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">代码</param>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameByCode1")]
	 string GetNameByCode( BaseUserInfo userInfo, string code);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据Id得到名称。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">ID</param>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameById1")]
		 string GetNameById( BaseUserInfo userInfo, string Id);
		#endregion

		#region Add

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:添加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>		/// <param name="statusCode">返回状态值，0：正常，1：警告，-1：错误</param>
		/// <param name="statusMessage">返回状态信息</param>
		[OperationContract(Name = "Add1")]
		string Add( BaseUserInfo userInfo,  tRoomUsePlanDetailEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region Update

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>		/// <param name="statusCode">返回状态值，0：正常，1：警告，-1：错误</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns>i:成功条数</returns>
		[OperationContract(Name = "Update1")]
		 int Update( BaseUserInfo userInfo,  tRoomUsePlanDetailEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region GetProperty

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据指定的ID，获取相应的一条数据的指定属性。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">ID</param>
		/// <param name="targetField">指定的属性</param>
		[OperationContract(Name = "GetProperty1")]
		 string GetProperty( BaseUserInfo userInfo, string id, string targetField);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取指定属性的值。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件参数</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperty2")]
		 string GetProperty( BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取指定属性的值。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件参数</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperty3")]
		 string GetProperty( BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		#endregion

		#region SetProperty

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据指定的ID，设置相应的一条数据的指定属性。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">ID</param>
		/// <param name="parameters">设置的参数</param>
		[OperationContract(Name = "SetProperty1")]
		 int SetProperty( BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:更新属性信息
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">查询参数</param>
		/// <param name="parameters">更新属性参数</param>
		/// <returns>i:成功的条数</returns>
		[OperationContract(Name = "SetProperty2")]
		 int SetProperty( BaseUserInfo userInfo,  KeyValuePair<string, object> whereParameter,  List<KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:更新属性信息
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">查询参数</param>
		/// <param name="parameters">更新属性参数</param>
		/// <returns>i:成功的条数</returns>
		[OperationContract(Name = "SetProperty3")]
		 int SetProperty( BaseUserInfo userInfo,  List<KeyValuePair<string, object>> whereParameters,  List<KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据条件设置指定的数据属性。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">需要更新字段</param>
		/// <param name="values">值</param>
		/// <param name="parameter">条件</param>
		/// <returns>i:成功修改的记录数</returns>
		[OperationContract(Name = "SetProperty4")]
		 int SetProperty( BaseUserInfo userInfo, string name,object[] values,KeyValuePair<string, object> parameter);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:通过指定的值，来设置指定的属性。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="name">属性名称</param>
		/// <param name="values">指定的属性</param>
		/// <param name="parameters">条件</param>
		/// <returns>i:成功更新的行数</returns>
		[OperationContract(Name = "SetProperty5")]
		 int SetProperty( BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		#endregion

		#region SetProperties
		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据记录ID进行批量的更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="updateField">修改的字段</param>
		/// <param name="ids">记录ID数组</param>
		/// <param name="updateValues">修改的值</param>
		[OperationContract(Name = "SetProperties1")]
		 int SetBatchProperties( BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据记录代码批量更新某些数据
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="updateField">修改的字段</param>
		/// <param name="codes">记录代码数组</param>
		/// <param name="updateValues">修改的值</param>
		[OperationContract(Name = "SetProperties2")]
		 int SetBatchPropertiesByCode( BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取指定属性的值。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">条件字段</param>
		/// <param name="values">条件数据值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperties1")]
		 string[] GetProperties( BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
		

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:获取指定属性的值。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">条件参数</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperties2")]
		 string[] GetProperties( BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		#endregion

		#region SetDeleted

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:删除，根据ID删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">标识行记录的唯一标识</param>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted( BaseUserInfo userInfo, string id);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据条件删除关联的记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件</param>
		[OperationContract(Name = "SetDeleted2")]
		 int SetDeleted( BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据条件删除关联的记录
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件</param>
		[OperationContract(Name = "SetDeleted3")]
		 int SetDeleted( BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		#endregion

		#region SetDeletedByCode
		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:删除表中关联的记录，根据特定的Code。
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">行唯一标识</param>
		[OperationContract(Name = "SetDeletedByCode1")]
		 int SetDeletedByCode( BaseUserInfo userInfo, string code);
		#endregion

		#region Batch
		#region BatchAdd

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:批量添加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>		/// <param name="statusCode">返回状态值，0：正常，1：警告，-1：错误</param>
		/// <param name="statusMessage">返回状态信息</param>
		[OperationContract(Name = "BatchAdd1")]
		 string BatchAdd( BaseUserInfo userInfo,  tRoomUsePlanDetailEntity[] entities, out string statusCode, out string statusMessage);
		#endregion

		#region BatchUpdate

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:批量更新
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>		/// <param name="statusCode">返回状态值，0：正常，1：警告，-1：错误</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns>i:成功条数</returns>
		[OperationContract(Name = "BatchUpdate1")]
		 int BatchUpdate( BaseUserInfo userInfo,  tRoomUsePlanDetailEntity[] entities, out string statusCode, out string statusMessage);
		#endregion

		#region BatchSetDelete

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:批量设置删除标志
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">记录ID数值</param>
		[OperationContract(Name = "BatchSetDelete1")]
		 int BatchSetDelete( BaseUserInfo userInfo,  string[] ids);
		#endregion

		#region BatchSetDeleteByCodes

		/// <summary>
		/// 表:[tRoomUsePlanDetail]的数据访问:根据记录编码数组批量更新删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">记录编码数组</param>
		[OperationContract(Name = "BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes( BaseUserInfo userInfo,  string[] codes);
		#endregion
		#endregion
	}
}
