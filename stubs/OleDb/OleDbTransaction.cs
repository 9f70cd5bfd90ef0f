// Stands in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): the transaction, handed on to MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	public class OleDbTransaction
	{
		internal readonly MySqlTransaction Inner;

		internal OleDbTransaction(MySqlTransaction inner) { Inner = inner; }

		public void Commit() { Inner.Commit(); }

		public void Rollback() { Inner.Rollback(); }
	}
}
