/*
 * Builds the server-side web controls for each grid cell and registers the page output around
 * them. CreateCell picks the TableCell object for a cell. It decides from the style's cell type,
 * the row's template and whether the row is the current row while the grid is editing. InitCell
 * then fills that same cell with buttons, header controls, edit controls, filter lists or template
 * content, and applies the style. InitDefaultEditModeForm uses the same pair to lay out an edit
 * form for the current record, and InitGroupHeader and CreateHeaderControl produce header markup.
 * OnPreRender rebuilds the whole control hierarchy on each request, then registers the client
 * scripts that the generated event attributes call.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Web.UI.WebControls.Tools;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region GridGroupingControl

	public partial class GridGroupingControl : WebControl, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor
	{
		#region Private methods

		/// <summary>
		/// Chooses the cell object but fills nothing in. Record rows with a column start from the
		/// column's edit item template while the record is editing, or its item template otherwise.
		/// Some cell types then replace that template. An editor cell is created only when no
		/// template applies and this is the current row while the grid is editing. Every path ends
		/// in a non-null cell, so InitCell always has something to fill.
		/// </summary>
		private TableCell CreateCell (GridTableCellStyleInfo style,   Element rowElem, GridColumnDescriptor gcd,
			                          string editId, GridRangeInfo cellRange, GridRow gridRow, GridTable table)
		{
			// The current row is found by reference comparison with CurrentRow, not by key.
			bool isCurContentRow = (gridRow == this.CurrentRow);

			TableCell cell = null;
			ITemplate template = null;
			// Rows without a record or cells without a column descriptor start with no template.
			if (gcd != null && gridRow.Record != null)
			{
				template = gridRow.Record.IsEditing
					? gcd.GetEditItemTemplate() 
					: gcd.GetItemTemplate();
			}

			// The edit id is kept only for the current row in edit mode. For example, editId "3"
			// gives "EditCell3", while any other row gets an empty string.
			string cellEditId = "EditCell" + editId;
			if (!isCurContentRow || !IsEditing)
				cellEditId = "";

			// Push button, column header and row header cells replace the record template with
			// their own, even when that one is null.
			switch (style.CellType)
			{	
				case GridCellTypeName.PushButton:
					template = table.TableDescriptor.ExpandBtnTemplate;
					break;
				case GridCellTypeName.ColumnHeaderCell:
					// Column header cells need a non-null column descriptor here.
					template = gcd.GetHeaderTemplate();
					break;
				case GridCellTypeName.RowHeaderCell:
					template = table.TableDescriptor.RowBtnTemplate;
					break;
				case GridCellTypeName.TextBox:
					// When this condition fails, cell stays null and the cell becomes a plain
					// GridCell further down.
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, cellEditId, new TextBox());
					}
					break;
				case GridCellTypeName.StaticText:
					// In summary rows, title cells use the summary row's title template, and field
					// and fill cells use the summary column's display template. Other static text
					// keeps the record template.
					if (rowElem is GridSummaryRow)
					{
						GridSummaryRow gsr = rowElem as GridSummaryRow;
						switch (style.TableCellIdentity.TableCellType)
						{
							case GridTableCellType.SummaryTitleCell:
								template = gsr.SummaryRowDescriptor.TitleTemplate;
								break;
							case GridTableCellType.SummaryFieldCell:
							case GridTableCellType.SummaryFillRowCell:
								template = style.TableCellIdentity.SummaryColumn.DisplayTemplate;
								break;
						}
					}
					break;
				case GridCellTypeName.MonthCalendar:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridDDCalControlCell(this, style, rowElem, gcd, cellRange, gridRow, table,
													   template, cellEditId, new DropDownCalendarControl());
					}
					break;
				case GridCellTypeName.CheckBox:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridCheckBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table,
													   template, cellEditId, new CheckBox());
					}
					break;
				case GridCellTypeName.NumericUpDown:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridNumericTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table,
							template, cellEditId, new NumericTextBox());
					}
					break;
				case GridCellTypeName.MaskEdit:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridMaskedEditTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table,
							template, cellEditId, new MaskedEditTextBox());
					}
					break;
				case GridCellTypeName.Currency:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridCurrencyTextBoxCell(this, style, rowElem, gcd, cellRange, gridRow, table,
							template, cellEditId, new CurrencyTextBox());
					}
					break;
				case GridCellTypeName.ComboBox:
				case GridCellTypeName.ForeignKeyCell:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridDropDownListCell(this, style, rowElem, gcd, cellRange, gridRow, table,
							template, cellEditId, new DerivedDropDownList());
					}
					break;
				case GridCellTypeName.RadioButton:
					if (template == null && isCurContentRow && IsEditing)
					{
						cell = new GridRadioButtonListCell(this, style, rowElem, gcd, cellRange, gridRow, table,
							template, cellEditId, new DerivedRadioButtonList());
					}
					break;
				// Image cells are always GridCell, so InitCell can read their template back.
				case GridCellTypeName.Image:
					cell = new GridCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, cellEditId);
					break;
				case GridTableFilterBarCellModel.CellTypeName:
					// The filter bar gets a plain TableCell, so InitCell sees no template for it
					// and builds the drop-down list itself.
					cell = new TableCell();
					break;
				default:
					break;
			}

			if (cell == null)
			{
				// Nested table cells become a bare TableCell with no template or edit id.
				if(style.TableCellIdentity.TableCellType==GridTableCellType.NestedTableCell)
				{
					cell = new TableCell();
				}
				else
				{
					cell = new GridCell(this, style, rowElem, gcd, cellRange, gridRow, table, template, cellEditId);
				}
			}

			return cell;
		}

		/// <summary>
		/// Fills a cell made by CreateCell. It must be given the same style, row and table, because
		/// the casts below rely on CreateCell having made the matching editor cell type under the
		/// same template and edit-mode test. Only a GridCell carries a template, so plain
		/// TableCells (nested and filter bar cells) are filled as if they had none.
		/// </summary>
		private void InitCell (TableCell cell, GridTableCellStyleInfo style, Element rowElem, GridColumnDescriptor gcd,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table)
		{
			bool isCurContentRow = (gridRow == this.CurrentRow);

			ITemplate template = (cell is GridCell) ? ((GridCell)cell).Template : null;

			switch (style.CellType)
			{	
				case GridCellTypeName.PushButton:
				{
					if (template == null)
					{
						//draws expand/collapse button if no template provided
						bool isExpanded = style.Description == GridStylesDescriptorConstants.ButtonDescriptionCollapse;

						ImgButtonControl btnRow = new ImgButtonControl();

						// At run time the button uses the CSS class; at design time the same look
						// is written as inline style attributes.
						if (!DesignTime)
							btnRow.CssClass = GetExpandButtonStyleName();
						else
							AddStyleAttributes(btnRow.Style, GetExpandButtonStyleAttributes());

						// Fixed 14-pixel square; the number is written without a unit.
						int buttonSize = 14;
						btnRow.Style.Add("height", buttonSize.ToString());
						btnRow.Style.Add("width", buttonSize.ToString());

						// A cell described as collapse shows the collapse image, anything else
						// shows the expand image.
						btnRow.ImgSrc = isExpanded ? Images.EBCollapse : Images.EBExpand;

						// Hot tracking passes the flat flag and the two colors as HTML color
						// strings, giving OnBMMove(event, true,"<back>","<border>") in flat style.
						// Non-flat style uses the bright and dark button border colors instead.
						if (HotTrack && this.Enabled)
						{
							Color bkCl = FlatStyle ? ExpandButtonHotTrackBackColor : brightBtnBorder;
							Color brdCl = FlatStyle ? ExpandButtonHotTrackBorderColor : darkBtnBorder;

							btnRow.OnMouseMove =
								"OnBMMove(event, " +
								(FlatStyle ? @"true," : @"false,") +
								@"""" + ColorTranslator.ToHtml(bkCl) + @"""," +
								@"""" + ColorTranslator.ToHtml(brdCl) + @""")";

							btnRow.OnMouseOut = "OnButtonMouseOut()";
						}

						cell.HorizontalAlign = HorizontalAlign.Center;
						cell.VerticalAlign = VerticalAlign.Middle;
                        cell.BorderColor = this.BorderColor;

						cell.Controls.Add(btnRow);

						// The click handler is only attached when the grid is enabled.
						if (this.Enabled)
							cell.Attributes.Add("onclick", "OnEBCl(event)");

						// The client finds the row through this id, built by CreateElementId. For
						// example, RenderID "G1", level 0 and key "5" give "G1~EB~0~5".
						cell.Attributes.Add("id", CreateElementId("EB", gridRow.Level, gridRow.GetKey()));

						cell.Width = table.DefaultIndentWidth;
					}
					else
					{
						template.InstantiateIn(cell);
					}
					break;
				}
				case GridCellTypeName.ColumnHeaderCell:
				{
					// The id is set for templated and default headers alike.
					cell.Attributes.Add("id", RenderID + "+" + Utils.GetColumnHeaderKey(table, gcd));

					if (template == null)
					{
						if (this.Enabled)
						{
							// Disabled grids get no mouse handlers. Without hot tracking, the move
							// handler still runs but gets false and empty colors.
							cell.Attributes.Add("onmousedown", "OnHeaderMouseDown(event)");

							if (HotTrack)
							{
								Color hiCl = FlatStyle ? DraggingHeaderBackColor : brightBtnBorder;
								Color brdCl = FlatStyle ? HeaderHotTrackBorderColor : darkBtnBorder;

								cell.Attributes.Add("onmousemove",
									"OnHeaderMouseMove(event, true," +
									(FlatStyle ? @"true," : @"false,") +
									@"""" + ColorTranslator.ToHtml(hiCl) + @"""," +
									@"""" + ColorTranslator.ToHtml(brdCl) + @""")");

								if (!FlatStyle)
									cell.Attributes.Add("onmouseout", "OnButtonMouseOut()");
							}
							else
								cell.Attributes.Add("onmousemove", "OnHeaderMouseMove(event, false, false, \"\", \"\")");
						}

						// The default header shows the style text, with the style's vertical
						// alignment converted for web use, and is not marked as grouped.
						HeaderControl hc = CreateHeaderControl(style.Text, GridRenderUtils.GetVAFromGVA(style.VerticalAlignment), gcd, false, table);

						cell.Controls.Add(hc);
					}
					else
					{
						template.InstantiateIn(cell);

					}

					// Runs for both templated and default headers.
					AddSampleColHeaderCell(table, gcd, cell);
					break;
				}

				case GridCellTypeName.IndentCell:
				{
					cell.Width = table.DefaultIndentWidth;
					break;
				}
				case GridCellTypeName.RowHeaderCell:
				{
					if (template == null)
					{
						RowButtonControl btnRecSel = new RowButtonControl();

						Hashtable ht = new Hashtable();
						AddBtnBordersAttributes(ht, RowButtonBorderColor);

						AddStylesToControl(btnRecSel, ht);

						btnRecSel.Style.Add("overflow", "hidden");
						btnRecSel.Style.Add("text-align", "center");
						btnRecSel.Style.Add("vertical-align", "middle");

						// The dummy image is the default; add-new rows show the new-row image
						// instead.
						btnRecSel.ImgSrc = Images.Dummy;
						if (rowElem.Kind == DisplayElementKind.AddNewRecord)
							btnRecSel.ImgSrc = Images.GetNewRow();

						btnRecSel.Width = table.DefaultRowHeaderWidth;

						// Hot-track handlers go on record rows only while hot tracking is on, the
						// grid is enabled and no edit is in progress.
						if (rowElem.Kind == DisplayElementKind.Record ||
							style.CellType == GridCellTypeName.ColumnHeaderCell)
							if (HotTrack && this.Enabled && !this.IsEditing)
							{
								Color bkCl = FlatStyle ? RowButtonHotTrackBackColor : brightBtnBorder;
								Color brdCl = FlatStyle ? RowButtonHotTrackBorderColor : darkBtnBorder;

								btnRecSel.OnMouseMove =
									"OnBMMove(event, " +
									(FlatStyle ? @"true," : @"false,") +
									@"""" + ColorTranslator.ToHtml(bkCl) + @"""," +
									@"""" + ColorTranslator.ToHtml(brdCl) + @""")";

								btnRecSel.OnMouseOut = "OnButtonMouseOut()";
							}

						cell.Controls.Add(btnRecSel);
						cell.Width = table.DefaultRowHeaderWidth;
					}
					else
					{
						template.InstantiateIn(cell);
					}
					break;
				}

				// With a template, the template supplies the content. Otherwise, in edit mode, the
				// text box created by CreateCell gets the style text and its edit-mode setup.
				case GridCellTypeName.TextBox:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridTextBoxCell tbcell = ((GridTextBoxCell)cell);
						TextBox ctrl = tbcell.TextBox;
						ctrl.Text = style.Text;
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);
					}
					break;
				case GridCellTypeName.StaticText:
					if (template != null)
						template.InstantiateIn(cell);
					break;
				// Same pattern as the other editors: the style configures the control created by
				// CreateCell, the edit-mode setup is applied, and the control is added to the
				// cell.
				case GridCellTypeName.MonthCalendar:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridDDCalControlCell ddcCell = ((GridDDCalControlCell)cell);
						DropDownCalendarControl ctrl = ddcCell.DropDownCalendarControl;

						GridRenderUtils.InitDDCalControlFromStyle(ctrl, style);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridCellTypeName.CheckBox:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridCheckBoxCell checkBoxCell = ((GridCheckBoxCell)cell);
						CheckBox ctrl = checkBoxCell.CheckBox;

						GridRenderUtils.InitCheckBoxFromStyle(ctrl, style);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridCellTypeName.NumericUpDown:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridNumericTextBoxCell numericTextBoxCell = ((GridNumericTextBoxCell)cell);
						NumericTextBox ctrl = numericTextBoxCell.NumericTextBox;

						GridRenderUtils.InitNumericUpDownFromStyle(ctrl, style);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridCellTypeName.Currency:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridCurrencyTextBoxCell currencyTextBoxCell = ((GridCurrencyTextBoxCell)cell);
						CurrencyTextBox ctrl = currencyTextBoxCell.CurrencyTextBox;

						GridRenderUtils.InitCurrencyTextBoxFromStyle(ctrl, style);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridCellTypeName.MaskEdit:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridMaskedEditTextBoxCell maskedEditTextBoxCell = ((GridMaskedEditTextBoxCell)cell);
						MaskedEditTextBox ctrl = maskedEditTextBoxCell.MaskedEditTextBox;

						GridRenderUtils.InitMaskEditFromStyle(ctrl, style);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridCellTypeName.ComboBox:
				case GridCellTypeName.ForeignKeyCell:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridDropDownListCell dropDownListCell = ((GridDropDownListCell)cell);
                        DerivedDropDownList ctrl = (DerivedDropDownList)dropDownListCell.DropDownList;

						bool hasCurrentChoice;
						// The choice list comes from the style before the edit-mode setup is
						// applied.
						GridRenderUtils.FillWithChoices(ctrl, style, out hasCurrentChoice);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridCellTypeName.RadioButton:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else if (isCurContentRow && IsEditing)			// record edit mode
					{
						GridRadioButtonListCell radioButtonListCell = ((GridRadioButtonListCell)cell);
                        DerivedRadioButtonList ctrl = (DerivedRadioButtonList)radioButtonListCell.RadioButtonList;

						bool hasCurrentChoice;
						GridRenderUtils.InitRadioButtonListFromStyle(ctrl, style, out hasCurrentChoice);
						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);

						cell.Controls.Add(ctrl);
					}
					break;
				case GridTableFilterBarCellModel.CellTypeName:
					{
                        // A new list is built on every render, and view state is off for it.
                        DerivedDropDownList ctrl = new DerivedDropDownList();
						ctrl.EnableViewState = false;
						bool hasCurrentChoice = false;
						((GridTableFilterBarCellModel)style.CellModel).FillWithChoices(ctrl, style, out hasCurrentChoice);

						// Selection rule: if the column's record filter has exactly one Equals
						// condition, its value is selected, with DBNull shown as "(Empty)". In
						// every other case "(All)" is selected. For example, Country = "UK"
						// selects the item "UK", while two conditions select "(All)". A value
						// missing from the list leaves nothing selected.
						GridTableCellStyleInfoIdentity styleInfoIdentity = style.Identity as GridTableCellStyleInfoIdentity;

						RecordFilterDescriptor rfd = styleInfoIdentity.Table.TableDescriptor.RecordFilters[styleInfoIdentity.Column.Name];

						object filterChoice = null;
						if (rfd != null && rfd.Conditions.Count == 1 && rfd.Conditions[0].CompareOperator == FilterCompareOperator.Equals)
						{
							filterChoice = rfd.Conditions[0].CompareValue;
							if (filterChoice == System.DBNull.Value)
								filterChoice = "(Empty)";
						}

						if (filterChoice != null)
						{
							ListItem li = ctrl.Items.FindByValue(filterChoice.ToString());
							if (li != null)
								li.Selected = true;
						}
						else
						{
							ListItem li = ctrl.Items.FindByValue("(All)");
							if (li != null)
								li.Selected = true;
						}

						GridRenderUtils.InitRecordEditModeControl(ctrl, this, gcd, gridRow);
						// The id joins the row ID and the column name. For example, row "R1" and
						// column "Name" give "R1+Name".
						ctrl.ID = gridRow.ID + "+" + gcd.GetName();
						ctrl.Attributes.Add("onchange", "EG_OnFilterBarSelChange(event)");

						cell.Controls.Add(ctrl);
						break;
					}
				case GridCellTypeName.Image:
					if (template != null)
					{
						template.InstantiateIn(cell);				// template
					}
					else
					{
						// Without a template, the cell value is converted to an image and rendered
						// through MemoryImageControl with the style's size and size mode.
						System.Drawing.Image img = GridImageUtil.ConvertToImage(style.CellValue);
						MemoryImageControl ctrl = new MemoryImageControl(cell, img, style.ImageSize,style.ImageSizeMode, this.Page);
						cell.Controls.Add(ctrl);
					}
					break;
			}

			// Styling applies only to cells without templates.
			if (template == null)
				GridRenderUtils.InitCellFromStyle(cell, style, this.Page);

			// Width is set only on cells with no child controls, a column width other than -1, and
			// no column span above 1. When the grid has no width, the text margins are taken off
			// after truncation to int. For example, width 100 with margins 2 and 3 gives 95.
			if (cell.Controls.Count == 0 && gcd != null && gcd.Width != -1 && cell.ColumnSpan <= 1)
			{
				if (this.Width == Unit.Empty)
					cell.Width = gcd.Width - (int)Appearance.AnyRecordFieldCell.TextMargins.Left - (int)Appearance.AnyRecordFieldCell.TextMargins.Right;
				else
					cell.Width = gcd.Width;
			}
		}
        
		/// <summary>
		/// Builds the clickable header content. isGrouped is true for headers in the group area:
		/// their sort image comes from GroupedColumns, which must contain the column. Other headers
		/// look in SortedColumns and show an image only when the column is sorted. The grouping
		/// indicator shows the Grouped image on ungrouped headers and the Ungrouped image on
		/// grouped ones.
		/// </summary>
		private HeaderControl CreateHeaderControl(string text, VerticalAlign vAlign, GridColumnDescriptor gcd,	bool isGrouped, GridTable table)
		{
			HeaderControl hc = new HeaderControl();

			if(!DesignTime)
				hc.CssClass = GetColumnHeaderStyleName();
			else
				AddStyleAttributes(hc.Style, GetColumnHeaderStyleAttributes());

			hc.VerticalAlign = vAlign;
			hc.Text = text;

			if (gcd != null)
			{
				if (!isGrouped)
				{
					// Sorted columns are kept by MappingName.
					if (gcd.TableDescriptor.SortedColumns[gcd.MappingName] != null)
						hc.SortingImgSrc = GetSortImage(gcd.TableDescriptor.SortedColumns[gcd.MappingName].SortDirection);
				}
				else
					hc.SortingImgSrc = GetSortImage(table.TableDescriptor.GroupedColumns[gcd.MappingName].SortDirection);
			}

			if (ShowHeaderGroupingIndicators)
			{
				hc.GroupingImgSrc = !isGrouped
						? Images.Grouped
						: Images.Ungrouped;

				// The id and class link the grouping button to the client script; its click
				// handler exists only when the grid is enabled.
				hc.GroupingBtnId = RenderID + "+" + Utils.GetGroupButtonKey(table, gcd);
				hc.GroupingBtnClass = RenderID + "GB";
				if (this.Enabled)
					hc.GroupingBtnOnClick = "EG_OnGBCl(event)";
			}

			// The header fills its cell's width.
			hc.Width = Unit.Percentage(100);

			return hc;
		}

		/// <summary>
		/// Builds an edit form for the current record inside curFormEditCell. It needs CurrentRow
		/// and its Record to be set. The form is a table with one row per column, holding a header
		/// text cell and an editor built by CreateCell and InitCell.
		/// </summary>
		private void InitDefaultEditModeForm()
		{
			GridTable gridTable = CurrentRow.Record.ParentTable as GridTable;
			Element rowElem = this.Table.CurrentElement;
			// The current element's position among the record table's display elements is the row
			// index used for style lookups below.
			int index = CurrentRow.Record.ParentChildTable.DisplayElements.IndexOf(rowElem);
			rowElem = CurrentRow.Record.ParentChildTable.DisplayElements[index];

			//
			// Default control hierarchy generation
			//
			GridTableDescriptor td = gridTable.TableDescriptor;
			int colCount = td.GetColCount();

			Table tEdit = new Table();
			curFormEditCell.Controls.Add(tEdit);
						
			// Row header cells are skipped unless row headers are shown with a positive width, and
			// positions without a column descriptor are skipped as well.
			for (int i=0;i<colCount;i++)
			{
				GridTableCellStyleInfo tableCellStyle = gridTable.GetTableCellStyle(index, i);
				if (tableCellStyle.CellType == GridCellTypeName.RowHeaderCell && (!(gridTable.TableOptions.ShowRowHeader && gridTable.DefaultRowHeaderWidth > 0)))
					continue;

				GridColumnDescriptor column = gridTable.GetColumnDescriptorAt(rowElem, i);
				if (column == null)
					continue;

				TableRow tr = new TableRow();							// create a row
				tEdit.Rows.Add(tr);

				TableCell tc = new TableCell();							// create the header cell
				tc.Text = column.HeaderText;
				tr.Cells.Add(tc);

				// The column index is the edit id, so editors get ids such as "EditCell0",
				// "EditCell1". No cell range is passed.
				tc = CreateCell(tableCellStyle, rowElem, column, i.ToString(),null, this.CurrentRow, gridTable);// create the cell

				InitCell(tc, tableCellStyle, rowElem, column, null, this.CurrentRow, gridTable);//populate the cell

				tr.Cells.Add(tc);										//finally add it to the table	
			}	// for
		}

		/// <summary>
		/// Fills a header cell in the group area. It is marked grouped, so CreateHeaderControl
		/// takes its sort image from GroupedColumns. Mouse handlers follow the same enabled and
		/// hot-track rules as column headers.
		/// </summary>
		private void InitGroupHeader(TableCell cell, GridColumnDescriptor column, GridTable table)
		{
			cell.Attributes.Add("id", RenderID + "+" + Utils.GetGroupHeaderKey(table, column));

			if (this.Enabled)
			{
									
				cell.Attributes.Add("onmousedown", "OnHeaderMouseDown(event)");
				if (HotTrack)
				{
					Color hiCl = FlatStyle ? DraggingHeaderBackColor : brightBtnBorder;
					Color brdCl = FlatStyle ? HeaderHotTrackBorderColor : darkBtnBorder;

					cell.Attributes.Add("onmousemove",
						"OnHeaderMouseMove(event, true," +
						(FlatStyle ? @"true," : @"false,") +
						@"""" + ColorTranslator.ToHtml(hiCl) + @"""," +
						@"""" + ColorTranslator.ToHtml(brdCl) + @""")");

					if (!FlatStyle)
						cell.Attributes.Add("onmouseout", "OnButtonMouseOut()");
				}
			}

			cell.VerticalAlign = VerticalAlign.Top;

			// The text is the column Name, not its header text.
			HeaderControl headerCtrl =
				CreateHeaderControl(column.Name, VerticalAlign.Middle, column, true, table);

			headerCtrl.Height = Unit.Percentage(100);
			// The header fills the cell's height and uses the system control color as its
			// background.
			headerCtrl.BackColor = Color.FromKnownColor(KnownColor.Control);
			cell.Controls.Add(headerCtrl);

			// The shared column header appearance is applied to the cell after its content is
			// added.
			GridRenderUtils.InitCellFromStyle(cell, this.Appearance.ColumnHeaderCell, this.Page);
		}

		#endregion

		#region Various helpers

		//
		// element id on client side
		//
		internal string CreateElementId(string elemType, int level, string key)
		{
			// Produces "RenderID~type~level~key". The client splits ids on the tilde, so keys are
			// expected to contain none.
			return RenderID + @"~" + elemType + @"~" + level.ToString() + @"~" + key;
		}

		#endregion

		#region Suspend/resume layout
		/// <summary>
		/// These bodies are empty, so calls to them change nothing.
		/// </summary>
		internal void SuspendLayout()
		{
		}

		internal void ResumeLayout()
		{
		}
		#endregion

		/// <summary>
		/// Negative sizes become 0, and an unchanged size raises no event. OnPageSizeChanging can
		/// cancel through the args. A size equal to DefaultPageSize removes the ViewState entry
		/// instead of storing it. For example, -5 stores 0 unless 0 is the default.
		/// </summary>
		private void SetPageSize(int value)
		{
			if (value < 0)
				value = 0;

			if (this.PageSize != value)
			{

				PageSizeEventArgs pse = new PageSizeEventArgs(value);
				OnPageSizeChanging(ref pse);
				if (!pse.Cancel)
				{
					if (value == DefaultPageSize)
						ViewState.Remove("PageSize");
					else
						ViewState["PageSize"] = value;
				}
			}
		}

		/// <summary>
		/// Drops the rendered table so the designer builds a new one.
		/// </summary>
		internal void PrepareForRepaintInDesigner()
		{
			ClearCurrentOuterTable();
		}

		/// <summary>
		/// Removes, disposes and forgets the outer table; it does nothing when none exists.
		/// </summary>
		private void ClearCurrentOuterTable()
		{
			if (this.outerTable != null)
			{
				Controls.Remove(this.outerTable);
				outerTable.Dispose();
				outerTable = null;
			}
		}

		#region Overriden methods

		/// <summary>
		/// Order matters: resources are resolved, the previous table is cleared, then the hierarchy
		/// is built. After that, selection is defaulted and scripts are registered.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			ResolveResourceFiles();
			ClearCurrentOuterTable();
			CreateControlHierarchy();

			// With selection on and no visible selected rows, the current record is selected, so a
			// selection always shows.
			if (IsSelectionOn() && visibleSelectedRows.Count == 0 && CurrentRow != null && CurrentRow.Record != null)
			{
				CurrentRow.Record.SetSelected(true);
				visibleSelectedRows.Add(CurrentRow);
			}

			base.OnPreRender (e);

            // Registers the page's postback script so the client handlers can post back.
            Page.GetPostBackEventReference(this, "");


			if (!DesignTime)
			{
				// Drag-and-drop and main grid scripts are only registered for enabled grids; the
				// object and table scripts are always registered at run time.
				if (Enabled)
				{
					Page.RegisterClientScriptBlock(EssentialGridDnDScriptKey, 
						@"<script language=""javascript"" src=""" + GetResolvedScriptFilesPath() + @"EssentialGridDnDScript.js"">
<!--
// -->
</script>");

					Page.RegisterClientScriptBlock(EssentialGridScriptKey, 
						@"<script language=""javascript"" src=""" + GetResolvedScriptFilesPath() + @"EssentialGridScript.js"">
<!--
// -->
</script>");
				}

				Page.RegisterClientScriptBlock(EssentialGridObjectScriptKey,
					@"<script language=""javascript"" src=""" + GetResolvedScriptFilesPath() + @"EssentialGridObject.js"">
<!--
// -->
</script>");
				Page.RegisterClientScriptBlock	(EssentialGridTableScriptKey,
					@"<script language=""javascript"" src=""" + GetResolvedScriptFilesPath() + @"EssentialGridTableObject.js"">
<!--
// -->
</script>");

				// The key includes RenderID, so each grid on a page registers its own startup
				// script.
				Page.RegisterStartupScript(this.InitializeEssentialGridObjectScriptKey + this.RenderID, this.CreateStartupScript());
			}
		}
		#endregion
	}

		#endregion

}
