/*
 * Declares a WCF service contract for querying and changing records carried as
 * tAccountBackMoneyEntity. Every operation starts with a BaseUserInfo argument. Each overload gets
 * its own wire name through OperationContract Name, so GetDataTable1, GetDataTable2 and
 * GetDataTable3 are separate operations for clients. The interface keeps no state and needs no
 * call order. Queries return DataTables, entities or strings. Changes return a string or an int,
 * and single and batch add and update also return statusCode and statusMessage.
 */
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 校园充值按月结算明细表服务ItAccountBackMoneyService 基础接口的定义
	/// </summary>
	[System.ServiceModel.ServiceContract]
	public interface ItAccountBackMoneyServiceAuto
	{
		#region 基本接口
		#region 查询接口
		
		#region GetDataTable(获取数据表)
		/// <summary>
		/// Without the distinct Name values, the overloaded GetDataTable methods would collide,
		/// because WCF allows only one operation per name in a contract. Clients call by these
		/// names, so they must stay stable. This form filters one field by an array of values.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetDataTable1")]
		System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values);

		/// <summary>
		/// The filter is given as a list of name/value pairs. The null defaults for selectField and
		/// sort exist only in C#, so a proxy generated from metadata may require explicit
		/// arguments.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetDataTable2")]
		System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
		
		/// <summary>
		/// The condition is passed as whereSql text, and selectField, whereSql and sort may all be
		/// null.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetDataTable3")]
		System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		#endregion
		
		#region GetDataTableByPage(根据页码获取数据表)
		/// <summary>
		/// The out recordCount is returned by WCF in the reply alongside the page. sort has no
		/// default and comes before pageIndex and pageSize.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetDataTableByPage1")]
		System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		#endregion
		
		#region GetEntity(获取实体信息)
		/// <summary>
		/// tAccountBackMoneyEntity is the return value, so it must be serializable by the
		/// contract's serializer to reach the client.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetEntity1")]
		tAccountBackMoneyEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id);
		#endregion

		#region GetEntityByCode(获取实体信息)
		[System.ServiceModel.OperationContract(Name = "GetEntityByCode1")]
		tAccountBackMoneyEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion

		#region GetIdByCode(获取Id)
		/// <summary>
		/// The code and id lookups return one string each.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion
		
		#region GetNameByCode(获取名称)
		[System.ServiceModel.OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion
		
		#region GetNameById(获取名称)
		[System.ServiceModel.OperationContract(Name = "GetNameById1")]
		string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id);
		#endregion
		
		#endregion

		#region 更改接口
		
		#region Add(写入)
		/// <summary>
		/// Add returns a string and Update returns an int, and the statusCode and statusMessage out
		/// values of both travel back in the same response.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "Add1")]
		string Add(DotNet.Utilities.BaseUserInfo userInfo, tAccountBackMoneyEntity entity, out string statusCode, out string statusMessage);
		#endregion
		
		#region Update(写入)
		[System.ServiceModel.OperationContract(Name = "Update1")]
		int Update(DotNet.Utilities.BaseUserInfo userInfo, tAccountBackMoneyEntity entity, out string statusCode, out string statusMessage);
		#endregion
		
		#region GetProperty(获取指定字段)
		[System.ServiceModel.OperationContract(Name = "GetProperty1")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField);

		/// <summary>
		/// GetProperty2 finds the record by one pair and GetProperty3 finds it by a list of pairs.
		/// Both return targetField as a string.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "GetProperty2")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

		[System.ServiceModel.OperationContract(Name = "GetProperty3")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		#endregion
		
		#region SetProperty(设置指定属性)
		[System.ServiceModel.OperationContract(Name = "SetProperty1")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

		[System.ServiceModel.OperationContract(Name = "SetProperty2")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

		[System.ServiceModel.OperationContract(Name = "SetProperty3")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

		/// <summary>
		/// The fourth and fifth SetProperty overloads select by a field name with an array of
		/// values, taking one pair or a list of pairs respectively.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "SetProperty4")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

		[System.ServiceModel.OperationContract(Name = "SetProperty5")]
		int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		#endregion
		
		#region SetProperties(设置批量属性)
		/// <summary>
		/// SetBatchProperties and SetBatchPropertiesByCode are exposed as SetProperties1 and
		/// SetProperties2, and generated clients use those names.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

		[System.ServiceModel.OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion
		
		#region GetProperties(获取指定多个属性)
		[System.ServiceModel.OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		[System.ServiceModel.OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		#endregion
		
		#region SetDeleted(设置删除)
		/// <summary>
		/// The SetDeleted overloads select by an id, one pair or a list of pairs, and return an
		/// int.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "SetDeleted1")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id);

		[System.ServiceModel.OperationContract(Name = "SetDeleted2")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

		[System.ServiceModel.OperationContract(Name = "SetDeleted3")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		#endregion

		#region SetDeletedByCode(设置删除)
		[System.ServiceModel.OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion

		#region 批量操作
		
		#region BatchAdd(批量写入)
		/// <summary>
		/// The batch add and update calls accept arrays of tAccountBackMoneyEntity, with the same
		/// result types and status outputs as Add and Update.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "BatchAdd1")]
		string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tAccountBackMoneyEntity[] entities, out string statusCode, out string statusMessage);
		#endregion
		
		#region BatchUpdate(批量写入)
		[System.ServiceModel.OperationContract(Name = "BatchUpdate1")]
		int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tAccountBackMoneyEntity[] entities, out string statusCode, out string statusMessage);
		#endregion
		
		#region BatchSetDelete(批量设置删除)
		/// <summary>
		/// The batch delete calls take arrays of ids or codes and return an int, without status
		/// outputs.
		/// </summary>
		[System.ServiceModel.OperationContract(Name = "BatchSetDelete1")]
		int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
		#endregion

		#region BatchSetDeleteByCodes(批量设置删除)
		[System.ServiceModel.OperationContract(Name = "BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
		#endregion
		
		#endregion
		#endregion 更改接口

		#endregion 基本接口
	}
}
