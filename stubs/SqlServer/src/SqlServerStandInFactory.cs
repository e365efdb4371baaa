// Stand-in for SQL Server: the ADO.NET provider that 007's SqlHelper takes from DbProviderFactories
// (invariant SqlServerStandIn). Its commands run on MariaDB through MySqlConnector, their T-SQL turned
// into MariaDB's by TSqlTranslator just before they run.
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new StandInDataAdapter();
        }
    }

    /// <summary>
    /// Fills from a StandInCommand (DbDataAdapter's own filling through the command's reader).
    /// </summary>
    public sealed class StandInDataAdapter : DbDataAdapter
    {
    }
}
