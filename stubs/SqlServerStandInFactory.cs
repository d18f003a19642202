// Stand-in for SQL Server: SQL Server does not run on these machines, so this DbProviderFactory
// sends the library's T-SQL to the local PostgreSQL cluster that start_sql_server_stand_in.sh
// prepares. Each catalog is a schema of one stand-in database.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn
{
    /// <summary>
    /// Makes connections that speak to PostgreSQL in place of SQL Server.
    /// </summary>
    public class SqlServerStandInFactory : DbProviderFactory
    {
        /// <summary>
        /// The database that holds every catalog as a schema.
        /// </summary>
        private const string DATABASE_NAME = "sql_server_stand_in";

        /// <summary>
        /// The one instance to hand in.
        /// </summary>
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        /// <summary>
        /// Makes a connection that takes a SQL Server connection string.
        /// </summary>
        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        /// <summary>
        /// Turns T-SQL into PostgreSQL's SQL: .[dbo]. is dropped and [name] becomes "name".
        /// </summary>
        private static string Translate_query(string query)
        {
            return query == null ? null : Regex.Replace(query.Replace(".[dbo].", "."), @"\[([^\]]*)\]", "\"$1\"");
        }

        /// <summary>
        /// Turns a SQL Server connection string (Data Source=host\instance,port) into Npgsql's.
        /// </summary>
        private static string Translate_connection_string(string connection_string)
        {
            var sql_server = new DbConnectionStringBuilder { ConnectionString = connection_string };
            var data_source = sql_server["Data Source"].ToString();
            var host_end = data_source.IndexOfAny(new[] { '\\', ',' });
            var port_start = data_source.LastIndexOf(',');
            var postgres = new NpgsqlConnectionStringBuilder
            {
                Host = host_end < 0 ? data_source : data_source.Substring(0, host_end),
                Port = port_start < 0 ? NpgsqlConnection.DefaultPort : int.Parse(data_source.Substring(port_start + 1)),
                Database = DATABASE_NAME,
                Username = sql_server.TryGetValue("User ID", out var user) ? user.ToString() : null,
                Password = sql_server.TryGetValue("Password", out var password) ? password.ToString() : null
            };
            if (sql_server.TryGetValue("Initial Catalog", out var catalog))
                postgres.SearchPath = "\"" + catalog + "\"";
            return postgres.ConnectionString;
        }

        private sealed class StandInConnection : DbConnection
        {
            private readonly NpgsqlConnection inner = new NpgsqlConnection();
            private string connection_string = string.Empty;

            public override string ConnectionString
            {
                get => connection_string;
                set
                {
                    connection_string = value ?? string.Empty;
                    inner.ConnectionString = Translate_connection_string(connection_string);
                }
            }

            public override string Database => inner.Database;
            public override string DataSource => inner.DataSource;
            public override string ServerVersion => inner.ServerVersion;
            public override ConnectionState State => inner.State;

            public override void ChangeDatabase(string database_name) => inner.ChangeDatabase(database_name);
            public override void Close() => inner.Close();
            public override void Open() => inner.Open();

            protected override DbTransaction BeginDbTransaction(IsolationLevel isolation_level) => inner.BeginTransaction(isolation_level);
            protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = inner };

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    inner.Dispose();
                base.Dispose(disposing);
            }
        }

        private sealed class StandInCommand : NpgsqlCommand
        {
            public override string CommandText
            {
                get => base.CommandText;
                set => base.CommandText = Translate_query(value);
            }
        }
    }
}
