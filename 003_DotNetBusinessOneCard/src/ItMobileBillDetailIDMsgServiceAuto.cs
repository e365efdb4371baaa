using DotNet.Utilities;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Transactions;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tMobileBillDetailIDMsg service接口
    /// </summary>	
	[ServiceContract]
	public interface ItMobileBillDetailIDMsgServiceAuto
	{
		#region GetDataTable
		/// <summary>
        /// 根据指定字段获取表(使用like表达式)
        /// 多个id时，拼写形式为“'01','02'”注意引号
        /// </summary>
        /// <param name="fieldName">查询字段组</param>
        /// <param name="values">查询值组</param>
        /// <returns>返回表实体</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(
            BaseUserInfo userInfo,
            string fieldName, string[] values
		);

		/// <summary>
        /// 根据参数获取表数据
        /// </summary>
        /// <param name="parameters">查询条件</param>
        /// <param name="selectField">查询字段组</param>
        /// <param name="sort">排序字段组</param>
        /// <returns>返回表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null
		);

        /// <summary>
        /// 根据参数获取表数据
        /// </summary>
        /// <param name="selectField">查询字段组，空则查询全部</param>
        /// <param name="whereSql">查询条件语句</param>
        /// <param name="sort">排序语句</param>
        /// <returns>返回表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(
            BaseUserInfo userInfo,
            string selectField = null, string whereSql = null, string sort = null
		);
		
		/// <summary>
        /// 根据参数获取分页数据表
        /// </summary>
        /// <param name="recordCount">输出：返回的总记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页次</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">查询字段组</param>
        /// <param name="whereSql">查询条件语句</param>
        /// <param name="group">汇总分组语句</param>
        /// <returns>返回表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(
            BaseUserInfo userInfo,
            out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null
		);
		#endregion

		#region GetEntity
		/// <summary>
		/// 根据主键id获取实体对象
		/// </summary>
		/// <param name="id">主键id</param>
		/// <returns>账单黄色卡IDMsg表实体</returns>
		[OperationContract(Name = "GetEntity1")]
		tMobileBillDetailIDMsgEntity GetEntity(
			BaseUserInfo userInfo,
			string id
		);
		
		/// <summary>
		/// 根据关键字获取实体对象
		/// </summary>
		/// <param name="id">关键字</param>
		/// <returns>账单黄色卡IDMsg表实体</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		tMobileBillDetailIDMsgEntity GetEntityByCode(
			BaseUserInfo userInfo,
			string code
		);
		#endregion

		#region Get...
        #region GetIdByCode
        /// <summary>
        /// 获取Id
        /// </summary>
        /// <param name="code">关键字</param>
        /// <returns>Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(
            BaseUserInfo userInfo,
            string code
		);
        #endregion
        
        #region GetNameByCode
        /// <summary>
        /// 获取描述
        /// </summary>
        /// <param name="code">关键字</param>
        /// <returns>描述</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(
            BaseUserInfo userInfo,
            string code
		);
        #endregion

        #region GetNameById
        /// <summary>
        /// 根据Id获取字符串
        /// </summary>
        /// <param name="Id">主键</param>
        /// <returns>值</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(
            BaseUserInfo userInfo,
            string Id
		);
        #endregion
		#endregion

		#region Add
		/// <summary>
		/// 添加账单黄色卡IDMsg表实体
		/// </summary>
		/// <param name="tMobileBillDetailIDMsgEntity">账单黄色卡IDMsg表实体</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "Add1")]
		string Add(
		    BaseUserInfo userInfo,
			tMobileBillDetailIDMsgEntity entity,
		    out string statusCode, out string statusMessage
		);
		#endregion

		#region Update
		/// <summary>
		/// 更新账单黄色卡IDMsg表实体
		/// </summary>
		/// <param name="tMobileBillDetailIDMsgEntity">账单黄色卡IDMsg表实体</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(
            BaseUserInfo userInfo,
            tMobileBillDetailIDMsgEntity entity,
            out string statusCode, out string statusMessage
		);
        #endregion
		
		#region Get/Set Property
        #region 单字段
        /// <summary>
        /// 获取指定主键记录的指定字段的值
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>指定字段的值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(
            BaseUserInfo userInfo,
            string id, string targetField
		);

        /// <summary>
        /// 根据参数获取指定目标字段的值
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(
            BaseUserInfo userInfo,
            KeyValuePair<string, object> parameters, string targetField
		);
        
        /// <summary>
        /// 根据参数获取指定目标字段的值
        /// </summary>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> parameters, string targetField
		);

        /// <summary>
        /// 获取指定主键记录的指定字段
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <param name="value">目标字段的新值</param>
        /// <returns>指定字段的值</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(
            BaseUserInfo userInfo,
            string id, List<KeyValuePair<string, object>> parameters
		);

        /// <summary>
        /// 根据参数设置指定目标字段的值
        /// </summary>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(
            BaseUserInfo userInfo,
            KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters
		);

        /// <summary>
        /// 根据参数设置指定目标字段的值
        /// </summary>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters
		);

        /// <summary>
        /// 根据参数设置指定目标字段的值
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="values">关键字值组</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(
            BaseUserInfo userInfo,
            string name, object[] values, KeyValuePair<string, object> parameter
		);

        /// <summary>
        /// 根据参数设置指定目标字段的值
        /// </summary>
        /// <param name="name">字段名</param>
        /// <param name="values">关键字值组</param>
        /// <param name="parameter">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(
            BaseUserInfo userInfo,
            string name, object[] values, List<KeyValuePair<string, object>> parameters
		);
        #endregion

        #region 多字段(批量)
        /// <summary>
        /// 批量修改字段
        /// </summary>
        /// <param name="ids">主键组</param>
        /// <param name="updateField">修改字段组，形如“F1=V1,F2='V2'”</param>
        /// <param name="updateValues">修改值组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(
            BaseUserInfo userInfo,
            string[] ids, string updateField, string[] updateValues
		);
        
        /// <summary>
        /// 批量修改字段
        /// </summary>
        /// <param name="codes">关键字值组</param>
        /// <param name="updateField">修改字段组，形如“F1=V1,F2='V2'”</param>
        /// <param name="updateValues">修改值组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(
            BaseUserInfo userInfo,
            string[] codes, string updateField, string[] updateValues
		);

        /// <summary>
        /// 根据参数获取指定目标字段的值组
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="values">值组</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(
            BaseUserInfo userInfo,
            string fieldName, string[] values, string targetField
		);

        /// <summary>
        /// 根据参数获取指定目标字段的值
        /// </summary>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>目标字段的值组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters, string targetField
		);
        #endregion
        #endregion

        #region 删除
        /// <summary>
        /// 根据主键删除一个对象
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>删除操作影响的数据库记录数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(
            BaseUserInfo userInfo,
            string id
		);

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="parameter">参数</param>
        /// <returns>删除操作影响的数据库记录数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(
            BaseUserInfo userInfo,
            KeyValuePair<string, object> parameter
		);

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="parameters">参数组</param>
        /// <returns>删除操作影响的数据库记录数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(
            BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> parameters
		);

        /// <summary>
        /// 根据关键字删除记录
        /// </summary>
        /// <param name="code">关键字</param>
        /// <returns>删除操作影响的数据库记录数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(
            BaseUserInfo userInfo,
            string code
		);
		#endregion

		#region 批量添加
		/// <summary>
		/// 批量添加账单黄色卡IDMsg表实体
		/// </summary>
		/// <param name="tMobileBillDetailIDMsgEntityLst">账单黄色卡IDMsg表实体列表</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>		
		[OperationContract(Name = "BatchAdd1")]
		string BatchAdd(
			BaseUserInfo userInfo,
			tMobileBillDetailIDMsgEntity[] entities,
		    out string statusCode, out string statusMessage
		);
		#endregion
		
		#region 批量修改
		/// <summary>
		/// 批量修改账单黄色卡IDMsg表实体
		/// </summary>
		/// <param name="tMobileBillDetailIDMsgEntityLst">账单黄色卡IDMsg表实体列表</param>
		/// <param name="statusCode">状态码</param>
		/// <param name="statusMessage">状态信息</param>
		/// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(
            BaseUserInfo userInfo,
            tMobileBillDetailIDMsgEntity[] entities,
            out string statusCode, out string statusMessage
		);
        #endregion

        #region 批量删除
        /// <summary>
        /// 根据主键删除一批对象
        /// </summary>
        /// <param name="ids">主键组</param>
        /// <returns>删除操作影响的数据库记录数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(
            BaseUserInfo userInfo,
            string[] ids
		);
        
        /// <summary>
        /// 根据关键字删除一批对象
        /// </summary>
        /// <param name="codes">关键字组</param>
        /// <returns>删除操作影响的数据库记录数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(
            BaseUserInfo userInfo,
            string[] codes
		);
		#endregion
	}
}
