using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Web;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// GuiGeGroup服务接口
    /// </summary>
    [ServiceContract]
    public interface IGuiGeGroupServiceAuto
    {
        
        /// <summary>
        /// 获取GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// fieldName">字段名</param>
        /// values">值</param>
        /// returns>数据实体表</returns>
        [OperationContract(Name = "GetDataTable1")]
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);

        /// <summary>
        /// 获取GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// parameters">参数</param>
        /// selectField">查询列</param>
        /// sort">排序</param>
        /// returns>数据实体表</returns>
        [OperationContract(Name = "GetDataTable2")]
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);

        /// <summary>
        /// 获取GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// selectField">查询列</param>
        /// whereSql">条件</param>
        /// sort">排序</param>
        /// returns>数据实体表</returns>
        [OperationContract(Name = "GetDataTable3")]
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);

        /// <summary>
        /// 获取GuiGeGroupByPage
        /// </summary>
        /// userInfo">用户</param>
        /// sort">排序</param>
        /// pageIndex">当前页</param>
        /// pageSize">页大小</param>
        /// selectField">查询列</param>
        /// whereSql">条件</param>
        /// returns>数据实体表</returns>
        [OperationContract(Name = "GetDataTableByPage1")]
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);

        /// <summary>
        /// 获取GuiGeGroup的单一实体
        /// </summary>
        /// userInfo">用户</param>
        /// Id">主键</param>
        /// returns>数据实体表</returns>
        [OperationContract(Name = "GetEntity1")]
        GuiGeGroupEntity GetEntity(BaseUserInfo userInfo, string id);


        /// <summary>
        /// 获取GuiGeGroup的单一实体
        /// </summary>
        /// userInfo">用户</param>
        /// code">编号</param>
        /// returns>数据实体表</returns>
        [OperationContract(Name = "GetEntityByCode1")]
        GuiGeGroupEntity GetEntityByCode(BaseUserInfo userInfo, string code);


        /// <summary>
        /// 根据编号获取Id
        /// </summary>
        /// code">编号</param>
        /// returns>Id</returns>
        [OperationContract(Name = "GetIdByCode1")]
        string GetIdByCode(BaseUserInfo userInfo, string code);


        /// <summary>
        /// 根据编号获取名称
        /// </summary>
        /// code">编号</param>
        /// returns>单号</returns>
        [OperationContract(Name = "GetNameByCode1")]
        string GetNameByCode(BaseUserInfo userInfo, string code);


        /// <summary>
        /// 根据Id获取名称
        /// </summary>
        /// Id">Id</param>
        /// returns>名称</returns>
        [OperationContract(Name = "GetNameById1")]
        string GetNameById(BaseUserInfo userInfo, string Id);



        /// <summary>
        /// 添加GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// entity">实体</param>
        /// statusCode">返回状态编号</param>
        /// statusMessage">返回状态描述</param>
        /// returns>新增记录的Id</returns>
        [OperationContract(Name = "Add1")]
        string Add(BaseUserInfo userInfo, GuiGeGroupEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 修改GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// entity">实体</param>
        /// statusCode">返回状态编号</param>
        /// statusMessage">返回状态描述</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "Update1")]
        int Update(BaseUserInfo userInfo, GuiGeGroupEntity entity, out string statusCode, out string statusMessage);

        /// <summary>
        /// 获取GuiGeGroup表的对应列的值
        /// </summary>
        /// userInfo">用户</param>
        /// id">主键</param>
        /// targetField">目标字段</param>
        /// returns>对应字段属性</returns>
        [OperationContract(Name = "GetProperty1")]
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);


        /// <summary>
        /// 获取GuiGeGroup表的对应列的值
        /// </summary>
        /// userInfo">用户</param>
        /// parameters">查询参数</param>
        /// targetField">目标字段</param>
        /// returns>对应字段属性</returns>
        [OperationContract(Name = "GetProperty2")]
        string GetProperty(BaseUserInfo userInfo,
            KeyValuePair<string, object> parameters, string targetField);

        /// <summary>
        /// 获取GuiGeGroup表的对应列的值
        /// </summary>
        /// userInfo">用户</param>
        /// parameters">查询参数</param>
        /// targetField">目标字段</param>
        /// returns>对应字段属性</returns>
        [OperationContract(Name = "GetProperty3")]
        string GetProperty(BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> parameters, string targetField);

        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// id">主键</param>
        /// parameters">更新参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperty1")]
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);


        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// whereParameter">查询参数</param>
        /// parameters">更新参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperty2")]
        int SetProperty(BaseUserInfo userInfo,
            KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// whereParameters">查询参数</param>
        /// parameters">更新参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperty3")]
        int SetProperty(BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// name">查询列</param>
        /// values">查询值</param>
        /// parameters">更新参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperty4")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values,
            KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// name">查询列</param>
        /// values">查询值</param>
        /// parameters">更新参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperty5")]
        int SetProperty(BaseUserInfo userInfo, string name, object[] values,
            List<KeyValuePair<string, object>> parameters);



        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// ids">主键</param>
        /// updateField">更新列</param>
        /// updateValues">更新值</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperties1")]
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);


        /// <summary>
        /// 设置GuiGeGroup表更新列的值
        /// </summary>
        /// userInfo">用户</param>
        /// codes">主键</param>
        /// updateField">更新列</param>
        /// updateValues">更新值</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetProperties2")]
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);

        /// <summary>
        /// 获取GuiGeGroup表的对应列的值
        /// </summary>
        /// userInfo">用户</param>
        /// fieldName">查询列</param>
        /// values">查询值</param>
        /// targetField">目标字段</param>
        /// returns>对应字段属性</returns>
        [OperationContract(Name = "GetProperties1")]
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);

        /// <summary>
        /// 获取GuiGeGroup表的对应列的值
        /// </summary>
        /// userInfo">用户</param>
        /// whereParameters">查询参数</param>
        /// targetField">目标字段</param>
        /// returns>对应字段属性</returns>
        [OperationContract(Name = "GetProperties2")]
        string[] GetProperties(BaseUserInfo userInfo,
            List<KeyValuePair<string, object>> whereParameters, string targetField);



        /// <summary>
        /// 设置GuiGeGroup的状态
        /// </summary>
        /// userInfo">用户</param>
        /// id">主键</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted1")]
        int SetDeleted(BaseUserInfo userInfo, string id);


        /// <summary>
        /// 设置GuiGeGroup的状态
        /// </summary>
        /// userInfo">用户</param>
        /// parameter">参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted2")]
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);

        /// <summary>
        /// 设置GuiGeGroup的状态
        /// </summary>
        /// userInfo">用户</param>
        /// parameters">参数</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetDeleted3")]
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);

        /// <summary>
        /// 按编号删除
        /// </summary>
        /// userInfo">用户</param>
        /// code">编号</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "SetDeletedByCode1")]
        int SetDeletedByCode(BaseUserInfo userInfo, string code);


        /// <summary>
        /// 批量新增GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// entities">实体</param>
        /// statusCode">返回状态编号</param>
        /// statusMessage">返回状态描述</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "BatchAdd1")]
        string BatchAdd(BaseUserInfo userInfo, GuiGeGroupEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量修改GuiGeGroup
        /// </summary>
        /// userInfo">用户</param>
        /// entities">实体</param>
        /// statusCode">返回状态编号</param>
        /// statusMessage">返回状态描述</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "BatchUpdate1")]
        int BatchUpdate(BaseUserInfo userInfo, GuiGeGroupEntity[] entities, out string statusCode, out string statusMessage);

        /// <summary>
        /// 批量删除
        /// </summary>
        /// userInfo">用户</param>
        /// ids">主键集合</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDelete1")]
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);


        /// <summary>
        /// 批量按编号删除
        /// </summary>
        /// userInfo">用户</param>
        /// codes">编号集合</param>
        /// returns>影响行数</returns>
        [OperationContract(Name = "BatchSetDeleteByCodes1")]
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
    }
}
