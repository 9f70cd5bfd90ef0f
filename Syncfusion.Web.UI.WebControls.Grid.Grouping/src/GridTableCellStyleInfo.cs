using System.ComponentModel;
using System.Drawing;
using Syncfusion.Grouping;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The style of one cell of a grid table: the grid cell style plus the image settings of
	/// GridTableCellStyleInfoStore, and an identity that tells which table cell it describes.
	/// </summary>
	[TypeConverter(typeof(GridTableCellStyleInfoConverter))]
	public class GridTableCellStyleInfo : GridStyleInfo
	{
		/// <summary>
		/// Initializes an empty style with its own store and no identity.
		/// </summary>
		public GridTableCellStyleInfo() : base(new GridTableCellStyleInfoStore())
		{
		}

		/// <summary>
		/// Initializes a style over an existing store, for example one restored from view state.
		/// </summary>
		public GridTableCellStyleInfo(GridStyleInfoStore store) : base(store)
		{
		}

		/// <summary>
		/// The identity as a table cell identity; null when the style describes no table cell.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridTableCellStyleInfoIdentity TableCellIdentity
		{
			get { return this.Identity as GridTableCellStyleInfoIdentity; }
		}

		/// <summary>
		/// URL of the image shown in the cell.
		/// </summary>
		public string ImageUrl
		{
			get { return (string)GetValue(GridTableCellStyleInfoStore.ImageUrlProperty); }
			set { SetValue(GridTableCellStyleInfoStore.ImageUrlProperty, value); }
		}

		/// <summary>
		/// Size the cell image is drawn at; an empty size keeps the image's own size.
		/// </summary>
		public Size ImageSize
		{
			get { return (Size)GetValue(GridTableCellStyleInfoStore.ImageSizeProperty); }
			set { SetValue(GridTableCellStyleInfoStore.ImageSizeProperty, value); }
		}
	}

	/// <summary>
	/// Tells which cell of a grid table a style belongs to: the table, the kind of cell, the
	/// display element (row) and the column. The base styles are chosen by whoever builds the
	/// cell style, most general last.
	/// </summary>
	public class GridTableCellStyleInfoIdentity : GridStyleInfoIdentity
	{
		private GridTable table;
		private GridTableCellType tableCellType;
		private Element displayElement;
		private GridColumnDescriptor column;
		private GridSummaryColumnDescriptor summaryColumn;
		private IStyleInfo[] baseStyles;

		/// <summary>
		/// Initializes the identity of one table cell.
		/// </summary>
		public GridTableCellStyleInfoIdentity(GridTable table, GridTableCellType tableCellType, Element displayElement, GridColumnDescriptor column, GridSummaryColumnDescriptor summaryColumn, IStyleInfo[] baseStyles)
		{
			this.table = table;
			this.tableCellType = tableCellType;
			this.displayElement = displayElement;
			this.column = column;
			this.summaryColumn = summaryColumn;
			this.baseStyles = baseStyles == null ? new IStyleInfo[0] : baseStyles;
		}

		/// <summary>
		/// The table the cell belongs to.
		/// </summary>
		public GridTable Table
		{
			get { return table; }
		}

		/// <summary>
		/// The kind of the cell.
		/// </summary>
		public GridTableCellType TableCellType
		{
			get { return tableCellType; }
		}

		/// <summary>
		/// The display element (row) the cell is in.
		/// </summary>
		public Element DisplayElement
		{
			get { return displayElement; }
		}

		/// <summary>
		/// The column of the cell; null for cells outside the columns, such as indent cells.
		/// </summary>
		public GridColumnDescriptor Column
		{
			get { return column; }
		}

		/// <summary>
		/// The summary column of a summary cell; null for other cells.
		/// </summary>
		public GridSummaryColumnDescriptor SummaryColumn
		{
			get { return summaryColumn; }
		}

		/// <summary>
		/// The record whose field the cell shows; null when the row has no record.
		/// </summary>
		public Record DisplayRecord
		{
			get { return displayElement == null ? null : displayElement.ParentRecord; }
		}

		/// <summary>
		/// Returns the base styles given when the identity was built.
		/// </summary>
		public override IStyleInfo[] GetBaseStyles(IStyleInfo thisStyleInfo)
		{
			return baseStyles;
		}

		/// <summary>
		/// A new cell value of a record field cell is written to the record's field.
		/// </summary>
		public override void OnStyleChanged(StyleInfoBase style, StyleInfoProperty sip)
		{
			if (sip == GridStyleInfoStore.CellValueProperty && column != null && DisplayRecord != null
				&& (tableCellType == GridTableCellType.RecordFieldCell || tableCellType == GridTableCellType.AlternateRecordFieldCell || tableCellType == GridTableCellType.AddNewRecordFieldCell))
				DisplayRecord.SetValue(column.MappingName, ((GridStyleInfo)style).CellValue);
		}
	}
}
