using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A summary row of the grid, described by a GridSummaryRowDescriptor.
	/// </summary>
	public class GridSummaryRow : SummaryRow
	{
		public GridSummaryRow(Element parent, GridSummaryRowDescriptor summaryRowDescriptor) : base(parent, summaryRowDescriptor)
		{
		}

		/// <summary>
		/// The descriptor of the summary row, with its title template.
		/// </summary>
		public new GridSummaryRowDescriptor SummaryRowDescriptor
		{
			get { return (GridSummaryRowDescriptor)base.SummaryRowDescriptor; }
		}
	}
}
