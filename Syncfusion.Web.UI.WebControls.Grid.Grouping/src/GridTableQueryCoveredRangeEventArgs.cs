using System;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the event raised to ask for the covered range of a cell: a handler may
	/// set Range to span the cell over more rows or columns and mark the event handled.
	/// </summary>
	public class GridTableQueryCoveredRangeEventArgs : EventArgs
	{
		private GridTable table;
		private int rowIndex;
		private int colIndex;
		private GridRangeInfo range;

		public GridTableQueryCoveredRangeEventArgs(GridTable table, int rowIndex, int colIndex, GridRangeInfo range)
		{
			this.table = table;
			this.rowIndex = rowIndex;
			this.colIndex = colIndex;
			this.range = range;
		}

		public GridTable Table
		{
			get { return table; }
		}

		public int RowIndex
		{
			get { return rowIndex; }
		}

		public int ColIndex
		{
			get { return colIndex; }
		}

		/// <summary>
		/// The range the cell covers; the table's own range until a handler sets another.
		/// </summary>
		public GridRangeInfo Range
		{
			get { return range; }
			set { range = value; }
		}
	}
}
