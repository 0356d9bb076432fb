// Stand-in for SQL Server's System.Data.SqlClient.SqlConnection (no SQL Server here): opens a PostgreSQL
// connection through Npgsql. It takes the setup page's connection string as it is; "(local)" names this machine.
using Npgsql;

namespace System.Data.SqlClient
{
	public class SqlConnection
	{
		internal readonly NpgsqlConnection Connection;

		public SqlConnection(string connectionString)
		{
			NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(connectionString);
			if (builder.Host == "(local)")
				builder.Host = "localhost";
			Connection = new NpgsqlConnection(builder.ConnectionString);
		}

		public void Open()
		{
			Connection.Open();
		}

		public void Close()
		{
			Connection.Close();
		}

		public SqlTransaction BeginTransaction()
		{
			return new SqlTransaction(Connection.BeginTransaction());
		}
	}
}
