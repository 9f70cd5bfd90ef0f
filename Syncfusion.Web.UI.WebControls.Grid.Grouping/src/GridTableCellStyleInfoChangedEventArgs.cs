using System;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Provides data for the events raised when a cell style of an appearance changes: which
	/// appearance, which of its styles and which property.
	/// </summary>
	public class GridTableCellStyleInfoChangedEventArgs : EventArgs
	{
		private GridTableCellAppearance appearance;
		private GridTableCellType tableCellType;
		private GridTableCellStyleInfo style;
		private StyleInfoProperty sip;

		public GridTableCellStyleInfoChangedEventArgs(GridTableCellAppearance appearance, GridTableCellType tableCellType, GridTableCellStyleInfo style, StyleInfoProperty sip)
		{
			this.appearance = appearance;
			this.tableCellType = tableCellType;
			this.style = style;
			this.sip = sip;
		}

		public GridTableCellAppearance Appearance
		{
			get { return appearance; }
		}

		/// <summary>
		/// The kind of cell whose style changed.
		/// </summary>
		public GridTableCellType TableCellType
		{
			get { return tableCellType; }
		}

		public GridTableCellStyleInfo Style
		{
			get { return style; }
		}

		/// <summary>
		/// The property that changed.
		/// </summary>
		public StyleInfoProperty Property
		{
			get { return sip; }
		}
	}
}
