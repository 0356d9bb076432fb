// Stand-in for SQL Server's System.Data.SqlClient.SqlCommand (no SQL Server here): runs its text on
// PostgreSQL through Npgsql.
extern alias framework;
using Npgsql;

namespace System.Data.SqlClient
{
	/// <summary>
	/// A null connection throws here, unlike SqlClient's SqlCommand, which accepts one until it
	/// executes.
	/// </summary>
	public class SqlCommand
	{
		private readonly NpgsqlCommand command;
		private SqlTransaction transaction;

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			command = new NpgsqlCommand(cmdText, connection.Connection);
		}

		public SqlTransaction Transaction
		{
			get { return transaction; }
			set
			{
				transaction = value;
				command.Transaction = value == null ? null : value.Transaction;
			}
		}

		public CommandType CommandType
		{
			get { return (CommandType)command.CommandType; }
			set { command.CommandType = (framework::System.Data.CommandType)value; }
		}

		public int ExecuteNonQuery()
		{
			return command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return command.ExecuteScalar();
		}
	}
}
