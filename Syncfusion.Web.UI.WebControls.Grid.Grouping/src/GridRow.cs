using System;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The table row the grid renders for one display element of a grid table. Its ID holds the
	/// element's kind and row index and ends with "~" and the key of the element's record or
	/// group, which the grid reads back from posted ids.
	/// </summary>
	public class GridRow : GridRowBase
	{
		private Element displayElement;

		public GridRow(Element displayElement, GridTable table, GridGroupingControl grid, int rowIndex) : base(grid)
		{
			this.displayElement = displayElement;
			ID = grid.CreateElementId(displayElement.Kind.ToString() + rowIndex, Level, GetKey());
		}

		/// <summary>
		/// The display element the row shows.
		/// </summary>
		public Element DisplayElement
		{
			get { return displayElement; }
		}

		/// <summary>
		/// The record the row shows or belongs to; null for rows of no record.
		/// </summary>
		public Record Record
		{
			get { return displayElement.ParentRecord; }
		}

		/// <summary>
		/// How deep the element lies: 0 in the top-level group of the root table, one more for
		/// each group or nested table it lies in below that.
		/// </summary>
		public int Level
		{
			get
			{
				int level = -1;
				for (Element e = displayElement.ParentElement; e != null; e = e.ParentElement)
					if (e is Group)
						level++;
				return Math.Max(level, 0);
			}
		}

		/// <summary>
		/// The key of the record or group of the element.
		/// </summary>
		public string GetKey()
		{
			return Utils.GetTableElementKey(displayElement);
		}

		/// <summary>
		/// A command of a cell's template goes on to the grid as a TemplateCommand of this row.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			CellCommandEventArgs e = args as CellCommandEventArgs;
			if (e == null)
				return false;
			RaiseBubbleEvent(this, new TemplateCommandEventArgs(this, e.GridCell, e.OriginalEventArgs));
			return true;
		}
	}
}
