// Stand-in for SQL Server: a connection to MariaDB (the MariaDB connection string) whose commands
// carry out T-SQL. Transactions are MariaDB's own, begun only by BeginTransaction: the connection
// doesn't enlist in an ambient transaction. An @name that no parameter names is a MariaDB user variable.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInConnection : DbConnection
    {
        private readonly MySqlConnection connection = new MySqlConnection();

        public override string ConnectionString
        {
            get { return this.connection.ConnectionString; }
            set { this.connection.ConnectionString = new MySqlConnectionStringBuilder(value) { AutoEnlist = false, AllowUserVariables = true }.ConnectionString; }
        }

        public override string Database { get { return this.connection.Database; } }
        public override string DataSource { get { return this.connection.DataSource; } }
        public override string ServerVersion { get { return this.connection.ServerVersion; } }
        public override ConnectionState State { get { return this.connection.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            this.connection.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            this.connection.Open();
        }

        public override void Close()
        {
            this.connection.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return this.connection.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }

        internal MySqlConnection MySqlConnection { get { return this.connection; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.connection.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
