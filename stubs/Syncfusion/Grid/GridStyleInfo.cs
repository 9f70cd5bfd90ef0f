// Stand-in for the grid's cell style (outside code): a style keeps its values in a GridStyleInfoStore and falls back to its base styles.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Styles;
using S = Syncfusion.Windows.Forms.Grid.GridStyleInfoStore;

namespace Syncfusion.Windows.Forms.Grid
{
	[Serializable, StaticDataField("sd")]
	public class GridStyleInfoStore : StyleInfoStore
	{
		static StaticData sd = new StaticData(typeof(GridStyleInfoStore), typeof(GridStyleInfo), false);
		static StyleInfoProperty P(Type t, string name, object defaultValue = null) => sd.CreateStyleInfoProperty(t, name, defaultValue);
		public static readonly StyleInfoProperty CellValueProperty = P(typeof(object), "CellValue");
		public static readonly StyleInfoProperty CellValueTypeProperty = P(typeof(Type), "CellValueType");
		public static readonly StyleInfoProperty CellTypeProperty = P(typeof(string), "CellType");
		public static readonly StyleInfoProperty FormatProperty = P(typeof(string), "Format");
		public static readonly StyleInfoProperty CultureInfoProperty = P(typeof(CultureInfo), "CultureInfo");
		public static readonly StyleInfoProperty DescriptionProperty = P(typeof(string), "Description");
		public static readonly StyleInfoProperty CellTipTextProperty = P(typeof(string), "CellTipText");
		public static readonly StyleInfoProperty InteriorProperty = P(typeof(BrushInfo), "Interior", new BrushInfo(Color.Empty));
		public static readonly StyleInfoProperty TextColorProperty = P(typeof(Color), "TextColor");
		public static readonly StyleInfoProperty BackgroundImageProperty = P(typeof(Image), "BackgroundImage");
		public static readonly StyleInfoProperty ImageSizeModeProperty = P(typeof(GridImageSizeMode), "ImageSizeMode");
		public static readonly StyleInfoProperty FontProperty = P(typeof(GridFontInfo), "Font");
		public static readonly StyleInfoProperty BordersProperty = P(typeof(GridBordersInfo), "Borders");
		public static readonly StyleInfoProperty TextMarginsProperty = P(typeof(GridMarginsInfo), "TextMargins");
		public static readonly StyleInfoProperty BorderMarginsProperty = P(typeof(GridMarginsInfo), "BorderMargins");
		public static readonly StyleInfoProperty HorizontalAlignmentProperty = P(typeof(GridHorizontalAlignment), "HorizontalAlignment");
		public static readonly StyleInfoProperty VerticalAlignmentProperty = P(typeof(GridVerticalAlignment), "VerticalAlignment");
		public static readonly StyleInfoProperty TextAlignProperty = P(typeof(GridTextAlign), "TextAlign");
		public static readonly StyleInfoProperty CellAppearanceProperty = P(typeof(GridCellAppearance), "CellAppearance");
		public static readonly StyleInfoProperty CharacterCasingProperty = P(typeof(CharacterCasing), "CharacterCasing");
		public static readonly StyleInfoProperty RightToLeftProperty = P(typeof(RightToLeft), "RightToLeft");
		public static readonly StyleInfoProperty WrapTextProperty = P(typeof(bool), "WrapText");
		public static readonly StyleInfoProperty AutoSizeProperty = P(typeof(bool), "AutoSize");
		public static readonly StyleInfoProperty EnabledProperty = P(typeof(bool), "Enabled", true);
		public static readonly StyleInfoProperty TriStateProperty = P(typeof(bool), "TriState");
		public static readonly StyleInfoProperty ExclusiveChoiceListProperty = P(typeof(bool), "ExclusiveChoiceList");
		public static readonly StyleInfoProperty ChoiceListProperty = P(typeof(StringCollection), "ChoiceList");
		public static readonly StyleInfoProperty DataSourceProperty = P(typeof(object), "DataSource");
		public static readonly StyleInfoProperty DisplayMemberProperty = P(typeof(string), "DisplayMember");
		public static readonly StyleInfoProperty ValueMemberProperty = P(typeof(string), "ValueMember");
		public static readonly StyleInfoProperty PropertyDescriptorProperty = P(typeof(PropertyDescriptor), "PropertyDescriptor");
		public static readonly StyleInfoProperty NumericUpDownProperty = P(typeof(GridNumericUpDownCellInfo), "NumericUpDown");
		public static readonly StyleInfoProperty MaskEditProperty = P(typeof(GridMaskEditInfo), "MaskEdit");
		public static readonly StyleInfoProperty CheckBoxOptionsProperty = P(typeof(GridCheckBoxCellInfo), "CheckBoxOptions");
		public static readonly StyleInfoProperty ValidateValueProperty = P(typeof(GridCellValidateValueInfo), "ValidateValue");
		public static readonly StyleInfoProperty CellModelProperty = P(typeof(GridCellModelBase), "CellModel");
		public GridStyleInfoStore() { }
		protected GridStyleInfoStore(SerializationInfo info, StreamingContext context) : base(info, context) { }
		protected override StaticData StaticDataStore => sd;
	}

