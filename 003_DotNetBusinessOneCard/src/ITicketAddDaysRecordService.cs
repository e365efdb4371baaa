namespace DotNet.Business.OneCard
{
    using DotNet.Business.OneCard;
    using DotNet.Utilities;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    /// <summary>
    /// 天数续费记录
    /// 0、TicketAddDaysRecordService.svc.cs,TicketAddDaysRecordService.cs,ITicketAddDaysRecordService.cs(ITicketAddDaysRecordServiceAuto.cs)
    /// </summary>
    [ServiceContract]
    public partial interface ITicketAddDaysRecordService
    {

        #region [station 方法 interface]
        #region 获取数据表 GetDataTable(fieldName,value)
        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="fieldName">过滤条件字段名称</param>
        /// <param name="values">过滤条件字段对应在数组值</param>
        /// <returns>返回DataTable，TicketAddDaysRecord表名:TicketAddDaysRecordEntity.TableName</returns>
        [OperationContract(IsOneWay = false)]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="selectField">返回datatable 列，为空则返回表中全部列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="sort">排序</param>
        /// <returns>返回DataTable，TicketAddDaysRecord表名:TicketAddDaysRecordEntity.TableName</returns>
        [OperationContract(IsOneWay = false, Name = "GetDataTableBySql")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件数组 多个的话="and" 条件串起来</param>
        /// <param name="selectField">返回datatable 列，为空则返回表中全部列</param>
        /// <param name="sort">排序</param>
        /// <returns>返回DataTable，TicketAddDaysRecord表名:TicketAddDaysRecordEntity.TableName</returns>
        [OperationContract(IsOneWay = false, Name = "GetDataTableByParameters")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region 取分页数据表 GetDataTableByPage

        /// <summary>
        /// 取分页数据表
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序字段</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="selectField">要查询的列</param>
        /// <param name="whereSql">过滤条件</param>
        /// <param name="group">分组统计</param>
        /// <returns>返回DataTable，TicketAddDaysRecord</returns>
        [OperationContract(IsOneWay = false)]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        #endregion

        #region 取单个实体 GetEntity(object id) +

        /// <summary>
        /// 获取实体
        /// 返回单个实体 GetEntity(object id)
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>返回TicketAddDaysRecordEntity</returns>
        [OperationContract(IsOneWay = false)]
        TicketAddDaysRecordEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 按编号取实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>返回TicketAddDaysRecordEntity</returns>
        [OperationContract(IsOneWay = false)]
        TicketAddDaysRecordEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region 取单个属性,返回string GetProperty

        /// <summary>
        /// 按Code取Id
        /// 返回string值 TicketAddDaysRecord.Id
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">用户编号</param>
        /// <returns>返回string值 TicketAddDaysRecord.Id</returns>
        [OperationContract(IsOneWay = false)]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 按Code获取名称
        /// </summary>
        [OperationContract(IsOneWay = false)]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 按Id获取名称
        /// </summary>
        [OperationContract(IsOneWay = false)]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 根据ID获取任意列的值
        /// 返回任意列的值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">TicketAddDaysRecord.Id</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>一个列的值</returns>
        [OperationContract(IsOneWay = false)]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 根据过滤条件获取任意列的值
        /// 返回任意列的值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameter">过滤条件</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>一个列的值</returns>
        [OperationContract(IsOneWay = false, Name = "GetPropertyByParameter")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);

        /// <summary>
        /// 根据过滤条件获取任意列的值
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件集</param>
        /// <param name="targetField">返回的列</param>
        /// <returns>一个列的值</returns>
        [OperationContract(IsOneWay = false, Name = "GetPropertyByParameters")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion
        #region 设置属性
        /// <summary>
        /// 设置属性 SetProperty(Id,field,value)
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">设置条件</param>
        /// <param name="id">Id</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性
        /// </summary>
        [OperationContract(IsOneWay = false, Name = "SetPropertyByWhereParameter")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性
        /// </summary>
        [OperationContract(IsOneWay = false, Name = "SetPropertyByWhereParameters")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">过滤条件数组</param>
        /// <param name="values">值串</param>
        /// <param name="parameters">条件集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false, Name = "SetPropertyByValuesParameter")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="name">过滤条件数组</param>
        /// <param name="values">值串</param>
        /// <param name="parameters">条件集合</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false, Name = "SetPropertyByValuesParameters")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量更新不同的数据，字段为统一字段
        /// </summary>
        /// <param name="ids">Id列表</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 按照编号批量更新不同的数据，字段为统一字段
        /// </summary>
        /// <param name="codes">编号列表</param>
        /// <param name="updateField">要更新的字段</param>
        /// <param name="updateValues">要更新的值</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion
        #region 增删改
        #region Add(BaseUserInfo userInfo, TicketAddDaysRecordEntity entity, out string statusCode, out string statusMessage) +
        /// <summary>
        /// 新增实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entity">TicketAddDaysRecordEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>返回新增后的ID</returns>
        [OperationContract(IsOneWay = false)]
        string Add(BaseUserInfo userInfo, TicketAddDaysRecordEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entity">TicketAddDaysRecordEntity，必须设置Id值</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int Update(BaseUserInfo userInfo, TicketAddDaysRecordEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="id">主键</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件集合 ， 要执行更新的语句</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false, Name = "SetDeletedByParameter")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="parameters">过滤条件集合 ， 要执行更新的语句</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false, Name = "SetDeletedByParameters")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 按编号置删除状态
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="code">编号</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion
        #region BatchAdd(BaseUserInfo userInfo, TicketAddDaysRecordEntity[] entities, out string statusCode, out string statusMessage)+
        /// <summary>
        /// 批量执行添加操作
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entities">TicketAddDaysRecordEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>返回新增后的ID</returns>
        [OperationContract(IsOneWay = false)]
        string BatchAdd(BaseUserInfo userInfo, TicketAddDaysRecordEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量执行更新操作
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="entities">TicketAddDaysRecordEntity</param>
        /// <param name="statusCode">返回状态代码</param>
        /// <returns>返回受影响的行数</returns>
        [OperationContract(IsOneWay = false)]
        int BatchUpdate(BaseUserInfo userInfo, TicketAddDaysRecordEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量设置删除标志(主键)
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="ids">主键数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量设置删除标志(编码)
        /// </summary>
        /// <param name="userInfo">操作用户信息</param>
        /// <param name="codes">编码数组</param>
        /// <returns>影响行数</returns>
        [OperationContract(IsOneWay = false)]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
        /// <summary>
        /// 天数续费记录上下补录
        /// </summary>
        [OperationContract(IsOneWay = false, Name = "AddRecordList")]
        string Add(BaseUserInfo userInfo, List<TicketAddDaysRecordEntity> TicketAddDaysRecordEntityLst, List<cardEntity> cardEntityLst, List<tCardResCountEntity> tCardResCountEntityLst, List<tCardResCountHisEntity> tCardResCountHisEntityLst, out string statusCode, out string statusMessage);

        #endregion
        #endregion



    }
}
