/*
 * Provides shared ADO.NET plumbing for every database type. A subclass supplies its
 * DbProviderFactory and dialect pieces (current-time function, parameter and identifier forms),
 * and this class holds one connection and at most one transaction per instance. Every execute
 * method goes through MakeCommand, which opens the connection if needed and attaches the current
 * transaction. The connection then stays open between commands until Close or Dispose, so
 * statements such as an insert and a following identity query share one session.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DotNet.Utilities
{
    /// <summary>
    /// 数据库访问基类:各数据库类型只需给出自己的 DbProviderFactory 与 SQL 写法
    /// </summary>
    public abstract class DbHelper : IDbHelper
    {
        /// <summary>
        /// Owned by this instance; it is created lazily by Open and released only by Close.
        /// </summary>
        private DbConnection dbConnection;
        /// <summary>
        /// Non-null only between BeginTransaction and Commit, Rollback or Close. Every command
        /// built while it is set runs inside it.
        /// </summary>
        private DbTransaction dbTransaction;

        public abstract CurrentDbType CurrentDbType { get; }

        /// <summary>
        /// 数据库提供者
        /// </summary>
        public abstract DbProviderFactory GetInstance();

        public string ConnectionString { get; set; }

        public bool InTransaction
        {
            get { return this.dbTransaction != null; }
        }

        protected DbHelper()
        {
        }

        protected DbHelper(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        #region 连接
        public IDbConnection Open()
        {
            return this.Open(this.ConnectionString);
        }

        public IDbConnection Open(string connectionString)
        {
            // A connection that exists and is not Closed is reused as is, so the connectionString
            // argument takes effect only when a new connection is made.
            if (this.dbConnection == null || this.dbConnection.State == ConnectionState.Closed)
            {
                this.ConnectionString = connectionString;
                this.dbConnection = this.GetInstance().CreateConnection();
                // Subclasses may rewrite the string here; MySqlHelper turns off auto-enlistment.
                // ConnectionString keeps the caller's unmodified text.
                this.dbConnection.ConnectionString = this.PrepareConnectionString(connectionString);
                this.dbConnection.Open();
            }
            return this.dbConnection;
        }

        /// <summary>
        /// 打开前对连接字符串的调整(由各数据库类型按需覆盖)
        /// </summary>
        protected virtual string PrepareConnectionString(string connectionString)
        {
            return connectionString;
        }

        public void Close()
        {
            // A pending transaction is disposed without being committed and is cleared, so
            // InTransaction is false after Close.
            if (this.dbTransaction != null)
            {
                this.dbTransaction.Dispose();
                this.dbTransaction = null;
            }
            if (this.dbConnection != null)
            {
                this.dbConnection.Close();
                this.dbConnection.Dispose();
                this.dbConnection = null;
            }
        }

        public void Dispose()
        {
            this.Close();
        }
        #endregion

        #region 事务
        public IDbTransaction BeginTransaction()
        {
            // A second call while a transaction is active returns the same transaction; there is
            // no nesting.
            if (this.dbTransaction == null)
            {
                // a helper closed by an earlier try (callers retry in a loop) opens again
                this.Open();
                this.dbTransaction = this.dbConnection.BeginTransaction();
            }
            return this.dbTransaction;
        }

        public void CommitTransaction()
        {
            // Commit and Rollback do nothing when no transaction is active, so callers can invoke
            // them unconditionally on error paths.
            if (this.dbTransaction != null)
            {
                this.dbTransaction.Commit();
                this.dbTransaction.Dispose();
                this.dbTransaction = null;
            }
        }

        public void RollbackTransaction()
        {
            if (this.dbTransaction != null)
            {
                this.dbTransaction.Rollback();
                this.dbTransaction.Dispose();
                this.dbTransaction = null;
            }
        }
        #endregion

        #region SQL 写法
        public virtual string GetDBNow()
        {
            return "GETDATE()";
        }

        public virtual string GetParameter(string parameter)
        {
            return "@" + parameter;
        }

        public virtual string GetIdentifier(string name)
        {
            return name;
        }

        /// <summary>
        /// The name passes through GetParameter so it matches the placeholder written into the SQL.
        /// Null becomes DBNull.Value because ADO.NET providers do not treat a null Value as SQL
        /// NULL.
        /// </summary>
        public IDbDataParameter MakeParameter(string targetFiled, object targetValue)
        {
            DbParameter dbParameter = this.GetInstance().CreateParameter();
            dbParameter.ParameterName = this.GetParameter(targetFiled);
            dbParameter.Value = targetValue ?? DBNull.Value;
            return dbParameter;
        }
        #endregion

        #region 执行
        private DbCommand MakeCommand(string commandText, IDbDataParameter[] dbParameters, CommandType commandType)
        {
            // Opening here lets any execute method run on a helper that was never opened; later
            // commands reuse the open connection.
            this.Open();
            DbCommand dbCommand = this.dbConnection.CreateCommand();
            dbCommand.CommandText = commandText;
            dbCommand.CommandType = commandType;
            dbCommand.Transaction = this.dbTransaction;
            if (dbParameters != null)
            {
                foreach (IDbDataParameter dbParameter in dbParameters)
                {
                    if (dbParameter != null)
                    {
                        dbCommand.Parameters.Add(dbParameter);
                    }
                }
            }
            return dbCommand;
        }

        public int ExecuteNonQuery(string commandText)
        {
            return this.ExecuteNonQuery(commandText, null, CommandType.Text);
        }

        public int ExecuteNonQuery(string commandText, IDbDataParameter[] dbParameters)
        {
            return this.ExecuteNonQuery(commandText, dbParameters, CommandType.Text);
        }

        public int ExecuteNonQuery(string commandText, IDbDataParameter[] dbParameters, CommandType commandType)
        {
            using (DbCommand dbCommand = this.MakeCommand(commandText, dbParameters, commandType))
            {
                int result = dbCommand.ExecuteNonQuery();
                // Detaching the parameters lets the same parameter objects be added to another
                // command, since an ADO.NET parameter can belong to only one collection at a time.
                dbCommand.Parameters.Clear();
                return result;
            }
        }

        public object ExecuteScalar(string commandText)
        {
            return this.ExecuteScalar(commandText, null, CommandType.Text);
        }

        public object ExecuteScalar(string commandText, IDbDataParameter[] dbParameters)
        {
            return this.ExecuteScalar(commandText, dbParameters, CommandType.Text);
        }

        public object ExecuteScalar(string commandText, IDbDataParameter[] dbParameters, CommandType commandType)
        {
            using (DbCommand dbCommand = this.MakeCommand(commandText, dbParameters, commandType))
            {
                object result = dbCommand.ExecuteScalar();
                dbCommand.Parameters.Clear();
                return result;
            }
        }

        public IDataReader ExecuteReader(string commandText)
        {
            return this.ExecuteReader(commandText, null);
        }

        /// <summary>
        /// The command and reader are not disposed here. The caller must close the reader, and the
        /// connection has to stay open until it does.
        /// </summary>
        public IDataReader ExecuteReader(string commandText, IDbDataParameter[] dbParameters)
        {
            DbCommand dbCommand = this.MakeCommand(commandText, dbParameters, CommandType.Text);
            return dbCommand.ExecuteReader();
        }

        public DataTable Fill(string commandText)
        {
            return this.Fill(new DataTable("DotNet"), commandText, null);
        }

        public DataTable Fill(string commandText, IDbDataParameter[] dbParameters)
        {
            return this.Fill(new DataTable("DotNet"), commandText, dbParameters);
        }

        /// <summary>
        /// Rows are added to the given table, and that same table is returned.
        /// </summary>
        public DataTable Fill(DataTable dataTable, string commandText, IDbDataParameter[] dbParameters)
        {
            using (DbCommand dbCommand = this.MakeCommand(commandText, dbParameters, CommandType.Text))
            {
                // The adapter runs on the connection MakeCommand already opened. An adapter leaves
                // a connection it found open still open after Fill.
                DbDataAdapter dbDataAdapter = this.GetInstance().CreateDataAdapter();
                dbDataAdapter.SelectCommand = dbCommand;
                dbDataAdapter.Fill(dataTable);
                dbCommand.Parameters.Clear();
            }
            return dataTable;
        }
        #endregion
    }
}
