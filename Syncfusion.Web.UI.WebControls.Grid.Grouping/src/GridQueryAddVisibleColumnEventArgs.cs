namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the event raised before a visible column is added to a table's visible
	/// columns; setting Cancel leaves the column out.
	/// </summary>
	public class GridQueryAddVisibleColumnEventArgs : Syncfusion.ComponentModel.SyncfusionCancelEventArgs
	{
		private GridTableDescriptor tableDescriptor;
		private GridVisibleColumnDescriptor visibleColumn;

		public GridQueryAddVisibleColumnEventArgs(GridTableDescriptor tableDescriptor, GridVisibleColumnDescriptor visibleColumn)
		{
			this.tableDescriptor = tableDescriptor;
			this.visibleColumn = visibleColumn;
		}

		public GridTableDescriptor TableDescriptor
		{
			get { return tableDescriptor; }
		}

		public GridVisibleColumnDescriptor VisibleColumn
		{
			get { return visibleColumn; }
		}
	}
}