	public class GridStyleInfo : StyleInfoBase
	{
		public GridStyleInfo() : base(new GridStyleInfoStore()) { }
		public GridStyleInfo(GridStyleInfoStore store) : base(store) { }
		public object CellValue { get => GetValue(S.CellValueProperty); set => SetValue(S.CellValueProperty, value); }
		public Type CellValueType { get => Get<Type>(S.CellValueTypeProperty); set => SetValue(S.CellValueTypeProperty, value); }
		public string CellType { get => Get<string>(S.CellTypeProperty); set => SetValue(S.CellTypeProperty, value); }
		public string Format { get => Get<string>(S.FormatProperty); set => SetValue(S.FormatProperty, value); }
		public CultureInfo CultureInfo { get => Get<CultureInfo>(S.CultureInfoProperty); set => SetValue(S.CultureInfoProperty, value); }
		public CultureInfo GetCulture(bool useCurrentCultureIfNull) => CultureInfo ?? (useCurrentCultureIfNull ? CultureInfo.CurrentCulture : null);
		public string Text { get => CellValue == null ? "" : Convert.ToString(CellValue, GetCulture(true)); set => CellValue = value; }
		public string FormattedText { get => GridCellModelBase.FormatValue(CellValue, Format, GetCulture(true)); set => ApplyFormattedText(value); }
		public void ApplyFormattedText(string text)
		{
			Type t = CellValueType;
			if (t == null || t == typeof(string) || t == typeof(object)) CellValue = text;
			else if (text == null || text.Length == 0) CellValue = null;
			else CellValue = TypeDescriptor.GetConverter(t).ConvertFromString(null, GetCulture(true), text);
		}
		public string Description { get => Get<string>(S.DescriptionProperty); set => SetValue(S.DescriptionProperty, value); }
		public string CellTipText { get => Get<string>(S.CellTipTextProperty); set => SetValue(S.CellTipTextProperty, value); }
		public BrushInfo Interior { get => Get<BrushInfo>(S.InteriorProperty); set => SetValue(S.InteriorProperty, value); }
		public Color BackColor { get => Interior.BackColor; set => Interior = new BrushInfo(value); }
		public Color TextColor { get => Get<Color>(S.TextColorProperty); set => SetValue(S.TextColorProperty, value); }
		public Image BackgroundImage { get => Get<Image>(S.BackgroundImageProperty); set => SetValue(S.BackgroundImageProperty, value); }
		public GridImageSizeMode ImageSizeMode { get => Get<GridImageSizeMode>(S.ImageSizeModeProperty); set => SetValue(S.ImageSizeModeProperty, value); }
		public GridFontInfo Font { get => Get<GridFontInfo>(S.FontProperty); set => SetValue(S.FontProperty, value); }
		public GridBordersInfo Borders { get => Get<GridBordersInfo>(S.BordersProperty); set => SetValue(S.BordersProperty, value); }
		public bool HasBorders { get { GridBordersInfo b = Store.GetValue(S.BordersProperty) as GridBordersInfo; return b != null && !b.Store.IsEmpty; } }
		public GridMarginsInfo TextMargins { get => Get<GridMarginsInfo>(S.TextMarginsProperty); set => SetValue(S.TextMarginsProperty, value); }
		public GridMarginsInfo BorderMargins { get => Get<GridMarginsInfo>(S.BorderMarginsProperty); set => SetValue(S.BorderMarginsProperty, value); }
		public GridHorizontalAlignment HorizontalAlignment { get => Get<GridHorizontalAlignment>(S.HorizontalAlignmentProperty); set => SetValue(S.HorizontalAlignmentProperty, value); }
		public GridVerticalAlignment VerticalAlignment { get => Get<GridVerticalAlignment>(S.VerticalAlignmentProperty); set => SetValue(S.VerticalAlignmentProperty, value); }
		public GridTextAlign TextAlign { get => Get<GridTextAlign>(S.TextAlignProperty); set => SetValue(S.TextAlignProperty, value); }
		public GridCellAppearance CellAppearance { get => Get<GridCellAppearance>(S.CellAppearanceProperty); set => SetValue(S.CellAppearanceProperty, value); }
		public CharacterCasing CharacterCasing { get => Get<CharacterCasing>(S.CharacterCasingProperty); set => SetValue(S.CharacterCasingProperty, value); }
		public RightToLeft RightToLeft { get => Get<RightToLeft>(S.RightToLeftProperty); set => SetValue(S.RightToLeftProperty, value); }
		public bool WrapText { get => Get<bool>(S.WrapTextProperty); set => SetValue(S.WrapTextProperty, value); }
		public bool AutoSize { get => Get<bool>(S.AutoSizeProperty); set => SetValue(S.AutoSizeProperty, value); }
		public bool Enabled { get => Get<bool>(S.EnabledProperty); set => SetValue(S.EnabledProperty, value); }
		public bool TriState { get => Get<bool>(S.TriStateProperty); set => SetValue(S.TriStateProperty, value); }
		public bool ExclusiveChoiceList { get => Get<bool>(S.ExclusiveChoiceListProperty); set => SetValue(S.ExclusiveChoiceListProperty, value); }
		public StringCollection ChoiceList { get => Get<StringCollection>(S.ChoiceListProperty); set => SetValue(S.ChoiceListProperty, value); }
		public object DataSource { get => GetValue(S.DataSourceProperty); set => SetValue(S.DataSourceProperty, value); }
		public string DisplayMember { get => Get<string>(S.DisplayMemberProperty); set => SetValue(S.DisplayMemberProperty, value); }
		public string ValueMember { get => Get<string>(S.ValueMemberProperty); set => SetValue(S.ValueMemberProperty, value); }
		public PropertyDescriptor PropertyDescriptor { get => Get<PropertyDescriptor>(S.PropertyDescriptorProperty); set => SetValue(S.PropertyDescriptorProperty, value); }
		public GridNumericUpDownCellInfo NumericUpDown { get => Get<GridNumericUpDownCellInfo>(S.NumericUpDownProperty); set => SetValue(S.NumericUpDownProperty, value); }
		public GridMaskEditInfo MaskEdit { get => Get<GridMaskEditInfo>(S.MaskEditProperty); set => SetValue(S.MaskEditProperty, value); }
		public GridCheckBoxCellInfo CheckBoxOptions { get => Get<GridCheckBoxCellInfo>(S.CheckBoxOptionsProperty); set => SetValue(S.CheckBoxOptionsProperty, value); }
		public GridCheckBoxCellInfo ReadOnlyCheckBoxOptions => HasValueInChain(S.CheckBoxOptionsProperty) ? CheckBoxOptions : null;
		public GridCellValidateValueInfo ValidateValue { get => Get<GridCellValidateValueInfo>(S.ValidateValueProperty); set => SetValue(S.ValidateValueProperty, value); }
		public GridCellValidateValueInfo ReadOnlyValidateValue => HasValueInChain(S.ValidateValueProperty) ? ValidateValue : null;
		public GridCellModelBase CellModel { get => Get<GridCellModelBase>(S.CellModelProperty); set => SetValue(S.CellModelProperty, value); }
		bool HasValueInChain(StyleInfoProperty sip) { object v; return TryGetValue(sip, out v); }
	}

