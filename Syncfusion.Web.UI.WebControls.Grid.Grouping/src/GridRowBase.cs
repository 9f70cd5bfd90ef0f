using System.Web.UI.WebControls;
using System.Web.UI;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Base class for table rows rendered by the grid.
	/// </summary>
	public class GridRowBase : TableRow
	{
		/// <summary>
		/// Grid that owns the row; derived rows read paging, editing and style settings from it.
		/// </summary>
		protected GridGroupingControl grid;
		public GridRowBase(GridGroupingControl grid):base()
		{
			this.grid = grid;
		}
	}
}
