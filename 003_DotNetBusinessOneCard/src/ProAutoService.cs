using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Business;
using DotNet.Utilities;
using Newtonsoft.Json;

namespace DotNet.Business.OneCard
{
	#region ICaiDanModulePicServiceAuto
	/// <summary>
	/// 菜单单独配置-》
	///用到的表：F_CaiDanModulePic
	/// </summary>
	[ServiceContract]
	public interface ICaiDanModulePicServiceAuto
	{
		#region GetDataTable
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		
		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="parameters">数据库查询参数对</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

		/// <summary>
		/// 从数据库检索分页记录
		/// </summary>
		/// <param name="recordCount">批间被检索到的记录总数</param>
		/// <param name="sort">排序表达式</param>
		/// <param name="pageIndex">当前页索引，以0为起点</param>
        /// <param name="pageSize">每页大小</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
        /// <param name="group">分组表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

		#endregion

		#region 实体相关

		/// <summary>
		/// 获取实体对象。
		/// </summary>
		/// <param name="id">实体主键</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntity1")]
		CaiDanModulePicEntity GetEntity(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 根据编码获取实体对象。
		/// </summary>
		/// <param name="code">编码</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		CaiDanModulePicEntity GetEntityByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region 获得主键
		
		/// <summary>
		/// 根据编号获取主键
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>主键值</returns>
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region GetNameByCode
		/// <summary>
		/// 通过编号获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);
		
		#endregion

		#region GetNameById
		/// <summary>
		/// 通过Id获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		
		#endregion

		#region Add
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">菜单单独配置表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>主键</returns>
		[OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, CaiDanModulePicEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region Update
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">菜单单独配置表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, CaiDanModulePicEntity entity, out string statusCode, out string statusMessage);

#endregion

		#region 属性相关

		#region GetProperty
		/// <summary>
		/// 通过指定主键值获取指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>指定属性值</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameters, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField);

		#endregion
		
		#region SetProperty
		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="parameters">参数对数组</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters);

		#endregion

		#region SetProperties
		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="ids">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="codes">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties
		/// <summary>
		/// 通过指定属性名获取指定一个属性值数组。
		/// </summary>
		/// <param name="fieldName">数据库字段名</param>
		/// <param name="values">字段字符串值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>一个属性值数组</returns>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField);

#endregion

#endregion

		#region ID删除相关
		
		/// <summary>
		/// 通过指定主键值来设置删除标记为已删除。
		/// </summary>
		/// <param name="id">主键值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 参数式删除
		/// </summary>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 多参数删除
		/// </summary>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定编号来设置删除标记为已删除。
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region 批量处理
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">菜单单独配置表实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, CaiDanModulePicEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">菜单单独配置表实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, CaiDanModulePicEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 通过指定多个编号批量删除。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响数量</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
	#endregion

	#region ICanYinTableServiceAuto
	/// <summary>
	/// 用到的表：F_CanYinTable
	/// </summary>
	[ServiceContract]
	public interface ICanYinTableServiceAuto
	{
		#region GetDataTable
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		
		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="parameters">数据库查询参数对</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

		/// <summary>
		/// 从数据库检索分页记录
		/// </summary>
		/// <param name="recordCount">批间被检索到的记录总数</param>
		/// <param name="sort">排序表达式</param>
		/// <param name="pageIndex">当前页索引，以0为起点</param>
        /// <param name="pageSize">每页大小</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
        /// <param name="group">分组表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

		#endregion

		#region 实体相关

		/// <summary>
		/// 获取实体对象。
		/// </summary>
		/// <param name="id">实体主键</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntity1")]
		CanYinTableEntity GetEntity(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 根据编码获取实体对象。
		/// </summary>
		/// <param name="code">编码</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		CanYinTableEntity GetEntityByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region 获得主键
		
		/// <summary>
		/// 根据编号获取主键
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>主键值</returns>
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region GetNameByCode
		/// <summary>
		/// 通过编号获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);
		
		#endregion

		#region GetNameById
		/// <summary>
		/// 通过Id获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		
		#endregion

		#region Add
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">餐饮账单汇总</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>主键</returns>
		[OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, CanYinTableEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region Update
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">餐饮账单汇总</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, CanYinTableEntity entity, out string statusCode, out string statusMessage);

#endregion

		#region 属性相关

		#region GetProperty
		/// <summary>
		/// 通过指定主键值获取指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>指定属性值</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameters, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField);

		#endregion
		
		#region SetProperty
		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="parameters">参数对数组</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters);

		#endregion

		#region SetProperties
		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="ids">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="codes">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties
		/// <summary>
		/// 通过指定属性名获取指定一个属性值数组。
		/// </summary>
		/// <param name="fieldName">数据库字段名</param>
		/// <param name="values">字段字符串值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>一个属性值数组</returns>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField);

#endregion

#endregion

		#region ID删除相关
		
		/// <summary>
		/// 通过指定主键值来设置删除标记为已删除。
		/// </summary>
		/// <param name="id">主键值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 参数式删除
		/// </summary>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 多参数删除
		/// </summary>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定编号来设置删除标记为已删除。
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region 批量处理
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">餐饮账单汇总实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, CanYinTableEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">餐饮账单汇总实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, CanYinTableEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 通过指定多个编号批量删除。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响数量</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
	#endregion

	#region ICardBindServiceAuto
	/// <summary>
	/// 用到的表：F_CardBind
	/// </summary>
	[ServiceContract]
	public interface ICardBindServiceAuto
	{
		#region GetDataTable
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		
		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="parameters">数据库查询参数对</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

		/// <summary>
		/// 从数据库检索分页记录
		/// </summary>
		/// <param name="recordCount">批间被检索到的记录总数</param>
		/// <param name="sort">排序表达式</param>
		/// <param name="pageIndex">当前页索引，以0为起点</param>
        /// <param name="pageSize">每页大小</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
        /// <param name="group">分组表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

		#endregion

		#region 实体相关

		/// <summary>
		/// 获取实体对象。
		/// </summary>
		/// <param name="id">实体主键</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntity1")]
		CardBindEntity GetEntity(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 根据编码获取实体对象。
		/// </summary>
		/// <param name="code">编码</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		CardBindEntity GetEntityByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region 获得主键
		
		/// <summary>
		/// 根据编号获取主键
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>主键值</returns>
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region GetNameByCode
		/// <summary>
		/// 通过编号获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);
		
		#endregion

		#region GetNameById
		/// <summary>
		/// 通过Id获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		
		#endregion

		#region Add
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">门禁卡绑定关系</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>主键</returns>
		[OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, CardBindEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region Update
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">门禁卡绑定关系</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, CardBindEntity entity, out string statusCode, out string statusMessage);

#endregion

		#region 属性相关

		#region GetProperty
		/// <summary>
		/// 通过指定主键值获取指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>指定属性值</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameters, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField);

		#endregion
		
		#region SetProperty
		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="parameters">参数对数组</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters);

		#endregion

		#region SetProperties
		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="ids">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="codes">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties
		/// <summary>
		/// 通过指定属性名获取指定一个属性值数组。
		/// </summary>
		/// <param name="fieldName">数据库字段名</param>
		/// <param name="values">字段字符串值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>一个属性值数组</returns>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField);

#endregion

#endregion

		#region ID删除相关
		
		/// <summary>
		/// 通过指定主键值来设置删除标记为已删除。
		/// </summary>
		/// <param name="id">主键值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 参数式删除
		/// </summary>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 多参数删除
		/// </summary>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定编号来设置删除标记为已删除。
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region 批量处理
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">门禁卡绑定关系实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, CardBindEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">门禁卡绑定关系实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, CardBindEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 通过指定多个编号批量删除。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响数量</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
	#endregion

	#region ICardPosItemOnAccountServiceAuto
	/// <summary>
	/// 用到的表：F_CardPosItemOnAccount
	/// </summary>
	[ServiceContract]
	public interface ICardPosItemOnAccountServiceAuto
	{
		#region GetDataTable
		/// <summary>
		/// 获取数据表
		/// </summary>
		/// <param name="fieldName">字段名</param>
		/// <param name="values">值</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
		
		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="parameters">数据库查询参数对</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable2")]
		DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

		/// <summary>
		/// 获取数据表。
		/// </summary>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
		/// <param name="sort">排序表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTable3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

		/// <summary>
		/// 从数据库检索分页记录
		/// </summary>
		/// <param name="recordCount">批间被检索到的记录总数</param>
		/// <param name="sort">排序表达式</param>
		/// <param name="pageIndex">当前页索引，以0为起点</param>
        /// <param name="pageSize">每页大小</param>
		/// <param name="selectField">要查询的字段，为空返回所有字段</param>
		/// <param name="whereSql">where语句</param>
        /// <param name="group">分组表达式</param>
		/// <returns>查询数据表</returns>
		[OperationContract(Name = "GetDataTableByPage1")]
		DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

		#endregion

		#region 实体相关

		/// <summary>
		/// 获取实体对象。
		/// </summary>
		/// <param name="id">实体主键</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntity1")]
		CardPosItemOnAccountEntity GetEntity(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 根据编码获取实体对象。
		/// </summary>
		/// <param name="code">编码</param>
		/// <returns>实体对象</returns>
		[OperationContract(Name = "GetEntityByCode1")]
		CardPosItemOnAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region 获得主键
		
		/// <summary>
		/// 根据编号获取主键
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>主键值</returns>
		[OperationContract(Name = "GetIdByCode1")]
		string GetIdByCode(BaseUserInfo userInfo, string code);

		#endregion

		#region GetNameByCode
		/// <summary>
		/// 通过编号获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameByCode1")]
		string GetNameByCode(BaseUserInfo userInfo, string code);
		
		#endregion

		#region GetNameById
		/// <summary>
		/// 通过Id获取名称
		/// </summary>
		/// <returns>名称</returns>
		[OperationContract(Name = "GetNameById1")]
		string GetNameById(BaseUserInfo userInfo, string Id);
		
		#endregion

		#region Add
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">POS挂账实体表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>主键</returns>
		[OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, CardPosItemOnAccountEntity entity, out string statusCode, out string statusMessage);
		#endregion

		#region Update
		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="userInfo">用户信息</param>
		/// <param name="entity">POS挂账实体表</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, CardPosItemOnAccountEntity entity, out string statusCode, out string statusMessage);

#endregion

		#region 属性相关

		#region GetProperty
		/// <summary>
		/// 通过指定主键值获取指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>指定属性值</returns>
		[OperationContract(Name = "GetProperty1")]
		string GetProperty(BaseUserInfo userInfo, string id, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty2")]
		string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameters, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperty3")]
		string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string targetField);

		#endregion
		
		#region SetProperty
		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <param name="id">实体键值</param>
		/// <param name="parameters">参数对数组</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty1")]
		int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty2")]
		int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> whereParameter, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty3")]
		int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定主键值设置指定属性值。
		/// </summary>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperty4")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 设置属性
		/// </summary>
		[OperationContract(Name = "SetProperty5")]
		int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, Object>> parameters);

		#endregion

		#region SetProperties
		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="ids">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties1")]
		int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

		/// <summary>
		/// 批量设置主键获取值
		/// </summary>
		/// <param name="codes">主键</param>
		/// <param name="updateField">目标修改参数</param>
		/// <param name="updateValues">目标修改值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
		#endregion

		#region GetProperties
		/// <summary>
		/// 通过指定属性名获取指定一个属性值数组。
		/// </summary>
		/// <param name="fieldName">数据库字段名</param>
		/// <param name="values">字段字符串值</param>
		/// <param name="targetField">目标属性</param>
		/// <returns>一个属性值数组</returns>
		[OperationContract(Name = "GetProperties1")]
		string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

		/// <summary>
		/// 获取属性
		/// </summary>
		[OperationContract(Name = "GetProperties2")]
		string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField);

#endregion

#endregion

		#region ID删除相关
		
		/// <summary>
		/// 通过指定主键值来设置删除标记为已删除。
		/// </summary>
		/// <param name="id">主键值</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeleted1")]
		int SetDeleted(BaseUserInfo userInfo, string id);

		/// <summary>
		/// 参数式删除
		/// </summary>
		[OperationContract(Name = "SetDeleted2")]
		int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, Object> parameter);

		/// <summary>
		/// 多参数删除
		/// </summary>
		[OperationContract(Name = "SetDeleted3")]
		int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters);

		/// <summary>
		/// 通过指定编号来设置删除标记为已删除。
		/// </summary>
		/// <param name="code">实体编号</param>
		/// <returns>影响行数</returns>
		[OperationContract(Name = "SetDeletedByCode1")]
		int SetDeletedByCode(BaseUserInfo userInfo, string code);
		#endregion

        #region 批量处理
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">POS挂账实体表实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>主键</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, CardPosItemOnAccountEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="entities">POS挂账实体表实体数组</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态描述</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, CardPosItemOnAccountEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 通过指定多个编号批量删除。
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响数量</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
	#endregion
}
