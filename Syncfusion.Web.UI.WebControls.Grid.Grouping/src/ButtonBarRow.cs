/*
 * Builds one table row for a button bar by walking the bar's visible items and handing each one to
 * a renderer, which appends its own cells to the row from its constructor. The item type picks the
 * renderer: an edit box plus button, a page combo box, a run of page index buttons, or a plain
 * button. Paging items are dropped when paging is off, and Save and Cancel appear only while the
 * grid is editing. Every renderer wires client script with the grid's RenderID and an id of the
 * form barIndex~itemIndex, so a click can be traced back to its item.
 */
using System;
using System.Web.UI.WebControls;
using Syncfusion.Documentation;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Table row that renders the items of a button bar.
	/// </summary>
	[DocumentationExclude]
	public class ButtonBarRow:GridRowBase
	{
		private ButtonBar bar;

		/// <summary>
		/// Returns the instance of the Bar
		/// </summary>
		public Bar Bar
		{
			get{return bar;}
		}

		public ButtonBarRow(ButtonBar bar, GridGroupingControl control):base(control)
		{
			this.bar = bar;
			this.Height = bar.ButtonHeight;
			// BarItems must be an ArrayList at run time, or this cast throws InvalidCastException.
			for(int i=0; i< ((System.Collections.ArrayList)bar.BarItems).Count;i++)
			{
				ButtonBarItem bbitem = (ButtonBarItem) ((System.Collections.ArrayList)bar.BarItems)[i];
				if(!bbitem.Visible)
					continue;

				switch(bbitem.ButtonBarItemType)
				{

					case ButtonBarItemType.ChangePageSize:
						// Inside a switch, continue moves on to the next item in the for loop, so
						// this item adds no cells.
						if(!grid.IsPagingOn())
							continue;
						new EditBarCellRenderer(bbitem,this, grid, grid.PageSize.ToString(),false);
						break;
					case ButtonBarItemType.GoToPage:
						if(!grid.IsPagingOn())
							continue;
						int cPage = grid.CurrentPage;
						new EditBarCellRenderer(bbitem,this, grid, (cPage+1).ToString(),grid.Enabled);
						break;
					case ButtonBarItemType.SelectPage:
						if(!grid.IsPagingOn())
							continue;
						new PageSelectCellRenderer(bbitem, this, control);
						break;
					case ButtonBarItemType.PageIndexes:
						if(!grid.IsPagingOn())
							continue;
						// The renderer reads bbitem.Text as the button caption, so Text is
						// overwritten for each page button and put back afterwards.
						string origText = bbitem.Text;
						if(!bbitem.HorizontalIndent.IsEmpty)
							RenderUtils.AddIndentCellToRow(this, bbitem.HorizontalIndent);
						int pages = grid.Pages;
						int currentPage = grid.CurrentPage;
						// Centers the window on the current page and clamps it to the range. With
						// 10 pages, current page 8 and 5 buttons, start is 8-2=6; since 6+5>=10 it
						// becomes 5, giving buttons 6 to 10. With 3 pages, start is clamped to 0
						// and btnCount is 3, giving buttons 1 to 3.
						int startPage = currentPage - grid.PageIndexButtonCount/2;
						if(startPage + grid.PageIndexButtonCount >= pages)
							startPage = pages - grid.PageIndexButtonCount;
						if(startPage < 0)
							startPage = 0;
						int btnCount = (pages > grid.PageIndexButtonCount)?grid.PageIndexButtonCount:pages;
						for(int j = 1; j<= btnCount; j++)
						{
							bbitem.Text = (startPage + j).ToString();
							AddPageIndexButton(bbitem, j ==1);
						}
						bbitem.Text = origText;
						break;
					case ButtonBarItemType.Save:
					case ButtonBarItemType.Cancel:
						if(!control.IsEditing)
							continue;
						AddBarButton(bbitem, true);
						break;
					default:
						AddBarButton(bbitem, true);
						break;
				}
			}
		}

		/// <summary>
		/// Renders one page index button and gives its cell a click handler that also passes the
		/// page number held in bbitem.Text.
		/// </summary>
		private void AddPageIndexButton(ButtonBarItem bbitem, bool createIndent)
		{

			DefaultCellRenderer dcr = new DefaultCellRenderer(bbitem, this, grid,createIndent, true);
			string onclick = bbitem.GetBtnHandlerName()+"(event,\""+grid.RenderID+"\" , \""+bbitem.Text+"\", \""+dcr.CreateBarButtonID()+ "\")";
			dcr.Cell.Attributes.Add("onclick", onclick);
		}

		private void AddBarButton(ButtonBarItem bbitem, bool createIndent)
		{
			new DefaultCellRenderer( bbitem, this, grid,createIndent, true);

		}
	}

	/// <summary>
	/// Base class for renderers that add a button bar item to a row.
	/// </summary>
	[DocumentationExclude]
	public class BarCellRenderer
	{
		protected GridGroupingControl control;
		protected ButtonBarRow row;
		protected ButtonBarItem bbitem;

		protected TableCell cellRef;

		/// <summary>
		/// Returns the rendered table cell for the button bar item
		/// </summary>
		public TableCell Cell
		{
			get{return cellRef;}
		}

		protected BarCellRenderer(ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control)
		{
			this.control = control;
			this.row = row;
			this.bbitem = bbitem;
		}

		/// <summary>
		/// Creates a unique id for a bar item
		/// </summary>
		/// <returns>unique id of type barindex~itemindex</returns>
		protected internal string CreateBarButtonID()
		{
			// Both indexes come from list positions, so the first bar's third item gives "0~2". A
			// bar or item that is not in its list yields -1.
			int barIndex = ((System.Collections.ArrayList)control.ButtonBars).IndexOf(row.Bar);
			return barIndex.ToString() + "~"+((System.Collections.ArrayList)row.Bar.BarItems).IndexOf(bbitem).ToString();
		}
	}

	/// <summary>
	/// Renders a button bar item as a button cell.
	/// </summary>
	[DocumentationExclude]
	public class DefaultCellRenderer : BarCellRenderer
	{
		/// <summary>
		/// When callInit is false, a subclass can add its own cells first and then call Init
		/// itself.
		/// </summary>
		public DefaultCellRenderer(ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, bool createIndent, bool callInit) : base(bbitem, row, control)
		{
			if(callInit)
				Init(bbitem, row, control, createIndent);
		}

		/// <summary>
		/// Adds an optional indent cell, then the button cell. With no template the cell holds an
		/// ImageButton built from the item's image, text, size, color and font; with a template the
		/// cell is a GridButtonBarItemCell filled from it.
		/// </summary>
		protected void Init(ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, bool createIndent)
		{
			if(createIndent)
				RenderUtils.AddIndentCellToRow(row, bbitem.HorizontalIndent);
			TableCell btnCell;
			System.Web.UI.ITemplate template = bbitem.GetBtnTemplate();
			Unit width = bbitem.GetBtnWidth();
			Unit height = bbitem.GetBtnHeight();
			if(template == null)
			{
				btnCell = new TableCell();
				ImageButton btn = new ImageButton();
				// apply css class
				if (!control.DesignTime)
				{	btn.CssClass = control.GetBarButtonStyleName();
				}
				else
				{	control.AddStyleAttributes(btn.Style, control.GetBarButtonStyleAttributes());
				}

				btn.TabIndex = control.TabIndex;
				btn.ImgSrc = bbitem.GetBtnImgUrl();
				btn.Text = bbitem.Text;
				btn.Height = height;
				btn.Width = width;
				btn.BackColor = bbitem.GetBtnBackColor();
				TableItemStyle tis = bbitem.GetBtnStyle();
				if(tis != null)
					btn.Font.CopyFrom(tis.Font);

				if(control.HotTrack && control.Enabled)
				{
					System.Drawing.Color hotTrackBackColor = (control.FlatStyle) ? control.BarButtonHotTrackBackColor : control.brightBtnBorder;
					System.Drawing.Color hotTrackBorderColor = (control.FlatStyle) ? control.BarButtonHotTrackBorderColor : control.darkBtnBorder;
				}
				btnCell.Controls.Add(btn);
			}
			else
			{
				btnCell =new GridButtonBarItemCell(control, row, bbitem.ButtonBarItemType, bbitem.GetBtnImgUrl(), bbitem.Text, width,height, template, string.Empty);
				template.InstantiateIn(btnCell);
			}
			// A disabled grid gets no click handler, but the cell still gets its tooltip and size.
			if(control.Enabled)
			{
				string onclick = bbitem.GetBtnHandlerName()+"(event,\""+control.RenderID+"\" , \""+CreateBarButtonID()+ "\")";
				btnCell.Attributes.Add("onclick", onclick);
				btnCell.Attributes.Add("language", "javascript");
			}
			btnCell.Attributes.Add("title", bbitem.GetBtnTooltip()+" "+bbitem.Text);
			btnCell.Height = height;
			btnCell.Width = width;
			row.Cells.Add(btnCell);
			// Cell exposes the last cell this renderer added.
			cellRef = btnCell;
		}

	}

	/// <summary>
	/// Renders a button bar item as an edit box followed by a button cell.
	/// </summary>
	[DocumentationExclude]	
	public class EditBarCellRenderer : DefaultCellRenderer
	{
		/// <summary>
		/// The base constructor runs with callInit false, so the edit box is placed before the
		/// button.
		/// </summary>
		public EditBarCellRenderer(ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control, string val, bool enabled): base(bbitem, row, control, enabled, false)
		{
			Init(bbitem, row,control, val, enabled);
		}

		protected void Init(ButtonBarItem bbitem, ButtonBarRow row , GridGroupingControl control, string val, bool enabled)
		{
			RenderUtils.AddIndentCellToRow(row, bbitem.HorizontalIndent);
			TableCell cell = RenderUtils.AddCellToRow(row);
			WebControl editCtrl = RenderUtils.AddEditControlToCell(cell);
			editCtrl.TabIndex = control.TabIndex;
			editCtrl.Width = bbitem.GetEditorWidth();
			// Prefixing the RenderID and adding the bar button id keeps the editor's name and id
			// distinct for each grid, bar and item.
			string cName = control.RenderID + bbitem.GetEditorId() + CreateBarButtonID();
			editCtrl.Attributes.Add("name", cName);
			editCtrl.Attributes.Add("id",cName);
			// The value attribute is set only for a non-empty value.
			if(val != null && val!="")
				editCtrl.Attributes.Add("value",val);
			if(!enabled)
				editCtrl.Enabled = false;

			editCtrl.Attributes.Add("title",bbitem.GetEditorTitle());
			if(control.Enabled)
				editCtrl.Attributes.Add("onkeypress", "return "+bbitem.GetEditKeyPressHandlerName()+"(event, \""+control.RenderID +"\", \""+CreateBarButtonID()+"\")");

			editCtrl.MergeStyle(bbitem.GetEditorStyle());
			cellRef= cell;

			// Adds the button after the edit box without a second indent. This call also replaces
			// cellRef, so Cell ends up as the button cell, not the edit cell.
			Init(bbitem, row, control, false);
		}
	}


	/// <summary>
	/// Renders a button bar item as a page selection combo box.
	/// </summary>
	[DocumentationExclude]
	public class PageSelectCellRenderer : BarCellRenderer
	{
		public PageSelectCellRenderer(ButtonBarItem bbitem, ButtonBarRow row, GridGroupingControl control):base(bbitem,row,control)
		{
			RenderUtils.AddIndentCellToRow(row, bbitem.HorizontalIndent);
			TableCell cell =RenderUtils.AddCellToRow(row);

			System.Collections.ArrayList pageNumbers = new System.Collections.ArrayList();
			System.Collections.ArrayList displayStrings = new System.Collections.ArrayList();
			// Lists one entry per page, numbered from 1, with labels such as "Page 3".
			for(int j = 0,pages = control.Pages; j< pages;j++)
			{
				pageNumbers.Add(j+1);
				displayStrings.Add("Page "+(j+1).ToString());
			}

			// The change handler receives this, the combo element itself, along with the grid's
			// RenderID and the item id.
			RenderUtils.AddComboBoxToCell(
				cell, 
				control.Enabled,
				pageNumbers,
				displayStrings,
				control.CurrentPage-1,
				bbitem.GetBtnHandlerName()+"(event, this, \""+control.RenderID +"\", \""+CreateBarButtonID()+"\")",
				bbitem.GetBtnStyle(),
				control.TabIndex);

			cell.Attributes.Add("title", bbitem.GetBtnTooltip());
			cellRef= cell;
		}
	}
}
