using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
using DotNet.Business.OneCard;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 接口服务：区域 服务接口
	/// 修改日期:2016-11-28 17:20
	/// </summary>
	[ServiceContractAttribute]
    public interface ItPlaceAreaServiceAuto
	{
		/// <summary>
		/// WCF forbids two operations with one name in a contract, which is why every GetDataTable
		/// overload has a distinct Name that clients bind to. A DataTable without a TableName
		/// cannot be serialized.
		/// </summary>
		[OperationContract(Name="GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo,string fieldName,string[] values);
        /// <summary>
        /// The object in each pair is serialized by its runtime type. Only primitives, strings or
        /// declared known types get through.
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters,string selectField=null,string sort=null);
        /// <summary>
        /// Default values are C# only and are not carried in the metadata, so generated clients
        /// supply every argument. A C# call passing a bare null second argument is ambiguous with
        /// GetDataTable2 and does not compile.
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		
		/// <summary>
		/// The out recordCount is sent back in the reply message alongside the table, and that
		/// table must have a TableName.
		/// </summary>
		[OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort,int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		
		/// <summary>
		/// tPlaceAreaEntity is carried by this operation, by Add and Update, by the batch calls,
		/// and by DeleteNew and the area seat Add. A member the serializer cannot handle breaks all
		/// of them.
		/// </summary>
		[OperationContract(Name="GetEntity1")]
        tPlaceAreaEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// Proxies bind to the Name GetEntityByCode1, so changing it breaks existing clients even
        /// when the C# signature is kept.
        /// </summary>
        [OperationContract(Name = "GetEntityByCode1")]
        tPlaceAreaEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// The default SOAP action combines the contract name with this Name, and deployed clients
        /// depend on both.
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
		
		/// <summary>
		/// Parameter names turn into request element names. Renaming code means values from old
		/// clients no longer bind.
		/// </summary>
		[OperationContract(Name="GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo,string code);
		
        /// <summary>
        /// The parameter is spelled Id, unlike id in the other operations. The element on the wire
        /// follows this spelling, so renaming it changes the message.
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        #region Add(插入一条记录)
        /// <summary>
        /// 执行插入 Add tPlaceAreaEntity
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entity">tPlaceArea实体</param>
        /// <param name="statusCode">执行状态代码</param>
        /// <param name="statusMessage">执行状态描述</param>
        /// <returns> 返回 插入的主键值</returns>
		[OperationContract(Name="Add1")]
        string Add(BaseUserInfo userInfo,tPlaceAreaEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region Update(更新一条记录)
        /// <summary>
        /// 执行更新 Update tPlaceAreaEntity
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entity">tPlaceArea实体</param>
        /// <param name="statusCode">执行状态代码</param>
        /// <param name="statusMessage">执行状态描述</param>
        /// <returns> 返回 影响的行数</returns>
		[OperationContract(Name="Update1")]
        int Update(BaseUserInfo userInfo,tPlaceAreaEntity entity, out string statusCode, out string statusMessage);
        #endregion
		
		#region GetProperty(得到一个属性)
        /// <summary>
        /// 得到一个属性
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="id">要查询的ID值</param>
        /// <param name="targetField">要查询的目标字段名</param>
        /// <returns>Object属性值</returns>
		[OperationContract(Name="GetProperty1")]
        string GetProperty(BaseUserInfo userInfo,string id, string targetField);

        /// <summary>
        /// 得到一个属性
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">要设置的更新参数</param>
        /// <param name="targetField">要查询的目标字段名</param>
        /// <returns>Object属性值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// 得到一个属性
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="parameters">要查找的目标参数列表</param>
        /// <param name="targetField">要查询的目标字段名</param>
        /// <returns>Object属性值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, 
            List<KeyValuePair<string, object>> parameters, string targetField);

        #endregion

		#region SetProperty(单条记录 单个或多个字段)
        /// <summary>
        /// 设置一个属性
        /// </summary>
        /// <param name="id">要更新的ID值</param>
        /// <param name="parameters">要设置的更新参数</param>
        /// <returns>影响的行数</returns>
		[OperationContract(Name="SetProperty1")]
        int SetProperty(BaseUserInfo userInfo,string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置一个属性
        /// </summary>
        /// <param name="whereParameter">要设置的条件</param>
        /// <param name="parameters">要设置的更新参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo,KeyValuePair<string, object> whereParameter,
            List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置一个属性
        /// </summary>
        /// <param name="whereParameters">要设置的条件</param>
        /// <param name="parameters">要设置的更新参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters, 
            List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty(批量更新记录中一个字段)
        /// <summary>
        /// 设置一个属性
        /// </summary>
        /// <param name="name">要更新的条件</param>
        /// <param name="values">要设置的更新值(数量与更新条件数同)</param>
        /// <param name="parameter">要设置的更新参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 设置一个属性
        /// </summary>
        /// <param name="name">要更新的条件(适用于性能优化时上层封闭进SQL)</param>
        /// <param name="values">要更新的条件的值(数量与更新条件数同，适用于性能优化时上层封闭进SQL)</param>
        /// <param name="parameters">要设置的更新参数</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values,
            List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperties(批量更新记录中一个字段)
        /// <summary>
        /// 批量设置一个Id的属性值
        /// </summary>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">要更新的字段名</param>
        /// <param name="updateValues">要更新的值列表(数量应与Id列表数相同)</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批量设置一个字段的属性值
        /// </summary>
        /// <param name="codes">记录编号列表</param>
        /// <param name="updateField">要更新的字段名</param>
        /// <param name="updateValues"> 要更新的值列表(数量应与记录名列表数相同)</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        
        /// <summary>
        /// 得到一批属性
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="fieldName">要查询的字段，支持多字段,逗号分隔</param>
        /// <param name="values">要查询的值(数量与字段列表数相同)</param>
        /// <param name="targetField">要查询的目标字段,可以多个,逗号分隔</param>
        /// <returns>目标字段结果值</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 得到一批属性
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="whereParameters">要查找的目标参数列表</param>
        /// <param name="targetField">要查找的目标字段,可以多个,逗号分隔</param>
        /// <returns> 目标字段结果值</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, 
            List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region SetDeleted(删除指定记录)
        /// <summary>
        /// 删除指定ID记录
        /// </summary>
        /// <param name="id">记录Id标识</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="parameter">条件(须包括删除条件)</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置删除状态
        /// </summary>
        /// <param name="parameters">条件(须包括删除条件)</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 删除指定代码的记录(相对于逻辑删除)
        /// </summary>
        /// <param name="code">记录唯一标识</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region BatchAdd,BatchUpdate,BatchSetDelete

        #region 异常可回滚事物处理

        #region BatchAdd(批量执行插入记录)
        /// <summary>
        /// 批量执行插入 BatchAdd
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">tPlaceArea实体列表</param>
        /// <param name="statusCode">执行状态代码</param>
        /// <param name="statusMessage">执行状态描述</param>
        /// <returns>返回插入操作影响的行数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tPlaceAreaEntity[] entities, out string statusCode,
            out string statusMessage);
        #endregion

        #region BatchUpdate(批量执行更新记录)
        /// <summary>
        /// 批量执行更新 BatchUpdate
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        /// <param name="entities">tPlaceArea实体列表</param>
        /// <param name="statusCode">执行状态代码</param>
        /// <param name="statusMessage">执行状态描述</param>
        /// <returns>返回更新操作影响的行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tPlaceAreaEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region BatchSetDelete(批量设置删除指定记录)
        /// <summary>
        /// 批量设置删除指定的记录
        /// </summary>
        /// <param name="ids">指定的记录的主键标识列表</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region BatchSetDeleteByCodes(批量设置删除指定代码的记录)
        /// <summary>
        /// 批量设置删除指定Code的记录
        /// </summary>
        /// <param name="codes">指定的记录的唯一标识代码列表</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion

        #endregion
        #endregion
    }
}
