using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tYunPosComsumeEquipment
	/// 服务类
	/// </summary>
	[ServiceContract]
    public interface ItYunPosComsumeEquipmentServiceAuto
	{
        /// <summary>
        /// 获取数据DataTable集合
        /// string values = "1,2,3"
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="fieldName">字段名，用于构造条件</param>
        /// <param name="values">条件参数</param>
        /// <returns>数据</returns>
        [OperationContract(Name = "GetDataTable1")]
		DataTable GetDataTable( DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values );


        /// 根据参数获取数据
        /// Key是字段名称，Value是字段的值
        /// 系统:Key=SystemAutoCreate Value=16,130,137
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="parameters">参数集合</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="sort">排序</param>
        /// <returns>数据</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable( DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null );


        /// 获取数据
        /// whereSql = "where id=12"
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">where sql 条件，必须以where开头</param>
        /// <param name="sort">排序</param>
        /// <returns>数据</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable( DotNet.Utilities.BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null );


        ///分页获取数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="sort">排序</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="pageIndex">页码 从0开始</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">选择字段</param>
        /// <param name="whereSql">where sql 条件，必须以where开头</param>
        /// <param name="group">group 语句查询</param>
        /// <returns>数据</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage( DotNet.Utilities.BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null );


        /// <summary>
        /// 根据ID获取实体信息
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="id">记录ID值</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        tYunPosComsumeEquipmentEntity GetEntity( DotNet.Utilities.BaseUserInfo userInfo, string id );


        /// <summary>
        /// 通过指定字段查询返回实体
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        tYunPosComsumeEquipmentEntity GetEntityByCode( DotNet.Utilities.BaseUserInfo userInfo, string code );


        /// <summary>
        /// 通过指定字段查询返回Id
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode( DotNet.Utilities.BaseUserInfo userInfo, string code );


        /// <summary>
        /// 通过指定编号查询返回名称
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode( DotNet.Utilities.BaseUserInfo userInfo, string code );


        /// <summary>
        /// 通过指定Id查询返回名称
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById( DotNet.Utilities.BaseUserInfo userInfo, string Id );


        /// <summary>
        /// 添加 的数据，有ID则修改，无ID则添加
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态码:-1=没有登录;0=失败;1=成功</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键ID</returns>
        [OperationContract(Name = "Add1")]
        string Add( DotNet.Utilities.BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity entity, out string statusCode, out string statusMessage );


        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">操作状态码:-1=没有登录;0=失败;1=成功</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update( DotNet.Utilities.BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity entity, out string statusCode, out string statusMessage );


        /// <summary>
        /// 获取 一列或多列属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="id">主键Id</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>目标字段值</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty( DotNet.Utilities.BaseUserInfo userInfo, string id, string targetField );


        /// 获取 一列或多列属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>目标字段值</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty( DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField );


        /// 获取 一列或多列属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段名</param>
        /// <returns>目标字段值</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty( DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField );


        /// <summary>
        /// 设置 一列或多列属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">参数,自动判断是否是附加属性</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty( DotNet.Utilities.BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters );


        /// 设置 一列或多列属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">更新参数,自动判断是否是附加属性</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty( DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters );


        /// 设置 一列或多列属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">更新参数,自动判断是否是附加属性</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty( DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters );


        /// 设置属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="name">属性名称</param>
        /// <param name="values">属性值</param>
        /// <param name="parameter">附加参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty( DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter );


        /// 设置属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="name">属性名称</param>
        /// <param name="values">属性值</param>
        /// <param name="parameters">附加参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty( DotNet.Utilities.BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters );


        /// <summary>
        /// 批量更新属性或附加属性
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="ids">ID列表</param>
        /// <param name="updateField">更新字段 targetField=targetValue 格式如："MAC='12'"</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties( DotNet.Utilities.BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues );


        /// <summary>
        /// 批量更新属性或附加属性(根据编号A001,A022)  
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="codes">编码列表</param>
        /// <param name="updateField">更新字段 targetField=targetValue 格式如："MAC='12'"</param>
        /// <param name="updateValues">更新字段值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode( DotNet.Utilities.BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues );


        /// 获取属性或附加属性(所有String)
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值，字符串数组</param>
        /// <param name="targetField">目标查询字段，值是字段名只返回1列，多个字段用逗号隔开返回字符串数组</param>
        /// <returns>目标字段值集合</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties( DotNet.Utilities.BaseUserInfo userInfo, string fieldName, string[] values, string targetField );


        /// 获取属性或附加属性(所有String)
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="whereParameters">查询参数集合</param>
        /// <param name="targetField">目标查询字段，值是字段名只返回1列，多个字段用逗号隔开返回字符串数组</param>
        /// <returns>目标字段值集合</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties( DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField );


        /// <summary>
        /// 逻辑删除数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted( DotNet.Utilities.BaseUserInfo userInfo, string id );


        /// 根据指定条件逻辑删除数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="parameter">Key=SystemAutoCreate Value=16,130,137</param>
        /// <returns>操作状态</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted( DotNet.Utilities.BaseUserInfo userInfo, KeyValuePair<string, object> parameter );
        /// <summary>
        ///  根据条件逻辑删除数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="parameters">Key是字段名称，Value是字段的值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted( DotNet.Utilities.BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters );


        /// <summary>
        /// 根据编号(如：A001)删除数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode( DotNet.Utilities.BaseUserInfo userInfo, string code );


        /// <summary>
        /// 批量添加数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作状态码:-1=没有登录;0=失败;1=成功</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd( DotNet.Utilities.BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity[] entities, out string statusCode, out string statusMessage );


        /// <summary>
        /// 批量修改数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="entities">实体数组</param>
        /// <param name="statusCode">操作状态码:-1=没有登录;0=失败;1=成功</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate( DotNet.Utilities.BaseUserInfo userInfo, tYunPosComsumeEquipmentEntity[] entities, out string statusCode, out string statusMessage );


        /// <summary>
        /// 根据ID数组批量逻辑删除数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="ids">主键ID数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete( DotNet.Utilities.BaseUserInfo userInfo, string[] ids );


        /// <summary>
        /// 根据编号批量逻辑删除数据
        /// </summary>
        /// <param name="userInfo">基本用户信息</param>
        /// <param name="codes">编码列表</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes( DotNet.Utilities.BaseUserInfo userInfo, string[] codes );


	}
}
