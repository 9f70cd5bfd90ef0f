// Stand-in for the brush description and painter of the drawing helpers (outside code): solid or gradient colours, filled with System.Drawing.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Drawing.Drawing2D;

namespace Syncfusion.Drawing
{
	public enum BrushStyle { Solid, Gradient }
	public enum GradientStyle { Horizontal, Vertical }

	[Serializable, TypeConverter(typeof(BrushInfoConverter))]
	public sealed class BrushInfo
	{
		readonly Color[] colors;
		public BrushInfo(Color color) { Style = BrushStyle.Solid; colors = new[] { color }; }
		public BrushInfo(GradientStyle gradientStyle, Color from, Color to) { Style = BrushStyle.Gradient; GradientStyle = gradientStyle; colors = new[] { from, to }; }
		public BrushStyle Style { get; }
		public GradientStyle GradientStyle { get; }
		public Color BackColor => colors[0];
		public Color[] GradientColors => (Color[])colors.Clone();
		public override bool Equals(object obj) { BrushInfo b = obj as BrushInfo; return b != null && b.Style == Style && b.GradientStyle == GradientStyle && ((System.Collections.IStructuralEquatable)colors).Equals(b.colors, System.Collections.StructuralComparisons.StructuralEqualityComparer); }
		public override int GetHashCode() => Style.GetHashCode() ^ GradientStyle.GetHashCode() ^ BackColor.GetHashCode();
	}

	public class BrushInfoConverter : TypeConverter
	{
		static readonly ColorConverter colorConverter = new ColorConverter();
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string s = value as string;
			if (s == null) return base.ConvertFrom(context, culture, value);
			string[] p = s.Split(';');
			if (p[0] == BrushStyle.Gradient.ToString())
				return new BrushInfo((GradientStyle)Enum.Parse(typeof(GradientStyle), p[1]), (Color)colorConverter.ConvertFromInvariantString(p[2]), (Color)colorConverter.ConvertFromInvariantString(p[3]));
			return new BrushInfo((Color)colorConverter.ConvertFromInvariantString(p[1]));
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			BrushInfo b = value as BrushInfo;
			if (b == null || destinationType != typeof(string)) return base.ConvertTo(context, culture, value, destinationType);
			string colors = string.Join(";", Array.ConvertAll(b.GradientColors, c => colorConverter.ConvertToInvariantString(c)));
			return b.Style == BrushStyle.Gradient ? b.Style + ";" + b.GradientStyle + ";" + colors : b.Style + ";" + colors;
		}
	}

	public static class BrushPaint
	{
		public static void FillRectangle(Graphics g, Rectangle r, BrushInfo brush)
		{
			Color[] c = brush.GradientColors;
			using (Brush b = brush.Style == BrushStyle.Gradient ? (Brush)new LinearGradientBrush(r, c[0], c[c.Length - 1], brush.GradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical) : new SolidBrush(c[0]))
				g.FillRectangle(b, r);
		}
	}
}
