/*
 * Adapts ImgButtonControl for row buttons. The outer table gets height 100% and the control's own
 * width, with any percentage width replaced by 100%. The cell gets the control's border colour as
 * a style, and because the base method is not called, the cell carries no height or width.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls ;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class RowButtonControl : ImgButtonControl
	{
		protected override void OnBeforeRenderOuterTable( HtmlTextWriter writer )
		{
			writer.AddAttribute( HtmlTextWriterAttribute.Height , "100%");
			writer.AddAttribute( HtmlTextWriterAttribute.Width, 
				this.Width.Type != System.Web.UI.WebControls.UnitType.Percentage ? this.Width.ToString() : "100%" );
		}
		
        protected override void OnBeforeRenderOuterTableData( HtmlTextWriter writer )
		{
			if (!BorderColor .IsEmpty )
				writer.AddStyleAttribute("border-color", ColorTranslator.ToHtml( BorderColor ));

		}
	}
}
