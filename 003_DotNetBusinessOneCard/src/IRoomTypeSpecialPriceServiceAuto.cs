namespace DotNet.Business.OneCard
{
	using System;
	using System.Collections.Generic;
	using System.Data;
    using DotNet.Utilities;
	using System.ServiceModel;
	
	/// <summary>
	/// 接口：房间特殊时段价格设定。
	/// </summary>
	[ServiceContract]
	public interface IRoomTypeSpecialPriceServiceAuto
	{
		/// <summary>
		/// 获取房间特殊时段价格设定列表
		/// </summary>
		/// <param name="fieldName">查询的字段名</param>
		/// <param name="values">查询相匹配的字符串数组</param>
		/// <returns>房间特殊时段价格设定列表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
	
		/// <summary>
		/// 获取房间特殊时段价格设定列表（参数）
		/// </summary>
		/// <param name="parameters">键值对集合，用于生成参数化查询where条件语句</param>
		/// <param name="selectField">输出字段，默认"*"</param>
		/// <param name="sort">排序，默认"SortCode Asc"</param>
		/// <returns>房间特殊时段价格设定列表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
	
        /// <summary>
		/// 获取房间特殊时段价格设定列表
		/// </summary>
		/// <param name="selectField">输出字段，默认"*"</param>
		/// <param name="whereSql">查询条件字符串，默认"deleted=0"</param>
		/// <param name="sort">排序，默认"SortCode Asc"</param>
		/// <returns>房间特殊时段价格设定列表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
		
		/// <summary>
		/// 获取房间特殊时段价格设定分页列表
		/// </summary>
		/// <param name="recordCount">记录总数</param>
		/// <param name="sort">排序字段</param>
		/// <param name="pageIndex">页码</param>
		/// <param name="pageSize">页大小</param>
		/// <param name="selectField">输出字段，默认"*"</param>
		/// <param name="whereSql">查询条件字符串，默认"deleted=0"</param>
		/// <param name="group">分组条件，默认不用分组</param>
		/// <returns>房间特殊时段价格设定分页列表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out Int32 recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
		
		/// <summary>
		/// 获取父对象
		/// </summary>
		/// <param name="id">表的编号id</param>
		/// <returns>房间特殊时段价格设定实体对象</returns>
        [OperationContract(Name = "GetEntity1")]
        RoomTypeSpecialPriceEntity GetEntity(BaseUserInfo userInfo, string id);
		
		/// <summary>
		/// 获取父对象
		/// </summary>
		/// <param name="code">表的唯一性代码</param>
		/// <returns>房间特殊时段价格设定实体对象</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        RoomTypeSpecialPriceEntity GetEntityByCode(BaseUserInfo userInfo, string code);
		
		/// <summary>
		/// 根据Code获取Id
		/// </summary>
		/// <param name="code">表的唯一性代码</param>
		/// <returns>房间特殊时段价格设定的Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        String GetIdByCode(BaseUserInfo userInfo, string code);
		
		/// <summary>
		/// 根据Code获取Name
		/// </summary>
		/// <param name="code">表的唯一性代码</param>
		/// <returns>房间特殊时段价格设定的名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        String GetNameByCode(BaseUserInfo userInfo, string code);
		
		/// <summary>
		/// 根据Id获取name
		/// </summary>
		/// <param name="Id">房间特殊时段价格设定的id</param>
		/// <returns>房间特殊时段价格设定的名称</returns>
        [OperationContract(Name = "GetNameById1")]
        String GetNameById(BaseUserInfo userInfo, string Id);
		

		/// <summary>
		/// 添加一个对象
		/// </summary>
		/// <param name="entity">房间特殊时段价格设定实体对象</param>
		/// <param name="statusCode">返回的状态码</param>
		/// <param name="statusMessage">返回的状态信息</param>
		/// <returns>新添加记录的主键值</returns>
        [OperationContract(Name = "Add1")]
        String Add(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity entity, out String statusCode, out String statusMessage);
		
		/// <summary>
		/// 更新一个对象
		/// </summary>
		/// <param name="entity">房间特殊时段价格设定实体对象</param>
		/// <param name="statusCode">返回的状态码</param>
		/// <param name="statusMessage">返回的状态信息</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "Update1")]
        Int32 Update(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity entity, out String statusCode, out String statusMessage);
		
		/// <summary>
		/// 根据ID获取指定字段的值
		/// </summary>
		/// <param name="id">记录id</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetProperty1")]
        String GetProperty(BaseUserInfo userInfo, string id, string targetField);
		
		/// <summary>
		/// 根据参数获取指定字段的值
		/// </summary>
		/// <param name="parameters">查询参数</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetProperty2")]
        String GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
		
		/// <summary>
		/// 根据参数集合获取指定字段的值
		/// </summary>
		/// <param name="parameters">查询参数集合</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标字段的值</returns>
        [OperationContract(Name = "GetProperty3")]
        String GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
		/// <param name="id">记录Id</param>
		/// <param name="parameters">需要更新的属性</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
		
		/// <summary>
		/// 根据指定条件更新一条数据
		/// </summary>
		/// <param name="whereParameter">查询参数</param>
		/// <param name="parameters">需要更新的属性</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
		
		/// <summary>
		/// 根据指定条件更新数据
		/// </summary>
		/// <param name="whereParameters">查询参数集合</param>
		/// <param name="parameters">需要更新的属性</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
		
		/// <summary>
		/// 根据条件更新
		/// </summary>
		/// <param name="name">查询字段名</param>
		/// <param name="values">查询字段可能的值</param>
		/// <param name="parameter">需要更新字段和字段值</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
		
		/// <summary>
		/// 根据条件更新
		/// </summary>
		/// <param name="name">查询字段名</param>
		/// <param name="values">查询字段可能的值</param>
		/// <param name="parameters">需要更新属性</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
		
		/// <summary>
		/// 批量更新记录
		/// </summary>
		/// <param name="ids">记录的主键值数组</param>
		/// <param name="updateField">待更新的字段</param>
		/// <param name="updateValues">待更新的字段的值</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批量更新记录
        /// </summary>
        /// <param name="codes">记录的编号值数组</param>
        /// <param name="updateField">待更新的字段</param>
        /// <param name="updateValues">待更新的字段的值</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetProperties2")]
		int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

		/// <summary>
		/// 根据条件获取字段值
		/// </summary>
		/// <param name="fieldName">查询的字段名</param>
		/// <param name="values">查询的值</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标属性值</returns>
        [OperationContract(Name = "GetProperties1")]
        String[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
		
		/// <summary>
		/// 根据条件获取字段值
		/// </summary>
		/// <param name="whereParameters">条件参数集合</param>
		/// <param name="targetField">目标字段</param>
		/// <returns>目标属性值</returns>
        [OperationContract(Name = "GetProperties2")]
        String[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
		
		/// <summary>
		/// 删除符合条件的记录
		/// </summary>
		/// <param name="id">待删除记录的Id</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);
		
		/// <summary>
		/// 删除符合指定条件的记录
		/// </summary>
		/// <param name="parameter">查询参数</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
		
		/// <summary>
		/// 删除符合指定条件集合的记录
		/// </summary>
		/// <param name="parameters">查询参数集合</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
		
		/// <summary>
		/// 根据code删除一条记录
		/// </summary>
		/// <param name="code">记录唯一码</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
		
		
		/// <summary>
		/// 批量添加
		/// </summary>
		/// <param name="entities">对象数组</param>
		/// <param name="statusCode">返回的状态码</param>
		/// <param name="statusMessage">返回的状态信息</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "BatchAdd1")]
        String BatchAdd(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity[] entities, out String statusCode, out String statusMessage);

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="entities">对象数组</param>
		/// <param name="statusCode">返回的状态码</param>
		/// <param name="statusMessage">返回的状态信息</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, RoomTypeSpecialPriceEntity[] entities, out String statusCode, out String statusMessage);

		/// <summary>
		/// 根据主键数组批量删除记录
		/// </summary>
		/// <param name="ids">待删除记录的Id数组</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
		
		/// <summary>
		/// 根据code数组批量删除记录
		/// </summary>
		/// <param name="codes">code 数组</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
	}

}
