using System;
using System.Collections;
using System.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// A table of the grid: the engine table that lays out each display element as a row of
	/// cells and builds the cell styles the grid renders. The columns of a row are the row
	/// header (0), one indent per grouped column, one for the expand buttons of master-details
	/// relations, then the visible columns. Captions, nested tables, previews and section rows
	/// have one cell covering the data columns. Row indexes count the display elements of the
	/// child table being rendered (FilteredChildTable while a nested table is, else the
	/// top-level group).
	/// </summary>
	public class GridTable : Table
	{
		private GridModel model = new GridModel();
		private Hashtable cellModels = new Hashtable();
		private int indentWidth = 16;

		public GridTable(TableDescriptor tableDescriptor, Table relationParentTable) : base(tableDescriptor, relationParentTable)
		{
		}

		public new GridTableDescriptor TableDescriptor
		{
			get { return (GridTableDescriptor)base.TableDescriptor; }
		}

		public new GridEngine Engine
		{
			get { return (GridEngine)base.Engine; }
		}

		/// <summary>
		/// The table options of the table, those of its descriptor.
		/// </summary>
		public GridTableOptionsStyleInfo TableOptions
		{
			get { return TableDescriptor.TableOptions; }
		}

		#region Sizes
		public int DefaultRowHeaderWidth
		{
			get { return TableOptions.RowHeaderWidth; }
		}

		/// <summary>
		/// The width of the indent columns; 0 when the table options hide the indent.
		/// </summary>
		public int DefaultIndentWidth
		{
			get { return TableOptions.ShowTableIndent ? indentWidth : 0; }
			set { indentWidth = value; }
		}

		public int DefaultRecordRowHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.RecordFieldCell); }
		}

		public int DefaultCaptionRowHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.GroupCaptionCell); }
		}

		public int DefaultColumnHeaderRowHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.ColumnHeaderCell); }
		}

		public int DefaultGroupHeaderSectionHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.GroupHeaderSectionCell); }
		}

		public int DefaultGroupFooterSectionHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.GroupFooterSectionCell); }
		}

		public int DefaultGroupPreviewSectionHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.GroupPreviewCell); }
		}

		public int DefaultRecordPreviewRowHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.RecordPreviewCell); }
		}

		public int DefaultSummaryRowHeight
		{
			get { return GetDefaultRowHeight(GridTableCellType.SummaryFieldCell); }
		}

		/// <summary>
		/// One line of the font the engine's appearance gives cells of the kind, at 96 dpi, plus
		/// the text margins and two pixels of border and padding on each side.
		/// </summary>
		private int GetDefaultRowHeight(GridTableCellType tableCellType)
		{
			GridTableCellStyleInfoIdentity identity;
			GridTableCellStyleInfo style = CreateStyle(tableCellType, null, null, null, -1, -1, out identity);
			style.Identity = identity;
			using (Font font = style.Font.GdipFont)
				return (int)Math.Ceiling(font.GetHeight(96f)) + style.TextMargins.Top + style.TextMargins.Bottom + 4;
		}
		#endregion

		#region Navigation
		/// <summary>
		/// Makes the first record shown current.
		/// </summary>
		public void MoveFirst()
		{
			if (FilteredRecords.Count > 0)
				((Record)FilteredRecords[0]).SetCurrent();
		}

		/// <summary>
		/// Makes the last record shown current.
		/// </summary>
		public void MoveLast()
		{
			if (FilteredRecords.Count > 0)
				((Record)FilteredRecords[FilteredRecords.Count - 1]).SetCurrent();
		}

		/// <summary>
		/// Expands the groups and records the element lies in, so it is shown, and makes it the
		/// current element when setCurrent is true.
		/// </summary>
		public void ShowRecord(Element element, bool setCurrent)
		{
			for (Element parent = element.ParentElement; parent != null; parent = parent.ParentElement)
			{
				if (parent is Group)
					((Group)parent).IsExpanded = true;
				else if (parent is Record)
					((Record)parent).IsExpanded = true;
			}
			if (setCurrent)
				CurrentElement = element;
		}
		#endregion

		#region Cells
		/// <summary>
		/// The display element shown in the row at rowIndex.
		/// </summary>
		private Element GetDisplayElement(int rowIndex)
		{
			ChildTable childTable = FilteredChildTable != null ? FilteredChildTable : TopLevelGroup;
			return childTable.DisplayElements[rowIndex];
		}

		/// <summary>
		/// The column whose cell is at colIndex in the row of rowElem; null for the row header,
		/// the indent columns and the cell covering a caption, nested table or preview row.
		/// </summary>
		public GridColumnDescriptor GetColumnDescriptorAt(Element rowElem, int colIndex)
		{
			GridTableDescriptor td = TableDescriptor;
			int start = GetCoveringColumn(rowElem);
			int visibleIndex = colIndex - td.GetColumnIndentCount();
			if (visibleIndex < 0 || visibleIndex >= td.VisibleColumns.Count || start != -1 && colIndex >= start)
				return null;
			return td.Columns[td.VisibleColumns[visibleIndex].Name];
		}

		/// <summary>
		/// The range of cells the cell at rowIndex, colIndex belongs to: the cell covering the rest
		/// of a caption, nested table, preview or section row, else the cell alone. The grid's
		/// QueryCoveredRange handlers may give another range.
		/// </summary>
		public GridRangeInfo GetCoveredRange(int rowIndex, int colIndex)
		{
			int start = GetCoveringColumn(GetDisplayElement(rowIndex));
			GridRangeInfo range = start != -1 && colIndex >= start
				? GridRangeInfo.FromTlhw(rowIndex, start, 1, TableDescriptor.GetColCount() - start)
				: GridRangeInfo.FromTlhw(rowIndex, colIndex, 1, 1);
			GridTableQueryCoveredRangeEventArgs e = new GridTableQueryCoveredRangeEventArgs(this, rowIndex, colIndex, range);
			if (Engine.ParentControl != null)
				Engine.ParentControl.RaiseQueryCoveredRange(e);
			return e.Range;
		}

		/// <summary>
		/// The first column of the cell covering the rest of the row; -1 for rows with a cell per
		/// column. A caption starts after the indents of its group's level and its plus-minus
		/// button.
		/// </summary>
		private int GetCoveringColumn(Element e)
		{
			switch (e.Kind)
			{
				case DisplayElementKind.Caption:
					int level = GetGroupLevel(e.ParentGroup);
					if (level == 0)
						return 1;
					return GetGroupOptions(e.ParentGroup).ShowCaptionPlusMinus ? level + 1 : level;
				case DisplayElementKind.NestedTable:
				case DisplayElementKind.RecordPreview:
				case DisplayElementKind.GroupPreview:
				case DisplayElementKind.GroupHeader:
				case DisplayElementKind.GroupFooter:
				case DisplayElementKind.ErrorMessage:
					return TableDescriptor.GetColumnIndentCount();
				default:
					return -1;
			}
		}

		/// <summary>
		/// 0 for the top-level group of a table, 1 for the groups in it, and so on.
		/// </summary>
		private static int GetGroupLevel(Group group)
		{
			int level = 0;
			for (Group g = group; g != null && !(g is ChildTable); g = g.ParentGroup)
				level++;
			return level;
		}

		private GridGroupOptionsStyleInfo GetGroupOptions(Group group)
		{
			IGridGroupOptionsSource source = group as IGridGroupOptionsSource;
			return source != null ? source.GroupOptions : Engine.ChildGroupOptions;
		}

		/// <summary>
		/// Builds the style of the cell at rowIndex, colIndex (colIndex -1 gives the style of the
		/// row): its kind, cell type and value, inheriting from the appearances of the element
		/// and the engine, then raises the engine's QueryCellStyleInfo. A cell inside a covering
		/// cell gets the style of the covering cell.
		/// </summary>
		public GridTableCellStyleInfo GetTableCellStyle(int rowIndex, int colIndex)
		{
			Element e = GetDisplayElement(rowIndex);
			GridTableDescriptor td = TableDescriptor;
			int indentCount = td.GetColumnIndentCount();
			int start = GetCoveringColumn(e);
			if (start != -1 && colIndex > start)
				colIndex = start;
			Record record = e.ParentRecord;
			bool alternate = record != null && record.ParentGroup != null && record.ParentGroup.Records.IndexOf(record) % 2 == 1;
			GridColumnDescriptor column = GetColumnDescriptorAt(e, colIndex);
			GridSummaryColumnDescriptor summaryColumn = null;
			GridTableCellType tableCellType = GetFieldCellType(e, alternate);
			string cellType = GridCellTypeName.StaticText;
			object value = null;
			string description = null;

			if (colIndex == 0)
			{
				tableCellType = GetRowHeaderCellType(e, alternate);
				cellType = GridCellTypeName.RowHeaderCell;
			}
			else if (colIndex > 0 && colIndex < indentCount && (start == -1 || colIndex < start))
			{
				tableCellType = GridTableCellType.GroupIndentCell;
				cellType = GridCellTypeName.IndentCell;
				bool masterDetailsColumn = colIndex > td.GroupedColumns.Count;
				if (masterDetailsColumn && e.Kind == DisplayElementKind.NestedTable)
					tableCellType = GridTableCellType.NestedTableIndentCell;
				else if (masterDetailsColumn && e.Kind == DisplayElementKind.Record)
				{
					tableCellType = GridTableCellType.RecordPlusMinusCell;
					if (record.NestedTables.Count > 0)
					{
						cellType = GridCellTypeName.PushButton;
						description = record.IsExpanded ? GridStylesDescriptorConstants.ButtonDescriptionCollapse : GridStylesDescriptorConstants.ButtonDescriptionExpand;
					}
				}
				else if (e.Kind == DisplayElementKind.Caption && colIndex == start - 1 && GetGroupLevel(e.ParentGroup) > 0)
				{
					tableCellType = GridTableCellType.GroupCaptionPlusMinusCell;
					cellType = GridCellTypeName.PushButton;
					description = e.ParentGroup.IsExpanded ? GridStylesDescriptorConstants.ButtonDescriptionCollapse : GridStylesDescriptorConstants.ButtonDescriptionExpand;
				}
			}
			else if (colIndex > 0)
			{
				switch (e.Kind)
				{
					case DisplayElementKind.Record:
					case DisplayElementKind.AddNewRecord:
						cellType = GetColumnCellType(column);
						if (e.Kind == DisplayElementKind.Record)
							value = record.GetValue(column.MappingName);
						break;
					case DisplayElementKind.ColumnHeader:
						cellType = GridCellTypeName.ColumnHeaderCell;
						value = column.HeaderText;
						break;
					case DisplayElementKind.FilterBar:
						if (column.AllowFilter)
							cellType = GridTableFilterBarCellModel.CellTypeName;
						break;
					case DisplayElementKind.Caption:
						value = GetCaptionText(e.ParentGroup);
						break;
					case DisplayElementKind.Summary:
						SummaryRowDescriptor summaryRow = ((SummaryRow)e).SummaryRowDescriptor;
						foreach (SummaryColumnDescriptor sc in summaryRow.SummaryColumns)
							if (sc.DataMember == column.MappingName)
								summaryColumn = sc as GridSummaryColumnDescriptor;
						if (summaryColumn != null)
							value = GetCustomSummary(summaryColumn, e.ParentGroup);
						else if (colIndex == indentCount)
						{
							tableCellType = GridTableCellType.SummaryTitleCell;
							value = summaryRow.Name;
						}
						else
							tableCellType = GridTableCellType.SummaryEmptyCell;
						break;
				}
			}

			// The values are set before the identity is attached, so they are not taken for edits
			// of the record.
			GridTableCellStyleInfoIdentity identity;
			GridTableCellStyleInfo style = CreateStyle(tableCellType, e, column, summaryColumn, rowIndex, colIndex, out identity);
			style.CellType = cellType;
			style.CellModel = GetCellModel(cellType);
			if (value != null)
				style.CellValue = value;
			if (column != null && column.FieldDescriptor != null)
				style.CellValueType = column.FieldDescriptor.GetPropertyType();
			if (description != null)
				style.Description = description;
			style.Identity = identity;
			Engine.RaiseQueryCellStyleInfo(new GridTableCellStyleInfoEventArgs(style));
			return style;
		}

		/// <summary>
		/// The kind of the main cells of a row, which is also the kind of the row's own style.
		/// </summary>
		private static GridTableCellType GetFieldCellType(Element e, bool alternate)
		{
			switch (e.Kind)
			{
				case DisplayElementKind.Record:
					return alternate ? GridTableCellType.AlternateRecordFieldCell : GridTableCellType.RecordFieldCell;
				case DisplayElementKind.AddNewRecord:
					return GridTableCellType.AddNewRecordFieldCell;
				case DisplayElementKind.ColumnHeader:
					return GridTableCellType.ColumnHeaderCell;
				case DisplayElementKind.FilterBar:
					return GridTableCellType.FilterBarCell;
				case DisplayElementKind.Caption:
					return GridTableCellType.GroupCaptionCell;
				case DisplayElementKind.Summary:
					return GridTableCellType.SummaryFieldCell;
				case DisplayElementKind.NestedTable:
					return GridTableCellType.NestedTableCell;
				case DisplayElementKind.RecordPreview:
				case DisplayElementKind.ErrorMessage:
					return GridTableCellType.RecordPreviewCell;
				case DisplayElementKind.GroupPreview:
					return GridTableCellType.GroupPreviewCell;
				case DisplayElementKind.GroupHeader:
					return GridTableCellType.GroupHeaderSectionCell;
				case DisplayElementKind.GroupFooter:
					return GridTableCellType.GroupFooterSectionCell;
				default:
					return GridTableCellType.EmptyCell;
			}
		}

		private static GridTableCellType GetRowHeaderCellType(Element e, bool alternate)
		{
			switch (e.Kind)
			{
				case DisplayElementKind.Record:
					return alternate ? GridTableCellType.AlternateRecordRowHeaderCell : GridTableCellType.RecordRowHeaderCell;
				case DisplayElementKind.AddNewRecord:
					return GridTableCellType.AddNewRecordRowHeaderCell;
				case DisplayElementKind.ColumnHeader:
					return GridTableCellType.TopLeftHeaderCell;
				case DisplayElementKind.FilterBar:
					return GridTableCellType.FilterBarRowHeaderCell;
				case DisplayElementKind.Caption:
					return GridTableCellType.GroupCaptionRowHeaderCell;
				case DisplayElementKind.Summary:
					return GridTableCellType.SummaryRowHeaderCell;
				case DisplayElementKind.NestedTable:
					return GridTableCellType.NestedTableRowHeaderCell;
				case DisplayElementKind.RecordPreview:
					return GridTableCellType.RecordPreviewRowHeaderCell;
				case DisplayElementKind.GroupPreview:
					return GridTableCellType.GroupPreviewRowHeaderCell;
				case DisplayElementKind.GroupHeader:
					return GridTableCellType.GroupHeaderRowHeaderCell;
				case DisplayElementKind.GroupFooter:
					return GridTableCellType.GroupFooterRowHeaderCell;
				default:
					return GridTableCellType.EmptySectionRowHeaderCell;
			}
		}

		/// <summary>
		/// A check box for a Boolean field, an image for a picture or bytes, else a text box.
		/// </summary>
		private static string GetColumnCellType(GridColumnDescriptor column)
		{
			Type type = column.FieldDescriptor == null ? null : column.FieldDescriptor.GetPropertyType();
			if (type == typeof(bool))
				return GridCellTypeName.CheckBox;
			if (type == typeof(byte[]) || typeof(Image).IsAssignableFrom(type))
				return GridCellTypeName.Image;
			return GridCellTypeName.TextBox;
		}

		/// <summary>
		/// The group's CaptionText, else the table name and how many records the group shows.
		/// </summary>
		private string GetCaptionText(Group group)
		{
			string text = GetGroupOptions(group).CaptionText;
			if (text != null && text.Length > 0)
				return text;
			return TableDescriptor.Name + " - " + group.FilteredRecords.Count + " Items";
		}

		/// <summary>
		/// The value the grid's QueryCustomSummary handlers compute for the summary column over the
		/// group; null without a grid.
		/// </summary>
		private object GetCustomSummary(GridSummaryColumnDescriptor summaryColumn, Group group)
		{
			GridQueryCustomSummaryEventArgs e = new GridQueryCustomSummaryEventArgs(summaryColumn, group);
			if (Engine.ParentControl != null)
				Engine.ParentControl.RaiseQueryCustomSummary(e);
			return e.CustomSummary;
		}

		/// <summary>
		/// A style for a cell of the kind, whose base styles are the styles of the kind and of
		/// the more general kinds, each taken from the appearances of the element and its parents
		/// that set it and then from the engine's appearance. The identity is handed back apart,
		/// for the caller to attach.
		/// </summary>
		private GridTableCellStyleInfo CreateStyle(GridTableCellType tableCellType, Element e, GridColumnDescriptor column, GridSummaryColumnDescriptor summaryColumn, int rowIndex, int colIndex, out GridTableCellStyleInfoIdentity identity)
		{
			ArrayList appearances = new ArrayList();
			for (Element p = e; p != null; p = p.ParentElement)
			{
				IGridTableCellAppearanceSource source = p as IGridTableCellAppearanceSource;
				if (source != null && source.ShouldSerializeAppearance())
					appearances.Add(source.GetAppearance());
			}
			appearances.Add(Engine.Appearance);
			ArrayList baseStyles = new ArrayList();
			for (GridTableCellType t = tableCellType; t != GridTableCellType.None; t = GridTableCellAppearance.GetParentCellType(t))
				foreach (GridTableCellAppearance appearance in appearances)
				{
					GridTableCellStyleInfo style = appearance.GetModifiedStyle(t);
					if (style != null)
						baseStyles.Add(style);
				}
			identity = new GridTableCellStyleInfoIdentity(this, tableCellType, e, column, summaryColumn, (IStyleInfo[])baseStyles.ToArray(typeof(IStyleInfo)));
			identity.RowIndex = rowIndex;
			identity.ColIndex = colIndex;
			return new GridTableCellStyleInfo(new GridTableCellStyleInfoStore());
		}

		private GridCellModelBase GetCellModel(string cellType)
		{
			GridCellModelBase cellModel = (GridCellModelBase)cellModels[cellType];
			if (cellModel == null)
			{
				cellModel = GridFactoryProvider.Factory.CreateCellModel(model, cellType);
				cellModels[cellType] = cellModel;
			}
			return cellModel;
		}
		#endregion
	}
}
