/*
 * Header cell model that uses a column's Description from the grid's column styles as the header
 * text when it is non-empty, falls back to the base text otherwise, and widens the base preferred
 * size by 12 pixels.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Summary description for GridTableColumnHeaderCellModel.
	/// </summary>
	[Serializable]
	public class GridTableColumnHeaderCellModel : GridHeaderCellModel
	{
		public GridTableColumnHeaderCellModel(GridModel grid) : base(grid)
		{
		}

		protected GridTableColumnHeaderCellModel(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The column index comes from the style's Identity cast to GridStyleInfoIdentity, so the
		/// style passed in must carry that identity type.
		/// </summary>
		public override string GetFormattedText(GridStyleInfo style, object value, int textInfo)
		{
			GridStyleInfo gsi = Grid.ColStyles[((GridStyleInfoIdentity)style.Identity).ColIndex];
			string s = gsi.Description;
			if ( s.Length > 0)
				return s;
			else
				return base.GetFormattedText(style, value, textInfo);
		}
		
		protected override System.Drawing.Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			Size s = base.OnQueryPrefferedClientSize (g, rowIndex, colIndex, style, queryBounds);
			
			// add padding between table header columns
			s.Width += 12;

			return s;
		}

	}
}
