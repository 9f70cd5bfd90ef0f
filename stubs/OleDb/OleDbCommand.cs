// Stands in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): the command, handed on to MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	public class OleDbCommand
	{
		internal readonly MySqlCommand Inner = new MySqlCommand();
		private OleDbConnection connection;
		private OleDbTransaction transaction;

		public OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; Inner.Connection = value == null ? null : value.Inner; }
		}

		public OleDbTransaction Transaction
		{
			get { return transaction; }
			set { transaction = value; Inner.Transaction = value == null ? null : value.Inner; }
		}

		public CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }

		public string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }

		/// <summary>
		/// Parameters is MySqlConnector's collection here, not the OleDbParameterCollection that
		/// System.Data.OleDb returns.
		/// </summary>
		public MySqlParameterCollection Parameters { get { return Inner.Parameters; } }

		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Inner.ExecuteReader()); }

		public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }
	}
}
