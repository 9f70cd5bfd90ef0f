// Stand-in for the chart's series, axes, model and style types (outside code): keeps what is set, holds what is added, raises PrepareStyle.
using System.Collections.Generic;
using System.Drawing;

namespace Syncfusion.Windows.Forms.Chart
{
	public enum ChartColorPalette { OrganicLightPastel }
	public enum ChartValueType { Double, DateTime }
	public enum ChartLabelIntersectAction { None, Wrap }
	public enum ChartSeriesType { StackingColumn }
	public enum ChartTextOrientation { Right, Up }

	public delegate void ChartPrepareStyleInfoHandler(object sender, ChartPrepareStyleInfoEventArgs args);

	public class ChartStyleInfo
	{
		public ChartTextOrientation TextOrientation { get; set; }
	}

	public class ChartPrepareStyleInfoEventArgs : System.EventArgs
	{
		public ChartPrepareStyleInfoEventArgs(ChartStyleInfo style) { Style = style; }
		public ChartStyleInfo Style { get; }
	}

	public class ChartAxisLabel
	{
		public ChartAxisLabel(string text) { Text = text; }
		public string Text { get; set; }
	}

	public class ChartPointCollection : List<PointF>
	{
		public void Add(double x, double y) { Add(new PointF((float)x, (float)y)); }
	}

	public class ChartSeries
	{
		public ChartSeries(string name) { Name = name; }
		public string Name { get; set; }
		public string Text { get; set; }
		public ChartSeriesType Type { get; set; }
		public ChartPointCollection Points { get; } = new ChartPointCollection();
		public event ChartPrepareStyleInfoHandler PrepareStyle;

		internal ChartStyleInfo GetStyle()
		{
			ChartStyleInfo style = new ChartStyleInfo();
			if (PrepareStyle != null)
				PrepareStyle(this, new ChartPrepareStyleInfoEventArgs(style));
			return style;
		}
	}

	public class ChartAxis
	{
		public bool DrawGrid { get; set; } = true;
		/// <summary>
		/// This stub stores ValueType but its drawing never reads it, whereas the library's axis
		/// formats its values as dates when this is DateTime.
		/// </summary>
		public ChartValueType ValueType { get; set; }
		public Color ForeColor { get; set; } = Color.Black;
		public ChartLabelIntersectAction LabelIntersectAction { get; set; }
		public List<ChartAxisLabel> Labels { get; } = new List<ChartAxisLabel>();
	}

	public class ChartArea
	{
		public ChartAxis PrimaryXAxis { get; } = new ChartAxis();
		public ChartAxis PrimaryYAxis { get; } = new ChartAxis();
	}

	public class ChartLegend
	{
		public bool Visible { get; set; }
	}

	public class ChartColorModel
	{
		static readonly Color[] organicLightPastel = { Color.FromArgb(174, 214, 171), Color.FromArgb(247, 196, 160), Color.FromArgb(168, 200, 232), Color.FromArgb(240, 226, 150), Color.FromArgb(214, 180, 222), Color.FromArgb(160, 220, 214) };

		/// <summary>
		/// Palette is only stored: GetColor takes colours from one fixed list whatever this holds,
		/// where the library's colour model uses the palette chosen here.
		/// </summary>
		public ChartColorPalette Palette { get; set; }

		internal Color GetColor(int index) { return organicLightPastel[index % organicLightPastel.Length]; }
	}

	public class ChartModel
	{
		public ChartColorModel ColorModel { get; } = new ChartColorModel();
		public ChartSeries NewSeries(string name) { return new ChartSeries(name); }
	}
}
