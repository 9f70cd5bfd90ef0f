// Stands in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): the data reader, handed on to MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	public class OleDbDataReader
	{
		private readonly MySqlDataReader inner;

		internal OleDbDataReader(MySqlDataReader inner) { this.inner = inner; }

		public object this[string name] { get { return inner[name]; } }

		public bool Read() { return inner.Read(); }

		public void Close() { inner.Close(); }
	}
}
