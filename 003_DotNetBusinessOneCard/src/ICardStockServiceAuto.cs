using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡Value值库存
    /// </summary>
    [ServiceContract]
    public interface ICardStockServiceAuto
    {
        /// <summary>
        /// 获取数据表 
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTable1")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        
        /// <summary>
        /// 根据给定查询过滤条件获取数据表
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTable2")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 根据查询Sql获取数据表
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTable3")]
        System.Data.DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        
        /// <summary>
        /// 根据Sql查询语句获取数据表
        ///selectField:查询列
        ///whereSql：查询条件
        ///sort:排序
        ///pageIndex:页号 （输入参数）
        ///pageSize:每页记录数 （输入参数）
        ///recordCount:  录数 （输出参数）
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        System.Data.DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 根据主键获取实体
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetEntity1")]
        CardStockEntity GetEntity(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 通过代码获取实体
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetEntityByCode1")]
        CardStockEntity GetEntityByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据代码获取主键
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据代码获取名称
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 根据GetNameById获取名称
        /// </summary>
        /// <returns></returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);

        /// <summary>
        /// 增加
        /// </summary>
        /// <returns>返回主键</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, CardStockEntity entity, out string statusCode, out string statusMessage);
        
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>返回影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, CardStockEntity entity, out string statusCode, out string statusMessage);
        
        /// <summary>
        /// 根据条件获取属性值
        /// targetField 返回栏位
        /// id
        /// TargetField | id
        /// </summary>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        
        /// <summary>
        /// 根据条件获取特定属性值
        /// targetField 返回栏位
        /// key 主键栏位
        /// value 主键值
        /// TargetField | Key=Value
        /// </summary>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameters, string targetField);
        
        /// <summary>
        /// 根据条件获取特定属性值
        /// targetField 返回栏位
        /// List<KeyValuePair<string,object>> parameters 条件
        /// </summary>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 根据条件设置属性值
        /// id 主键值
        /// parameters 参数设置
        /// </summary>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        
        /// <summary>
        /// 根据条件设置属性值
        /// whereParameter KeyValuePair<string,object>
        /// parameters 参数设置
        /// </summary>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);
        
        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">参数设置</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);
        
        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="name">条件栏位</param>
        /// <param name="values">条件值</param>
        /// <param name="parameter">参数设置</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        
        /// <summary>
        /// 根据条件设置属性值
        /// </summary>
        /// <param name="name">条件栏位</param>
        /// <param name="values">条件值</param>
        /// <param name="parameters">参数设置</param>
        /// <returns></returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据主键列表SetProperties
        /// 返回影响行数
        /// </summary>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);

        /// <summary>
        /// 根据代码列表SetProperties
        /// 返回影响行数
        /// </summary>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        
        /// <summary>
        /// 获取特定属性列表
        /// targetField 返回栏位
        /// fieldName 主键栏位
        /// values 主键值
        /// </summary>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取特定属性列表
        /// targetField 返回栏位
        /// where条件属性
        /// </summary>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        
        /// <summary>
        /// 根据主键设置属性:将该记录的Deleted属性设置为1
        /// </summary>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);

        /// <summary>
        /// 根据条件设置属性:将该记录的Deleted属性设置为1
        /// </summary>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 根据条件设置属性:将该记录的Deleted属性设置为1
        /// </summary>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 根据代码设置属性:将该记录的Deleted属性设置为1
        /// </summary>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);

        /// <summary>
        /// 单表实体批量增加方法，不支持多表增加
        /// </summary>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, CardStockEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 单表实体批量更新方法，不支持多表更新
        /// </summary>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, CardStockEntity[] entities, out string statusCode, out string statusMessage);
        
        /// <summary>
        /// 根据主键批量修改Deleted属性:将该记录的Deleted属性设置为1
        /// </summary>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);

        /// <summary>
        /// 根据代码批量修改Deleted属性:将该记录的Deleted属性设置为1
        /// </summary>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
