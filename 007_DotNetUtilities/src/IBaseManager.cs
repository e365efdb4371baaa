/*
 * Declares generic per-table operations: reading a table or one field, setting fields by id from
 * name-value pairs, marking a row deleted, and deleting by one field-value pair.
 */
using System.Collections.Generic;
using System.Data;

namespace DotNet.Utilities
{
    /// <summary>
    /// 管理类接口:对当前表的通用读写
    /// </summary>
    public interface IBaseManager
    {
        DataTable GetDataTable(string selectField = null, string whereSql = null, string order = null);
        string GetProperty(string id, string targetField);
        int SetProperty(object id, List<KeyValuePair<string, object>> parameters);
        int SetDeleted(object id, bool changeEnabled = false);
        int Delete(KeyValuePair<string, object> parameter);
    }
}
