/*
 * Places an image inside a grid TableCell. The constructor wraps the image in an unkeyed
 * ImageHolder and at once adds an Image control pointing at its URL, so the image sits in the cell
 * itself. Centered images get their own pixel size and, at prerender, a centered cell.
 */
using System;
using System.Web.UI.WebControls;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using System.Xml.Serialization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class MemoryImageControl : WebControl
	{
		ImageHolder imgHolder;
		TableCell cell;
		Syncfusion.Windows.Forms.Grid.GridImageSizeMode imSzMode;

		public MemoryImageControl(TableCell cell, System.Drawing.Image img, Size imgSize, Syncfusion.Windows.Forms.Grid.GridImageSizeMode imSzMode, System.Web.UI.Page page)
		{
			this.cell = cell;
			this.imgHolder = new ImageHolder(img, imgSize, page, null);
			this.imSzMode = imSzMode;
			this.Init();
        }

		void Init()
		{
			// Normal keeps the image's natural size; every other mode except Center stretches it
			// to 100% of the cell in both directions.
			if (imSzMode != GridImageSizeMode.Center)
			{
				System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
				cell.Controls.Add(image);
				image.ImageUrl = imgHolder.ImgSrc;
				if (imSzMode != GridImageSizeMode.Normal)
				{
					image.Width = Unit.Percentage(100);
					image.Height = Unit.Percentage(100);
				}
			}
			else
			{
				System.Web.UI.WebControls.Image image = new System.Web.UI.WebControls.Image();
				image.ImageUrl = imgHolder.ImgSrc;
				if (imgHolder.Size != Size.Empty)
				{
					image.Width = imgHolder.Size.Width;
					image.Height = imgHolder.Size.Height;
				}
				cell.Controls.Add(image);
			}
		}

		protected override void OnPreRender(EventArgs e) 
		{
			if (imSzMode == GridImageSizeMode.Center)
			{
				cell.HorizontalAlign = HorizontalAlign.Center;
				cell.VerticalAlign = VerticalAlign.Middle;
			}
		}


		/// <summary>
		/// The visible output comes from the Image child added to the cell, so this control writes
		/// no markup of its own.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter output)
		{
		}
	}
}