	public abstract class GridStyleInfoIdentity : StyleInfoIdentityBase
	{
		public virtual int RowIndex { get; set; }
		public virtual int ColIndex { get; set; }
	}

	sealed class GridSubObjectStore : StyleInfoStore
	{
		readonly StaticData sd;
		public GridSubObjectStore(StaticData sd) { this.sd = sd; }
		protected override StaticData StaticDataStore => sd;
	}

	public class GridFontInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridFontInfo), false);
		static readonly StyleInfoProperty BoldProperty = sd.CreateStyleInfoProperty(typeof(bool), "Bold"), ItalicProperty = sd.CreateStyleInfoProperty(typeof(bool), "Italic"),
			UnderlineProperty = sd.CreateStyleInfoProperty(typeof(bool), "Underline"), StrikeoutProperty = sd.CreateStyleInfoProperty(typeof(bool), "Strikeout"),
			FacenameProperty = sd.CreateStyleInfoProperty(typeof(string), "Facename"), SizeProperty = sd.CreateStyleInfoProperty(typeof(float), "Size"), OrientationProperty = sd.CreateStyleInfoProperty(typeof(int), "Orientation");
		public GridFontInfo() : base(new GridSubObjectStore(sd)) { }
		public bool Bold { get => Get<bool>(BoldProperty); set => SetValue(BoldProperty, value); }
		public bool Italic { get => Get<bool>(ItalicProperty); set => SetValue(ItalicProperty, value); }
		public bool Underline { get => Get<bool>(UnderlineProperty); set => SetValue(UnderlineProperty, value); }
		public bool Strikeout { get => Get<bool>(StrikeoutProperty); set => SetValue(StrikeoutProperty, value); }
		public string Facename { get => Get<string>(FacenameProperty); set => SetValue(FacenameProperty, value); }
		public float Size { get => Get<float>(SizeProperty); set => SetValue(SizeProperty, value); }
		public int Orientation { get => Get<int>(OrientationProperty); set => SetValue(OrientationProperty, value); }
		public FontStyle FontStyle => (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0) | (Strikeout ? FontStyle.Strikeout : 0);
		public Font GdipFont => new Font(Facename.Length > 0 ? Facename : SystemFonts.DefaultFont.Name, Size > 0 ? Size : SystemFonts.DefaultFont.Size, FontStyle);
	}

	public class GridBordersInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridBordersInfo), false);
		static readonly StyleInfoProperty TopProperty = sd.CreateStyleInfoProperty(typeof(GridBorder), "Top"), LeftProperty = sd.CreateStyleInfoProperty(typeof(GridBorder), "Left"),
			RightProperty = sd.CreateStyleInfoProperty(typeof(GridBorder), "Right"), BottomProperty = sd.CreateStyleInfoProperty(typeof(GridBorder), "Bottom");
		public GridBordersInfo() : base(new GridSubObjectStore(sd)) { }
		public GridBorder Top { get => Get<GridBorder>(TopProperty); set => SetValue(TopProperty, value); }
		public GridBorder Left { get => Get<GridBorder>(LeftProperty); set => SetValue(LeftProperty, value); }
		public GridBorder Right { get => Get<GridBorder>(RightProperty); set => SetValue(RightProperty, value); }
		public GridBorder Bottom { get => Get<GridBorder>(BottomProperty); set => SetValue(BottomProperty, value); }
	}

	public class GridMarginsInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridMarginsInfo), false);
		static readonly StyleInfoProperty TopProperty = sd.CreateStyleInfoProperty(typeof(int), "Top"), LeftProperty = sd.CreateStyleInfoProperty(typeof(int), "Left"),
			RightProperty = sd.CreateStyleInfoProperty(typeof(int), "Right"), BottomProperty = sd.CreateStyleInfoProperty(typeof(int), "Bottom");
		public GridMarginsInfo() : base(new GridSubObjectStore(sd)) { }
		public int Top { get => Get<int>(TopProperty); set => SetValue(TopProperty, value); }
		public int Left { get => Get<int>(LeftProperty); set => SetValue(LeftProperty, value); }
		public int Right { get => Get<int>(RightProperty); set => SetValue(RightProperty, value); }
		public int Bottom { get => Get<int>(BottomProperty); set => SetValue(BottomProperty, value); }
	}

	public class GridNumericUpDownCellInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridNumericUpDownCellInfo), false);
		static readonly StyleInfoProperty MinimumProperty = sd.CreateStyleInfoProperty(typeof(int), "Minimum"), MaximumProperty = sd.CreateStyleInfoProperty(typeof(int), "Maximum"), StepProperty = sd.CreateStyleInfoProperty(typeof(int), "Step");
		public GridNumericUpDownCellInfo() : base(new GridSubObjectStore(sd)) { }
		public int Minimum { get => Get<int>(MinimumProperty); set => SetValue(MinimumProperty, value); }
		public int Maximum { get => Get<int>(MaximumProperty); set => SetValue(MaximumProperty, value); }
		public int Step { get => Get<int>(StepProperty); set => SetValue(StepProperty, value); }
	}

	public class GridMaskEditInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridMaskEditInfo), false);
		static readonly StyleInfoProperty MaskProperty = sd.CreateStyleInfoProperty(typeof(string), "Mask");
		public GridMaskEditInfo() : base(new GridSubObjectStore(sd)) { }
		public string Mask { get => Get<string>(MaskProperty); set => SetValue(MaskProperty, value); }
	}

	public class GridCheckBoxCellInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridCheckBoxCellInfo), false);
		static readonly StyleInfoProperty CheckedValueProperty = sd.CreateStyleInfoProperty(typeof(string), "CheckedValue");
		public GridCheckBoxCellInfo() : base(new GridSubObjectStore(sd)) { }
		public string CheckedValue { get => Get<string>(CheckedValueProperty); set => SetValue(CheckedValueProperty, value); }
	}

	public class GridCellValidateValueInfo : StyleInfoSubObjectBase
	{
		static StaticData sd = new StaticData(typeof(GridSubObjectStore), typeof(GridCellValidateValueInfo), false);
		static readonly StyleInfoProperty NumberRequiredProperty = sd.CreateStyleInfoProperty(typeof(bool), "NumberRequired"), MinimumProperty = sd.CreateStyleInfoProperty(typeof(double), "Minimum", double.NaN),
			MaximumProperty = sd.CreateStyleInfoProperty(typeof(double), "Maximum", double.NaN), ErrorMessageProperty = sd.CreateStyleInfoProperty(typeof(string), "ErrorMessage");
		public GridCellValidateValueInfo() : base(new GridSubObjectStore(sd)) { }
		public bool NumberRequired { get => Get<bool>(NumberRequiredProperty); set => SetValue(NumberRequiredProperty, value); }
		public double Minimum { get => Get<double>(MinimumProperty); set => SetValue(MinimumProperty, value); }
		public double Maximum { get => Get<double>(MaximumProperty); set => SetValue(MaximumProperty, value); }
		public string ErrorMessage { get => Get<string>(ErrorMessageProperty); set => SetValue(ErrorMessageProperty, value); }
	}

	[TypeConverter(typeof(GridBorderConverter))]
	public struct GridBorder
	{
		public static readonly GridBorder Empty = new GridBorder();
		public GridBorder(GridBorderStyle style, Color color, GridBorderWeight weight) { Style = style; Color = color; Weight = weight; }
		public GridBorderStyle Style { get; }
		public Color Color { get; }
		public GridBorderWeight Weight { get; }
		public int Width => (int)Weight;
		public bool IsEmpty => Style == GridBorderStyle.Empty;
		public override bool Equals(object obj) => obj is GridBorder && this == (GridBorder)obj;
		public override int GetHashCode() => Style.GetHashCode() ^ Color.GetHashCode() ^ Weight.GetHashCode();
		public static bool operator ==(GridBorder a, GridBorder b) => a.Style == b.Style && a.Color == b.Color && a.Weight == b.Weight;
		public static bool operator !=(GridBorder a, GridBorder b) => !(a == b);
	}

	public class GridBorderConverter : TypeConverter
	{
		static readonly ColorConverter colorConverter = new ColorConverter();
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string s = value as string;
			if (s == null) return base.ConvertFrom(context, culture, value);
			string[] p = s.Split(';');
			return new GridBorder((GridBorderStyle)Enum.Parse(typeof(GridBorderStyle), p[0]), (Color)colorConverter.ConvertFromInvariantString(p[1]), (GridBorderWeight)Enum.Parse(typeof(GridBorderWeight), p[2]));
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (!(value is GridBorder) || destinationType != typeof(string)) return base.ConvertTo(context, culture, value, destinationType);
			GridBorder b = (GridBorder)value;
			return b.Style + ";" + colorConverter.ConvertToInvariantString(b.Color) + ";" + b.Weight;
		}
	}

	public enum GridBorderStyle { Empty, None, Solid, Dotted, Dashed, DashDot, DashDotDot, Double }
	public enum GridBorderWeight { Thin = 1 }
	public enum GridHorizontalAlignment { Left, Center, Right }
	public enum GridVerticalAlignment { Top, Middle, Bottom }
	public enum GridTextAlign { Default }
	public enum GridCellAppearance { Flat, Raised }
	public enum GridImageSizeMode { Normal, Center }
}
