// Stand-in for the chart web control (outside code): draws its stacked-column series with System.Drawing and renders the picture as an <img>.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Windows.Forms.Chart;

namespace Syncfusion.Web.UI.WebControls.Chart
{
	public enum ChartOutputFormat { Gif, Jpeg, Png }

	public class ChartWebControl : WebControl
	{
		/// <summary>
		/// This stub keeps AutoTempFileCleanUp but writes no temporary file, since it embeds the
		/// picture in the img tag as a data URI. The library saves chart images as temporary files
		/// and links to them.
		/// </summary>
		public bool AutoTempFileCleanUp { get; set; }
		public ChartOutputFormat OutputFormat { get; set; }
		public ChartLegend Legend { get; } = new ChartLegend();
		public ChartArea ChartArea { get; } = new ChartArea();
		public ChartModel Model { get; } = new ChartModel();
		public List<ChartSeries> Series { get; } = new List<ChartSeries>();

		protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Img; } }

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			int w = Width.IsEmpty ? 600 : (int)Width.Value, h = Height.IsEmpty ? 400 : (int)Height.Value;
			ImageFormat format = OutputFormat == ChartOutputFormat.Jpeg ? ImageFormat.Jpeg : OutputFormat == ChartOutputFormat.Png ? ImageFormat.Png : ImageFormat.Gif;
			using (Bitmap bmp = new Bitmap(w, h))
			using (MemoryStream ms = new MemoryStream())
			{
				using (Graphics g = Graphics.FromImage(bmp))
					Draw(g, w, h);
				bmp.Save(ms, format);
				writer.AddAttribute(HtmlTextWriterAttribute.Src, "data:image/" + OutputFormat.ToString().ToLowerInvariant() + ";base64," + Convert.ToBase64String(ms.ToArray()));
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, "chart");
		}

		void Draw(Graphics g, int w, int h)
		{
			ChartAxis xAxis = ChartArea.PrimaryXAxis, yAxis = ChartArea.PrimaryYAxis;
			g.Clear(Color.White);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
			using (Brush xBrush = new SolidBrush(xAxis.ForeColor), yBrush = new SolidBrush(yAxis.ForeColor), textBrush = new SolidBrush(Color.Black))
			using (Pen xPen = new Pen(xAxis.ForeColor), yPen = new Pen(yAxis.ForeColor), gridPen = new Pen(Color.LightGray))
			{
				// The x slots: one per label and per point x index; each slot stacks the values of all series at its x.
				int n = xAxis.Labels.Count;
				foreach (ChartSeries s in Series)
					foreach (PointF p in s.Points)
						n = Math.Max(n, (int)p.X + 1);
				double[] up = new double[n], down = new double[n];
				foreach (ChartSeries s in Series)
					foreach (PointF p in s.Points)
						if (p.Y >= 0) up[(int)p.X] += p.Y; else down[(int)p.X] += p.Y;
				double max = 0, min = 0;
				for (int i = 0; i < n; i++) { max = Math.Max(max, up[i]); min = Math.Min(min, down[i]); }
				if (max == min) max = min + 1;
				double step = NiceStep((max - min) / 5);
				max = Math.Ceiling(max / step) * step;
				min = Math.Floor(min / step) * step;

				float legendW = 0;
				if (Legend.Visible)
					foreach (ChartSeries s in Series)
						legendW = Math.Max(legendW, g.MeasureString(s.Text ?? s.Name, font).Width + 40);
				RectangleF plot = new RectangleF(60, 20, w - 80 - legendW, h - 80);
				Func<double, float> yOf = v => (float)(plot.Bottom - (v - min) / (max - min) * plot.Height);
				float slot = plot.Width / Math.Max(n, 1);

				// The y axis: its value ticks, grid lines when DrawGrid, line and text in its ForeColor.
				StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
				for (double v = min; v <= max + step / 2; v += step)
				{
					float y = yOf(v);
					if (yAxis.DrawGrid) g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
					g.DrawLine(yPen, plot.Left - 4, y, plot.Left, y);
					g.DrawString(v.ToString("G6"), font, yBrush, new RectangleF(0, y - 10, plot.Left - 6, 20), right);
				}
				g.DrawLine(yPen, plot.Left, plot.Top, plot.Left, plot.Bottom);

				// The x axis: a label under each slot, wrapped within its slot when it would run into the next one.
				StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
				StringFormat labelFormat = new StringFormat(center) { LineAlignment = StringAlignment.Near };
				if (xAxis.LabelIntersectAction != ChartLabelIntersectAction.Wrap) labelFormat.FormatFlags |= StringFormatFlags.NoWrap;
				for (int i = 0; i < n; i++)
				{
					if (xAxis.DrawGrid) g.DrawLine(gridPen, plot.Left + slot * (i + 1), plot.Top, plot.Left + slot * (i + 1), plot.Bottom);
					if (i < xAxis.Labels.Count)
						g.DrawString(xAxis.Labels[i].Text, font, xBrush, new RectangleF(plot.Left + slot * i, plot.Bottom + 4, slot, h - plot.Bottom - 4), labelFormat);
				}

				// The stacked columns: each series is drawn on top of the ones before it at the same x, after its PrepareStyle.
				double[] upBase = new double[n], downBase = new double[n];
				for (int k = 0; k < Series.Count; k++)
				{
					ChartSeries s = Series[k];
					ChartStyleInfo style = s.GetStyle();
					using (Brush fill = new SolidBrush(Model.ColorModel.GetColor(k)))
						foreach (PointF p in s.Points)
						{
							int i = (int)p.X;
							double[] bases = p.Y >= 0 ? upBase : downBase;
							float y0 = yOf(bases[i]), y1 = yOf(bases[i] + p.Y);
							bases[i] += p.Y;
							RectangleF bar = new RectangleF(plot.Left + slot * (i + 0.2f), Math.Min(y0, y1), slot * 0.6f, Math.Abs(y1 - y0));
							g.FillRectangle(fill, bar);
							g.DrawRectangle(Pens.Gray, bar.X, bar.Y, bar.Width, bar.Height);
							GraphicsState state = g.Save();
							g.TranslateTransform(bar.X + bar.Width / 2, bar.Y + bar.Height / 2);
							if (style.TextOrientation == ChartTextOrientation.Up) g.RotateTransform(-90);
							g.DrawString(p.Y.ToString("G6"), font, textBrush, 0, 0, center);
							g.Restore(state);
						}
				}
				g.DrawLine(xPen, plot.Left, yOf(0), plot.Right, yOf(0));

				// The legend: each series' text beside a box of its colour.
				if (Legend.Visible)
					for (int k = 0; k < Series.Count; k++)
					{
						float y = plot.Top + 20 * k;
						using (Brush fill = new SolidBrush(Model.ColorModel.GetColor(k)))
							g.FillRectangle(fill, w - legendW, y, 14, 14);
						g.DrawString(Series[k].Text ?? Series[k].Name, font, textBrush, w - legendW + 20, y);
					}
			}
		}

		static double NiceStep(double rough)
		{
			double p = Math.Pow(10, Math.Floor(Math.Log10(rough))), f = rough / p;
			return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * p;
		}
	}
}
