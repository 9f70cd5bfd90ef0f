using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The grid's engine: the grouping engine building its tables, descriptors and elements of
	/// the grid's types, and holding what all tables inherit: the cell appearance, the table and
	/// group options and the base styles. A change of these bumps Version, which tells the
	/// option identities to rebuild their base styles. Only DataMember is written as XML.
	/// </summary>
	public class GridEngine : Engine, IGridTableOptionsSource, IGridGroupOptionsSource, IGridTableCellAppearanceSource
	{
		private GridTableCellAppearance appearance;
		private GridTableOptionsStyleInfo tableOptions;
		/// <summary>
		/// The engine-wide defaults under the table options of the engine and all tables, above
		/// the static GridTableOptionsStyleInfo.Default.
		/// </summary>
		internal GridTableOptionsStyleInfo engineDefaultTableOptions = new GridTableOptionsStyleInfo();
		private GridGroupOptionsStyleInfo topLevelGroupOptions;
		private GridGroupOptionsStyleInfo childGroupOptions;
		private GridGroupOptionsStyleInfo nestedTableGroupOptions;
		private GridTableBaseStyleCollection baseStyles = new GridTableBaseStyleCollection();
		private GridGroupingControl parentControl;

		/// <summary>
		/// Occurs for each cell style a table builds, before the cell is rendered.
		/// </summary>
		public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;

		/// <summary>
		/// Reads an engine written by XmlSerializer, such as a pasted engine schema.
		/// </summary>
		public static GridEngine CreateFromXml(XmlReader xr)
		{
			return (GridEngine)new XmlSerializer(typeof(GridEngine)).Deserialize(xr);
		}

		#region Factories
		public override TableDescriptor CreateTableDescriptor()
		{
			return new GridTableDescriptor(this);
		}

		public override Table CreateTable(TableDescriptor tableDescriptor, Table relationParentTable)
		{
			return new GridTable(tableDescriptor, relationParentTable);
		}

		public override ChildTable CreateChildTable(Element parent)
		{
			return new GridChildTable(parent);
		}

		public override Record CreateRecord(Table parentTable)
		{
			return new GridRecord(parentTable);
		}

		public override NestedTable CreateNestedTable(Element parent)
		{
			return new GridNestedTable(parent);
		}
		#endregion

		/// <summary>
		/// The root table.
		/// </summary>
		[XmlIgnore]
		public new GridTable Table
		{
			get { return (GridTable)base.Table; }
		}

		/// <summary>
		/// The descriptor of the root table.
		/// </summary>
		[XmlIgnore]
		public new GridTableDescriptor TableDescriptor
		{
			get { return (GridTableDescriptor)base.TableDescriptor; }
		}

		/// <summary>
		/// Links the engine to the grid that shows it: the engine raises its table events to the
		/// grid's events target.
		/// </summary>
		public void SetParentControl(GridGroupingControl grid)
		{
			parentControl = grid;
			ForwardTableEvents = grid == null ? null : grid.EventsTarget;
		}

		internal GridGroupingControl ParentControl
		{
			get { return parentControl; }
		}

		/// <summary>
		/// The cell appearance of all tables; assigning copies the given appearance.
		/// </summary>
		[XmlIgnore]
		public GridTableCellAppearance Appearance
		{
			get
			{
				if (appearance == null)
					appearance = new GridTableCellAppearance(this);
				return appearance;
			}
			set { Appearance.InitializeFrom(value); }
		}

		/// <summary>
		/// The table options all tables inherit.
		/// </summary>
		[XmlIgnore]
		public GridTableOptionsStyleInfo TableOptions
		{
			get
			{
				if (tableOptions == null)
					tableOptions = new GridTableOptionsStyleInfo(new GridTableOptionsStyleInfoIdentity(this, GridTableOptionsType.TopLevelGroup));
				return tableOptions;
			}
		}

		/// <summary>
		/// The options of the top-level group of the root table.
		/// </summary>
		[XmlIgnore]
		public GridGroupOptionsStyleInfo TopLevelGroupOptions
		{
			get
			{
				if (topLevelGroupOptions == null)
					topLevelGroupOptions = new GridGroupOptionsStyleInfo(new GridGroupOptionsStyleInfoIdentity(this, GridGroupOptionsType.TopLevelGroup));
				return topLevelGroupOptions;
			}
		}

		/// <summary>
		/// The options of the groups a table is grouped into.
		/// </summary>
		[XmlIgnore]
		public GridGroupOptionsStyleInfo ChildGroupOptions
		{
			get
			{
				if (childGroupOptions == null)
					childGroupOptions = new GridGroupOptionsStyleInfo(new GridGroupOptionsStyleInfoIdentity(this, GridGroupOptionsType.Groups));
				return childGroupOptions;
			}
		}

		/// <summary>
		/// The options of the top-level groups of nested tables.
		/// </summary>
		[XmlIgnore]
		public GridGroupOptionsStyleInfo NestedTableGroupOptions
		{
			get
			{
				if (nestedTableGroupOptions == null)
					nestedTableGroupOptions = new GridGroupOptionsStyleInfo(new GridGroupOptionsStyleInfoIdentity(this, GridGroupOptionsType.ChildTable));
				return nestedTableGroupOptions;
			}
		}

		/// <summary>
		/// The named base styles of the grid.
		/// </summary>
		[XmlIgnore]
		public GridTableBaseStyleCollection BaseStyles
		{
			get { return baseStyles; }
		}

		public bool ShouldSerializeBaseStyles()
		{
			return baseStyles.Count > 0;
		}

		public void ResetBaseStyles()
		{
			baseStyles.Clear();
		}

		internal void RaiseQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
		{
			if (QueryCellStyleInfo != null)
				QueryCellStyleInfo(this, e);
		}

		#region IGridTableOptionsSource, IGridGroupOptionsSource, IGridTableCellAppearanceSource
		GridEngine IGridTableOptionsSource.Engine
		{
			get { return this; }
		}

		GridEngine IGridGroupOptionsSource.Engine
		{
			get { return this; }
		}

		GridEngine IGridTableCellAppearanceSource.Engine
		{
			get { return this; }
		}

		[Browsable(false), XmlIgnore]
		public bool HasTableOptions
		{
			get { return tableOptions != null && GridTableDescriptor.StyleHasValues(tableOptions); }
		}

		[Browsable(false), XmlIgnore]
		public bool HasGroupOptions
		{
			get
			{
				return topLevelGroupOptions != null && GridTableDescriptor.StyleHasValues(topLevelGroupOptions)
					|| childGroupOptions != null && GridTableDescriptor.StyleHasValues(childGroupOptions)
					|| nestedTableGroupOptions != null && GridTableDescriptor.StyleHasValues(nestedTableGroupOptions);
			}
		}

		GridGroupOptionsStyleInfo IGridGroupOptionsSource.GroupOptions
		{
			get { return TopLevelGroupOptions; }
		}

		/// <summary>
		/// Options and appearance of the engine or of a table changing or changed: the version
		/// is bumped so what was built from them is built again.
		/// </summary>
		public void RaiseTableOptionsChanging(GridTableOptionsChangedEventArgs e)
		{
			Version++;
		}

		public void RaiseTableOptionsChanged(GridTableOptionsChangedEventArgs e)
		{
			Version++;
		}

		public void RaiseGroupOptionsChanging(GridGroupOptionsChangedEventArgs e)
		{
			Version++;
		}

		public void RaiseGroupOptionsChanged(GridGroupOptionsChangedEventArgs e)
		{
			Version++;
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e)
		{
			Version++;
		}

		void IGridTableCellAppearanceSource.RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e)
		{
			Version++;
		}

		/// <summary>
		/// The engine is the root of the option sources: it has no parent.
		/// </summary>
		public IGridTableOptionsSource GetParentTableOptionsSource()
		{
			return null;
		}

		public IGridGroupOptionsSource GetParentGroupOptionsSource()
		{
			return null;
		}

		GridTableCellAppearance IGridTableCellAppearanceSource.GetAppearance()
		{
			return Appearance;
		}

		public bool ShouldSerializeAppearance()
		{
			return appearance != null && appearance.IsModified;
		}

		/// <summary>
		/// The engine's appearance is the last one cells look at, so there is none above it.
		/// </summary>
		GridTableCellAppearance IGridTableCellAppearanceSource.GetBaseAppearance()
		{
			return null;
		}
		#endregion
	}
}
