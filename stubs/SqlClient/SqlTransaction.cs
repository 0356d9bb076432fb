// Stand-in for SQL Server's System.Data.SqlClient.SqlTransaction (no SQL Server here): a PostgreSQL
// transaction through Npgsql.
using Npgsql;

namespace System.Data.SqlClient
{
	public class SqlTransaction
	{
		internal readonly NpgsqlTransaction Transaction;

		internal SqlTransaction(NpgsqlTransaction transaction)
		{
			Transaction = transaction;
		}

		public void Commit()
		{
			Transaction.Commit();
		}

		public void Rollback()
		{
			Transaction.Rollback();
		}
	}
}
