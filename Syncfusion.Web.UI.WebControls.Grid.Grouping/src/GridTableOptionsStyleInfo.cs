using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Syncfusion.Styles;
using Syncfusion.Web.UI.WebControls.Tools;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Table-wide settings of a grid table: selection, row header, indents and what the user
	/// may do with columns. A setting not set here comes from the parent table, then the
	/// engine, then <see cref="Default"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridTableOptionsStyleInfo : StyleInfoBase
	{
		private static GridTableOptionsStyleInfo defaultStyle;

		/// <summary>
		/// Initializes options that stand alone, with no parent to inherit from.
		/// </summary>
		public GridTableOptionsStyleInfo() : base(new GridTableOptionsStyleInfoStore())
		{
		}

		/// <summary>
		/// Initializes options that inherit through the given identity.
		/// </summary>
		public GridTableOptionsStyleInfo(GridTableOptionsStyleInfoIdentity identity) : base(identity, new GridTableOptionsStyleInfoStore())
		{
		}

		/// <summary>
		/// Options holding the default value of every setting; the last base of all table options.
		/// </summary>
		public static GridTableOptionsStyleInfo Default
		{
			get
			{
				if (defaultStyle == null)
				{
					GridTableOptionsStyleInfo d = new GridTableOptionsStyleInfo();
					foreach (StyleInfoProperty sip in GridTableOptionsStyleInfoStore.StaticData.Properties)
						d.SetValue(sip, sip.DefaultValue);
					defaultStyle = d;
				}
				return defaultStyle;
			}
		}

		/// <summary>How the user selects records.</summary>
		[NotifyParentProperty(true)]
		public SelectionMode ListBoxSelectionMode
		{
			get { return (SelectionMode)GetValue(GridTableOptionsStyleInfoStore.ListBoxSelectionModeProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.ListBoxSelectionModeProperty, value); }
		}

		/// <summary>Back color of selected records.</summary>
		[NotifyParentProperty(true)]
		public Color SelectionBackColor
		{
			get { return (Color)GetValue(GridTableOptionsStyleInfoStore.SelectionBackColorProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionBackColorProperty, value); }
		}

		/// <summary>Text color of selected records.</summary>
		[NotifyParentProperty(true)]
		public Color SelectionTextColor
		{
			get { return (Color)GetValue(GridTableOptionsStyleInfoStore.SelectionTextColorProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionTextColorProperty, value); }
		}

		/// <summary>Back color of selected records while the grid has no focus.</summary>
		[NotifyParentProperty(true)]
		public Color SelectionUnfocusedBackColor
		{
			get { return (Color)GetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedBackColorProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedBackColorProperty, value); }
		}

		/// <summary>Text color of selected records while the grid has no focus.</summary>
		[NotifyParentProperty(true)]
		public Color SelectionUnfocusedTextColor
		{
			get { return (Color)GetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedTextColorProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.SelectionUnfocusedTextColorProperty, value); }
		}

		/// <summary>Whether the row header column is shown.</summary>
		[NotifyParentProperty(true)]
		public bool ShowRowHeader
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.ShowRowHeaderProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.ShowRowHeaderProperty, value); }
		}

		/// <summary>Width of the row header column in pixels.</summary>
		[NotifyParentProperty(true)]
		public int RowHeaderWidth
		{
			get { return (int)GetValue(GridTableOptionsStyleInfoStore.RowHeaderWidthProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.RowHeaderWidthProperty, value); }
		}

		/// <summary>Whether the user may drag columns to move or group them.</summary>
		[NotifyParentProperty(true)]
		public bool AllowDragColumns
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.AllowDragColumnsProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.AllowDragColumnsProperty, value); }
		}

		/// <summary>Whether the user may sort by clicking a column header.</summary>
		[NotifyParentProperty(true)]
		public bool AllowSortColumns
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.AllowSortColumnsProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.AllowSortColumnsProperty, value); }
		}

		/// <summary>Whether cells may show drop-down editors.</summary>
		[NotifyParentProperty(true)]
		public bool AllowDropDownCell
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.AllowDropDownCellProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.AllowDropDownCellProperty, value); }
		}

		/// <summary>Whether a preview row is shown below each record.</summary>
		[NotifyParentProperty(true)]
		public bool ShowRecordPreviewRow
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.ShowRecordPreviewRowProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.ShowRecordPreviewRowProperty, value); }
		}

		/// <summary>Whether nested tables are indented.</summary>
		[NotifyParentProperty(true)]
		public bool ShowTableIndent
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.ShowTableIndentProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.ShowTableIndentProperty, value); }
		}

		/// <summary>Whether the table indent is drawn as one covered range.</summary>
		[NotifyParentProperty(true)]
		public bool ShowTableIndentAsCoveredRange
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.ShowTableIndentAsCoveredRangeProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.ShowTableIndentAsCoveredRangeProperty, value); }
		}

		/// <summary>Whether the row header of a nested table is drawn as one covered range.</summary>
		[NotifyParentProperty(true)]
		public bool ShowTableRowHeaderAsCoveredRange
		{
			get { return (bool)GetValue(GridTableOptionsStyleInfoStore.ShowTableRowHeaderAsCoveredRangeProperty); }
			set { SetValue(GridTableOptionsStyleInfoStore.ShowTableRowHeaderAsCoveredRangeProperty, value); }
		}
	}

	/// <summary>
	/// Store behind <see cref="GridTableOptionsStyleInfo"/>: the property table and each
	/// setting's default value.
	/// </summary>
	[Serializable, StaticDataField("sd")]
	public class GridTableOptionsStyleInfoStore : StyleInfoStore
	{
		private static StaticData sd = new StaticData(typeof(GridTableOptionsStyleInfoStore), typeof(GridTableOptionsStyleInfo), false);

		public static readonly StyleInfoProperty ListBoxSelectionModeProperty = sd.CreateStyleInfoProperty(typeof(SelectionMode), "ListBoxSelectionMode", SelectionMode.None);
		public static readonly StyleInfoProperty SelectionBackColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionBackColor", SystemColors.Highlight);
		public static readonly StyleInfoProperty SelectionTextColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionTextColor", SystemColors.HighlightText);
		public static readonly StyleInfoProperty SelectionUnfocusedBackColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionUnfocusedBackColor", SystemColors.ControlDark);
		public static readonly StyleInfoProperty SelectionUnfocusedTextColorProperty = sd.CreateStyleInfoProperty(typeof(Color), "SelectionUnfocusedTextColor", SystemColors.ControlText);
		public static readonly StyleInfoProperty ShowRowHeaderProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowRowHeader", true);
		public static readonly StyleInfoProperty RowHeaderWidthProperty = sd.CreateStyleInfoProperty(typeof(int), "RowHeaderWidth", 16);
		public static readonly StyleInfoProperty AllowDragColumnsProperty = sd.CreateStyleInfoProperty(typeof(bool), "AllowDragColumns", true);
		public static readonly StyleInfoProperty AllowSortColumnsProperty = sd.CreateStyleInfoProperty(typeof(bool), "AllowSortColumns", true);
		public static readonly StyleInfoProperty AllowDropDownCellProperty = sd.CreateStyleInfoProperty(typeof(bool), "AllowDropDownCell", true);
		public static readonly StyleInfoProperty ShowRecordPreviewRowProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowRecordPreviewRow", false);
		public static readonly StyleInfoProperty ShowTableIndentProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowTableIndent", true);
		public static readonly StyleInfoProperty ShowTableIndentAsCoveredRangeProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowTableIndentAsCoveredRange", false);
		public static readonly StyleInfoProperty ShowTableRowHeaderAsCoveredRangeProperty = sd.CreateStyleInfoProperty(typeof(bool), "ShowTableRowHeaderAsCoveredRange", false);

		/// <summary>
		/// Initializes an empty store.
		/// </summary>
		public GridTableOptionsStyleInfoStore()
		{
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected GridTableOptionsStyleInfoStore(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal static StaticData StaticData
		{
			get { return sd; }
		}

		protected override StaticData StaticDataStore
		{
			get { return sd; }
		}
	}
}
