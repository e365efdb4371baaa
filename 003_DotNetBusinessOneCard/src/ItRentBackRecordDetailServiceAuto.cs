using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租借归还舱记录明细(自动)服务接口
    /// </summary>
    [ServiceContract]
    public interface ItRentBackRecordDetailServiceAuto
    {

        #region 基础方法

        /// <summary>
        /// 获取数据,如果userInfo有数据权限限制，会自动设置筛选条件
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = nameof(GetDataTable) + "1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据,如果userInfo有数据权限限制，会自动设置筛选条件
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="selectField">要获取的字段</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = nameof(GetDataTable) + "2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取数据,如果userInfo有数据权限限制，会自动设置筛选条件
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="selectField">要获取的字段</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="sort">排序</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = nameof(GetDataTable) + "3")]
		DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, String sort = null);

        /// <summary>
        /// 获取数据,如果userInfo有数据权限限制，会自动设置筛选条件
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前索引</param>
        /// <param name="pageSize">每页大小</param>
        /// <param name="selectField">要获取的字段</param>
        /// <param name="whereSql">过滤条件,请不要再此字段增加用户权限、有效数据这样的过滤条件</param>
        /// <param name="group">分组</param>
        /// <returns>DataTable</returns>
        [OperationContract(Name = nameof(GetDataTableByPage) + "1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, String sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 获取实体,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">编码</param>
        /// <returns></returns>
        [OperationContract(Name = nameof(GetEntity) + "1")]
        tRentBackRecordDetailEntity GetEntity(BaseUserInfo userInfo, String id);

        /// <summary>
        /// 通过Code获取Entity
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">唯一索引</param>
        /// <returns>tRentBackRecordDetailEntity</returns>
        [OperationContract(Name = nameof(GetEntityByCode) + "1")]
        tRentBackRecordDetailEntity GetEntityByCode(BaseUserInfo userInfo, String code);

        /// <summary>
        /// 通过Code获取Id
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">唯一索引</param>
        /// <returns>Id</returns>
        [OperationContract(Name = nameof(GetIdByCode) + "1")]
        String GetIdByCode(BaseUserInfo userInfo, String code);

        /// <summary>
        /// 通过Code获取RealName
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">唯一索引</param>
        /// <returns>RealName</returns>
        [OperationContract(Name = nameof(GetNameByCode) + "1")]
        String GetNameByCode(BaseUserInfo userInfo, String code);

        /// <summary>
        /// 根据ID得到名字
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="Id">主键编号</param>
        /// <returns>得到的名字</returns>
        [OperationContract(Name = nameof(GetNameById) + "1")]
        String GetNameById(BaseUserInfo userInfo, String Id);

        /// <summary>
        /// 添加数据,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">对象</param>
        /// <param name="statusCode">返回状态</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>主键</returns>
        [OperationContract(Name = nameof(Add) + "1")]
        String Add(BaseUserInfo userInfo, tRentBackRecordDetailEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 修改数据,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entity">对象</param>
        /// <param name="statusCode">返回状态</param>
        /// <param name="statusMessage">状态消息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = nameof(Update) + "1")]
        int Update(BaseUserInfo userInfo, tRentBackRecordDetailEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 得到某个字段的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>名称</returns>
        [OperationContract(Name = nameof(GetProperty) + "1")]
        String GetProperty(BaseUserInfo userInfo, String id, String targetField);

        /// <summary>
        ///  根据条件获取某个字段的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = nameof(GetProperty) + "2")]
        String GetProperty(BaseUserInfo userInfo, KeyValuePair<string, Object> parameters, String targetField);

        /// <summary>
        ///  根据条件获取某个字段的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">参数</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = nameof(GetProperty) + "3")]
        String GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters, String targetField);

        /// <summary>
        /// 设置某个字段的值,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = nameof(SetProperty) + "1")]
        int SetProperty(BaseUserInfo userInfo, String id, List<KeyValuePair<string, Object>> parameters);

        /// <summary>
        /// 根据条件设置某个字段的值,如果userInfo有数据权限限制，会自动增加条件进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameter">参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = nameof(SetProperty) + "2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<String, Object> whereParameter, List<KeyValuePair<string, Object>> parameters);

        /// <summary>
        /// 根据条件设置某个字段的值,如果userInfo有数据权限限制，会自动增加条件进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = nameof(SetProperty) + "3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, List<KeyValuePair<string, Object>> parameters);

        /// <summary>
        /// 设置批量权限,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">Id</param>
        /// <param name="parameter">目标条件</param>
        /// <returns>受影响行</returns>
        [OperationContract(Name = nameof(SetProperty) + "4")]
        int SetProperty(BaseUserInfo userInfo, String name, object[] values, KeyValuePair<string, Object> parameter);

        /// <summary>
        /// 设置批量权限,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="name">名称</param>
        /// <param name="values">Id</param>
        /// <param name="parameters">目标条件</param>
        /// <returns>受影响行</returns>
        [OperationContract(Name = nameof(SetProperty) + "5")]
        int SetProperty(BaseUserInfo userInfo, String name, object[] values, List<KeyValuePair<string, Object>> parameters);

        /// <summary>
        /// 批量做什么操作
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="ids">ID数组</param>
        /// <param name="updateField">更新数据的项字段</param>
        /// <param name="updateValues">更新的项的数值</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批量做什么操作
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="codes">Code数组</param>
        /// <param name="updateField">更新数据的项字段</param>
        /// <param name="updateValues">更新的项的数值</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取某个字段的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">字段值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>影响的行数</returns>
        [OperationContract(Name = nameof(GetProperties) + "1")]
        String[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取某个字段的值
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">字段名</param>
        /// <returns></returns>
		[OperationContract(Name = nameof(GetProperties) + "2")]
		String[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> whereParameters, string targetField);

        /// <summary>
        /// 将数据设置成无效状态
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="id">主键</param>
        /// <returns>受影响的行数</returns>
        [OperationContract(Name = nameof(SetDeleted) + "1")]
        Int32 SetDeleted(BaseUserInfo userInfo, String id);

        /// <summary>
        /// 通过条件修改删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameter">条件</param>
        /// <returns></returns>
        [OperationContract(Name = nameof(SetDeleted) + "2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 通过条件修改删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="parameters">条件</param>
        /// <returns></returns>
        [OperationContract(Name = nameof(SetDeleted) + "3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, Object>> parameters);

        /// <summary>
        /// 根据Code修改删除
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="code">编码</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = nameof(SetDeletedByCode) + "1")]
        int SetDeletedByCode(BaseUserInfo userInfo, String code);
        #endregion

        #region 批量操作

        /// <summary>
        /// 批量添加数据,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体对象</param>
        /// <param name="statusCode">返回操作状态</param>
        /// <param name="statusMessage">返回的消息</param>
        /// <returns>更插入记录的Id</returns>
        [OperationContract(Name = nameof(BatchAdd) + "1")]
		string BatchAdd(DotNet.Utilities.BaseUserInfo userInfo, tRentBackRecordDetailEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新数据,如果userInfo有数据权限限制，会自动进行验证
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="entities">实体对象</param>
        /// <param name="statusCode">返回操作状态</param>
        /// <param name="statusMessage">返回的消息</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = nameof(BatchUpdate) + "1")]
		int BatchUpdate(DotNet.Utilities.BaseUserInfo userInfo, tRentBackRecordDetailEntity[] entities, out string statusCode, out string statusMessage);

		/// <summary>
		/// 根据主键数组将相应的信息置为无效
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="ids">Id数组</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = nameof(BatchSetDelete) + "1")]
		int BatchSetDelete(DotNet.Utilities.BaseUserInfo userInfo, string[] ids);

		/// <summary>
		/// 根据Code数组将相应的信息置为无效
		/// </summary>
		/// <param name="userInfo">当前用户</param>
		/// <param name="codes">Code数组</param>
		/// <returns>受影响的行数</returns>
        [OperationContract(Name = nameof(BatchSetDeleteByCodes) + "1")]
		int BatchSetDeleteByCodes(DotNet.Utilities.BaseUserInfo userInfo, string[] codes);

        #endregion

    }
}
