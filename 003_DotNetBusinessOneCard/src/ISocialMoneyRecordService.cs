using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    using System.Data;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// 业务接口
    /// </summary>
    [ServiceContract]
    public interface ISocialMoneyRecordServiceAuto
    {
        #region 查询方法

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">条件列名</param>
        /// <param name="values">条件值</param>
        /// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列（“*”表示选择所有列）</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByWhere")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列（“*”表示选择所有列）</param>
        /// <returns>数据表</returns>
        [OperationContract(Name = "GetDataTableByParameters")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取分页数据表
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="selectField">选择列（“*”表示选择所有列）</param>
        /// <param name="whereSql">自定义查询条件</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>数据表</returns>
        [OperationContract]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键值</param>
        /// <returns>SocialMoneyRecordEntity</returns>
        [OperationContract]
        SocialMoneyRecordEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>SocialMoneyRecordEntity</returns>
        [OperationContract]
        SocialMoneyRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 取ID
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体ID</returns>
        [OperationContract]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="Id">Id</param>
        /// <returns>实体名称</returns>
        [OperationContract]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 取名称
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>实体名称</returns>
        [OperationContract]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据ID取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        [OperationContract]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 根据条件取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        [OperationContract(Name = "GetPropertyByParameter")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);

        /// <summary>
        /// 根据条件取属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值</returns>
        [OperationContract(Name = "GetPropertyByParameters")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 根据ID设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">Id</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameter">条件参数</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract(Name = "SetPropertyByWhereParameter")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件参数</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract(Name = "SetPropertyByWhereParameters")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">值</param>
        /// <param name="parameter">属性参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract(Name = "SetPropertyByValuesParameter")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据条件设置属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="name">列名</param>
        /// <param name="values">列值</param>
        /// <param name="parameters">属性参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract(Name = "SetPropertyByValuesParameters")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据ID数组设置批量属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">源数据ID数组</param>
        /// <param name="updateField">目标参数数组</param>
        /// <param name="updateValues">目标参数数组</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 根据编号数组设置批量属性
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <param name="updateField">目标参数数组</param>
        /// <param name="updateValues">目标参数数组</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 根据条件取属性值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">列值</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值数组</returns>
        [OperationContract]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 根据条件取属性值数组
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="whereParameters">条件数组</param>
        /// <param name="targetField">数据列</param>
        /// <returns>数据列值数组</returns>
        [OperationContract(Name = "GetPropertiesByParameters")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region 更改方法

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">SocialMoneyRecordEntity</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>主键值</returns>
        [OperationContract]
        string Add(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">SocialMoneyRecordEntity</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int Update(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更改标识列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="id">主键值</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 更改标识列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameter">条件参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract(Name = "SetDeletedByParameter")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 更改标识列
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="parameters">条件参数</param>
        /// <returns>影响记录数</returns>
        [OperationContract(Name = "SetDeletedByParameters")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据编号置删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">SocialMoneyRecordEntity数组</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>首条记录主键值</returns>
        [OperationContract]
        string BatchAdd(BaseUserInfo userInfo, SocialMoneyRecordEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entities">SocialMoneyRecordEntity数据</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int BatchUpdate(BaseUserInfo userInfo, SocialMoneyRecordEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据主键ID数组批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="ids">主键ID数组</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 根据唯一编号数组批量置删除标志
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="codes">编号数组</param>
        /// <returns>影响记录数</returns>
        [OperationContract]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion

    }

    /// <summary>
    /// 业务接口
    /// </summary>
    [ServiceContract]
    public interface ISocialMoneyRecordService : ISocialMoneyRecordServiceAuto
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="entity">SocialMoneyRecordEntity</param>
        /// <param name="tbticketsaleEntity">车票销售</param>
        /// <param name="statusCode">返回代码</param>
        /// <param name="statusMessage">返回消息</param>
        /// <returns>主键值</returns>
        [OperationContract(Name = "AddWithTicketSale")]
        string Add(BaseUserInfo userInfo, SocialMoneyRecordEntity entity, tbticketsaleEntity tbticketsaleEntity, out string statusCode, out string statusMessage);
    }
}
