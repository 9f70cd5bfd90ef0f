// Stands in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): the connection, handed on to MySqlConnector.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly MySqlConnection Inner = new MySqlConnection();

		// The Provider= part names the OLE DB driver; MySqlConnector takes the rest as it is.
		public string ConnectionString
		{
			get { return Inner.ConnectionString; }
			set
			{
				DbConnectionStringBuilder b = new DbConnectionStringBuilder();
				b.ConnectionString = value;
				b.Remove("Provider");
				Inner.ConnectionString = b.ConnectionString;
			}
		}

		public ConnectionState State { get { return Inner.State; } }

		// As OLE DB does, an empty connection string is refused before anything is reached.
		public void Open()
		{
			if (string.IsNullOrEmpty(Inner.ConnectionString))
				throw new InvalidOperationException("The ConnectionString property has not been initialized.");
			Inner.Open();
		}

		public void Close() { Inner.Close(); }

		public OleDbTransaction BeginTransaction() { return new OleDbTransaction(Inner.BeginTransaction()); }
	}
}
