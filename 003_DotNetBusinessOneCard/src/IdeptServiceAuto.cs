/*
 * Declares the WCF service contract for department records carried as deptEntity. It covers table
 * queries, paged queries, fetching one entity by id or code, reading and writing single fields,
 * deletion by id, condition or code, and batch versions of add, update and delete. Every operation
 * takes a BaseUserInfo first, so the caller's user context travels with each request. Several
 * operations share a C# name and differ only in their parameters, and the Name on each
 * OperationContract gives each one its own wire name for implementations and generated proxies to
 * bind to. Add and update calls return their status through out parameters, which WCF sends back
 * in the reply.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using DotNet.Utilities;
using DotNet.Business;
using System.ServiceModel;
namespace DotNet.Business.OneCard
{
	#region IdeptServiceAuto
	
	/// <summary>
	/// IdeptServiceAuto
	/// 部门
	/// </summary>
	[ServiceContract]
	public interface IdeptServiceAuto
	{
	
		#region 00.1获取对象集合 系列方法
		
		#region 1 获取对象集合
		
		/// <summary>
		/// GetDataTable1 takes one field name and an array of values. The Name suffix keeps it
		/// apart from the other two GetDataTable overloads, because WCF rejects a contract in which
		/// two operations have the same name.
		/// </summary>
		[OperationContract(Name="GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values); 
		#endregion
		
		#region 2 获取对象集合
		
		/// <summary>
		/// GetDataTable2 takes its filter as key/value pairs rather than text. The null defaults on
		/// selectField and sort are C# compile-time values, so they help only callers compiling
		/// against this interface; a WCF client still sends every parameter.
		/// </summary>
		[OperationContract(Name="GetDataTable2")]
		DataTable GetDataTable (
			BaseUserInfo  userInfo, 
			List<KeyValuePair<string, object>> parameters, 
			string selectField = null, 
			string sort = null); 
		#endregion
		#region 3 获取对象集合
		
		/// <summary>
		/// Every parameter after userInfo is optional here, so a C# call GetDataTable(userInfo) can
		/// only bind to GetDataTable3. A call GetDataTable(userInfo, null) fits both this overload
		/// and GetDataTable2 and will not compile until the null is cast or the parameter is named.
		/// </summary>
		[OperationContract(Name="GetDataTable3")]
		DataTable GetDataTable (
			BaseUserInfo  userInfo, 
			string selectField = null, 
			string whereSql = null, 
			string sort = null); 
		#endregion
		#endregion
		#region 00.2分页获取对象集合 系列方法
		#region 1 分页获取对象集合
		/// <summary>
		/// recordCount is an out parameter, so it comes back in the same reply as the page of rows.
		/// sort, pageIndex and pageSize have no defaults and must always be supplied, while
		/// selectField, whereSql and group may be left null.
		/// </summary>
		[OperationContract(Name="GetDataTableByPage1")]
		DataTable GetDataTableByPage (
			BaseUserInfo userInfo, 
			out int recordCount,
			string sort, 
			int pageIndex, 
			int pageSize, 
			string selectField = null, 
			string whereSql = null, 
			string group = null); 
		#endregion
		#endregion
		#region 0.4获取对象实体----系列方法
		
		#region 1 获取对象实体
		
		/// <summary>
		/// GetEntity1 returns a single deptEntity and takes its id as a string.
		/// </summary>
		[OperationContract(Name="GetEntity1")]
		deptEntity GetEntity(BaseUserInfo userInfo, System.String id); 
		#endregion
		#endregion
		#region 0.5.获取对象实体by Code----系列方法
		
		#region 1 获取对象实体 by code
		
		/// <summary>
		/// GetEntityByCode1 fetches the entity by code instead of by id. Use GetIdByCode1 below
		/// when only the key is needed.
		/// </summary>
		[OperationContract(Name="GetEntityByCode1")]
		deptEntity GetEntityByCode(BaseUserInfo userInfo, System.String code); 
		#endregion
		#endregion
		#region 0.6.ID和Code互查----系列方法
		#region 1 获取对象主键 by code
		/// <summary>
		/// Returns just the key as a string, which can then be passed to the id-based operations
		/// such as GetEntity1, GetProperty1 or SetDeleted1.
		/// </summary>
		[OperationContract(Name="GetIdByCode1")]
		System.String GetIdByCode(BaseUserInfo userInfo, System.String code);
		#endregion
		#endregion

		#region 0.07添加----系列方法
		
	/// <summary>
	/// 添加记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
	/// </summary>
		#region 1 添加返回 new Id 及 状态信息
		
		[OperationContract(Name="Add1")]
		System.String Add(BaseUserInfo  userInfo, deptEntity entity ,out string statusCode, out string statusMessage); 
		#endregion
		#endregion
		#region 0.08更新----系列方法
		
	/// <summary>
	/// 更新记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
	/// </summary>
		#region 1 更新返回 影响条数 及 状态信息
		
		[OperationContract(Name="Update1")]
		System.Int32 Update(BaseUserInfo userInfo, deptEntity entity ,out string statusCode, out string statusMessage); 
		
		#endregion
		#endregion
		
		#region 0.11.1获取指定ID对象某个属性值
		
		
		#region 1获取指定ID对象某个属性值
		
		/// <summary>
		/// GetProperty1 returns the value named by targetField for the given id, typed as a string
		/// whatever the field holds.
		/// </summary>
		[OperationContract(Name="GetProperty1")]
		System.String GetProperty(BaseUserInfo userInfo, string id, string targetField); 
		#endregion
		
		#region 2.获取匹配条件第一个对象某个属性 
		
		/// <summary>
		/// GetProperty2 filters with a single key/value pair. Its region note says it returns the
		/// first matching record, so when several records match, the result depends on which one
		/// comes first.
		/// </summary>
		[OperationContract(Name="GetProperty2")]
		System.String GetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> parameters, string targetField); 
		#endregion
		
		#region 3.获取匹配条件第一个对象某个属性
		
		
		/// <summary>
		/// GetProperty3 takes a list of conditions where GetProperty2 takes one. Three operations
		/// share the C# name GetProperty, so each keeps a distinct Name.
		/// </summary>
		[OperationContract(Name="GetProperty3")]
		System.String GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string targetField); 
	    #endregion
	    #endregion
		
		#region 0.12更新对象指定属性值
		
		
	    /// <summary>
        /// 更新记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
        /// </summary>
        #region 1更新对象指定属性值
		
		[OperationContract(Name="SetProperty1")]
		System.Int32 SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string,object>> parameters); 
		#endregion
		
	    /// <summary>
        /// 更新记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
        /// </summary>
        #region 02.更新对象指定属性值
		
		[OperationContract(Name="SetProperty2")]
		System.Int32 SetProperty(BaseUserInfo userInfo, KeyValuePair<string,object> whereParameter, List<KeyValuePair<string,object>> parameters); 
		#endregion
		
	    /// <summary>
        /// 更新记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
        /// </summary>
        #region 3更新对象指定属性值
		
		
		[OperationContract(Name="SetProperty3")]
		System.Int32 SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, List<KeyValuePair<string,object>> parameters); 
	    #endregion
	    
	    /// <summary>
        /// 更新记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
        /// </summary>
        #region 04.更新对象指定属性值
		
		[OperationContract(Name="SetProperty4")]
		System.Int32 SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string,object> parameter); 
		#endregion
		
	    /// <summary>
        /// 更新记录状态码 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
        /// </summary>
        #region 05.更新对象指定属性值
		
		
		[OperationContract(Name="SetProperty5")]
		System.Int32 SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string,object>> parameters); 
		
	    #endregion
       #endregion
		
		#region 0.13.批量更新属性--系列方法

     

		#region 01.批量更新对象指定属性值一
		
		/// <summary>
		/// The wire name SetProperties1 differs from the C# name SetBatchProperties, and clients
		/// generated from metadata see the wire name. Nothing in the signature ties the lengths of
		/// ids and updateValues together, so how the two arrays line up is left to the
		/// implementation.
		/// </summary>
		[OperationContract(Name="SetProperties1")]
		System.Int32 SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues); 
		#endregion
	  
		#region 02.批量更新对象指定属性值二
		
		/// <summary>
		/// SetProperties2 selects records by code instead of id. It has the same open question of
		/// how codes and updateValues line up.
		/// </summary>
		[OperationContract(Name="SetProperties2")]
		System.Int32 SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues); 
	    #endregion
	    #endregion
		
		#region 0.14.6.获取属性--系列方法
		
		#region 1根据属性条件获取属性集合
		
		/// <summary>
		/// GetProperties1 takes a field name and a value array, as GetDataTable1 does, but returns
		/// only targetField values as a string array instead of a table.
		/// </summary>
		[OperationContract(Name="GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField); 
		
		#endregion
		
		#region 2使用其他属性作为条件获取属性集
		
		/// <summary>
		/// GetProperties2 builds its condition from key/value pairs instead of one field and a
		/// value array.
		/// </summary>
		[OperationContract(Name="GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string,object>> whereParameters, string targetField); 
		
		#endregion
		#endregion
		
		#region 0.15.2删除记录--系列方法
		
		
		#region 1删除记录
		
		/// <summary>
		/// SetDeleted1 works by id. All three SetDeleted overloads report only an Int32, with no
		/// status code or message.
		/// </summary>
		[OperationContract(Name="SetDeleted1")]
		System.Int32 SetDeleted(BaseUserInfo userInfo, string id); 
		#endregion
		#region 2删除记录
		
		/// <summary>
		/// SetDeleted2 takes one key/value condition instead of an id.
		/// </summary>
		[OperationContract(Name="SetDeleted2")]
		System.Int32 SetDeleted(BaseUserInfo userInfo, KeyValuePair<string,object> parameter); 
		
		#endregion
		#region 3删除记录
		
		
		/// <summary>
		/// SetDeleted3 takes a list of key/value conditions.
		/// </summary>
		[OperationContract(Name="SetDeleted3")]
		System.Int32 SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters); 
		
		#endregion
		#endregion
		#region 0.17.根据Code删除记录


		#region 1根据编号删除记录
		
		/// <summary>
		/// SetDeletedByCode has no overloads, yet it still carries a Name. Clients binding to
		/// SetDeletedByCode1 depend on that name staying as it is.
		/// </summary>
		[OperationContract(Name="SetDeletedByCode1")]
		System.Int32 SetDeletedByCode(BaseUserInfo userInfo, string code); 
		
		#endregion
		#endregion

        #region 0.25.批量操作
		/// <summary>
		/// 批量添加记录 成功-1,"Success-1";重复-2,"Error-2";失败-3,"Error-3";
		/// </summary>
		#region 1.批量添加记录
		[OperationContract(Name="BatchAdd1")]
		string BatchAdd(BaseUserInfo userInfo, deptEntity[] entities ,out string statusCode, out string statusMessage); 
		#endregion
		
		#region 2.批量更新对象
		
		/// <summary>
		/// BatchUpdate1 takes an array of deptEntity but returns one Int32 and one
		/// statusCode/statusMessage pair for the whole array, not one per entity.
		/// </summary>
		[OperationContract(Name="BatchUpdate1")]
		System.Int32 BatchUpdate(BaseUserInfo userInfo, deptEntity[] entities ,out string statusCode, out string statusMessage); 
        #endregion

		#region 3批量删除记录

		/// <summary>
		/// BatchSetDelete1 takes an array of ids and reports a single Int32 for the batch.
		/// </summary>
		[OperationContract(Name="BatchSetDelete1")]
		System.Int32 BatchSetDelete(BaseUserInfo userInfo, string[] ids); 
		#endregion
		
		#region 4.根据Codes批量删除记录
		
		/// <summary>
		/// BatchSetDeleteByCodes1 is the code-based counterpart of BatchSetDelete1, with one Int32
		/// result for all codes.
		/// </summary>
		[OperationContract(Name="BatchSetDeleteByCodes1")]
		System.Int32 BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes); 
		
        #endregion

		#endregion	
	}
	#endregion
}
