using System.Data;
using System.Collections.Generic;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// ticketkindShop
	/// 批次设置表
	/// </summary>
    [ServiceContract(SessionMode = SessionMode.NotAllowed)]
    public interface IticketkindShopService : IticketkindShopServiceAuto
    {
        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        DataTable GetDataTable(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string selectField = null, string sort = null);
        #endregion

        #region   GetDataTableByPage  取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总行数</param>
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region  GetEntity 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        ticketkindShopEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region  GetEntityByCode 根据编号取实体信息
        /// <summary>
        /// 根据编号取实体信息
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体信息</returns>
        ticketkindShopEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetIdByCode 根据 代码 取得主键
        /// <summary>
        /// 根据 代码 取得主键
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">代码</param>
        /// <returns>主键</returns>
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameByCode  根据编号取得名称
        /// <summary>
        /// 根据编号取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region  GetNameById 根据代码取得名称
        /// <summary>
        /// 根据代码取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region GetProperty 取得 指定 字段 某个 属性
        /// <summary>
        /// 取得 指定 字段 某个 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">记录的 id</param>
        /// <param name="targetField">要取的 列</param>
        /// <returns>列属性</returns>
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region  GetProperty 取得 指定 字段 某个 属性
        /// <summary>
        /// 取得 指定 字段 某个 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">要取的 列</param>
        /// <returns>列属性</returns>
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);
        #endregion

        #region  GetProperty 取得 指定 字段 某个 属性
        /// <summary>
        /// 取得 指定 字段 某个 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <param name="targetField">要取的 列</param>
        /// <returns>列属性</returns>
        string GetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters, string targetField);
        #endregion

        #region  SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">记录的 id</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty 设置 列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter
            , List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty 设置 列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters
            , List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty 设置 列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询参数的 列</param>
        /// <param name="values">查询参数的 值</param>
        /// <param name="parameter">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询参数的列</param>
        /// <param name="values">查询参数的值</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, string name, object[] values
            , List<KeyValuePair<string, object>> parameters);
        #endregion

        #region  SetBatchProperties  批量设置列值
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新的属性名</param>
        /// <param name="updateValues">更新的属性目标值</param>
        /// <returns>影响的行数</returns>
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region  SetBatchPropertiesByCode 批量设置列值，使用 Code 进行对应
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">源键值，使用Code进行对应</param>
        /// <param name="updateField">更新的属性名</param>
        /// <param name="updateValues">更新的属性目标值</param>
        /// <returns>影响的行数</returns>
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region GetProperties 批量取属性
        /// <summary>
        /// 取多 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">多属性</param>
        /// <returns>多属性</returns>
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion

        #region  GetProperties 批量取属性
        /// <summary>
        /// 取多 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>多属性</returns>
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region  Add 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键</returns>
        string Add(BaseUserInfo userInfo, ticketkindShopEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region  Update 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        int Update(BaseUserInfo userInfo, ticketkindShopEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响的行数</returns>
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的行数</returns>
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region  SetDeletedByCode 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region  BatchAdd  批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">批量的实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键</returns>
        string BatchAdd(BaseUserInfo userInfo, ticketkindShopEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region  BatchUpdate 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">批量的实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        int BatchUpdate(BaseUserInfo userInfo, ticketkindShopEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region  BatchSetDelete  批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">批量的Id</param>
        /// <returns>影响的行数</returns>
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region  BatchSetDeleteByCodes  批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">批量的编码</param>
        /// <returns>影响的行数</returns>
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }

    // The interface below repeats IticketkindShopServiceAuto.cs, which is the copy built (it carries the
    // operation names); this copy stays written but is not compiled.
#if IticketkindShopServiceAuto_REPEATED
    #region 自动接口
    /// <summary>
	/// ticketkindShop
	/// 批次设置表
	/// </summary>
    public interface IticketkindShopServiceAuto
    {
        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        DataTable GetDataTable(BaseUserInfo userInfo, string selectField = null, string whereSql = null, string sort = null);
        #endregion

        #region   GetDataTableByPage  取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="recordCount">总行数</param>
        DataTable GetDataTableByPage(BaseUserInfo userInfo, out int recordCount, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null);
        #endregion

        #region  GetDataTable 取数据表
        /// <summary>
        /// 取数据表
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        DataTable GetDataTable(BaseUserInfo userInfo, string fieldName, string[] values);
        #endregion

        #region  GetEntity 取实体
        /// <summary>
        /// 取实体
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">主键值</param>
        ticketkindShopEntity GetEntity(BaseUserInfo userInfo, string id);
        #endregion

        #region  GetEntityByCode 根据编号取实体信息
        /// <summary>
        /// 根据编号取实体信息
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>实体信息</returns>
        ticketkindShopEntity GetEntityByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetIdByCode 根据 代码 取得主键
        /// <summary>
        /// 根据 代码 取得主键
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">代码</param>
        /// <returns>主键</returns>
        string GetIdByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region GetNameByCode  根据编号取得名称
        /// <summary>
        /// 根据编号取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>名称</returns>
        string GetNameByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region  GetNameById 根据代码取得名称
        /// <summary>
        /// 根据代码取得名称
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="Id">Id</param>
        /// <returns>名称</returns>
        string GetNameById(BaseUserInfo userInfo, string Id);
        #endregion

        #region GetProperty 取得 指定 字段 某个 属性
        /// <summary>
        /// 取得 指定 字段 某个 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">记录的 id</param>
        /// <param name="targetField">要取的 列</param>
        /// <returns>列属性</returns>
        string GetProperty(BaseUserInfo userInfo, string id, string targetField);
        #endregion

        #region  GetProperty 取得 指定 字段 某个 属性
        /// <summary>
        /// 取得 指定 字段 某个 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <param name="targetField">要取的 列</param>
        /// <returns>列属性</returns>
        string GetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> parameter, string targetField);
        #endregion

        #region  SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">记录的 id</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, string id, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty 设置 列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameter">条件</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, KeyValuePair<string, object> whereParameter
            , List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty 设置 列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters
            , List<KeyValuePair<string, object>> parameters);
        #endregion

        #region SetProperty 设置 列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询参数的 列</param>
        /// <param name="values">查询参数的 值</param>
        /// <param name="parameter">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, string name, object[] values, KeyValuePair<string, object> parameter);
        #endregion

        #region SetProperty 设置列值
        /// <summary>
        /// 设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="name">查询参数的列</param>
        /// <param name="values">查询参数的值</param>
        /// <param name="parameters">要更新的列</param>
        /// <returns>影响的行数</returns>
        int SetProperty(BaseUserInfo userInfo, string name, object[] values
            , List<KeyValuePair<string, object>> parameters);
        #endregion

        #region  SetBatchProperties  批量设置列值
        /// <summary>
        /// 批量设置列值
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">源键值</param>
        /// <param name="updateField">更新的属性名</param>
        /// <param name="updateValues">更新的属性目标值</param>
        /// <returns>影响的行数</returns>
        int SetBatchProperties(BaseUserInfo userInfo, string[] ids, string updateField, string[] updateValues);
        #endregion

        #region  SetBatchPropertiesByCode 批量设置列值，使用 Code 进行对应
        /// <summary>
        /// 批量设置列值，使用
        /// Code 进行对应
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">源键值，使用Code进行对应</param>
        /// <param name="updateField">更新的属性名</param>
        /// <param name="updateValues">更新的属性目标值</param>
        /// <returns>影响的行数</returns>
        int SetBatchPropertiesByCode(BaseUserInfo userInfo, string[] codes, string updateField, string[] updateValues);
        #endregion

        #region GetProperties 批量取属性
        /// <summary>
        /// 取多 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="fieldName">列名</param>
        /// <param name="values">值</param>
        /// <param name="targetField">多属性</param>
        /// <returns>多属性</returns>
        string[] GetProperties(BaseUserInfo userInfo, string fieldName, string[] values, string targetField);
        #endregion

        #region  GetProperties 批量取属性
        /// <summary>
        /// 取多 属性
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="whereParameters">条件</param>
        /// <param name="targetField">目标属性</param>
        /// <returns>多属性</returns>
        string[] GetProperties(BaseUserInfo userInfo, List<KeyValuePair<string, object>> whereParameters, string targetField);
        #endregion

        #region  Add 新增
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键</returns>
        string Add(BaseUserInfo userInfo, ticketkindShopEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region  Update 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entity">实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        int Update(BaseUserInfo userInfo, ticketkindShopEntity entity, out string statusCode, out string statusMessage);
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="id">Id</param>
        /// <returns>影响的行数</returns>
        int SetDeleted(BaseUserInfo userInfo, string id);
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameter">条件</param>
        /// <returns>影响的行数</returns>
        int SetDeleted(BaseUserInfo userInfo, KeyValuePair<string, object> parameter);
        #endregion

        #region  SetDeleted 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="parameters">条件</param>
        /// <returns>影响的行数</returns>
        int SetDeleted(BaseUserInfo userInfo, List<KeyValuePair<string, object>> parameters);
        #endregion

        #region  SetDeletedByCode 置删除状态
        /// <summary>
        /// 置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="code">编号</param>
        /// <returns>影响的行数</returns>
        int SetDeletedByCode(BaseUserInfo userInfo, string code);
        #endregion

        #region  BatchAdd  批量新增
        /// <summary>
        /// 批量新增
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">批量的实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>主键</returns>
        string BatchAdd(BaseUserInfo userInfo, ticketkindShopEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region  BatchUpdate 批量更新
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="entities">批量的实体信息</param>
        /// <param name="statusCode">操作状态码</param>
        /// <param name="statusMessage">操作状态信息</param>
        /// <returns>影响的行数</returns>
        int BatchUpdate(BaseUserInfo userInfo, ticketkindShopEntity[] entities, out string statusCode, out string statusMessage);
        #endregion

        #region  BatchSetDelete  批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="ids">批量的Id</param>
        /// <returns>影响的行数</returns>
        int BatchSetDelete(BaseUserInfo userInfo, string[] ids);
        #endregion

        #region  BatchSetDeleteByCodes  批量置删除状态
        /// <summary>
        /// 批量置删除状态
        /// </summary>
        /// <param name="userInfo">用户</param>
        /// <param name="codes">批量的编码</param>
        /// <returns>影响的行数</returns>
        int BatchSetDeleteByCodes(BaseUserInfo userInfo, string[] codes);
        #endregion
    }
    #endregion
#endif
}
