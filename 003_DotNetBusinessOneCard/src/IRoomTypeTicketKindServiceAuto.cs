using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 房型可售门票种类(MS_Sales_RoomTypeTicketKind)
    /// </summary>
	[ServiceContract]
	public interface IRoomTypeTicketKindServiceAuto
	{
		#region GetDataTable
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="fieldName">名称字段</param>
		/// <param name="values">列表值数组</param>
		/// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数</param>
		/// <param name="selectField">列名</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="selectField">列名</param>
		/// <param name="whereSql">查询条件</param>
		/// <param name="sort">排序</param>
		/// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		/// <summary>
		/// 获取数据表By分页
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="recordCount">记录数</param>
		/// <param name="sort">排序</param>
		/// <param name="pageIndex">当前页索引</param>
		/// <param name="pageSize">页大小,为0时不分页</param>
		/// <param name="selectField">选择字段</param>
		/// <param name="whereSql">SQL条件</param>
		/// <param name="group">分组字段</param>
		/// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		#endregion

		#region GetEntity
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">Id</param>
		/// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        RoomTypeTicketKindEntity GetEntity(BaseUserInfo userInfo, string id);
		/// <summary>
		/// 获取实体
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        RoomTypeTicketKindEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetIdByCode
        /// <summary>
        /// Looks up the Id for a code and returns it as a string. The wire name GetIdByCode1, not
        /// the C# method name, is what the WSDL and the default SOAP action are built from, and
        /// clients bind to it. WCF refuses a contract in which two operations share a name, so
        /// every overload in this interface gets its own numbered Name. Renaming this string breaks
        /// existing proxies even when the C# signature stays the same.
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetNameByCode
        /// <summary>
        /// Takes a code and returns a name string. GetNameByCode1 and GetNameById1 are separate
        /// wire operations with their own actions, so a client calling one is unaffected by changes
        /// to the other. Both names must stay unique within this contract. Matching names in other
        /// contracts do not clash, because the default action also includes the contract name.
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
		#endregion

		#region GetNameById
		/// <summary>
        /// 通过ID获取名称
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="Id">Id</param>
		/// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
		#endregion

		#region Add
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态代码</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, RoomTypeTicketKindEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region Update
		/// <summary>
		/// 按主键属性更新对象
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">实体</param>
		/// <param name="statusCode">返回状态代码</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, RoomTypeTicketKindEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region GetProperty
		/// <summary>
		/// 获取单个值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>单个值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
		/// <summary>
		/// 获取单个值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>单个值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
		/// <summary>
		/// 获取单个值
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>单个值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		#endregion

        #region SetProperty
        /// <summary>
        /// 设置单个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 设置单个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要更新的参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置单个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="parameters">要更新的参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置单个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameter">参数,用于构建条件参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置单个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">ID列表</param>
        /// <param name="updateField">要更新的字段名</param>
        /// <param name="updateValues">要更新的字段值</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">要更新的字段名</param>
        /// <param name="updateValues">要更新的字段值</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        #endregion

        #region GetProperties
        /// <summary>
        /// 获取多个值，共用一个条件的
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值数组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>多个值</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取多个值
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>多个值</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

		#region SetDeleted
		/// <summary>
		/// 设置为已删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="id">主键</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
		/// <summary>
		/// 设置为已删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameter">参数</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
		/// <summary>
		/// 设置为已删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="parameters">参数列表</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		#endregion

		#region SetDeletedByCode
		/// <summary>
		/// 设置为已删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="code">编号</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion


		#region 批量新增
		/// <summary>
		/// 批量新增
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// <param name="statusCode">返回状态代码</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns></returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, RoomTypeTicketKindEntity[] entities, out string statusCode, out string statusMessage);

		#endregion


		#region 批量Update

		/// <summary>
		/// 批量Update
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entities">实体数组</param>
		/// <param name="statusCode">返回状态代码</param>
		/// <param name="statusMessage">返回状态信息</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, RoomTypeTicketKindEntity[] entities, out string statusCode, out string statusMessage);
		#endregion

		#region BatchSetDelete
		/// <summary>
		/// 批量设置为删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="ids">主键列表</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
		#endregion

		#region BatchSetDeleteByCode
		/// <summary>
		/// 批量设置为删除
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="codes">编号列表</param>
		/// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
		#endregion

    }
}
