using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace DotNet.Utilities
{
    /// <summary>
    /// SQL 语句生成器:按当前数据库类型生成带参数的 INSERT / UPDATE 语句并执行
    /// </summary>
    public class SQLBuilder
    {
        private readonly IDbHelper dbHelper;
        private readonly bool identity;
        private readonly bool returnId;
        private string tableName = string.Empty;
        private string primaryKey = string.Empty;
        private object primaryKeyValue;
        private readonly List<string> fields = new List<string>();
        private readonly List<string> values = new List<string>();
        private readonly List<string> wheres = new List<string>();
        private readonly List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
        private readonly List<IDbDataParameter> whereParameters = new List<IDbDataParameter>();

        public SQLBuilder(IDbHelper dbHelper)
            : this(dbHelper, false, false)
        {
        }

        /// <param name="dbHelper">数据库连接</param>
        /// <param name="identity">主键是否自增</param>
        /// <param name="returnId">插入后是否返回新主键</param>
        public SQLBuilder(IDbHelper dbHelper, bool identity, bool returnId)
        {
            this.dbHelper = dbHelper;
            this.identity = identity;
            this.returnId = returnId;
        }

        private void Begin(string tableName)
        {
            this.tableName = tableName;
            this.fields.Clear();
            this.values.Clear();
            this.wheres.Clear();
            this.dbParameters.Clear();
            this.whereParameters.Clear();
            this.primaryKeyValue = null;
        }

        public void BeginInsert(string tableName)
        {
            this.Begin(tableName);
            this.primaryKey = string.Empty;
        }

        /// <param name="tableName">表名</param>
        /// <param name="primaryKey">主键字段</param>
        public void BeginInsert(string tableName, string primaryKey)
        {
            this.Begin(tableName);
            this.primaryKey = primaryKey;
        }

        public void BeginUpdate(string tableName)
        {
            this.Begin(tableName);
        }

        /// <summary>
        /// 设置字段的值(以参数传入,null 写为 NULL)
        /// </summary>
        /// <param name="targetFiled">字段</param>
        /// <param name="targetValue">值</param>
        /// <param name="targetFiledName">参数名,缺省与字段同名</param>
        public void SetValue(string targetFiled, object targetValue, string targetFiledName = null)
        {
            if (string.IsNullOrEmpty(targetFiledName))
            {
                targetFiledName = targetFiled;
            }
            if (targetFiled == this.primaryKey)
            {
                this.primaryKeyValue = targetValue;
            }
            this.fields.Add(this.dbHelper.GetIdentifier(targetFiled));
            this.values.Add(this.dbHelper.GetParameter(targetFiledName));
            this.dbParameters.Add(this.dbHelper.MakeParameter(targetFiledName, targetValue));
        }

        /// <summary>
        /// 设置字段为一个 SQL 表达式(原样写入)
        /// </summary>
        public void SetFormula(string targetFiled, string formula)
        {
            this.fields.Add(this.dbHelper.GetIdentifier(targetFiled));
            this.values.Add(formula);
        }

        /// <summary>
        /// 设置字段为数据库的当前时间
        /// </summary>
        public void SetDBNow(string targetFiled)
        {
            this.SetFormula(targetFiled, this.dbHelper.GetDBNow());
        }

        /// <summary>
        /// 添加一个相等条件(以参数传入)
        /// </summary>
        /// <param name="targetFiled">字段</param>
        /// <param name="targetValue">值</param>
        /// <param name="targetFiledName">参数名,缺省为 W_字段</param>
        /// <param name="relation">与前一条件的关系(AND / OR)</param>
        public void SetWhere(string targetFiled, object targetValue, string targetFiledName = null, string relation = " AND ")
        {
            string parameterName = string.IsNullOrEmpty(targetFiledName) ? "W_" + targetFiled : targetFiledName;
            string condition;
            string field = this.dbHelper.GetIdentifier(targetFiled);
            if (targetValue == null)
            {
                condition = field + " IS NULL";
            }
            else
            {
                condition = field + " = " + this.dbHelper.GetParameter(parameterName);
                this.whereParameters.Add(this.dbHelper.MakeParameter(parameterName, targetValue));
            }
            this.wheres.Add(this.wheres.Count == 0 ? condition : relation + condition);
        }

        /// <summary>
        /// 执行插入,主键自增且需要返回主键时返回新主键,否则返回影响行数
        /// </summary>
        public int EndInsert()
        {
            string sql = "INSERT INTO " + this.dbHelper.GetIdentifier(this.tableName) + " (" + string.Join(", ", this.fields) + ") VALUES (" + string.Join(", ", this.values) + ")";
            IDbDataParameter[] parameters = this.dbParameters.ToArray();
            if (!(this.identity && this.returnId))
            {
                return this.dbHelper.ExecuteNonQuery(sql, parameters);
            }
            if (this.primaryKeyValue is int)
            {
                // 主键已给出(取自序列):插入不产生自增值,新主键就是给出的值
                this.dbHelper.ExecuteNonQuery(sql, parameters);
                return (int)this.primaryKeyValue;
            }
            string lastId;
            switch (this.dbHelper.CurrentDbType)
            {
                case CurrentDbType.MySql:
                    lastId = "SELECT LAST_INSERT_ID()";
                    break;
                case CurrentDbType.SqlServer:
                    lastId = "SELECT SCOPE_IDENTITY()";
                    break;
                case CurrentDbType.SQLite:
                    lastId = "SELECT last_insert_rowid()";
                    break;
                default:
                    lastId = "SELECT @@IDENTITY";
                    break;
            }
            if (this.dbHelper.CurrentDbType == CurrentDbType.SqlServer)
            {
                // SCOPE_IDENTITY 只在同一批语句内有效
                return Convert.ToInt32(this.dbHelper.ExecuteScalar(sql + "; " + lastId, parameters));
            }
            this.dbHelper.ExecuteNonQuery(sql, parameters);
            return Convert.ToInt32(this.dbHelper.ExecuteScalar(lastId));
        }

        /// <summary>
        /// 执行更新,返回影响行数
        /// </summary>
        public int EndUpdate()
        {
            StringBuilder sql = new StringBuilder("UPDATE " + this.dbHelper.GetIdentifier(this.tableName) + " SET ");
            for (int i = 0; i < this.fields.Count; i++)
            {
                sql.Append(i > 0 ? ", " : string.Empty).Append(this.fields[i]).Append(" = ").Append(this.values[i]);
            }
            if (this.wheres.Count > 0)
            {
                sql.Append(" WHERE ").Append(string.Join(string.Empty, this.wheres));
            }
            List<IDbDataParameter> parameters = new List<IDbDataParameter>(this.dbParameters);
            parameters.AddRange(this.whereParameters);
            return this.dbHelper.ExecuteNonQuery(sql.ToString(), parameters.ToArray());
        }
    }
}
