using System.ComponentModel;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A child table of the grid: the top-level group of a table or the group of a nested table,
	/// with its own group options, which inherit from its table descriptor's and the engine's.
	/// </summary>
	public class GridChildTable : ChildTable, IGridGroupOptionsSource
	{
		private GridGroupOptionsStyleInfo groupOptions;

		public GridChildTable(Element parent) : base(parent)
		{
		}

		/// <summary>
		/// The table the child table belongs to.
		/// </summary>
		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridTable ParentTable
		{
			get { return (GridTable)base.ParentTable; }
			set { base.ParentTable = value; }
		}

		public new GridEngine Engine
		{
			get { return (GridEngine)base.Engine; }
		}

		/// <summary>
		/// The options of this group; what they do not set comes from the table descriptor's and
		/// the engine's.
		/// </summary>
		public GridGroupOptionsStyleInfo GroupOptions
		{
			get
			{
				if (groupOptions == null)
					groupOptions = new GridGroupOptionsStyleInfo(new GridGroupOptionsStyleInfoIdentity(this, ParentNestedTable == null ? GridGroupOptionsType.TopLevelGroup : GridGroupOptionsType.ChildTable));
				return groupOptions;
			}
		}

		public bool HasGroupOptions
		{
			get { return groupOptions != null && GridTableDescriptor.StyleHasValues(groupOptions); }
		}

		/// <summary>
		/// A change of the options is handed on to the table descriptor.
		/// </summary>
		public void RaiseGroupOptionsChanging(GridGroupOptionsChangedEventArgs e)
		{
			GetParentGroupOptionsSource().RaiseGroupOptionsChanging(e);
		}

		public void RaiseGroupOptionsChanged(GridGroupOptionsChangedEventArgs e)
		{
			GetParentGroupOptionsSource().RaiseGroupOptionsChanged(e);
		}

		/// <summary>
		/// The descriptor of the table the child table belongs to.
		/// </summary>
		public IGridGroupOptionsSource GetParentGroupOptionsSource()
		{
			return (GridTableDescriptor)ParentTableDescriptor;
		}
	}
}
