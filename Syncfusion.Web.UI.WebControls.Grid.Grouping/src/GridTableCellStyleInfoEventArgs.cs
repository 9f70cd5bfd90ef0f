using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the events raised for a table cell style, such as QueryCellStyleInfo:
	/// handlers change the style before the cell is rendered.
	/// </summary>
	public class GridTableCellStyleInfoEventArgs : EventArgs
	{
		private GridTableCellStyleInfo style;

		public GridTableCellStyleInfoEventArgs(GridTableCellStyleInfo style)
		{
			this.style = style;
		}

		/// <summary>
		/// The style of the cell; its TableCellIdentity tells which cell it is.
		/// </summary>
		public GridTableCellStyleInfo Style
		{
			get { return style; }
		}

		/// <summary>
		/// The identity of the cell the style belongs to.
		/// </summary>
		public GridTableCellStyleInfoIdentity TableCellIdentity
		{
			get { return style.TableCellIdentity; }
		}
	}
}
