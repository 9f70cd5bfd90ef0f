using System;
using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a table of the grid on top of the engine's table descriptor: its columns and
	/// visible columns (built from the fields of the bound list until set by hand), its table
	/// and group options, which inherit from the engine's, its form editing mode and templates.
	/// </summary>
	public class GridTableDescriptor : TableDescriptor, IGridTableOptionsSource, IGridGroupOptionsSource
	{
		private GridColumnDescriptorCollection columns;
		private GridVisibleColumnDescriptorCollection visibleColumns;
		private GridTableOptionsStyleInfo tableOptions;
		private GridGroupOptionsStyleInfo topLevelGroupOptions;
		private bool columnsModified;
		private bool allowColumnResize;
		private TableEditMode formEditMode = TableEditMode.Normal;
		private ITemplate formModeTemplate;
		private ITemplate expandBtnTemplate;
		private ITemplate rowBtnTemplate;
		private ITemplate headerTemplate;
		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;

		/// <summary>
		/// Occurs before a column is made for a field of the bound list; Cancel leaves it out.
		/// </summary>
		public event GridQueryAddColumnEventHandler QueryAddColumn;

		/// <summary>
		/// Occurs before a visible column is made for a column; Cancel leaves it out.
		/// </summary>
		public event GridQueryAddVisibleColumnEventHandler QueryAddVisibleColumn;

		public GridTableDescriptor(Engine engine) : base(engine)
		{
			columns = new GridColumnDescriptorCollection(this);
			visibleColumns = new GridVisibleColumnDescriptorCollection(this);
		}

		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new GridEngine Engine
		{
			get { return (GridEngine)base.Engine; }
		}

		/// <summary>
		/// The columns of the table.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridColumnDescriptorCollection Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// The columns shown, in display order.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridVisibleColumnDescriptorCollection VisibleColumns
		{
			get { return visibleColumns; }
		}

		/// <summary>
		/// The table options of this table; what they do not set comes from the engine's.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridTableOptionsStyleInfo TableOptions
		{
			get
			{
				if (tableOptions == null)
					tableOptions = new GridTableOptionsStyleInfo(new GridTableOptionsStyleInfoIdentity(this, IsRootTable ? GridTableOptionsType.TopLevelGroup : GridTableOptionsType.ChildTable));
				return tableOptions;
			}
		}

		/// <summary>
		/// The options of the table's top-level group; what they do not set comes from the engine's.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public GridGroupOptionsStyleInfo TopLevelGroupOptions
		{
			get
			{
				if (topLevelGroupOptions == null)
					topLevelGroupOptions = new GridGroupOptionsStyleInfo(new GridGroupOptionsStyleInfoIdentity(this, IsRootTable ? GridGroupOptionsType.TopLevelGroup : GridGroupOptionsType.ChildTable));
				return topLevelGroupOptions;
			}
		}

		private bool IsRootTable
		{
			get { return Engine == null || Engine.TableDescriptor == this; }
		}

		/// <summary>
		/// Whether the user may resize the columns.
		/// </summary>
		[DefaultValue(false)]
		public bool AllowColumnResize
		{
			get { return allowColumnResize; }
			set
			{
				if (allowColumnResize != value)
				{
					allowColumnResize = value;
					OnPropertyChanged(new DescriptorPropertyChangedEventArgs("AllowColumnResize"));
				}
			}
		}

		/// <summary>
		/// How a record of the table is edited: in its row, or in a default or template form.
		/// </summary>
		[DefaultValue(TableEditMode.Normal)]
		public TableEditMode FormEditMode
		{
			get { return formEditMode; }
			set
			{
				if (formEditMode != value)
				{
					formEditMode = value;
					OnPropertyChanged(new DescriptorPropertyChangedEventArgs("FormEditMode"));
				}
			}
		}

		#region Templates
		/// <summary>
		/// The form a record is edited in when FormEditMode is UseTemplateForm.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate FormModeTemplate
		{
			get { return formModeTemplate; }
			set
			{
				formModeTemplate = value;
				OnPropertyChanged(new DescriptorPropertyChangedEventArgs("FormModeTemplate"));
			}
		}

		/// <summary>
		/// Shown in place of the expand and collapse button.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate ExpandBtnTemplate
		{
			get { return expandBtnTemplate; }
			set
			{
				expandBtnTemplate = value;
				OnPropertyChanged(new DescriptorPropertyChangedEventArgs("ExpandBtnTemplate"));
			}
		}

		/// <summary>
		/// Shown in place of the row header button.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate RowBtnTemplate
		{
			get { return rowBtnTemplate; }
			set
			{
				rowBtnTemplate = value;
				OnPropertyChanged(new DescriptorPropertyChangedEventArgs("RowBtnTemplate"));
			}
		}

		/// <summary>
		/// The header template of the columns that have none of their own.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate HeaderTemplate
		{
			get { return headerTemplate; }
			set
			{
				headerTemplate = value;
				OnPropertyChanged(new DescriptorPropertyChangedEventArgs("HeaderTemplate"));
			}
		}

		/// <summary>
		/// The item template of the columns that have none of their own.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate ItemTemplate
		{
			get { return itemTemplate; }
			set
			{
				itemTemplate = value;
				OnPropertyChanged(new DescriptorPropertyChangedEventArgs("ItemTemplate"));
			}
		}

		/// <summary>
		/// The edit item template of the columns that have none of their own.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate EditItemTemplate
		{
			get { return editItemTemplate; }
			set
			{
				editItemTemplate = value;
				OnPropertyChanged(new DescriptorPropertyChangedEventArgs("EditItemTemplate"));
			}
		}

		/// <summary>
		/// True when the table, one of its columns or one of its summaries has a template.
		/// </summary>
		public bool AreTemplatesAvailable()
		{
			if (formModeTemplate != null || expandBtnTemplate != null || rowBtnTemplate != null
				|| headerTemplate != null || itemTemplate != null || editItemTemplate != null)
				return true;
			foreach (GridColumnDescriptor column in columns)
				if (column.AreTemplatesAvailable())
					return true;
			foreach (SummaryRowDescriptor row in SummaryRows)
			{
				GridSummaryRowDescriptor gridRow = row as GridSummaryRowDescriptor;
				if (gridRow != null && gridRow.AreTemplatesAvailable())
					return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// The columns in front of the data columns: the row header, one indent per grouped
		/// column and one for the expand buttons of master-details relations.
		/// </summary>
		public int GetColumnIndentCount()
		{
			int count = 1 + GroupedColumns.Count;
			foreach (RelationDescriptor relation in Relations)
				if (relation.RelationKind == RelationKind.RelatedMasterDetails)
					return count + 1;
			return count;
		}

		/// <summary>
		/// All columns of a row: the indent columns and the visible columns.
		/// </summary>
		public int GetColCount()
		{
			return GetColumnIndentCount() + VisibleColumns.Count;
		}

		/// <summary>
		/// True when anything of the descriptor was changed from what it is after binding.
		/// </summary>
		public bool GetModified()
		{
			return columnsModified || columns.IsUserDefined || visibleColumns.IsUserDefined
				|| HasTableOptions || HasGroupOptions || allowColumnResize || formEditMode != TableEditMode.Normal
				|| formModeTemplate != null || expandBtnTemplate != null || rowBtnTemplate != null
				|| headerTemplate != null || itemTemplate != null || editItemTemplate != null
				|| SortedColumns.Count > 0 || GroupedColumns.Count > 0 || RecordFilters.Count > 0 || SummaryRows.Count > 0;
		}

		/// <summary>
		/// Resets the descriptor to what it is after binding: columns from the fields, no
		/// sorting, grouping, filters, summaries, options or templates.
		/// </summary>
		public void ResetTableDescriptor()
		{
			columnsModified = false;
			columns.Reset();
			visibleColumns.Reset();
			columns.Populate(Fields);
			visibleColumns.Populate(columns);
			if (tableOptions != null)
				tableOptions.Reset();
			if (topLevelGroupOptions != null)
				topLevelGroupOptions.Reset();
			SortedColumns.Clear();
			GroupedColumns.Clear();
			RecordFilters.Clear();
			SummaryRows.Clear();
			allowColumnResize = false;
			formEditMode = TableEditMode.Normal;
			formModeTemplate = expandBtnTemplate = rowBtnTemplate = headerTemplate = itemTemplate = editItemTemplate = null;
			OnPropertyChanged(new DescriptorPropertyChangedEventArgs("TableDescriptor"));
		}

		/// <summary>
		/// The bound list changed: the columns follow its fields.
		/// </summary>
		protected override void OnItemPropertiesChanged(EventArgs e)
		{
			columns.Populate(Fields);
			visibleColumns.Populate(columns);
			base.OnItemPropertiesChanged(e);
		}

		internal void OnColumnsChanged(bool byUser)
		{
			if (byUser)
				columnsModified = true;
			visibleColumns.Populate(columns);
			OnPropertyChanged(new DescriptorPropertyChangedEventArgs("Columns"));
		}

		internal void OnVisibleColumnsChanged()
		{
			OnPropertyChanged(new DescriptorPropertyChangedEventArgs("VisibleColumns"));
		}

		internal void RaiseQueryAddColumn(GridQueryAddColumnEventArgs e)
		{
			if (QueryAddColumn != null)
				QueryAddColumn(this, e);
		}

		internal void RaiseQueryAddVisibleColumn(GridQueryAddVisibleColumnEventArgs e)
		{
			if (QueryAddVisibleColumn != null)
				QueryAddVisibleColumn(this, e);
		}

		#region IGridTableOptionsSource, IGridGroupOptionsSource
		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasTableOptions
		{
			get { return tableOptions != null && StyleHasValues(tableOptions); }
		}

		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupOptions
		{
			get { return topLevelGroupOptions != null && StyleHasValues(topLevelGroupOptions); }
		}

		internal static bool StyleHasValues(Syncfusion.Styles.StyleInfoBase style)
		{
			return !style.Store.IsEmpty;
		}

		GridGroupOptionsStyleInfo IGridGroupOptionsSource.GroupOptions
		{
			get { return TopLevelGroupOptions; }
		}

		/// <summary>
		/// A change of the options is handed on to the engine, which refreshes what depends on them.
		/// </summary>
		public void RaiseTableOptionsChanging(GridTableOptionsChangedEventArgs e)
		{
			((IGridTableOptionsSource)Engine).RaiseTableOptionsChanging(e);
		}

		public void RaiseTableOptionsChanged(GridTableOptionsChangedEventArgs e)
		{
			((IGridTableOptionsSource)Engine).RaiseTableOptionsChanged(e);
			OnPropertyChanged(new DescriptorPropertyChangedEventArgs("TableOptions"));
		}

		public void RaiseGroupOptionsChanging(GridGroupOptionsChangedEventArgs e)
		{
			((IGridGroupOptionsSource)Engine).RaiseGroupOptionsChanging(e);
		}

		public void RaiseGroupOptionsChanged(GridGroupOptionsChangedEventArgs e)
		{
			((IGridGroupOptionsSource)Engine).RaiseGroupOptionsChanged(e);
			OnPropertyChanged(new DescriptorPropertyChangedEventArgs("TopLevelGroupOptions"));
		}

		/// <summary>
		/// The engine: every table's options inherit from the engine's.
		/// </summary>
		public IGridTableOptionsSource GetParentTableOptionsSource()
		{
			return Engine;
		}

		public IGridGroupOptionsSource GetParentGroupOptionsSource()
		{
			return Engine;
		}
		#endregion
	}
}
