// Stand-in for the grid's cell model (outside code): the model's column styles, cell models that format and measure text, ranges and helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridModel
	{
		public GridModelColStyles ColStyles { get; } = new GridModelColStyles();
	}

	public class GridModelColStyles
	{
		readonly Dictionary<int, GridStyleInfo> styles = new Dictionary<int, GridStyleInfo>();
		public GridStyleInfo this[int colIndex] { get { GridStyleInfo s; if (!styles.TryGetValue(colIndex, out s)) styles[colIndex] = s = new GridStyleInfo(); return s; } }
	}

	public class GridCellModelFactory
	{
		/// <summary>
		/// Only the two header cell types get their own model here. Every other name, unknown ones
		/// included, gets a plain GridCellModelBase, where the library's factory builds a distinct
		/// model for each cell type such as CheckBox or ComboBox.
		/// </summary>
		public virtual GridCellModelBase CreateCellModel(GridModel grid, string cellType)
		{
			return cellType == GridCellTypeName.ColumnHeaderCell || cellType == GridCellTypeName.RowHeaderCell ? new GridHeaderCellModel(grid) : new GridCellModelBase(grid);
		}
	}

	public static class GridFactoryProvider
	{
		public static GridCellModelFactory Factory { get; private set; } = new GridCellModelFactory();
		public static void Init(GridCellModelFactory factory) { Factory = factory; }
	}

	[Serializable]
	public class GridCellModelBase
	{
		public GridCellModelBase(GridModel grid) { Grid = grid; }
		protected GridCellModelBase(SerializationInfo info, StreamingContext context) { }
		public GridModel Grid { get; private set; }
		public static string FormatValue(object value, string format, CultureInfo culture)
		{
			if (value == null || value is DBNull) return "";
			IFormattable f = value as IFormattable;
			return f != null && !string.IsNullOrEmpty(format) ? f.ToString(format, culture) : Convert.ToString(value, culture);
		}
		public virtual string GetFormattedText(GridStyleInfo style, object value, int textInfo) => FormatValue(value, style.Format, style.GetCulture(true));
		protected virtual Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds queryBounds)
		{
			using (Font font = style.Font.GdipFont)
				return Size.Ceiling(g.MeasureString(GetFormattedText(style, style.CellValue, 0), font));
		}
	}

	[Serializable]
	public class GridHeaderCellModel : GridCellModelBase
	{
		public GridHeaderCellModel(GridModel grid) : base(grid) { }
		protected GridHeaderCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public enum GridQueryBounds { Height, Width }

	public class GridRangeInfo
	{
		public GridRangeInfo(int top, int left, int bottom, int right) { Top = top; Left = left; Bottom = bottom; Right = right; }
		public static GridRangeInfo FromTlhw(int top, int left, int height, int width) => new GridRangeInfo(top, left, top + height - 1, left + width - 1);
		public int Top { get; }
		public int Left { get; }
		public int Bottom { get; }
		public int Right { get; }
		public int Height => Bottom - Top + 1;
		public int Width => Right - Left + 1;
		public override bool Equals(object obj) { GridRangeInfo r = obj as GridRangeInfo; return r != null && r.Top == Top && r.Left == Left && r.Bottom == Bottom && r.Right == Right; }
		public override int GetHashCode() => Top ^ (Left << 8) ^ (Bottom << 16) ^ (Right << 24);
		public static bool operator ==(GridRangeInfo a, GridRangeInfo b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		public static bool operator !=(GridRangeInfo a, GridRangeInfo b) => !(a == b);
	}

	public class GridPropertyStandardValuesList : ArrayList
	{
		public GridPropertyStandardValuesList(string valueMember, Type valueType) { ValueMember = valueMember; ValueType = valueType; }
		public string ValueMember { get; }
		public Type ValueType { get; }
	}

	public delegate void GridCellTextEventHandler(object sender, GridCellTextEventArgs e);

	public class GridCellTextEventArgs : EventArgs
	{
	}

	public static class GridCellTypeName
	{
		public const string TextBox = "TextBox", StaticText = "StaticText", ColumnHeaderCell = "ColumnHeaderCell", RowHeaderCell = "RowHeaderCell",
			PushButton = "PushButton", IndentCell = "IndentCell", CheckBox = "CheckBox", ComboBox = "ComboBox", ForeignKeyCell = "ForeignKeyCell", RadioButton = "RadioButton",
			MonthCalendar = "MonthCalendar", NumericUpDown = "NumericUpDown", MaskEdit = "MaskEdit", Currency = "Currency", Image = "Image";
	}

	public static class GridUtil
	{
		public static bool IsEmpty(string s) => string.IsNullOrEmpty(s);
		public static bool IsNotValidNumber(double d) => double.IsNaN(d) || double.IsInfinity(d);
	}

	public static class GridImageUtil
	{
		public static Image ConvertToImage(object value)
		{
			if (value is Image) return (Image)value;
			byte[] bytes = value as byte[];
			return bytes == null || bytes.Length == 0 ? null : Image.FromStream(new MemoryStream(bytes));
		}
	}
}
