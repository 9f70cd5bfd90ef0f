/*
 * Renders a column or group header as a borderless one-row HTML table. The text cell comes first,
 * takes all the free width and never wraps; a sort image cell and a grouping button cell follow
 * only when their image sources are set. Callers fill the properties before rendering, and
 * RenderContents reads them once, in that fixed order.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Content of a column or group header: the header text, then the sort direction image
	/// when the column is sorted, then the group/ungroup button when grouping indicators are on.
	/// </summary>
	internal class HeaderControl : WebControl
	{
		/// <summary>
		/// Every string field starts empty, and RenderContents treats an empty image source or
		/// button attribute as "leave it out".
		/// </summary>
		private string text = string.Empty;
		private string sortingImgSrc = string.Empty;
		private string groupingImgSrc = string.Empty;
		private string groupingBtnId = string.Empty;
		private string groupingBtnClass = string.Empty;
		private string groupingBtnOnClick = string.Empty;
		/// <summary>
		/// NotSet writes no valign attribute at all.
		/// </summary>
		private VerticalAlign verticalAlign = VerticalAlign.NotSet;

		public HeaderControl() : base(HtmlTextWriterTag.Table)
		{
		}

		internal string Text
		{
			get { return text; }
			set { text = value; }
		}

		internal VerticalAlign VerticalAlign
		{
			get { return verticalAlign; }
			set { verticalAlign = value; }
		}

		internal string SortingImgSrc
		{
			get { return sortingImgSrc; }
			set { sortingImgSrc = value; }
		}

		internal string GroupingImgSrc
		{
			get { return groupingImgSrc; }
			set { groupingImgSrc = value; }
		}

		internal string GroupingBtnId
		{
			get { return groupingBtnId; }
			set { groupingBtnId = value; }
		}

		internal string GroupingBtnClass
		{
			get { return groupingBtnClass; }
			set { groupingBtnClass = value; }
		}

		internal string GroupingBtnOnClick
		{
			get { return groupingBtnOnClick; }
			set { groupingBtnOnClick = value; }
		}

		/// <summary>
		/// The header is a one-row table; the text cell takes the free width.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
			writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "nowrap");
			// The enum name is lower-cased to give the HTML value, e.g. VerticalAlign.Middle
			// becomes "middle".
			if (verticalAlign != VerticalAlign.NotSet)
				writer.AddAttribute(HtmlTextWriterAttribute.Valign, verticalAlign.ToString().ToLower());
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write(text);
			writer.RenderEndTag();

			if (sortingImgSrc.Length > 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				// The src attribute is added after the td is begun, so it lands on the img and not
				// on the cell.
				writer.AddAttribute(HtmlTextWriterAttribute.Src, sortingImgSrc);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}

			if (groupingImgSrc.Length > 0)
			{
				// These attributes are queued before the td begins, so they go on the cell that
				// wraps the grouping image; clicks anywhere in that cell run the onclick script.
				if (groupingBtnId.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Id, groupingBtnId);
				if (groupingBtnClass.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Class, groupingBtnClass);
				if (groupingBtnOnClick.Length > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Onclick, groupingBtnOnClick);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.AddAttribute(HtmlTextWriterAttribute.Src, groupingImgSrc);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}

			// This closes only the row; the table's end tag comes from the base WebControl
			// rendering.
			writer.RenderEndTag();
		}
	}
}
