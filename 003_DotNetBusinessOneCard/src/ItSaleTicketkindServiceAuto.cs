/*
 * Declares the WCF service contract for tSaleTicketkindEntity records: DataTable queries,
 * single-entity reads and writes, per-field get and set operations, mark-as-deleted operations and
 * batch forms of these. Every operation takes a BaseUserInfo first, so each call carries the
 * caller's login information to the class that implements the contract. Many operations share a C#
 * name, and each overload gets its own OperationContract Name because WCF requires operation names
 * in a contract to be unique. Add, Update, BatchAdd and BatchUpdate return a status through out
 * parameters, the other writes return an int, and reads return DataTable, strings or string
 * arrays.
 */
using System.ServiceModel;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 业务实体tSaleTicketkind的接口实现--服务接口(自动生成,自己修改请在另外一个类实现此接口)。(服务接口定义,修改后需重新编译dll并iis重置才会生效)
    /// 此文件由T4模板自动生成，请不要直接修改
    /// </summary> 
    [ServiceContract]
    public interface ItSaleTicketkindServiceAuto
    {
     
        #region 查询数据

        /// <summary>
        /// 根据sql条件语句获取实体DataTable
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <returns>包含符合条件的实体的DataTable(不要转换成小写，已动态创建不存在列)</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        /// <summary>
        /// Filters by a list of field/value pairs. The compiler fills in the null defaults for
        /// selectField and sort at the call site, and only for callers compiled against this
        /// interface.
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// Every argument after userInfo is optional, so a call with only userInfo compiles. The
        /// Name GetDataTable3 keeps this overload apart from GetDataTable2, whose second parameter
        /// is a list rather than a string.
        /// </summary>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        /// <summary>
        ///  根据条件获取实体DataTable
        /// </summary>
        /// <param name="recordCount">输出符合条件的总记录</param>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="selectField">格式如：字段1，字段2，字段3，所有带加减乘除等计算请带上别名  如："*" 或 "字段1，字段2，字段3","字段1 + 字段2 as 字段3"</param>
        /// <param name="whereSql">如：and 字段1 = 值1</param>
        /// <param name="sort">如：id desc         含扩展表等时格式如：isnull(a.ts,'1900-01-01') desc</param>
        /// <param name="group">分组语句如“id,字段1”</param>
        /// <param name="pageIndex">当前页面索引</param>
        /// <param name="pageSize">每页记录数</param>
        /// <returns>包含符合条件的实体的DataTable,支持N页查询和获取总记录，动态创建不存在的属性列(不要转换成小写)</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize
            , string selectField = null, string whereSql = null, string group = null);

        #endregion

        #region Schema 实体信息

        /// <summary>
        /// Fetches one entity by its string id. The returned tSaleTicketkindEntity travels in the
        /// reply message, so it must be serializable by WCF.
        /// </summary>
        [OperationContract(Name = "GetEntity1")]
        tSaleTicketkindEntity GetEntity(BaseUserInfo userInfo, string id);
        /// <summary>
        /// Performs the same lookup as GetEntity, keyed by code instead of id, and is exposed under
        /// the wire name GetEntityByCode1.
        /// </summary>
        [OperationContract(Name = "GetEntityByCode1")]
        tSaleTicketkindEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// Turns a code into its id as a plain string, which is the key the id-based operations
        /// below take.
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// Returns only the name for a code, a smaller reply than the whole entity from
        /// GetEntityByCode.
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);
        /// <summary>
        /// The parameter is spelled Id here and id elsewhere. WCF uses parameter names as message
        /// element names, so renaming it changes the contract that clients see.
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);
        /// <summary>
        /// The string result is returned together with statusCode and statusMessage. WCF places out
        /// parameters in the reply message next to the return value.
        /// </summary>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tSaleTicketkindEntity entity, out string statusCode, out string statusMessage);
        /// <summary>
        /// Returns an int, like the other write operations here, instead of the string that Add
        /// returns. statusCode and statusMessage still come back as out values.
        /// </summary>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tSaleTicketkindEntity entity, out string statusCode, out string statusMessage);

        #endregion

        #region 单表属性访问

        /// <summary>
        /// 按ID获取某个属性(不要转换成小写，已动态创建不存在列)
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="id">id</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 根据条件获取某个属性(不要转换成小写，已动态创建不存在列)
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// Takes a list of field/value pairs instead of the single pair that GetProperty2 takes.
        /// Values typed as object must be of types the WCF serializer can resolve, or building the
        /// message fails.
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="id">记录标示ID</param>
        /// <param name="parameters">参数如“字段1=值1 and 字段2=值3”</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置某个属性值
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">参数如“字段1=值1 and 字段2=值3”</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        /// <summary>
        /// Extends SetProperty2 from one where pair to a list of them. Both arguments have the same
        /// list type, so only their order tells the filter from the new values.
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量设置属性值(参数只有一对 用in条件)
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="name">条件字段</param>
        /// <param name="values">条件值数组</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// The blank line does not detach this attribute, because C# applies it to the next member.
        /// SetProperty5 is the overload that takes a list of pairs where SetProperty4 takes a
        /// single pair.
        /// </summary>
        [OperationContract(Name = "SetProperty5")]

        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        //批量更新属性
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        //按编码批量更新属性
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取some的targetField属性
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="fieldName">条件字段</param>
        /// <param name="values">条件值数组</param>
        /// <param name="targetField">目标属性字段</param>
        /// <returns></returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// Returns the targetField value of each match as a string array. The filter here is a list
        /// of field/value pairs, whereas GetProperties1 takes one field and an array of values.
        /// </summary>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        #endregion

        #region 删除数据

        /// <summary>
        /// 设置某记录为已删除状态
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="id">记录标识Id</param>
        /// <returns></returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// Marks records as deleted using one field/value pair as the filter instead of an id.
        /// </summary>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// The Name SetDeleted3 separates this list-based filter from SetDeleted2, which takes a
        /// single KeyValuePair under the same C# name.
        /// </summary>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// Does what SetDeleted1 does, keyed by code instead of id, under its own C# name and the
        /// wire name SetDeletedByCode1.
        /// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        #endregion

        #region 操作数据相关
        /// <summary>
        /// 批量数据集
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="entities">数据集</param>
        /// <returns>id数组</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tSaleTicketkindEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量数据集
        /// </summary>
        /// <param name="userInfo">登录用户信息(具体定义参考BaseUserInfo类)</param>
        /// <param name="entities">数据集</param>
        /// <returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tSaleTicketkindEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// Batch form of SetDeletedByCode. It takes an array of codes and returns an int, matching
        /// BatchSetDelete, which takes ids.
        /// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);

        #endregion
    }
}
