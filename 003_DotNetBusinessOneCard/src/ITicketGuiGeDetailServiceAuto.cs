using DotNet.Business;
using DotNet.Utilities;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ITicketGuiGeDetail契约
    /// </summary>
    [ServiceContract]
    public interface ITicketGuiGeDetailServiceAuto
    {
        #region Read
        
        /// <summary>
        /// 得到一个表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        /// <returns>表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 得到一个表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="selectField">字段</param>
        /// <param name="sort">排序</param>
        /// <returns>表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 得到一个表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="selectField">字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 根据页数，每页数目及查询条件进行查询，返回结果到DataTable中并输出记录总数
        /// (注意，分页存储过程使用的主键唯一标识字段名要得知，例如用注册码请用“客户名称”，也请把客户放到selectTableName中)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">记录数</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每页行数</param>
        /// <param name="selectField">字段</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        /// <returns>表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 得到一个实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">序号</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntity1")]
        TicketGuiGeDetailEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 得到一个实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>实体</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        TicketGuiGeDetailEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据代码得到Id
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>序号</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据编号得到名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编码</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据Id得到名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">序号</param>
        /// <returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        #endregion //Read

        #region Add
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">反馈信息</param>
        /// <returns>序号</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, TicketGuiGeDetailEntity entity ,out string statusCode, out string statusMessage);
        #endregion //Add

        #region Update

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">反馈信息</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, TicketGuiGeDetailEntity entity, out string statusCode, out string statusMessage);

        #endregion
		
        #region SetProperty

        /// <summary>
        /// 获取某一个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>获取字段</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 获取某一个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 获得某一属性值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">查询条件</param>
        /// <param name="targetField">获取的字段</param>
        /// <returns></returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 根据主键将记录中某列值设为某一值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件将一个表的记录中的某值（多个属性赋值）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件将一个表的记录中的某值（多个属性赋值）
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件将一个表的记录中的某值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">评估修改的名称</param>
        /// <param name="values">评估修改的值</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 根据条件将一个表的记录中的某值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">评估修改的名称</param>
        /// <param name="values">评估修改的值</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        #endregion //SetProperty

        #region SetBatchProperty

        /// <summary>
        /// 批处理批量更新(多字段)
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">序号</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 批处理批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">排序码</param>
        /// <param name="updateField">更新字段</param>
        /// <param name="updateValues">更新值</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        #endregion //SetBatchProperty

        #region GetProperty

        /// <summary>
        /// 找到某一个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取某一个字段
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">查询条件</param>
        /// <param name="targetField">目标字段</param>
        /// <returns>字段值组</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        #endregion

        #region 删除

        /// <summary>
        /// 将该条设为无效
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 将该条设为无效
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 将该条设为无效
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据代码将该条设为无效
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">排序码</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        #endregion //删除

        #region User 批量操作

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体组</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">反馈信息</param>
        /// <returns>返回消息</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, TicketGuiGeDetailEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">实体组</param>
        /// <param name="statusCode">返回编码</param>
        /// <param name="statusMessage">反馈信息</param>
        /// <returns>返回消息</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, TicketGuiGeDetailEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">序号组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">编码组</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
}
