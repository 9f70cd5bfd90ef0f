using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Creates the cell models of the grouping grid: its own models for column headers and
	/// filter bar cells, the grid's default models for every other cell type.
	/// </summary>
	public class GridGroupingCellObjectFactory : GridCellModelFactory
	{
		public override GridCellModelBase CreateCellModel(GridModel grid, string cellType)
		{
			if (cellType == GridCellTypeName.ColumnHeaderCell)
				return new GridTableColumnHeaderCellModel(grid);
			if (cellType == GridTableFilterBarCellModel.CellTypeName)
				return new GridTableFilterBarCellModel(grid);
			return base.CreateCellModel(grid, cellType);
		}
	}
}
