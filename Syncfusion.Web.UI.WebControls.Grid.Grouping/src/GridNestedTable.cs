using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The element of a record that holds the child table of one of its relations.
	/// </summary>
	public class GridNestedTable : NestedTable
	{
		public GridNestedTable(Element parent) : base(parent)
		{
		}

		/// <summary>
		/// The child table with the related records.
		/// </summary>
		public new GridChildTable ChildTable
		{
			get { return (GridChildTable)base.ChildTable; }
		}
	}
}
