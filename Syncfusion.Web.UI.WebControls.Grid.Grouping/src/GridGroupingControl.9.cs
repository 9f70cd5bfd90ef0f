using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web;
using System.Resources;

using System.Diagnostics.CodeAnalysis;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{ 
	public partial class GridGroupingControl : WebControl, 
		IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor
	{
	    internal partial class TableEventsTarget : ITableEventsTarget
        {
            /// <summary>
            /// Each handler first hands the event to tableEventsTarget, when one is set, and only
            /// then raises it on the grid, so that target always sees the event before the grid's
            /// own handlers.
            /// </summary>
            void ITableEventsTarget.OnRecordDeleting(RecordEventArgs e)
            {
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnRecordDeleting(e);

                this.grid.OnRecordDeleting(e);
            }
            void ITableEventsTarget.OnSortedItemsInGroup(GroupEventArgs e)
            {
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnSortedItemsInGroup(e);

                this.grid.OnSortedItemsInGroup(e);
            }
            void ITableEventsTarget.OnGroupExpanding(GroupEventArgs e)
            {
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnGroupExpanding(e);

                this.grid.OnGroupExpanding(e);
            }
            void ITableEventsTarget.OnGroupSummaryInvalidated(GroupEventArgs e)
            {
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnGroupSummaryInvalidated(e);

                this.grid.OnGroupSummaryInvalidated(e);
            }
        }		
	}

	/// <summary>
	/// Represents an image button control
	/// </summary>
	[ToolboxItem(false), Syncfusion.Documentation.DocumentationExclude]
	public class ImageButton : WebControl 
	{
		/// <summary>
		/// Both fields start empty rather than null; Render treats an empty string as not set and
		/// skips the image or the caption.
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
				// Size and tab index are added before AddingChildTags because HtmlTextWriter
				// attaches pending attributes to the next tag it begins; an unset size or a tab
				// index of 0 writes nothing.
				if( this.Width != Unit.Empty ) 
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString());

				if ( this.Height != Unit.Empty )
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString());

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
					// With an image, the caption goes in its own label after it; without one, the
					// text is written straight into the button.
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
