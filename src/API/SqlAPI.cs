using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Server.API
{
    /// <summary>
    /// Sends queries to a SQL Server database; each call opens its own connection and throws on
    /// failure.
    /// </summary>
    public class SqlAPI
    {
        #region Public Properties

        /// <summary>
        /// The factory that makes every connection; the real SqlClient unless a caller hands in
        /// another.
        /// </summary>
        public static DbProviderFactory Provider_factory = Microsoft.Data.SqlClient.SqlClientFactory.Instance;

        /// <summary>
        /// The server as host\instance,port.
        /// </summary>
        public string Database_path { get; set; }

        /// <summary>
        /// The user name.
        /// </summary>
        public string Database_username { get; set; }

        /// <summary>
        /// The password.
        /// </summary>
        public string Database_password { get; set; }

        /// <summary>
        /// The database the connection starts in.
        /// </summary>
        public string Database_initial_catalog { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sends a query and returns its result.
        /// </summary>
        /// <param name="query">The query text.</param>
        /// <returns>The rows the query returns.</returns>
        public DataTable Send_query(string query)
        {
            using (var connection = Open_connection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = query;
                var data_table = new DataTable();
                using (var reader = command.ExecuteReader())
                {
                    data_table.Load(reader);
                }
                return data_table;
            }
        }

        /// <summary>
        /// Gets the largest value of a column.
        /// </summary>
        /// <param name="table">The table name, bracketed.</param>
        /// <param name="column">The column name, bracketed.</param>
        /// <returns>The largest value, or 0 on an empty table.</returns>
        public int Get_last_column_value(string table, string column)
        {
            using (var connection = Open_connection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT MAX(" + column + ") FROM " + table;
                var last_value = command.ExecuteScalar();
                return last_value == null || last_value == DBNull.Value ? 0 : Convert.ToInt32(last_value);
            }
        }

        /// <summary>
        /// Adds one row to a table.
        /// </summary>
        /// <param name="table">The table name.</param>
        /// <param name="columns">The column names.</param>
        /// <param name="values">The values, in the order of the columns.</param>
        public void Add_row(string table, string[] columns, string[] values)
        {
            using (var connection = Open_connection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "INSERT INTO [" + table + "] (" + string.Join(",", columns.Select(column => "[" + column + "]")) +
                    ") VALUES (" + string.Join(",", columns.Select((column, i) => "@p" + i)) + ")";
                for (int i = 0; i < values.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = (object)values[i] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens a connection built from the four properties.
        /// </summary>
        private DbConnection Open_connection()
        {
            var connection_string = new DbConnectionStringBuilder
            {
                ["Data Source"] = Database_path,
                ["User ID"] = Database_username,
                ["Password"] = Database_password
            };
            if (!string.IsNullOrEmpty(Database_initial_catalog))
                connection_string["Initial Catalog"] = Database_initial_catalog;
            var connection = Provider_factory.CreateConnection();
            connection.ConnectionString = connection_string.ConnectionString;
            connection.Open();
            return connection;
        }

        #endregion
    }
}
