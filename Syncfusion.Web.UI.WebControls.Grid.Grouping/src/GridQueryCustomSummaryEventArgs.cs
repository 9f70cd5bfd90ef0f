using System;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the event raised to compute a custom summary: the handler computes the
	/// value of the summary column over the group's records and sets CustomSummary.
	/// </summary>
	public class GridQueryCustomSummaryEventArgs : EventArgs
	{
		private GridSummaryColumnDescriptor summaryColumn;
		private Group group;
		private object customSummary;

		public GridQueryCustomSummaryEventArgs(GridSummaryColumnDescriptor summaryColumn, Group group)
		{
			this.summaryColumn = summaryColumn;
			this.group = group;
		}

		public GridSummaryColumnDescriptor SummaryColumn
		{
			get { return summaryColumn; }
		}

		/// <summary>
		/// The group whose records the summary is computed over.
		/// </summary>
		public Group Group
		{
			get { return group; }
		}

		/// <summary>
		/// The value the handler computed; null until one is set.
		/// </summary>
		public object CustomSummary
		{
			get { return customSummary; }
			set { customSummary = value; }
		}
	}
}
