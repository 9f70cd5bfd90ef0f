using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Styles;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The cell styles of each kind of table cell (GridTableCellType) for the engine or an element.
	/// A style is created on first use. The cell style of a cell inherits from the style of its
	/// kind and then from the more general kinds (GetParentCellType), up to AnyCell. Changes of a
	/// style are raised as Changing and Changed and reported to the owner.
	/// </summary>
	[TypeConverter(typeof(GridTableCellAppearanceTypeConverter))]
	public class GridTableCellAppearance : IDisposable
	{
		private IGridTableCellAppearanceSource owner;
		private Hashtable styles = new Hashtable();
		private string[] propertyFilter;

		/// <summary>
		/// Occurs before a style of this appearance changes.
		/// </summary>
		public event GridTableCellStyleInfoChangedEventHandler Changing;

		/// <summary>
		/// Occurs after a style of this appearance changed.
		/// </summary>
		public event GridTableCellStyleInfoChangedEventHandler Changed;

		/// <summary>
		/// Initializes an empty appearance owned by the given engine or element.
		/// </summary>
		public GridTableCellAppearance(IGridTableCellAppearanceSource owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Releases the styles and the owner; later changes are no longer reported.
		/// </summary>
		public void Dispose()
		{
			styles.Clear();
			owner = null;
		}

		/// <summary>
		/// The style for cells of the given kind, created on first use.
		/// </summary>
		[Browsable(false)]
		public GridTableCellStyleInfo this[GridTableCellType tableCellType]
		{
			get
			{
				GridTableCellStyleInfo style = (GridTableCellStyleInfo)styles[tableCellType];
				if (style == null)
				{
					style = new GridTableCellStyleInfo();
					style.Changing += delegate(object sender, StyleChangedEventArgs e) { OnStyleChanging(tableCellType, style, e.Sip); };
					style.Changed += delegate(object sender, StyleChangedEventArgs e) { OnStyleChanged(tableCellType, style, e.Sip); };
					styles[tableCellType] = style;
				}
				return style;
			}
		}

		/// <summary>
		/// The style for cells of the given kind when it was created and holds a value; otherwise
		/// null, so lookups do not fill the appearance with empty styles.
		/// </summary>
		public GridTableCellStyleInfo GetModifiedStyle(GridTableCellType tableCellType)
		{
			GridTableCellStyleInfo style = (GridTableCellStyleInfo)styles[tableCellType];
			return style != null && GridTableDescriptor.StyleHasValues(style) ? style : null;
		}

		/// <summary>
		/// The next more general kind of cell whose style a cell of the given kind inherits;
		/// None for AnyCell, the most general.
		/// </summary>
		public static GridTableCellType GetParentCellType(GridTableCellType tableCellType)
		{
			switch (tableCellType)
			{
				case GridTableCellType.AnyCell:
					return GridTableCellType.None;
				case GridTableCellType.RecordFieldCell:
				case GridTableCellType.AddNewRecordFieldCell:
					return GridTableCellType.AnyRecordFieldCell;
				case GridTableCellType.AlternateRecordFieldCell:
					return GridTableCellType.RecordFieldCell;
				case GridTableCellType.ColumnHeaderCell:
				case GridTableCellType.RowHeaderCell:
				case GridTableCellType.TopLeftHeaderCell:
				case GridTableCellType.FilterBarCell:
					return GridTableCellType.AnyHeaderCell;
				case GridTableCellType.ColumnHeaderWithFilterCell:
					return GridTableCellType.ColumnHeaderCell;
				case GridTableCellType.RecordRowHeaderCell:
				case GridTableCellType.RecordPreviewRowHeaderCell:
				case GridTableCellType.GroupFooterRowHeaderCell:
				case GridTableCellType.GroupHeaderRowHeaderCell:
				case GridTableCellType.GroupPreviewRowHeaderCell:
				case GridTableCellType.AddNewRecordRowHeaderCell:
				case GridTableCellType.AlternateRecordRowHeaderCell:
				case GridTableCellType.GroupCaptionRowHeaderCell:
				case GridTableCellType.FilterBarRowHeaderCell:
				case GridTableCellType.EmptySectionRowHeaderCell:
				case GridTableCellType.NestedTableRowHeaderCell:
				case GridTableCellType.SummaryRowHeaderCell:
					return GridTableCellType.RowHeaderCell;
				case GridTableCellType.RecordPlusMinusCell:
				case GridTableCellType.NestedTableIndentCell:
				case GridTableCellType.NestedTableIndentTCell:
				case GridTableCellType.NestedTableIndentLCell:
				case GridTableCellType.NestedTableIndentICell:
				case GridTableCellType.GroupIndentCell:
				case GridTableCellType.GroupIndentICell:
				case GridTableCellType.GroupIndentTCell:
				case GridTableCellType.GroupIndentLCell:
				case GridTableCellType.GroupHeaderIndentCell:
				case GridTableCellType.GroupFooterIndentCell:
					return GridTableCellType.AnyIndentCell;
				case GridTableCellType.GroupCaptionPlusMinusCell:
				case GridTableCellType.GroupCaptionCell:
				case GridTableCellType.GroupCaptionSummaryCell:
				case GridTableCellType.GroupHeaderSectionCell:
				case GridTableCellType.GroupFooterSectionCell:
					return GridTableCellType.AnyGroupCell;
				case GridTableCellType.RecordPreviewCell:
				case GridTableCellType.GroupPreviewCell:
					return GridTableCellType.AnyPreviewCell;
				case GridTableCellType.NestedTableCell:
					return GridTableCellType.AnyNestedTableCell;
				case GridTableCellType.SummaryFieldCell:
				case GridTableCellType.SummaryFillRowCell:
				case GridTableCellType.SummaryTitleCell:
				case GridTableCellType.SummaryEmptyCell:
					return GridTableCellType.AnySummaryCell;
				default:
					return GridTableCellType.AnyCell;
			}
		}

		#region Cell styles
		/// <summary>
		/// The style all cells inherit.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public GridTableCellStyleInfo AnyCell
		{
			get { return this[GridTableCellType.AnyCell]; }
		}

		/// <summary>
		/// The style of column headers, row headers and the filter bar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public GridTableCellStyleInfo AnyHeaderCell
		{
			get { return this[GridTableCellType.AnyHeaderCell]; }
		}

		/// <summary>
		/// The style of column header cells.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public GridTableCellStyleInfo ColumnHeaderCell
		{
			get { return this[GridTableCellType.ColumnHeaderCell]; }
		}

		/// <summary>
		/// The style of all record field cells.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public GridTableCellStyleInfo AnyRecordFieldCell
		{
			get { return this[GridTableCellType.AnyRecordFieldCell]; }
		}

		/// <summary>
		/// The style of the field cells of every second record.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		public GridTableCellStyleInfo AlternateRecordFieldCell
		{
			get { return this[GridTableCellType.AlternateRecordFieldCell]; }
		}
		#endregion

		/// <summary>
		/// The names of the properties the designer shows; null shows them all.
		/// </summary>
		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string[] PropertyFilter
		{
			get { return propertyFilter; }
			set { propertyFilter = value; }
		}

		/// <summary>
		/// True when any style of the appearance holds a value.
		/// </summary>
		[Browsable(false), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsModified
		{
			get
			{
				foreach (GridTableCellStyleInfo style in styles.Values)
					if (GridTableDescriptor.StyleHasValues(style))
						return true;
				return false;
			}
		}

		/// <summary>
		/// Resets every style of the appearance.
		/// </summary>
		public void Reset()
		{
			foreach (GridTableCellStyleInfo style in new ArrayList(styles.Values))
				style.Reset();
		}

		/// <summary>
		/// Makes this appearance a copy of the other: each style is reset and takes the values of
		/// the other's style of the same kind.
		/// </summary>
		public void InitializeFrom(GridTableCellAppearance other)
		{
			if (other == this)
				return;
			Reset();
			foreach (DictionaryEntry e in other.styles)
				this[(GridTableCellType)e.Key].CopyFrom((GridTableCellStyleInfo)e.Value);
		}

		private void OnStyleChanging(GridTableCellType tableCellType, GridTableCellStyleInfo style, StyleInfoProperty sip)
		{
			GridTableCellStyleInfoChangedEventArgs e = new GridTableCellStyleInfoChangedEventArgs(this, tableCellType, style, sip);
			if (Changing != null)
				Changing(this, e);
			if (owner != null)
				owner.RaiseAppearanceChanging(e);
		}

		private void OnStyleChanged(GridTableCellType tableCellType, GridTableCellStyleInfo style, StyleInfoProperty sip)
		{
			GridTableCellStyleInfoChangedEventArgs e = new GridTableCellStyleInfoChangedEventArgs(this, tableCellType, style, sip);
			if (Changed != null)
				Changed(this, e);
			if (owner != null)
				owner.RaiseAppearanceChanged(e);
		}
	}
}
