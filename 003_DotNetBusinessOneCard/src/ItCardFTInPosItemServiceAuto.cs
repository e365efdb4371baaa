using System.Collections.Generic;
using System.ServiceModel;
using System.Data;



using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
    /// tCardFTInPosItemService 的摘要说明
	///(系统自动生成)
	/// </summary>
	[ServiceContract]    
	public interface ItCardFTInPosItemServiceAuto
	{		
		#region 获取数据 GetDataTable(获取数据表) + GetEntity(获取实体) + GetEntityByCode(通过code获取实体) =============
		/// <summary>
		/// 获取数据表
		/// </summary>
		[OperationContract(Name="GetDataTable1")]
		DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo,string fieldName,string[] values);

		/// <summary>
		/// 按条件获取数据表
		/// </summary>
		[OperationContract(Name="GetDataTable2")]
		DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string,object>> parameters,string selectField = null,string sort = null);

		/// <summary>
		/// 获取数据表
		/// </summary>
		[OperationContract(Name="GetDataTable3")]
		DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo,string selectField = null,string whereSql  = null ,string sort = null);

		/// <summary>
		/// 获取数据表--分页查询(推荐使用)
		/// </summary>
		/// <param name="sort">排序字段</param>
		/// <param name="pageIndex">当前页</param>
		/// <param name="pageSize">每页显示数据条数</param>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="id">Id</param>
		[OperationContract(Name="GetEntity1")]
		tCardFTInPosItemEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo,string id);

		/// <summary>
		/// 通过code获取实体
		/// </summary>
		[OperationContract(Name="GetEntityByCode1")]
		tCardFTInPosItemEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo,string code);

		/// <summary>
		/// 获取Id By code
		/// </summary>
		[OperationContract(Name="GetIdByCode1")]
		string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo,string code);

		/// <summary>
		/// 通过code获取name
		/// </summary>
		[OperationContract(Name="GetNameByCode1")]
		string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo,string code);

		/// <summary>
		/// 通过ID获取Name 
		/// </summary>
		[OperationContract(Name="GetNameById1")]
		string GetNameById(DotNet.Utilities.BaseUserInfo userInfo,string Id);
		#endregion
		
		#region 添加、更新及批量添加、批量更新 Add(添加) + Update(更新) + BatchAdd(批量添加) + BatchUpdate(批量更新) =============
		/// <summary>
		/// 添加实体
		/// </summary>
		[OperationContract(Name="Add1")]
		string Add(DotNet.Utilities.BaseUserInfo userInfo,tCardFTInPosItemEntity entity,out string statusCode,out string statusMessage);

		/// <summary>
		/// 更新实体
		/// </summary>
		[OperationContract(Name="Update1")]
		int Update(DotNet.Utilities.BaseUserInfo userInfo,tCardFTInPosItemEntity entity,out string statusCode,out string statusMessage);

		#endregion

		#region 获取&设置相关属性 GetProperty(获取属性) + SetProperty(设置属性) + SetBatchProperties(批量设置属性)
		/// <summary>
		/// 获取属性（通过ID）
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="targetField">目的字段</param>
		/// <returns>属性</returns>
		[OperationContract(Name="GetProperty1")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo,string id,string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		/// <param name="userInfo"></param>
		/// <param name="parameters">条件</param>
		/// <param name="targetField">目的字段</param>
		/// <returns>属性</returns>
		[OperationContract(Name="GetProperty2")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.KeyValuePair<string,object> parameters,string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		/// <param name="userInfo"></param>
		/// <param name="parameters">条件集合</param>
		/// <param name="targetField">目的字段</param>
		/// <returns>属性</returns>
		[OperationContract(Name="GetProperty3")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters,string targetField);

		/// <summary>
		/// 设置属性(通过ID)
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="parameters">属性集合</param>
		/// <returns></returns>
		[OperationContract(Name="SetProperty1")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,string id,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameter">查询条件</param>
		/// <param name="parameters">属性</param>
		[OperationContract(Name="SetProperty2")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.KeyValuePair<string,object> whereParameter,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 设置属性(设置多个属性)
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="whereParameters">查询条件</param>
		/// <param name="parameters">属性</param>
		[OperationContract(Name="SetProperty3")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string,object>> whereParameters,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 设置属性(多个ID)
		/// </summary>
		/// <param name="name">条件字段名</param>
		/// <param name="values">条件字段值</param>
		/// <param name="parameter">属性</param>
		[OperationContract(Name="SetProperty4")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,string name,object[] values,System.Collections.Generic.KeyValuePair<string, object> parameter);

		/// <summary>
		/// 设置属性(多个ID)
		/// </summary>
		/// <param name="name">条件字段名</param>
		/// <param name="values">条件字段值</param>
		/// <param name="parameters">属性集合</param>
		[OperationContract(Name="SetProperty5")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo,string name,object[] values,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, object>> parameters);

		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="ids">多个Id（例如：‘1’，‘2’，‘3’）</param>
		/// <param name="updateField">修改字段</param>
		/// <param name="updateValues">修改字段对应的值</param>
		[OperationContract(Name="SetProperties1")]
		int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo,string[] ids,string updateField,string[] updateValues);

		/// <summary>
		/// 批量设置属性
		/// </summary>
		/// <param name="codes">多个code</param>
		/// <param name="updateField">修改字段</param>
		/// <param name="updateValues">修改字段对应的值</param>
		[OperationContract(Name="SetProperties2")]
		int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo,string[] codes,string updateField,string[] updateValues);

		/// <summary>
		/// 获取相关属性
		/// </summary>
		/// <param name="fieldName">字段</param>
		[OperationContract(Name="GetProperties1")]
		string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo,string fieldName,string[] values,string targetField);


		/// <summary>
		/// 获取相关属性
		/// </summary>
		/// <param name="whereParameters">查询条件集合</param>
		[OperationContract(Name="GetProperties2")]
		string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo,List<KeyValuePair<string, object>> whereParameters,string targetField);
		#endregion

		#region 删除 SetDeleted(设置删除[通过ID,支持批量]) + SetDeletedByCode(通过号码删除) + BatchSetDelete(批量删除) + BatchSetDeleteByCodes(通过号码批量删除) =============
		/// <summary>
		/// 设置删除(通过ID)
		/// </summary>
		/// <param name="id">ID</param>
		[OperationContract(Name="SetDeleted1")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo,string id);

		/// <summary>
		/// 设置删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">条件</param>
		[OperationContract(Name="SetDeleted2")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.KeyValuePair<string,object> parameter);

		/// <summary>
		/// 设置删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">条件集合</param>
		[OperationContract(Name="SetDeleted3")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo,System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string,object>> parameters);

		/// <summary>
		/// 设置删除(通过code)
		/// </summary>
		/// <param name="code">code</param>
		[OperationContract(Name="SetDeletedByCode1")]
		int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo,string code);
		#endregion		
		
		#region 批量操作 BatchAdd(批量添加) + BatchUpdate(批量更新) + BatchSetDelete(批量删除) + BatchSetDeleteByCodes(通过号码批量删除) =============
		/// <summary>
		/// 批量添加
		/// </summary>
		[OperationContract(Name="BatchAdd1")]
		string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo,tCardFTInPosItemEntity[] entities,out string statusCode,out string statusMessage);

		/// <summary>
		/// 批量更新
		/// </summary>
		[OperationContract(Name="BatchUpdate1")]
		int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo,tCardFTInPosItemEntity[] entities,out string statusCode,out string statusMessage);

		///<summary>
		///通过Id批量删除
		///</summary>
		///<param name="ids">ids</param>
		[OperationContract(Name="BatchSetDelete1")]
		int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo,string[] ids);

		///<summary>
		///通过code批量删除
		///</summary>
		///<param name="codes">codes</param>
		[OperationContract(Name="BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo,string[] codes);
		#endregion

	}	
}
