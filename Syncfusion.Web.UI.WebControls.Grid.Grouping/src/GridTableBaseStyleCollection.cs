using System.Collections;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The named base styles of the grid, in the order they were added. Adding a style with the
	/// name of one already held replaces it.
	/// </summary>
	public class GridTableBaseStyleCollection : CollectionBase
	{
		/// <summary>
		/// Adds the style, or replaces the one of the same name; returns its index.
		/// </summary>
		public int Add(GridTableBaseStyle baseStyle)
		{
			int index = IndexOf(baseStyle.Name);
			if (index == -1)
				return List.Add(baseStyle);
			List[index] = baseStyle;
			return index;
		}

		public GridTableBaseStyle this[int index]
		{
			get { return (GridTableBaseStyle)List[index]; }
		}

		public int IndexOf(string name)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].Name == name)
					return i;
			return -1;
		}
	}
}
