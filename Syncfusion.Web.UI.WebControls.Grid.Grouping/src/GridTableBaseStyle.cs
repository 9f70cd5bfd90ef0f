using System.ComponentModel;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A named style of the grid's BaseStyles collection.
	/// </summary>
	public class GridTableBaseStyle
	{
		private string name;
		private GridTableCellStyleInfo styleInfo;

		/// <summary>
		/// Initializes a base style with the given name and an empty style.
		/// </summary>
		public GridTableBaseStyle(string name)
		{
			this.name = name;
			this.styleInfo = new GridTableCellStyleInfo();
		}

		/// <summary>
		/// The name the style is known by in the collection.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The style's settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridTableCellStyleInfo StyleInfo
		{
			get { return styleInfo; }
			set { styleInfo = value; }
		}
	}
}
