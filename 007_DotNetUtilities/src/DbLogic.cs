/*
 * Builds and runs a paged SELECT over one table. It first counts the matching rows into
 * recordCount, then fetches one page. MySql, SQLite and PostgreSQL use LIMIT/OFFSET; every other
 * type uses a ROW_NUMBER() window. All pieces, including whereSql and sort, are inserted into the
 * SQL text as given.
 */
using System;
using System.Data;

namespace DotNet.Utilities
{
    /// <summary>
    /// 通用的数据库查询
    /// </summary>
    public class DbLogic
    {
        /// <summary>
        /// 分页取数据
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="recordCount">符合条件的记录总数</param>
        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">主键(未给排序时按它排序)</param>
        /// <param name="sort">排序</param>
        /// <param name="pageIndex">当前页数(页数从 1 开始)</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="selectField">取数据列</param>
        /// <param name="whereSql">条件</param>
        /// <param name="group">分组</param>
        public static DataTable GetDataTableByPage(IDbHelper dbHelper, out int recordCount, string tableName, string primaryKey, string sort, int pageIndex, int pageSize, string selectField = null, string whereSql = null, string group = null)
        {
            if (string.IsNullOrEmpty(selectField))
            {
                selectField = "*";
            }
            if (string.IsNullOrEmpty(sort))
            {
                sort = primaryKey;
            }
            string from = " FROM " + tableName
                + (string.IsNullOrEmpty(whereSql) ? string.Empty : " WHERE " + whereSql)
                + (string.IsNullOrEmpty(group) ? string.Empty : " GROUP BY " + group);
            // With GROUP BY, a plain COUNT(*) would return one count per group. So the grouped
            // query is wrapped in a subquery and its groups are counted instead.
            string countSql = string.IsNullOrEmpty(group)
                ? "SELECT COUNT(*)" + from
                : "SELECT COUNT(*) FROM (SELECT 1 AS C" + from + ") PageCount";
            recordCount = Convert.ToInt32(dbHelper.ExecuteScalar(countSql));

            // Pages start at 1: page 3 with a page size of 20 gives offset 40, i.e. rows 41 to 60.
            int offset = (pageIndex - 1) * pageSize;
            string sql;
            switch (dbHelper.CurrentDbType)
            {
                case CurrentDbType.MySql:
                case CurrentDbType.SQLite:
                case CurrentDbType.PostgreSQL:
                    sql = "SELECT " + selectField + from + " ORDER BY " + sort + " LIMIT " + pageSize + " OFFSET " + offset;
                    break;
                default:
                    // Some dialects, such as Oracle, do not allow an unqualified * to be followed
                    // by another select item, so the * is qualified with the table name.
                    if (selectField == "*")
                    {
                        selectField = tableName + ".*";
                    }
                    sql = "SELECT * FROM (SELECT " + selectField + ", ROW_NUMBER() OVER (ORDER BY " + sort + ") AS PageRowNumber" + from + ") PageTable"
                        + " WHERE PageRowNumber > " + offset + " AND PageRowNumber <= " + (offset + pageSize) + " ORDER BY PageRowNumber";
                    break;
            }
            return dbHelper.Fill(sql);
        }
    }
}
