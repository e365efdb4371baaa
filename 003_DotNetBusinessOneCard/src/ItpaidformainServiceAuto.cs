using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using DotNet.Utilities;
/// <summary>
/// ItpaidformainServiceAuto 的摘要说明
/// </summary>
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Base contract that ItpaidformainService inherits. WCF only exposes operations declared on
    /// interfaces that carry ServiceContract themselves, so this attribute must stay for the
    /// inherited CRUD calls to reach clients. Operation Names from this interface and the derived
    /// one share a single endpoint, so every Name must stay unique across both. That is why each
    /// overload here ends in a number, such as GetDataTable1 to GetDataTable3 and SetProperty1 to
    /// SetProperty5, and why the derived contract uses distinct names such as SaveNew21 to
    /// SaveNew25. recordCount on GetDataTableByPage and statusCode and statusMessage on Add,
    /// Update, BatchAdd and BatchUpdate come back to the client as out values in the reply.
    /// </summary>
    [ServiceContractAttribute]
    public interface ItpaidformainServiceAuto
    {
        #region GetDataTable 获取数据集。

        /// <summary>
        /// 获取数据集。
        /// fieldName：字段名称；values：字段值
        /// </summary>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取数据集。
        /// parameters：条件参数；selectField：查询列名，默认全部：*，中间以逗号隔开；sort：排序，默认为：ORDER BY AddTime DESC
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取查询结果集。
        /// selectField:查询的列名，以逗号隔开，默认为全部：*；whereSql：条件语句；sort：排序，默认为ORDER BY AddTime DESC
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取查询结果集。
        /// recordCount:总记录数；sort:排序；selectField:查询的列名，以逗号隔开，默认为全部：*；whereSql：条件语句;group:分组
        ///pageIndex:页码，从1起；pageSize:页大小
        /// </summary>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region GetEntity 获取实体对象
        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据Id返回一个实体对象
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        [OperationContract(Name = "GetEntity1")]
        tpaidformainEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据Code返回一个实体对象
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">Code</param>
        [OperationContract(Name = "GetEntityByCode1")]
        tpaidformainEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region GetById 获取指定的Id
        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据code返回Id，如果code = null 时且返回第一个id，否则返回null
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetName 获取指定的digName
        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据code返回digName，如果code = null 时且返回第一个digName，否则返回null
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据Id返回digName
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region Add 添加一条记录。
        /// <summary>
        /// 自动生成代码，请勿修改。说明：添加一个实分类体对象。
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tpaidformainEntity entity, out String statusCode, out String statusMessage);
        #endregion

        #region Update 更新一条记录
        /// <summary>
        /// 自动生成代码，请勿修改。说明：更新一个实体对象，如果修改Id为null则变成添加一条新记录。
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tpaidformainEntity entity, out String statusCode, out String statusMessage);
        #endregion

        #region GetProperty 获取指定字段是
        /// <summary>
        /// 自动生成代码，请勿修改。说明：获取指定Id某个属性值，如果Id = null时则返回第一条记录的值。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">Id</param>
        /// <param name="targetField">目标属性字段。</param>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：获取指定条件的记录属性值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">条件键值对</param>
        /// <param name="targetField">目标属性字段（string类型）</param>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        /// <summary>
        /// 自动生成代码，请勿修改。说明：获取指定条件的记录属性值
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">条件键值对</param>
        /// <param name="targetField">目标属性字段（string类型）</param>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region SetProperty 设置指定字段值
        /// <summary>
        /// 自动生成代码，请勿修改。说明：设置指定Id的属性值，Id不能为null或空。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">ID值</param>
        /// <param name="parameters">参数：字段名称与字段值一一对应的键值对</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// 自动生成代码，请勿修改。说明：设置指定条件的属性值之。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数：字段名称与字段值一一对应的键值对</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：设置指定条件的属性值，Id不能为null或空。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数：字段名称与字段值一一对应的键值对</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);


        /// <summary>
        /// 自动生成代码，请勿修改。说明：设置指定Id的属性值，Id不能为null或空。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name">属性名称</param>
        /// <param name="values">属性值</param>
        /// <param name="parameter">参数：键值对对象</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);


        /// <summary>
        /// 自动生成代码，请勿修改。说明：设置指定Id的属性值，Id不能为null或空。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="name">属性名称</param>
        /// <param name="values">属性值</param>
        /// <param name="parameters">参数：键值对对象</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperties 批量更新某些字段值
        /// <summary>
        /// 自动生成代码，请勿修改。说明：批量设置指定Id的字段值，如果ids=null时：系统将会全部更新这些字段值。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids">ID值</param>
        /// <param name="updateField">修改字段名称</param>
        /// <param name="updateValues">修改字段值</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：批量设置指定Code的字段值，如果codes=null时：系统将会全部更新这些字段值。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes">ID值</param>
        /// <param name="updateField">修改字段名称</param>
        /// <param name="updateValues">修改字段值</param>
        /// <returns>受影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region GetProperties 获取符合指定条件的指定属性值数组
        /// <summary>
        /// 自动生成代码，请勿修改。说明：获取符合指定条件的指定属性值数组
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="fieldName">数据字段</param>
        /// <param name="values">值</param>
        /// <param name="targetField">目标属性字段（string类型）</param>
        /// <returns>符合指定条件的指定属性值数组</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);


        /// <summary>
        /// 自动生成代码，请勿修改。说明：获取符合指定条件的所有记录的指定属性值数组
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="whereParameters">条件键值对</param>
        /// <param name="targetField">目标属性字段（string类型）</param>
        /// <returns>返回指定条件的记录属性值</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region SetDeleted 假删除
        /// <summary>
        /// 自动生成代码，请勿修改。说明：将指定的Id设置为已删除，以后将不会在显示。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="id">指定的Id</param>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据指定条件设置删除状态
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameter">条件格式：System.Collections.Generic.KeyValuePair<string, object></param>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        /// <summary>
        /// 自动生成代码，请勿修改。说明：根据指定条件设置删除状态
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="parameters">条件格式：System.Collections.Generic.KeyValuePair<string, object></param>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 生成代码，请勿修改。说明：将指定的Id设置为已删除，以后将不会在显示。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="code">指定的Id</param>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region 批量更新
        /// <summary>
        /// 自动生成代码，请勿修改。说明：批量添加实体对象。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities">批量对象</param>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tpaidformainEntity[] entities, out String statusCode, out String statusMessage);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：将指定的Id集合批量为修改。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="entities">批量对象</param>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo,tpaidformainEntity[] entities, out String statusCode, out String statusMessage);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：将指定的Id批量设置为删除。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids">指定的Id</param>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 自动生成代码，请勿修改。说明：将指定的Code批量设置为删除。
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="codes">指定的Code</param>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion

    }

}
