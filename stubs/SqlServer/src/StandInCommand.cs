// Stand-in for SQL Server: a command whose T-SQL text is turned into MariaDB's just before it runs
// on the MySqlConnector command it wraps; parameters (@name) and transactions are MySqlConnector's.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        private readonly MySqlCommand command = new MySqlCommand();
        private StandInConnection connection;

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return this.command.CommandTimeout; }
            set { this.command.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return this.command.CommandType; }
            set { this.command.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return this.command.UpdatedRowSource; }
            set { this.command.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return this.connection; }
            set
            {
                this.connection = (StandInConnection)value;
                this.command.Connection = this.connection == null ? null : this.connection.MySqlConnection;
            }
        }

        protected override DbParameterCollection DbParameterCollection { get { return this.command.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return this.command.Transaction; }
            set { this.command.Transaction = (MySqlTransaction)value; }
        }

        public override void Cancel()
        {
            this.command.Cancel();
        }

        protected override DbParameter CreateDbParameter()
        {
            return this.command.CreateParameter();
        }

        private MySqlCommand Translated()
        {
            // Only CommandType.Text is turned from T-SQL into MariaDB's SQL; a stored-procedure
            // name goes to MySqlConnector unchanged.
            this.command.CommandText = this.CommandType == CommandType.Text ? TSqlTranslator.ToMariaDb(this.CommandText) : this.CommandText;
            return this.command;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return this.Translated().ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            return this.Translated().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return this.Translated().ExecuteScalar();
        }

        /// <summary>
        /// An empty body: SqlCommand.Prepare makes a prepared version of the command on the server,
        /// but this one prepares nothing.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.command.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
