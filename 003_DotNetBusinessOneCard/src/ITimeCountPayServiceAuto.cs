/*
 * Declares the WCF contract for TimeCountPayEntity data, with a BaseUserInfo as the first argument
 * of each operation. Reads select by id, by code, by one key/value pair, by a list of pairs or by
 * a where string, and return a DataTable, an entity, a string or a string array. Add and BatchAdd
 * return a string, and the remaining writes return an int. Overloads get distinct
 * OperationContract Names, since WCF refuses duplicate operation names, including across contracts
 * that inherit this one.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// The default contract name is the interface name, and it forms part of every action, so
	/// renaming the interface changes what clients must send.
	/// </summary>
	[ServiceContract]
	public interface ITimeCountPayServiceAuto
	{
		#region GetDataTable(得到ds)
		/// <summary>
		/// This Name, not the method name, identifies the operation to clients, and changing it
		/// breaks existing proxies.
		/// </summary>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null );

		/// <summary>
		/// A DataTable reply needs a TableName set by the service, or WCF cannot serialize it.
		/// </summary>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null );

		#endregion

		#region GetDataTableByPage(分页)
		/// <summary>
		/// The contract places no range on pageIndex or pageSize; the out recordCount is sent back
		/// with the page.
		/// </summary>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		#endregion
		
		#region GetEntity(得到单实体)
		/// <summary>
		/// TimeCountPayEntity crosses the wire by value, so it must be serializable for the entity,
		/// add, update and batch operations.
		/// </summary>
		[OperationContract(Name = "GetEntity1")]
		TimeCountPayEntity GetEntity(BaseUserInfo userInfo, string id);

		[OperationContract(Name = "GetEntityByCode1")]
		TimeCountPayEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		#endregion
		
		#region GetIdById、ByCode(得到对象的主键)
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetNameById、ByCode(得到对象的名称)
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);

		/// <summary>
		/// The capitalized parameter name Id is the element name in the request, so it must not
		/// change while clients depend on it.
		/// </summary>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		#endregion

		#region Add(添加实体)
		/// <summary>
		/// C# forces the implementation to assign both out strings, and WCF returns them alongside
		/// the string result.
		/// </summary>
		[OperationContract(Name = "Add1")]
		string Add(BaseUserInfo userInfo,TimeCountPayEntity entity, out string statusCode, out string statusMessage);
		#endregion
		
		#region Update 更新方法
		[OperationContract(Name = "Update1")]
		int Update(BaseUserInfo userInfo,TimeCountPayEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region GetProperty(得到某个字段)

		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);

		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

		/// <summary>
		/// GetProperty2 and GetProperty3 differ only in taking one pair or a list of pairs, and
		/// their Names keep them apart on the wire.
		/// </summary>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string,  object>> parameters, string targetField);
		#endregion
		
		#region SetProperty(批量修改某个对象的某些属性)

		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string,  object>> parameters);

		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
		#endregion
		
		#region SetProperty(设置修改某个字段为某个值)

		/// <summary>
		/// Each element of values and each pair value is typed object, so it must be a type the WCF
		/// serializer knows.
		/// </summary>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		#endregion
		
		#region SetBatchProperties(批量设置某个字段)
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties (获取某个字段的集合，用于批量处理)
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		#endregion
		
		#region SetDeleted(更新删除标识)
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string,  object>> parameters);

		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion
		
		#region BatchAdd、BatchUpdate、BatchSetDelete、BatchSetDeleteByIds(批量处理)
		/// <summary>
		/// The whole array travels in one message, so a large batch can exceed the binding's
		/// maximum message size.
		/// </summary>
		[OperationContract(Name = "BatchAdd1")]
		string BatchAdd(BaseUserInfo userInfo,TimeCountPayEntity[] entities, out string statusCode, out string statusMessage);
		
		[OperationContract(Name = "BatchUpdate1")]
		int BatchUpdate(BaseUserInfo userInfo,TimeCountPayEntity[] entities, out string statusCode, out string statusMessage);

		[OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

		[OperationContract(Name = "BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
	}
}
