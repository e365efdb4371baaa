/*
 * Defines the contract that DbHelper implements and DbHelperFactory returns: connection and
 * transaction control, the dialect's SQL pieces, parameter creation, and the execute and fill
 * methods. In DbHelper, disposing the helper closes its connection.
 */
using System;
using System.Data;

namespace DotNet.Utilities
{
    /// <summary>
    /// 数据库访问接口
    /// </summary>
    public interface IDbHelper : IDisposable
    {
        /// <summary>
        /// 当前数据库类型
        /// </summary>
        CurrentDbType CurrentDbType { get; }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// 是否在事务中
        /// </summary>
        bool InTransaction { get; }

        IDbConnection Open();
        IDbConnection Open(string connectionString);
        void Close();

        /// <summary>
        /// In DbHelper a helper holds one transaction at a time, and commands built while it is
        /// active join it until Commit or Rollback.
        /// </summary>
        IDbTransaction BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();

        /// <summary>
        /// 数据库的当前时间函数
        /// </summary>
        string GetDBNow();

        /// <summary>
        /// SQL 中参数的写法(如 @Id)
        /// </summary>
        string GetParameter(string parameter);

        /// <summary>
        /// SQL 中表名、字段名的写法(MySql 用反引号,以免与保留字冲突)
        /// </summary>
        string GetIdentifier(string name);

        /// <summary>
        /// The name is given without a prefix and comes back in the form GetParameter produces.
        /// </summary>
        IDbDataParameter MakeParameter(string targetFiled, object targetValue);

        int ExecuteNonQuery(string commandText);
        int ExecuteNonQuery(string commandText, IDbDataParameter[] dbParameters);
        int ExecuteNonQuery(string commandText, IDbDataParameter[] dbParameters, CommandType commandType);

        object ExecuteScalar(string commandText);
        object ExecuteScalar(string commandText, IDbDataParameter[] dbParameters);
        object ExecuteScalar(string commandText, IDbDataParameter[] dbParameters, CommandType commandType);

        /// <summary>
        /// The returned reader keeps the connection busy until the caller closes it.
        /// </summary>
        IDataReader ExecuteReader(string commandText);
        IDataReader ExecuteReader(string commandText, IDbDataParameter[] dbParameters);

        DataTable Fill(string commandText);
        DataTable Fill(string commandText, IDbDataParameter[] dbParameters);
        DataTable Fill(DataTable dataTable, string commandText, IDbDataParameter[] dbParameters);
    }
}
