/*
 * Generic read and write over one table, named by CurrentTableName, through the DbHelper
 * connection, which must be set before any call. Conditions arrive as column/value pairs. Single
 * pairs, arrays and id overloads are wrapped into lists and funnel into GetWhereString, which
 * turns them into a parameterized WHERE clause while filling a shared parameter list. Reads end in
 * DbHelper.Fill or ExecuteScalar and writes in ExecuteNonQuery, and rows become entities through a
 * DataRow constructor. Soft deletion sets DeletionStateCode, and optionally Enabled, instead of
 * removing rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business
{
    /// <summary>
    /// 管理类基类:对当前表(CurrentTableName)的通用读写,每个 *Manager 继承它
    /// </summary>
    public class BaseManager : IBaseManager
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        public IDbHelper DbHelper { get; set; }

        /// <summary>
        /// 当前操作员
        /// </summary>
        public BaseUserInfo UserInfo { get; set; }

        /// <summary>
        /// 当前表名
        /// </summary>
        public string CurrentTableName { get; set; }

        /// <summary>
        /// 主键字段
        /// </summary>
        public string PrimaryKey { get; set; } = "Id";

        /// <summary>
        /// 主键是否自增(缺省自增:插入后取回新主键;主键由调用方给出的管理类自行置为 false)
        /// </summary>
        public bool Identity { get; set; } = true;

        /// <summary>
        /// 插入后是否返回新主键
        /// </summary>
        public bool ReturnId { get; set; } = true;

        /// <summary>
        /// 选项数据
        /// </summary>
        protected DataTable dtOptionInfo;

        /// <summary>
        /// 删除标记字段
        /// </summary>
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 有效标记字段
        /// </summary>
        public static string FieldEnabled = "Enabled";

        #region 条件
        /// <summary>
        /// 由条件参数生成 WHERE 子句(字段 = 参数,null 为 IS NULL,数组为 IN),参数加入 dbParameters
        /// </summary>
        protected string GetWhereString(List<KeyValuePair<string, object>> parameters, List<IDbDataParameter> dbParameters)
        {
            // Each pair adds one condition and the conditions are ANDed. A null or empty list
            // yields an empty string, so the statement runs over the whole table.
            List<string> conditions = new List<string>();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    string field = this.DbHelper.GetIdentifier(parameter.Key);
                    // Null and DBNull map to IS NULL because a parameter compared with = never
                    // matches a NULL column.
                    if (parameter.Value == null || parameter.Value == DBNull.Value)
                    {
                        conditions.Add(field + " IS NULL");
                    }
                    else if (parameter.Value is Array)
                    {
                        // Any array becomes an IN list with one parameter per element. For values
                        // {3, 5} with no earlier parameters this gives the column IN (P0, P1) in
                        // the provider's parameter syntax.
                        List<string> names = new List<string>();
                        foreach (object value in (IEnumerable)parameter.Value)
                        {
                            names.Add(this.AddParameter(dbParameters, value));
                        }
                        // An empty array gives 1 = 0, which matches no rows, since an empty IN ()
                        // list is not valid SQL.
                        conditions.Add(names.Count == 0 ? "1 = 0" : field + " IN (" + string.Join(", ", names) + ")");
                    }
                    else
                    {
                        conditions.Add(field + " = " + this.AddParameter(dbParameters, parameter.Value));
                    }
                }
            }
            // The leading space lets callers append the result directly after the table name.
            return conditions.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", conditions);
        }

        private string AddParameter(List<IDbDataParameter> dbParameters, object value)
        {
            // Names run P0, P1, ... from the list's current count, so parameters added by earlier
            // clauses of the same statement keep unique names. GetParameter gives the form of the
            // name that is embedded in the SQL text.
            string name = "P" + dbParameters.Count;
            dbParameters.Add(this.DbHelper.MakeParameter(name, value));
            return this.DbHelper.GetParameter(name);
        }

        /// <summary>
        /// Wraps a single condition so every overload can reuse the list-based versions.
        /// </summary>
        private static List<KeyValuePair<string, object>> ToList(KeyValuePair<string, object> parameter)
        {
            return new List<KeyValuePair<string, object>> { parameter };
        }
        #endregion

        #region 读取
        /// <summary>
        /// 按条件取数据表
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="topLimit">最多取几条,0 为不限</param>
        /// <param name="order">排序</param>
        public DataTable GetDataTable(List<KeyValuePair<string, object>> parameters, int topLimit = 0, string order = null)
        {
            return this.GetDataTable(null, parameters, order, topLimit);
        }

        /// <summary>
        /// The public overloads differ only in how conditions are supplied; all of them build a
        /// list and reach the private four-argument version.
        /// </summary>
        public DataTable GetDataTable(KeyValuePair<string, object> parameter, int topLimit = 0, string order = null)
        {
            return this.GetDataTable(null, ToList(parameter), order, topLimit);
        }

        public DataTable GetDataTable(KeyValuePair<string, object>[] parameters, int topLimit = 0, string order = null)
        {
            return this.GetDataTable(null, new List<KeyValuePair<string, object>>(parameters), order, topLimit);
        }

        public DataTable GetDataTable(string selectField, List<KeyValuePair<string, object>> parameters, string order)
        {
            return this.GetDataTable(selectField, parameters, order, 0);
        }

        private DataTable GetDataTable(string selectField, List<KeyValuePair<string, object>> parameters, string order, int topLimit)
        {
            List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
            string columns = string.IsNullOrEmpty(selectField) ? "*" : selectField;
            // Row limits differ by dialect: SQL Server takes TOP n before the column list, and
            // other databases get LIMIT n after ORDER BY. For topLimit 10 on SQL Server this gives
            // SELECT TOP 10 * FROM ...; elsewhere it gives ... ORDER BY x LIMIT 10. Zero or a
            // negative value means no limit.
            if (topLimit > 0 && this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
            {
                columns = "TOP " + topLimit + " " + columns;
            }
            // order is appended verbatim, not parameterized, so it must be a valid ORDER BY list.
            string sql = "SELECT " + columns + " FROM " + this.DbHelper.GetIdentifier(this.CurrentTableName)
                + this.GetWhereString(parameters, dbParameters)
                + (string.IsNullOrEmpty(order) ? string.Empty : " ORDER BY " + order);
            if (topLimit > 0 && this.DbHelper.CurrentDbType != CurrentDbType.SqlServer)
            {
                sql += " LIMIT " + topLimit;
            }
            return this.DbHelper.Fill(sql, dbParameters.ToArray());
        }

        #region 实体列表
        /// <summary>
        /// 数据表的每一行构造一个实体(实体须有以 DataRow 为参数的构造器)
        /// </summary>
        public List<T> GetList<T>(DataTable dataTable)
        {
            // T must have a public constructor taking a DataRow, as BaseUserEntity does, or
            // Activator.CreateInstance throws. An empty table gives an empty list.
            List<T> list = new List<T>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add((T)Activator.CreateInstance(typeof(T), dataRow));
            }
            return list;
        }

        /// <summary>
        /// name and values become an IN condition through GetDataTable(string, object[], string).
        /// </summary>
        public List<T> GetList<T>(string name, object[] values, string order = null)
        {
            return this.GetList<T>(this.GetDataTable(name, values, order));
        }

        /// <summary>
        /// whereSql goes into the statement as raw text, with no parameters.
        /// </summary>
        public List<T> GetList<T>(string selectField, string whereSql, string order)
        {
            return this.GetList<T>(this.GetDataTable(selectField, whereSql, order));
        }

        public List<T> GetList<T>(string selectField, List<KeyValuePair<string, object>> parameters, string order)
        {
            return this.GetList<T>(this.GetDataTable(selectField, parameters, order));
        }
        #endregion

        /// <summary>
        /// 按 SQL 语句取数据表
        /// </summary>
        public DataTable GetDataTableBySql(string sql)
        {
            // The SQL runs as given, with no parameters.
            return this.DbHelper.Fill(sql);
        }

        /// <summary>
        /// 取字段值在给定数组中的记录(IN)
        /// </summary>
        public DataTable GetDataTable(string name, object[] values, string order = null)
        {
            // The array is passed as one condition value, which GetWhereString expands into IN; an
            // empty array matches nothing.
            return this.GetDataTable(null, ToList(new KeyValuePair<string, object>(name, values)), order);
        }

        /// <summary>
        /// 按 SQL 条件取数据表
        /// </summary>
        public DataTable GetDataTable(string selectField = null, string whereSql = null, string order = null)
        {
            // Unlike the pair-based overloads, selectField, whereSql and order are concatenated as
            // written and nothing is parameterized; empty parts are left out.
            string sql = "SELECT " + (string.IsNullOrEmpty(selectField) ? "*" : selectField) + " FROM " + this.DbHelper.GetIdentifier(this.CurrentTableName)
                + (string.IsNullOrEmpty(whereSql) ? string.Empty : " WHERE " + whereSql)
                + (string.IsNullOrEmpty(order) ? string.Empty : " ORDER BY " + order);
            return this.DbHelper.Fill(sql);
        }

        /// <summary>
        /// 取一个字段的值(首条记录),没有记录返回 null
        /// </summary>
        public string GetProperty(List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Selects only the target column and reads column 0 of the first row. When several
            // rows match, the database decides which comes first, since no order is given.
            DataTable dataTable = this.GetDataTable(this.DbHelper.GetIdentifier(targetField), parameters, null);
            return dataTable.Rows.Count == 0 ? null : BaseBusinessLogic.ConvertToString(dataTable.Rows[0][0]);
        }

        public string GetProperty(KeyValuePair<string, object> parameter, string targetField)
        {
            return this.GetProperty(ToList(parameter), targetField);
        }

        public string GetProperty(string id, string targetField)
        {
            return this.GetProperty(new KeyValuePair<string, object>(this.PrimaryKey, id), targetField);
        }

        /// <summary>
        /// 取符合条件的所有记录的一个字段
        /// </summary>
        public string[] GetProperties(List<KeyValuePair<string, object>> parameters, string targetField)
        {
            // Returns one string per matching row in result order; no rows gives an empty array,
            // never null.
            DataTable dataTable = this.GetDataTable(this.DbHelper.GetIdentifier(targetField), parameters, null);
            string[] result = new string[dataTable.Rows.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = BaseBusinessLogic.ConvertToString(dataTable.Rows[i][0]);
            }
            return result;
        }

        public string[] GetProperties(string name, object[] values, string targetField)
        {
            return this.GetProperties(ToList(new KeyValuePair<string, object>(name, values)), targetField);
        }

        /// <summary>
        /// 按编号(Code)取主键
        /// </summary>
        public string GetIdByCode(string code)
        {
            // Looks up by the Code column and returns null when no row has that code.
            return this.GetProperty(new KeyValuePair<string, object>("Code", code), this.PrimaryKey);
        }

        /// <summary>
        /// 是否存在符合条件的记录
        /// </summary>
        public bool Exists(List<KeyValuePair<string, object>> parameters)
        {
            // Counts rows with COUNT(*) over the same WHERE clause; any count above zero is true.
            // An empty condition list asks whether the table has any rows.
            List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
            string sql = "SELECT COUNT(*) FROM " + this.DbHelper.GetIdentifier(this.CurrentTableName) + this.GetWhereString(parameters, dbParameters);
            return Convert.ToInt32(this.DbHelper.ExecuteScalar(sql, dbParameters.ToArray())) > 0;
        }

        public bool Exists(KeyValuePair<string, object> parameter)
        {
            return this.Exists(ToList(parameter));
        }

        /// <summary>
        /// 取指定表的下一个排序号
        /// </summary>
        public int GetSequence(string tableName)
        {
            // Only the table name is passed; this manager's DbHelper is not handed to
            // BaseClass.GetSequence.
            return BaseClass.GetSequence(tableName);
        }

        /// <summary>
        /// 执行 SQL,返回影响行数
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            // Runs the text as given, without parameters.
            return this.DbHelper.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 执行查询,返回首行首列
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            return this.DbHelper.ExecuteScalar(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// 按条件修改字段,返回影响行数
        /// </summary>
        public int SetProperty(List<KeyValuePair<string, object>> whereParameters, List<KeyValuePair<string, object>> parameters)
        {
            // SET parameters are added first and the WHERE clause continues numbering from them.
            // Setting Name and Code where Id = 7 yields Name = P0, Code = P1 ... WHERE Id = P2.
            List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
            List<string> sets = new List<string>();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                sets.Add(this.DbHelper.GetIdentifier(parameter.Key) + " = " + this.AddParameter(dbParameters, parameter.Value));
            }
            // With an empty whereParameters list no WHERE is added, and every row in the table is
            // updated.
            string sql = "UPDATE " + this.DbHelper.GetIdentifier(this.CurrentTableName) + " SET " + string.Join(", ", sets) + this.GetWhereString(whereParameters, dbParameters);
            return this.DbHelper.ExecuteNonQuery(sql, dbParameters.ToArray());
        }

        public int SetProperty(KeyValuePair<string, object> whereParameter, List<KeyValuePair<string, object>> parameters)
        {
            return this.SetProperty(ToList(whereParameter), parameters);
        }

        public int SetProperty(KeyValuePair<string, object> whereParameter, KeyValuePair<string, object> parameter)
        {
            return this.SetProperty(ToList(whereParameter), ToList(parameter));
        }

        /// <summary>
        /// id is matched against PrimaryKey, which defaults to Id.
        /// </summary>
        public int SetProperty(object id, List<KeyValuePair<string, object>> parameters)
        {
            return this.SetProperty(new KeyValuePair<string, object>(this.PrimaryKey, id), parameters);
        }

        public int SetProperty(object id, KeyValuePair<string, object> parameter)
        {
            return this.SetProperty(id, ToList(parameter));
        }

        /// <summary>
        /// The id array becomes PrimaryKey IN (...), updating every listed record in one statement;
        /// an empty array updates nothing.
        /// </summary>
        public int SetProperty(object[] ids, List<KeyValuePair<string, object>> parameters)
        {
            return this.SetProperty(new KeyValuePair<string, object>(this.PrimaryKey, ids), parameters);
        }

        /// <summary>
        /// 置删除标记(DeletionStateCode = 1),记录仍在表中
        /// </summary>
        /// <param name="parameters">条件</param>
        /// <param name="changeEnabled">同时置为无效(Enabled = 0)</param>
        public int SetDeleted(List<KeyValuePair<string, object>> parameters, bool changeEnabled = false)
        {
            // Soft delete: DeletionStateCode is set to 1, and with changeEnabled Enabled is set to
            // 0, through SetProperty. Rows stay in the table, and the return value is the number
            // of rows updated.
            List<KeyValuePair<string, object>> values = ToList(new KeyValuePair<string, object>(FieldDeletionStateCode, 1));
            if (changeEnabled)
            {
                values.Add(new KeyValuePair<string, object>(FieldEnabled, 0));
            }
            return this.SetProperty(parameters, values);
        }

        public int SetDeleted(KeyValuePair<string, object>[] parameters, bool changeEnabled = false)
        {
            return this.SetDeleted(new List<KeyValuePair<string, object>>(parameters), changeEnabled);
        }

        public int SetDeleted(KeyValuePair<string, object> parameter, bool changeEnabled = false)
        {
            return this.SetDeleted(ToList(parameter), changeEnabled);
        }

        public int SetDeleted(object id, bool changeEnabled = false)
        {
            return this.SetDeleted(ToList(new KeyValuePair<string, object>(this.PrimaryKey, id)), changeEnabled);
        }

        /// <summary>
        /// An empty ids array matches 1 = 0 and marks nothing.
        /// </summary>
        public int SetDeleted(object[] ids, bool changeEnabled = false)
        {
            return this.SetDeleted(ToList(new KeyValuePair<string, object>(this.PrimaryKey, ids)), changeEnabled);
        }

        /// <summary>
        /// 物理删除符合条件的记录
        /// </summary>
        public int Delete(List<KeyValuePair<string, object>> parameters)
        {
            // Physical delete. A null or empty condition list produces no WHERE and removes every
            // row of the table.
            List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
            string sql = "DELETE FROM " + this.DbHelper.GetIdentifier(this.CurrentTableName) + this.GetWhereString(parameters, dbParameters);
            return this.DbHelper.ExecuteNonQuery(sql, dbParameters.ToArray());
        }

        public int Delete(KeyValuePair<string, object> parameter)
        {
            return this.Delete(ToList(parameter));
        }

        /// <summary>
        /// 按主键物理删除
        /// </summary>
        public int Delete(string id)
        {
            return this.Delete(new KeyValuePair<string, object>(this.PrimaryKey, id));
        }

        public int Delete(KeyValuePair<string, object>[] parameters)
        {
            return this.Delete(new List<KeyValuePair<string, object>>(parameters));
        }
        #endregion

        #region 消息与日志
        /// <summary>
        /// 状态码对应的提示信息
        /// </summary>
        public string GetStateMessage(string statusCode)
        {
            // Maps known status codes to Chinese messages; any other code is returned unchanged,
            // so the caller still has something to show.
            switch (statusCode)
            {
                case "OK":
                    return "操作成功。";
                case "OKAdd":
                    return "添加成功。";
                case "OKUpdate":
                    return "更新成功。";
                case "OKDelete":
                    return "删除成功。";
                case "Error":
                    return "操作失败。";
                case "ValueNull":
                    return "值不能为空。";
                case "UnknowCode":
                    return "编号不存在。";
                case "DeviceOutService":
                    return "设备已停用。";
                case "VipSaveFail":
                    return "会员保存失败。";
                default:
                    return statusCode;
            }
        }

        /// <summary>
        /// 字段修改日志:值有变化时返回"名称:旧值 → 新值;",否则返回空串
        /// </summary>
        public static string BuildUpdateLog(string fieldName, object oldValue, object newValue)
        {
            // Both values are compared as text, with null treated as empty, so null and an empty
            // string count as equal, and 1 and "1" count as unchanged. For ("Name", "A", "B") the
            // result is Name:A → B;.
            string oldText = oldValue == null ? string.Empty : oldValue.ToString();
            string newText = newValue == null ? string.Empty : newValue.ToString();
            if (oldText == newText)
            {
                return string.Empty;
            }
            return fieldName + ":" + oldText + " → " + newText + ";";
        }

        public string BuildUpdateLog(string fieldName, string fieldDescription, object oldValue, object newValue)
        {
            // Uses the description as the label when one is given, otherwise the field name.
            return BuildUpdateLog(string.IsNullOrEmpty(fieldDescription) ? fieldName : fieldDescription, oldValue, newValue);
        }
        #endregion
    }
}
