/*
 * Renders an image-and-caption button as a borderless single-cell table. Render opens the table
 * with a copy of the control's style that has no CSS class or size, and lets subclasses add table
 * attributes through OnBeforeRenderOuterTable. It then opens the cell with the CSS class, the
 * inline styles and the mouse handlers, and calls OnBeforeRenderOuterTableData, which in the base
 * class writes height and width. The content goes inside a div when both image and text are set,
 * and otherwise straight into the cell.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls ;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class ImgButtonControl : WebControl
	{
  		/// <summary>
  		/// An empty string means "not set": RenderImageAndText skips the image or the text whose
  		/// field is empty.
  		/// </summary>
  		private string imgSrc = "";
  		private string text = "";
        private string onMouseMove;
        private string onMouseOut;

  		public ImgButtonControl()
		{
		}

        internal string ImgSrc
        {
            get{ return imgSrc; }
            set{ imgSrc = value; }
        }
        
        internal string Text
        {
            get{ return text; }
            set{ text = value; }
        }
        internal string OnMouseMove
        {
            get{ return onMouseMove; }
            set{ onMouseMove = value; }
        }
        internal string OnMouseOut
        {
            get{ return onMouseOut ; }
            set{ onMouseOut = value; }
        }
  		protected virtual void OnBeforeRenderOuterTable(HtmlTextWriter writer)
		{ }
  		protected virtual void OnBeforeRenderOuterTableData(HtmlTextWriter writer)
		{
			if( !Height.IsEmpty )
				writer.AddAttribute( HtmlTextWriterAttribute.Height , Height.ToString() );

			if( !Width.IsEmpty )
				writer.AddAttribute( HtmlTextWriterAttribute.Width , Width.ToString() );
		}
		protected override void Render(HtmlTextWriter writer)
		{  
			// Working on a copy lets the class and size be blanked here while ControlStyle keeps
			// them for the cell attributes written below.
			Style ps = new Style();
			ps.CopyFrom( ControlStyle );
			ps.CssClass=String.Empty ;

			// inner content must fill  parent content
			ps.Height = Unit.Empty;
			ps.Width = Unit.Empty;
			
			using(RenderUtils.TagInserter table = new  RenderUtils.TagInserter( System.Web.UI.HtmlTextWriterTag.Table, writer, null ))
			{
				// render table opennning 
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				ps.AddAttributesToRender(writer);

				OnBeforeRenderOuterTable( writer );

				using(RenderUtils.TagInserter td = new RenderUtils.TagInserter( System.Web.UI.HtmlTextWriterTag.Td, writer, table ))
				{
					// render td openning 
					if (CssClass != String.Empty)
						writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
					foreach (string key in base.Style.Keys)
						writer.AddStyleAttribute(key, base.Style[key]);

                    // The mouse-out handler is written only when a mouse-move handler exists, so
                    // setting OnMouseOut alone has no effect.
                    if (onMouseMove != null)
                    {
                        writer.AddAttribute("onmousemove",onMouseMove);
                        writer.AddAttribute("onmouseout",onMouseOut);
                    }

					// This is called after the cell's own attributes. The base version puts the
					// control's Height and Width on the cell, since they were removed from the
					// table style.
					OnBeforeRenderOuterTableData( writer );

                    td.AddingChildTags();

                    /* render content */

                    if( this.imgSrc != "" && this.text != "")
                    {
                        using( RenderUtils.TagInserter div  = new RenderUtils.TagInserter(System.Web.UI.HtmlTextWriterTag.Div, writer, td ) )
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
                            ps.AddAttributesToRender(writer);

                            div.AddingChildTags();

                            this.RenderImageAndText( writer );
                        }
                    }
                    
                    else
                        this.RenderImageAndText( writer );
				}
			}
		}

        private void RenderImageAndText( HtmlTextWriter writer )
        {
            if (this.imgSrc != "" ) 
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Src, this.imgSrc);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }

            if (this.text != "")
            {
                writer.Write( this.text );
            }

        }
	}
}
