using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A record of a grid table; the grid engine creates records of this type.
	/// </summary>
	public class GridRecord : Record
	{
		public GridRecord(Table parentTable) : base(parentTable)
		{
		}
	}
}
