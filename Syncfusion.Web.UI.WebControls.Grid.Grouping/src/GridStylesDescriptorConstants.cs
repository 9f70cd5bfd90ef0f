namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The Description a push button cell style carries to tell what the button does: an
	/// expanded record or group shows the collapse button, a collapsed one the expand button.
	/// </summary>
	public sealed class GridStylesDescriptorConstants
	{
		public const string ButtonDescriptionCollapse = "Collapse";
		public const string ButtonDescriptionExpand = "Expand";

		private GridStylesDescriptorConstants()
		{
		}
	}
}
