using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ItRoomUseApplyRecord
    /// </summary>
	[ServiceContract]
	public interface ItRoomUseApplyRecordServiceAuto
	{
        #region 获取列表数据：DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
		/// 获取列表数据
		/// </summary>
        [OperationContract(Name = "GetDataTable1")]
	    System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region 获取列表数据：DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters,string selectField = null, string sort = null);
        /// <summary>
		/// 获取列表数据
		/// </summary>
        [OperationContract(Name = "GetDataTable2")]
	    System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters,string selectField = null, string sort = null);
        #endregion

        #region 获取列表数据：DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        /// <summary>
		/// 获取列表数据
		/// </summary>
        [OperationContract(Name = "GetDataTable3")]
	    System.Data.DataTable GetDataTable(DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region 获取分页列表数据：DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        /// <summary>
		/// 获取分页列表数据
		/// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
	    System.Data.DataTable GetDataTableByPage(DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region 获取单体实体：tRoomUseApplyRecordEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id);
        /// <summary>
		/// 获取单体实体
		/// </summary>
        [OperationContract(Name = "GetEntity1")]
		tRoomUseApplyRecordEntity GetEntity(DotNet.Utilities.BaseUserInfo userInfo, string id);
        #endregion
        #region 获取单体实体：tRoomUseApplyRecordEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        /// <summary>
		/// 获取单体实体
		/// </summary>
        [OperationContract(Name = "GetEntityByCode1")]
		tRoomUseApplyRecordEntity GetEntityByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion

		#region 根据编号获取编号：string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		/// <summary>
		/// 根据编号获取编号
		/// </summary>
        [OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion

		#region 根据编号获取名称：string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        /// <summary>
		/// 根据编号获取名称
		/// </summary>
        [OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
		#endregion

		#region 根据编号获取名称：string GetNameById(DotNet.Utilities.BaseUserInfo userInfo,string Id);
        /// <summary>
		/// 根据编号获取名称
		/// </summary>
        [OperationContract(Name = "GetNameById1")]
		string GetNameById(DotNet.Utilities.BaseUserInfo userInfo, string Id);
		#endregion
	
		#region 添加记录：string Add(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
		/// 添加记录
		/// </summary>
        [OperationContract(Name = "Add1")]
		string Add(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity,
		    out string statusCode, out string statusMessage);
        #endregion

        #region 更新一条记录：int Update(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
		/// 更新一条记录
		/// </summary>
        [OperationContract(Name = "Update1")]
		int Update(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity entity,
		    out string statusCode, out string statusMessage);
        #endregion
			
		#region 获取单个字段：string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField);
        /// <summary>
		/// 获取单个字段
		/// </summary>
        [OperationContract(Name = "GetProperty1")]
		string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField);
        #endregion
                                      
        #region 获取单个字段：string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
		/// 获取单个字段
		/// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        #endregion
                                   
        #region List<KeyValuePair<string, object>> parameters, string targetField);
        /// <summary>
		/// 获取单个字段
		/// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region 修改单个字段：int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
		/// 修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperty1")]
	    int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion
                                    
        #region 修改单个字段：int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
		/// 修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        #endregion
                                
        #region 修改单个字段：int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        /// <summary>
		/// 修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        #endregion
                                     
        #region 修改单个字段：int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
		/// 修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region 修改单个字段：int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        /// <summary>
		/// 修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion
	
		#region 批量修改字段：int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        /// <summary>
		/// 批量修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
		#endregion

		#region 批量修改字段：int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        /// <summary>
        /// 批量修改单个字段
		/// </summary>
        [OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion 

		#region 获取相关链接内容：string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
	    /// <summary>
	    /// 获取相关链接内容
	    /// </summary>
        [OperationContract(Name = "GetProperties1")]
		string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values,
		    string targetField);
        #endregion
        #region 根据条件获取结果值：string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        /// <summary>
        /// 根据条件获取结果值
		/// </summary>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion
			
		#region 置为删除记录：int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id);
        /// <summary>
		/// 置为删除记录
		/// </summary>
        [OperationContract(Name = "SetDeleted1")]
		int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, string id);
        #endregion

        #region 置为删除记录：int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
		/// 置为删除记录
		/// </summary>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region 置为删除记录：int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        /// <summary>
		/// 置为删除记录
		/// </summary>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		#endregion

		#region 根据编号置为删除记录：int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        /// <summary>
		/// 根据编号置为删除记录
		/// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(DotNet.Utilities.BaseUserInfo userInfo, string code);
        #endregion

        #region 批量添加新纪录：string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 批量添加新纪录
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities,
	    out string statusCode, out string statusMessage);
        #endregion

        #region 批量更新一批记录：int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities, out string statusCode, out string statusMessage);
        /// <summary>
        /// 批量更新一批记录
        /// </summary>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tRoomUseApplyRecordEntity[] entities,
	    out string statusCode, out string statusMessage);
        #endregion
			
		#region 批量置为删除记录：int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids);
        /// <summary>
		/// 批量置为删除记录
		/// </summary>
        [OperationContract(Name = "BatchSetDelete1")]
		int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids);
		#endregion

		#region 根据编号批量置为删除记录：int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes);
        /// <summary>
		/// 根据编号置为删除记录
		/// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
		int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes);
		#endregion
    }
}
