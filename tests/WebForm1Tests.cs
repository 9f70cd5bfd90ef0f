using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WebApplication3;
using Xunit;

namespace Tests
{
	public class WebForm1Tests
	{
		static bool White(Color c) { return c.R > 235 && c.G > 235 && c.B > 235; }
		static bool Blue(Color c) { return c.B - c.R > 80 && c.B - c.G > 80; }

		// The chart stacks each row's numbers into one column over its label: one column per row of p_test,
		// each as high as the row's sum (on one scale), on the blue x axis.
		[Fact]
		public void ChartHasAColumnPerRowOfPTestAsHighAsTheRowsSum()
		{
			clsDatabase db = new clsDatabase();
			db.OpenConnection();
			DataTable dt = db.GetDataSet("Pck_UserViews.p_test").Tables[0];
			db.CloseConnection();
			double[] sums = dt.Rows.Cast<DataRow>().Select(r => Enumerable.Range(1, dt.Columns.Count - 1).Sum(i => Convert.ToDouble(r[i]))).ToArray();

			var page = Site.Get("WebForm1.aspx");
			Assert.Equal(200, page.Status);
			Match m = Regex.Match(Encoding.UTF8.GetString(page.Body), "<img[^>]*src=\"data:image/jpeg;base64,([^\"]+)\"");
			Assert.True(m.Success, "no JPEG image in the page");
			using (Bitmap bmp = new Bitmap(new MemoryStream(Convert.FromBase64String(m.Groups[1].Value))))
			{
				// The x axis: the row with the most blue pixels.
				int axis = Enumerable.Range(0, bmp.Height).OrderByDescending(y => Enumerable.Range(0, bmp.Width).Count(x => Blue(bmp.GetPixel(x, y)))).First();
				// The columns: runs of colour just above the axis, wider than the y axis line.
				int[] centres = Enumerable.Range(0, bmp.Width).Where(x => !White(bmp.GetPixel(x, axis - 4)) && (x == 0 || White(bmp.GetPixel(x - 1, axis - 4))))
					.Select(x => new { x, w = Enumerable.Range(x, bmp.Width - x).TakeWhile(i => !White(bmp.GetPixel(i, axis - 4))).Count() })
					.Where(r => r.w >= 10).Select(r => r.x + r.w / 2).ToArray();
				Assert.Equal(sums.Length, centres.Length);
				int[] heights = centres.Select(x => Enumerable.Range(0, axis).TakeWhile(d => !White(bmp.GetPixel(x, axis - d))).Count()).ToArray();
				int tallest = Array.IndexOf(heights, heights.Max());
				Assert.Equal(sums.Max(), sums[tallest]);
				for (int i = 0; i < sums.Length; i++)
					Assert.InRange(heights[i], heights[tallest] * sums[i] / sums[tallest] - 3, heights[tallest] * sums[i] / sums[tallest] + 3);
			}
		}
	}
}
