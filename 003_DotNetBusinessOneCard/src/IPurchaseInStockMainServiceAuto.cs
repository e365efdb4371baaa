using System.Data;
using System.ServiceModel;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IPurchaseInStockMain
    /// 采购入库单实现数据接口的定义。
    /// </summary>
	[ServiceContract]
	public interface IPurchaseInStockMainServiceAuto
	{
        #region 基本信息 + DataTable GetDataTable(用户信息,字段名,值[])
        /// <summary>
        /// 按字段和值查找数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值[一个或多个]</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region GetDataTable(用户信息,提交条件[参数],查询字段,排序码)
        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="sort">排序码</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region DataTable GetDataTable(用户信息,查询字段,查询条件,排序码)
        /// <summary>
        /// 取得数据表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="sort">排序码</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region DataTable GetDataTableByPage(用户信息,返回记录数,排序码,当前页索引,每页大小,查询字段,查询条件,分组)
        /// <summary>
        /// 取得数据表[页]
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="recordCount">返回记录数</param>
        /// <param name="sort">排序码</param>
        /// <param name="pageIndex">当前页索引</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">查询字段</param>
        /// <param name="whereSql">查询条件</param>
        /// <param name="group">分组</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region PurchaseInStockMainEntity GetEntity(用户信息,编号) + 根据编号获取所有信息
        /// <summary>
        /// 获取所有信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">编号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
		PurchaseInStockMainEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region PurchaseInStockMainEntity GetEntityByCode(用户信息,编号) + 根据编码获取所有信息
        /// <summary>
        /// 根据编码获取所有信息
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        PurchaseInStockMainEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string GetIdByCode(用户信息,编号)编码
        /// <summary>
        /// 根据编码获取编号
        /// </summary>
        ///<param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>找到的编号</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region string GetNameByCode(用户信息,编码) 获取名称 + 返回编码的名字
		/// <summary>
        /// 返回编码的名字
		/// </summary>
		///<param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
		/// <returns>返回名字</returns>
		[OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region string GetNameById(用户信息,编号)编码
        /// <summary>
        /// 返回名字
        /// </summary>
        ///<param name="userInfo">用户信息</param>
        /// <param name="Id">编号</param>
        /// <returns>返回名字</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region int Add(用户信息,实体,返回的状态码,返回的状态信息)
		/// <summary>
        /// 添加数据
        /// 如果编号为空的时候，则使用自动生成的编号。
		/// </summary>
		///<param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
		/// <returns>主键</returns>
        [OperationContract(Name = "Add1")]
		string Add(BaseUserInfo userInfo, PurchaseInStockMainEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region int Update(用户信息,实体,返回的状态码,返回的状态信息)
        /// <summary>
        /// 更新数据
        /// </summary>
        ///<param name="userInfo">用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>返回影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, PurchaseInStockMainEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region string GetProperty(用户信息,编号,目标字段名)
        /// <summary>
        /// 获取属性
        /// </summary>
        ///<param name="userInfo">用户信息</param>
        /// <param name="id">ID编号</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region string GetProperty(用户信息,参数,目标字段名)
        /// <summary>
        /// 获取属性
        /// </summary>
        ///<param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        #endregion

        #region string GetProperty(用户信息,参数列表,目标字段名)
        /// <summary>
        /// 获取属性
        /// </summary>
        ///<param name="userInfo">用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region int SetProperty(用户信息,编号,参数列表)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetProperty(用户信息,条件参数,参数列表)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetProperty(用户信息,条件参数列表,参数列表)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">条件参数列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetProperty(用户信息,字段名,字段值列表,参数)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值列表</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region int SetProperty(用户信息,字段名,字段值列表,参数列表)
        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="name">字段名</param>
        /// <param name="values">字段值列表</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region int SetBatchProperties(用户信息,编号[],更新字段,更新字段值[])
        /// <summary>
        /// 批量更新属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号,批量更新的编号列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段值数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion
        
        #region SetBatchPropertiesByCode(用户信息,编码[],更新字段,更新字段值[])
        /// <summary>
        /// 批量更新属性,编码列表
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编码列表,批量更新的编码列表</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新字段值数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion
        
        #region string[] GetProperties(用户信息,字段名,值[],目标字段名)
        /// <summary>
        /// 获取一批属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性列表</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion

        #region string[] GetProperties(用户信息,参数列表,目标字段名)
        /// <summary>
        /// 获取一批属性
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="whereParameters">参数列表</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>属性列表</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region setDeleted(用户信息,编号)
        /// <summary>
        /// 设置为删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="id">ID编号</param>
        /// <returns>注销影响记录数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region int setDeleted(用户信息,参数)
        /// <summary>
        /// 设置为删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameter">参数</param>
        /// <returns>注销影响记录数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region int SetDeleted(用户信息, List<KeyValuePair<string, object>> parameters) 按条件参数
        /// <summary>
        /// 按条件参数设置为删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="parameters">条件参数列表</param>
        /// <returns>注销影响记录数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region setDeleted(用户信息,编码)
        /// <summary>
        /// 设置为删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="code">编码</param>
        /// <returns>注销影响记录数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion
        
        #region string BatchAdd(用户信息,实体列表,返回的状态码,返回的状态信息)
        /// <summary>
        /// 添加多条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, PurchaseInStockMainEntity[] entities, out string statusCode, out string statusMessage);
        #endregion
        
        #region int BatchUpdate(用户信息,实体列表,返回的状态码,返回的状态信息)
        /// <summary>
        /// 更新多条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">实体列表</param>
        /// <param name="statusCode">返回的状态码</param>
        /// <param name="statusMessage">返回的状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, PurchaseInStockMainEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region int BatchSetDelete(用户信息, string[] ids)
        /// <summary>
        /// 禁用多条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">编号列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region int BatchSetDeleteByCodes(用户信息,编码列表)
        /// <summary>
        /// 禁用多条数据
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编码列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
		#endregion
    }
}
