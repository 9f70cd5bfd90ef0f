using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a relation of a grid table to a child table, whose descriptor is a
	/// GridTableDescriptor.
	/// </summary>
	public class GridRelationDescriptor : RelationDescriptor
	{
		/// <summary>
		/// The descriptor of the related child table.
		/// </summary>
		public new GridTableDescriptor ChildTableDescriptor
		{
			get { return (GridTableDescriptor)base.ChildTableDescriptor; }
			set { base.ChildTableDescriptor = value; }
		}
	}
}
