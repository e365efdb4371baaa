using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 接口类
    /// </summary>
    [ServiceContract]
    public interface ItMoneyAccountServiceAuto
    {
        /// <summary>
        /// 获取所有数据(根据Name获取相关记录,如Name=xx)
        /// </summary>
        /// <param name="fieldName">指定字段的名称</param>
        /// <param name="values">指定字段的值</param>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取所有数据(传入SQL参数)
        /// </summary>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string,object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <param name="selectField">查询哪些列？如:"id,name,value"，当查询全部列时为null或""</param>
        /// <param name="whereSql">查询条件，如"name='abc' or value=1"，当没有查询条件时为null或""</param>
        /// <param name="sort">排序，等同于SQL语句的“ORDER BY”,如"name desc,code"，当不需要排序时为null或""</param>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        
        /// <summary>
        /// 获取当前页集合
        /// </summary>
        /// <param name="recordCount">总记录数</param>
        /// <param name="sort">排序，等同于SQL语句的“ORDER BY”,如"name desc,code"，当不需要排序时为null或""</param>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">每页记录</param>
        /// <param name="selectField">查询哪些列？如:"id,name,value"，当查询全部列时为null或""</param>
        /// <param name="whereSql">查询条件，如"name='abc' or value=1"，当没有查询条件时为null或""</param>
        /// <param name="group">分组字段条件，?  当没有分组时为null或""</param>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null,string group=null);

        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="id">记录编号</param>
        [OperationContract(Name = "GetEntity1")]
        tMoneyAccountEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 通过字段查找一个实体类
        /// </summary>
        /// <param name="code">记录编号</param>
        [OperationContract(Name = "GetEntityByCode1")]
        tMoneyAccountEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据编码获取记录编号
        /// </summary>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据编码获取名称
        /// </summary>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 添加新记录到数据库中,前提是Entity实体类已经包含了相应需要插入到数据库中的记录值
        /// </summary>
        /// <param name="userInfo">当前操作者的登录信息，用于扩充日志信息</param>
        /// <param name="entity">Entity实体类</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, tMoneyAccountEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 根据编号修改数据库对应记录,前提是Entity实体类已经包含了相应需要修改的记录值
        /// </summary>
        /// <param name="userInfo">当前操作者的登录信息，用于扩充日志信息</param>
        /// <param name="entity">Entity实体类(条件是需要主键必须有相应的值)</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, tMoneyAccountEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 通过where语句來查找指定量的值
        /// </summary>
        /// <param name="id">记录编号(默认select Id,然后根据FieldName=Value查询)</param>
        /// <param name="targetField">目标列</param>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);

        /// <summary>
        /// 通过where语句來查找指定量的值
        /// </summary>
        /// <param name="targetField">需要返回值的列名(如果为null或""，则返回整条记录)</param>
        /// <param name="parameters">where参数，为null时，不产生where语句</param>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 通过where语句查找指定量的值
        /// </summary>
        /// <param name="targetField">需要返回值的列名(如果为null或""，则返回整条记录)</param>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置一条记录中的指定字段的值
        /// </summary>
        /// <param name="id">记录编号(默认Where Id=Value)</param>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置一条记录中的指定字段的值
        /// </summary>
        /// <param name="whereParameter">where条件语句</param>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置一条记录中的指定字段的值
        /// </summary>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置一条记录中的指定字段的值
        /// </summary>
        /// <param name="name">where语句的字段名,如：FieldName=? or FieldName=? （?代表第1个和第2个：///注意: //values数组中的第1个值是string，第2个是int，也就是说输入的值顺序要和字段名的顺序一致</param>
        /// <param name="values">where语句的参数值,如 ["String",5]（?代表第1个和第2个values[0]代表第1个，values[1]代表第2个）</param>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置一条记录中的指定字段的值
        /// </summary>
        /// <param name="name">where语句的字段名,如：FieldName=? or FieldName=? （?代表第1个和第2个：///注意: //values数组中的第1个值是string，第2个是int，也就是说输入的值顺序要和字段名的顺序一致</param>
        /// <param name="values">where语句的参数值,如 ["String",5]（?代表第1个和第2个values[0]代表第1个，values[1]代表第2个）</param>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 批量修改记录(如myFsn.SetProperties(new string[]{"4C6735A5-2576-4C40-9E5F-827C21DE2843","445E6821-652A-49D7-A3B1-ED81930E77BF"},new string[]{"FieldName1","FieldName2"},new string[]{"new1","new2"});
        /// </summary>
        /// <param name="ids">记录编号</param>
        /// <param name="updateField">字段名</param>
        /// <param name="updateValues">修改值列表</param>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
         
        /// <summary>
        /// 批量修改记录(如myFsn.SetPropertiesByCode(new string[]{"Code1","Code2"},new string[]{"FieldName1","FieldName2"},new string[]{"new1","new2"});
        /// </summary>
        /// <param name="codes">编码</param>
        /// <param name="updateField">字段名</param>
        /// <param name="updateValues">修改值列表</param>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 通过where语句來查找指定量的值
        /// </summary>
        /// <param name="fieldName">where后面的查询列名(只能是string类型)</param>
        /// <param name="values">参数(与fieldName匹配,如array["WM_CONCAT","is not null"],一个fieldName可对应多个值，如in ('WM_CONCAT','is not null'))</param>
        /// <param name="targetField">目标列</param>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 通过where语句來查找指定量的值
        /// </summary>
        /// <param name="whereParameters">where参数</param>
        /// <param name="targetField">目标列</param>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);

        /// <summary>
        /// 设置记录为已删除(即IsDeleted=1,不对数据表产生更改操作)
        /// </summary>
        /// <param name="id">编号</param>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 设置记录为已删除(即IsDeleted=1,不对数据表产生更改操作)
        /// </summary>
        /// <param name="parameter">Where参数</param>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置记录为已删除(即IsDeleted=1,不对数据表产生更改操作)
        /// </summary>
        /// <param name="parameters">Where参数</param>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置记录为已删除(即IsDeleted=1,不对数据表产生更改操作)
        /// </summary>
        /// <param name="code">编码</param>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 批量添加(注意：即使某条记录已存在，也添加)
        /// </summary>
        /// <param name="userInfo">当前操作者的登录信息，用于扩充日志信息</param>
        /// <param name="entities">实体类集合</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        /// <returns></returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, tMoneyAccountEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改(注意：即使某条记录不存在，也增加)
        /// </summary>
        /// <param name="userInfo">当前操作者的登录信息，用于扩充日志信息</param>
        /// <param name="entities">Entity实体类(条件是需要主键必须有相应的值)</param>
        /// <param name="statusCode">状态码</param>
        /// <param name="statusMessage">状态信息</param>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, tMoneyAccountEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量设置记录为已删除(即IsDeleted=1,不对数据表产生更改操作)
        /// </summary>
        /// <param name="ids">批量编号主键(逗号分隔)</param>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 批量SetDelete(注意：对于批量没有的数据相应地添加)
        /// </summary>
        /// <param name="codes">批量编码(逗号分隔)</param>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
