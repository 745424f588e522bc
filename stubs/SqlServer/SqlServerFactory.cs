// Stand-in for SQL Server: this ADO.NET provider hands the project's T-SQL to MariaDB
// (through MySqlConnector), rewriting the few T-SQL forms the project uses (see TSql).
using System.Data.Common;
using MySqlConnector;

namespace Stubs.SqlServer
{
    /// <summary>
    /// Provider factory registered in App.config (invariant "Stubs.SqlServer"). Connections,
    /// parameters and transactions are MySqlConnector's; commands are <see cref="TSqlCommand"/>,
    /// which rewrite their text just before they run.
    /// </summary>
    public sealed class SqlServerFactory : DbProviderFactory
    {
        /// <summary>The instance DbProviderFactories looks up by reflection.</summary>
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        private SqlServerFactory() { }

        public override DbConnection CreateConnection() => new MySqlConnection();

        public override DbCommand CreateCommand() => new TSqlCommand();

        public override DbDataAdapter CreateDataAdapter() => new TSqlDataAdapter();

        public override DbParameter CreateParameter() => new MySqlParameter();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new MySqlConnectionStringBuilder();
    }

    /// <summary>A plain data adapter: DbDataAdapter.Fill works with any DbCommand.</summary>
    public sealed class TSqlDataAdapter : DbDataAdapter
    {
        public TSqlDataAdapter() { }

        public TSqlDataAdapter(DbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
