using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A caption row of a group of the grid; paging adds "(Showing x to y)" to the caption of a
	/// group that continues over pages.
	/// </summary>
	public class GridCaptionRow : CaptionRow
	{
		public GridCaptionRow(CaptionSection parent) : base(parent)
		{
		}
	}
}
