using System.Collections.Generic;
using System.ServiceModel; 
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// IticketmoneyListCurService服务接口
	/// </summary>
	[ServiceContract]
	public interface IticketmoneyListCurServiceAuto
	{
		#region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		/// <summary>
		/// 获取数据表
		/// </summary>
		[OperationContract(Name = "GetDataTable1")]
		System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		#endregion

        #region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
		/// <summary>
		/// 获取数据表
		/// </summary>
		[OperationContract(Name = "GetDataTable2")]
		System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
		#endregion
		#region public System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		/// <summary>
		/// 获取数据表
		/// </summary>
		[OperationContract(Name = "GetDataTable3")]
		System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		#endregion
		#region public System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		/// <summary>
		/// 获取分页数据表
		/// </summary>
		[OperationContract(Name = "GetDataTableByPage1")]
		System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		#endregion

		#region public ticketmoneyListCurEntity GetEntity(BaseUserInfo userInfo, string id);
		/// <summary>
		/// 获取单个实体
		/// </summary>
		[OperationContract(Name = "GetEntity1")]
		ticketmoneyListCurEntity GetEntity(BaseUserInfo userInfo, string id);
		#endregion

        #region public ticketmoneyListCurEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		/// <summary>
		/// 获取单个实体
		/// </summary>
		[OperationContract(Name = "GetEntityByCode1")]
		ticketmoneyListCurEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region public string GetIdByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 获取单个Id
		/// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

		#region public string GetNameByCode(BaseUserInfo userInfo, string code);
		/// <summary>
		/// 获取单个名称
		/// </summary>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region public string GetNameById(BaseUserInfo userInfo, string Id);
		/// <summary>
        /// 获取单个名称
		/// </summary>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		#endregion

        #region public string Add(BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// 返回新产生的ID，添加一条数据
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage);
        #endregion

		#region public int Update(BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage);
		/// <summary>
		/// 更新一条数据
		/// </summary>
		[OperationContract(Name = "Update1")]
		int Update(BaseUserInfo userInfo, ticketmoneyListCurEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region public string GetProperty(BaseUserInfo userInfo, string id, string targetField);
		/// <summary>
		/// 获取指定条件下的某一个属性值
		/// </summary>
		/// <param name="targetField">目标字段</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);
		#endregion
		#region public string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
		/// <summary>
		/// 获取指定条件下的某一个属性值
		/// </summary>
		/// <param name="targetField">目标字段</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
		#endregion
		#region public string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		/// <summary>
		/// 获取指定条件下的某一个属性值
		/// </summary>
		/// <param name="targetField">目标字段</param>
		/// <returns>属性值</returns>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		#endregion

		#region public int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
		#endregion
		#region public int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
		#endregion
		#region public int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
		#endregion
		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
		#endregion
		#region public int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		#endregion

        #region public int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
        /// 批量更新
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region public int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        /// <summary>
        /// 批量更新
        /// </summary>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

		#region public string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
		/// <summary>
		/// 获取某一个字段值组
		/// </summary>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
		#endregion
		#region public string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		/// <summary>
		/// 获取某一个字段值组
		/// </summary>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		#endregion

		#region public int SetDeleted(BaseUserInfo userInfo, string id);
		/// <summary>
		/// 设置删除
		/// </summary>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);
		#endregion
		#region public int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
		/// <summary>
		/// 设置删除
		/// </summary>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
		#endregion
		#region public int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		/// <summary>
		/// 设置删除
		/// </summary>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		#endregion

        #region public int SetDeletedByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 设置删除
        /// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion
		
		#region 批处理函数
		#region public string BatchAdd(BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 返回全部产生的ID。批量添加
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

		#region public int BatchUpdate(BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage);
		/// <summary>
		/// 批量更新
		/// </summary>
		[OperationContract(Name = "BatchUpdate1")]
		int BatchUpdate(BaseUserInfo userInfo, ticketmoneyListCurEntity[] entities, out string statusCode, out string statusMessage);
		#endregion
		#region public int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
		/// <summary>
		/// 业务逻辑批量删除实体数组。
		/// </summary>
		[OperationContract(Name = "BatchSetDelete1")]
		int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
		#endregion
		
        #region public int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
		/// <summary>
		/// 业务逻辑批量删除实体数组。
		/// </summary>
		[OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
		#endregion

		#endregion
	}
}
