namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Creates the engine of a grid (GridGroupingControl.CreateEngine).
	/// </summary>
	public sealed class GridEngineFactory
	{
		private GridEngineFactory()
		{
		}

		public static GridEngine CreateEngine()
		{
			return new GridEngine();
		}
	}
}
