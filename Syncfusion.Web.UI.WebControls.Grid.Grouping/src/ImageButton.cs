/*
 * Renders an HTML button containing an optional image and then optional text, writing size and tab
 * index onto the button before its children. Text is wrapped in a label only when an image
 * precedes it, and is written bare otherwise.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Represents an image button control
	/// </summary>
	[ToolboxItem(false), Syncfusion.Documentation.DocumentationExclude]
	public class ImageButton : WebControl 
	{
		/// <summary>
		/// With both fields left empty, Render writes a button with no content.
		/// </summary>
		string imgSrc = "";
		string text = "";
		
		/// <summary>
		/// Gets or sets the image source
		/// </summary>
		internal string ImgSrc
		{
			get
			{
				return this.imgSrc;
			}

			set
			{
				this.imgSrc = value;
			}
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		internal string Text
		{
			get
			{
				return this.text;
			}

			set
			{
                this.text = value;
			}
		}

		/// <summary>
		/// Renders the image button control
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			using(RenderUtils.TagInserter mainInserter = new RenderUtils.TagInserter(HtmlTextWriterTag.Button, writer, null))
			{
				// Unit.Empty means no width was set, so no style is written and the button sizes
				// to its content.
				if( this.Width != Unit.Empty ) 
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString());

				if ( this.Height != Unit.Empty )
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString());

				// A tab index of zero is treated as unset, so no tabindex attribute is written.
				if (TabIndex != 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());

				mainInserter.AddingChildTags();

				if (imgSrc != string.Empty)
				{
                    using (RenderUtils.TagInserter imageInserter = new RenderUtils.TagInserter(HtmlTextWriterTag.Img, writer, mainInserter))
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
                    }
				}

				if (text != string.Empty)
				{
					// With an image present, a label element holds the text beside it.
					if (imgSrc != string.Empty)
					{
						writer.RenderBeginTag(HtmlTextWriterTag.Label);
						writer.Write(text);
						writer.RenderEndTag();
					}
					else
                    {
						writer.Write(text);
					}
				}
			}
		}
	}
}
