// Stands in for System.Data.OleDb (Mono's throws "OleDb is not implemented"): the data adapter, handed on to MySqlConnector.
using MySqlConnector;

namespace System.Data.OleDb
{
	public class OleDbDataAdapter
	{
		private readonly MySqlDataAdapter inner;

		public OleDbDataAdapter(OleDbCommand selectCommand) { inner = new MySqlDataAdapter(selectCommand.Inner); }

		public int Fill(DataSet dataSet, string srcTable) { return inner.Fill(dataSet, srcTable); }
	}
}
