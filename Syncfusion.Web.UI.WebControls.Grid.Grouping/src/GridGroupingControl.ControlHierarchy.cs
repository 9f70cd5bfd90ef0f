/*
 * Builds the grouping grid's server-side control tree: an outer borderless table holds visible
 * button bars above and below, and between them either the grid's top-level HTML table or a
 * form-edit cell for the current record. CreateWebTable makes each HTML table, and AddColGroups
 * gives it fixed-layout widths. The rows come from one of two paths: RenderAll emits every display
 * element, or, when paging is on, ParseGroupsAndCreatePages walks the elements into a
 * PageInfoCollection and RenderVisiblePage emits only the chosen page. Each element becomes a
 * GridRow through CreateRowFromDisplayElement, and FillTableRowFromRowElement fills its cells,
 * rendering nested child tables recursively. The build shares outerTable, pic, htTablesByTdid,
 * visibleSelectedRows and CurrentRow, which CreateControlHierarchy resets before it starts.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;



using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using System.Security.Permissions;
using Syncfusion.Web.UI.WebControls.Tools;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public partial class GridGroupingControl : WebControl, IImagePropertiesOwner, IPropertiesCollectionOwner,  IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor
	{
        /// <summary>
        /// Builds the tree once per control, and the order of steps matters: resources, engine and
        /// current element are prepared before Table or its current record is read, and the grid
        /// row is added between the two button-bar passes so bars land above or below it.
        /// </summary>
        private void CreateControlHierarchy()
        {
            // A non-null outerTable marks the hierarchy as already built, so later calls return
            // without adding a second copy to Controls.
            if (outerTable != null)
                return; //alreadyCreated

            // The engine and current element must be ready here, because both branches below read
            // Table, its display elements or its CurrentRecord.
            ResolveResourceFiles();
            EnsureEngineInit();
            EnsureCurrentElement();

            // These collections are filled while rows are created (selected rows, the current row,
            // tables by path), so they are emptied first to drop entries from any earlier build.
            _currentRow = null;
            visibleSelectedRows.Clear();
            headerSamples.Clear();

            // pic is only rebuilt by the paging pass, so it stays null after a build in which
            // paging is off.
            pic = null; //for current page calculation
            htTablesByTdid.Clear();
            curFormEditCell = null;


            topLevelTable = null;
            // Zero padding, spacing and border keep the wrapper invisible, so only the inner grid
            // table and bars draw lines.
            outerTable = new Table();

            outerTable.CellPadding = 0;
            outerTable.CellSpacing = 0;
            outerTable.BorderWidth = 0;
            Controls.Add(outerTable);

            //above the grid
            for (int i = 0; i < ButtonBars.Count; i++)
            {
                // First pass adds only visible bars positioned AboveGrid; the matching pass after
                // the grid adds BelowGrid bars, so a hidden bar is skipped both times.
                if (((ButtonBar)ButtonBars[i]).Visible && ((ButtonBar)ButtonBars[i]).RelativePosition == RelativePosition.AboveGrid)
                { 
                    AddButtonBarRow(outerTable, ButtonBars[i] as ButtonBar);
                }
            }

            // This row is added before the mode is checked, so the grid table and the edit form
            // take the same slot between the two bar groups.
            TableRow topLevelTableRow = new TableRow();
            outerTable.Rows.Add(topLevelTableRow);

            // In normal mode the grid table is built; in form edit mode the whole grid area is
            // replaced by one cell editing the current record.
            if (IsInFormEditMode() == false)
            {
                TableCell topLevelTableCell = new TableCell();
                topLevelTableRow.Cells.Add(topLevelTableCell);

                topLevelTable = CreateWebTable(Table.TopLevelGroup);
                // The "~OT~" suffix after RenderID gives the top-level table an ID distinct from
                // other elements rendered with the same RenderID.
                topLevelTable.ID = RenderID + "~OT~";

                topLevelTableCell.Controls.Add(topLevelTable);

                if (ShowGroupDropArea)
                {
                    // Added before the data rows, so the drop area becomes the first row of the
                    // top-level table.
                    InitializeGroupDropArea(topLevelTable, Table);
                }
                EnsureCurrentElementVisible();
                // The top-level group is rendered with the current page and page size; if either
                // is zero, every display element is rendered.
                InitHtmlTableFromGridTable(topLevelTable, Table, Table.TopLevelGroup, CurrentPage, PageSize);
            }
            else
            {
                Record currentRecord = Table.CurrentRecord;
                // The row index is the record's position among its own child table's display
                // elements, not the top-level list.
                CurrentRow = new GridRow(currentRecord, currentRecord.ParentTable as GridTable, this, ((RuntimeElementsInTableCollection)currentRecord.ParentChildTable.DisplayElements).IndexOf(currentRecord));

                GridFormEditCell editModeTopLevelCell = new GridFormEditCell(currentRecord);
                // Kept in curFormEditCell so later code in the control can reach the edit cell of
                // this build.
                curFormEditCell = editModeTopLevelCell;
                topLevelTableRow.Cells.Add(editModeTopLevelCell);

                ITemplate curTemplate = CurrentFormEditTemplate();
                // A template is used only when the edit mode is UseTemplateForm and a template
                // exists; it is bound at once so its bindings are evaluated, and otherwise the
                // default form is generated.
                if (CurrentFormEditMode() == TableEditMode.UseTemplateForm && curTemplate != null)
                {
                    curTemplate.InstantiateIn(editModeTopLevelCell);
                    editModeTopLevelCell.DataBind();
                }
                else
                {
                    InitDefaultEditModeForm();
                }
            }

            //below the grid
            for (int i = 0; i < ButtonBars.Count; i++)
            {
                // Second pass over the same bars: only visible BelowGrid bars, added after the
                // grid row.
                if (((ButtonBar)ButtonBars[i]).Visible && ((ButtonBar)ButtonBars[i]).RelativePosition == RelativePosition.BelowGrid)
                {
                    AddButtonBarRow(outerTable, (ButtonBar)ButtonBars[i]);
                }
            }

        }

        /// <summary>
        /// Creates one HTML table for a child table and tags it with a "tdid" path of relation
        /// names from the top level down. Walking parents prepends each name: a child table under
        /// relation Orders first gives "Orders", then its top-level parent makes
        /// "$TOPGROUP$+Orders".
        /// </summary>
        private Table CreateWebTable(ChildTable ctable)
        {
            ChildTable firstChildTable = ctable;
            Table t = new TableWithColGroups(this);

            string tdid = string.Empty;
            while (ctable != null)
            {
                if (tdid == string.Empty)
                {
                    tdid = GetRelationName(ctable);
                }
                else
                {
                    tdid = GetRelationName(ctable) + "+" + tdid;
                }
                if (ctable.ParentNestedTable != null)
                {
                    // The walk moves to the child table holding the parent record of the nested
                    // table; it ends at a table with no ParentNestedTable.
                    ctable = ((Element)ctable.ParentNestedTable.ParentRecord).ParentChildTable;
                }
                else
                {
                    ctable = null;
                }
            }


            t.Attributes.Add("tdid", tdid);
            // Only the first child table seen for a path is registered; later tables with the same
            // path, such as the same relation under another parent record, leave the entry
            // unchanged.
            if (htTablesByTdid[tdid] == null)
                htTablesByTdid[tdid] = firstChildTable;

            t.Style.Add("-moz-user-focus", "normal");
            if (this.BorderCollapse == BorderCollapse.Separate)
                t.Style.Add("border-collapse", "separate");

            //Add Web Attributes {
            if (ControlStyleCreated == false)
            {
                t.GridLines = GridLines.Both;
                t.CellPadding = 0;
                t.CellSpacing = 0;
            }
            else
            {
                t.ApplyStyle(ControlStyle);
            }

            //For Accessibility support
            t.TabIndex = TabIndex;
            // Keyboard and focus handlers are attached only when the control is enabled; the
            // attributes name client script functions that the page must provide.
            if (Enabled)
            {
                t.Attributes.Add("hidefocus", "true");
                t.Attributes.Add("onkeydown", "OnGKeyDown(event);");
                t.Attributes.Add("onfocusin", "EG_OnFocusIn(event)");
                t.Attributes.Add("onfocusout", "EG_OnFocusOut(event)");
                t.Attributes.Add("onfocus", "EG_OnFocus(event)");
                t.Attributes.Add("onblur", "EG_OnBlur(event)");


            }
            //Add Web Attributes }
            return t;
        }

        /// <summary>
        /// The top-level group gets the fixed name "$TOPGROUP$". Otherwise the position of the
        /// nested table among its parent record's NestedTables picks the relation at the same index
        /// in the parent table's descriptor, so the two lists are taken to be in the same order.
        /// </summary>
        private string GetRelationName(ChildTable ctable)
        {
            if (ctable == Table.TopLevelGroup)
                return "$TOPGROUP$";
            int relIndex = ctable.ParentNestedTable.ParentRecord.NestedTables.IndexOf(ctable.ParentNestedTable);
            return ctable.ParentNestedTable.ParentRecord.ParentTable.TableDescriptor.Relations[relIndex].Name;
        }

        /// <summary>
        /// Adds column groups, then chooses between the paged path (parse all pages, render one)
        /// and rendering every display element.
        /// </summary>
        private void InitHtmlTableFromGridTable(Table table, GridTable gTable, ChildTable cTable, int curPage, int pageSize)
        {
            AddColGroups(table, gTable);
            if (IsPagingOn(curPage, pageSize))
            {
                int i;
                int firstDataRowIndex = -1;
                // Leading filter bar and None elements are skipped; parsing starts at the first
                // element of any other kind, such as a column header.
                for (i = 0; i < cTable.DisplayElements.Count; i++)
                {
                    Element disp = (Element)cTable.DisplayElements[i];

                    if (disp.Kind != DisplayElementKind.FilterBar && disp.Kind != DisplayElementKind.None)
                    {
                        firstDataRowIndex = i;
                        break;
                    }
                }

                i = firstDataRowIndex; //start parsing at the first record row

                GroupVisibleElementsInfo gvei = new GroupVisibleElementsInfo();
                gvei.TotalChildCount = gTable.FilteredRecords.Count;

                // The page setup combines page size, requested page, the
                // ensureCurrentRecordVisible flag and whether any bar shows page index buttons.
                GridPageInfo gridPageInfo = new GridPageInfo(pageSize, curPage, ensureCurrentRecordVisible, ArePageIndicesRendered);
                pic = new PageInfoCollection(gridPageInfo);
                ParseGroupsAndCreatePages(cTable, cTable, ref i, pic);
                pic.EndParsing();

                // CurrentPage is overwritten with the page the collection suggests, so the
                // property matches the page actually rendered.
                if (pic.SuggestedVisiblePage != CurrentPage)
                {
                    CurrentPage = pic.SuggestedVisiblePage;
                }

                // The last argument tells RenderVisiblePage whether the current record already
                // lies on the page being shown.
                RenderVisiblePage(table, gTable, cTable, pic.VisiblePage, gridPageInfo, (pic.CurrentRecordPage == CurrentPage));
            }
            else
            {
                RenderAll(table, gTable, cTable);
            }
        }

        /// <summary>
        /// A row header counts as visible only when it is enabled and has a positive width;
        /// FillTableRowFromRowElement and InitializeGroupDropArea repeat the same test.
        /// </summary>
        private bool IsRowHeaderVisible(GridTable gTable)
        {
            if (gTable.TableOptions.ShowRowHeader && gTable.DefaultRowHeaderWidth > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Subtracts one from the descriptor's indent count when the row header is hidden; for
        /// example 3 becomes 2.
        /// </summary>
        private int GetIndentColsCount(GridTable gTable)
        {
            int indentCount = gTable.TableDescriptor.GetColumnIndentCount();
            if (!IsRowHeaderVisible(gTable)) indentCount--;
            return indentCount;
        }

        /// <summary>
        /// Total HTML columns, indents plus visible data columns; for example 2 indents and 5
        /// columns give 7. It sizes both the column group and the drop area's column span.
        /// </summary>
        private int GetVisibleColsCount(GridTable gTable)
        {
            return GetIndentColsCount(gTable) + gTable.TableDescriptor.VisibleColumns.Count;
        }

        private void AddColGroups(Table table, GridTable gTable)
        {
            // Column widths are only emitted for the Fixed layout; other layouts leave the browser
            // to size columns.
            if (TableLayoutMode != TableLayoutMode.Fixed)
                return;

            int indentColCount = GetIndentColsCount(gTable);
            bool rowHeaderVisible = IsRowHeaderVisible(gTable);

            int visibleColsCount = this.GetVisibleColsCount(gTable);

            // When an indent column takes the place of the hidden row header, or there is more
            // than one indent column, the first data column is made one indent narrower. For
            // example, a width of 100 with an indent width of 16 gives 84. This happens once only,
            // which widthCorrected tracks.
            bool narrowFirstDataColumn = (!rowHeaderVisible && indentColCount > 0) || indentColCount > 1;

            TableColGroup colGroup = new TableColGroup();
            bool widthCorrected = false;
            for (int i = 1; i <= visibleColsCount; i++)
            {
                TableColGroupCol col = null;
                // Column 1 is the row header when visible, and it counts as one of the indent
                // columns. With 2 indent columns and a visible header, col 1 gets the header
                // width, col 2 an indent width, and col 3 maps to data column 0.
                if (i == 1 && rowHeaderVisible)
                {
                    col = new TableColGroupCol(gTable.DefaultRowHeaderWidth);
                }
                else if (i <= indentColCount)
                {
                    col = new TableColGroupCol(gTable.DefaultIndentWidth);
                }
                else
                {
                    // Subtracting the indents and one turns the 1-based HTML column number into a
                    // 0-based index into VisibleColumns.
                    int colIndex = i - indentColCount - 1;
                    string columnName = gTable.TableDescriptor.VisibleColumns[colIndex].Name;
                    GridColumnDescriptor gcd = gTable.TableDescriptor.Columns[columnName];
                    int colWidth = gcd.Width;
                    if (widthCorrected == false)
                    {
                        if (narrowFirstDataColumn)
                        {
                            widthCorrected = true;
                            colWidth -= gTable.DefaultIndentWidth;
                        }
                    }
                    col = new TableColGroupCol(colWidth);
                }
                colGroup.Cols.Add(col);
            }
            ((TableWithColGroups)table).ColGroup = colGroup;
        }

        /// <summary>
        /// True when any bar holds a PageIndexes button item; the bar's own Visible flag is not
        /// checked.
        /// </summary>
        private bool ArePageIndicesRendered
        {
            get
            {
                foreach (Bar b in ButtonBars)
                {
                    foreach (BarItem bi in b.BarItems)
                    {
                        if (bi is ButtonBarItem)
                        {
                            ButtonBarItem bbi = bi as ButtonBarItem;
                            if (bbi.ButtonBarItemType == ButtonBarItemType.PageIndexes)
                                return true;
                        }
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// Emits every display element in order, including filter bar and None elements, passing
        /// each element's index as the row index for style lookups.
        /// </summary>
        private void RenderAll(Table table, GridTable gTable, ChildTable cTable)
        {
            for (int i = 0; i < cTable.DisplayElements.Count; i++)
            {
                Element DispElement = (Element)cTable.DisplayElements[i];
                TableRow row = CreateRowFromDisplayElement(DispElement, i, gTable);
                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// True when the top-level table descriptor has at least one RelatedMasterDetails relation.
        /// </summary>
        private bool IsNestedTablesAvailable()
        {
            foreach (RelationDescriptor rel in Table.TableDescriptor.Relations)
            {
                if (rel.RelationKind == RelationKind.RelatedMasterDetails)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Emits the headers of the groups enclosing the page first, so a page that starts inside a
        /// group still shows its group context, then every element from TopRow through BottomRow
        /// inclusive.
        /// </summary>
        private void RenderVisiblePage(Table table, GridTable gTable, ChildTable cTable, PageInfo pi, GridPageInfo gpi, bool currentRecordFound)
        {
            int index = -1;
            TableRow tr;
            //draw parent groups
            foreach (Element ge in pi.GroupHeaders)
            {
                tr = CreateRowFromDisplayElement(ge, cTable.DisplayElements.IndexOf(ge), gTable);
                table.Rows.Add(tr);
            }

            // When the current record is not on this page and no master-details relations exist,
            // the first record on the page becomes the current element. It is set before that row
            // is created, so CreateRowFromDisplayElement marks the row as CurrentRow.
            if ((currentRecordFound == false) && IsNestedTablesAvailable())
            {
                currentRecordFound = true;
            }

            index = pi.TopRow;
            while (index <= pi.BottomRow)
            {
                Element disp = (Element)cTable.DisplayElements[index];
                if ((currentRecordFound == false) && (disp.Kind == DisplayElementKind.Record))
                {
                    currentRecordFound = true;
                    Table.CurrentElement = disp;
                }
                tr = CreateRowFromDisplayElement(disp, index, gTable);
                table.Rows.Add(tr);
                index++;
            }
        }

        /// <summary>
        /// Paging is on only when both values are positive, so a page or size of 0 renders every
        /// element.
        /// </summary>
        internal bool IsPagingOn(int curPage, int pageSize)
        {
            return (curPage > 0 && pageSize > 0);
        }

        internal bool IsPagingOn()
        {
            return IsPagingOn(CurrentPage, PageSize);
        }

        internal bool IsSelectionOn()
        {
            // Any list-box selection mode other than None enables selection.
            return TableOptions.ListBoxSelectionMode != SelectionMode.None;
        }

        internal bool IsMultiSelectOn()
        {
            return TableOptions.ListBoxSelectionMode == SelectionMode.Extended ||
                   TableOptions.ListBoxSelectionMode == SelectionMode.MultiSimple;
        }

        /// <summary>
        /// Recursively walks one group's display elements into pages, moving a shared cursor by
        /// reference. On return the cursor sits on the last element consumed, because each caller's
        /// loop advances it by one afterwards; this is why several branches step it back one.
        /// </summary>
        private void ParseGroupsAndCreatePages(ChildTable cTable, Group group, ref int curDisplayElementIndex, PageInfoCollection pic)
        {
            Element displayElement = (Element)cTable.DisplayElements[curDisplayElementIndex];

            Group displayElementParentGroup = displayElement.ParentGroup;
            // An element whose parent group differs is not this group's caption, so the group
            // begins without a header element and index -1.
            if (displayElementParentGroup != group)
            {
                displayElement = null;
            }

            if (group.IsExpanded)
            {
                if (displayElement != null)  //pass over headers
                {
                    pic.BeginGroup(group, displayElement, curDisplayElementIndex);
                }
                else
                {
                    pic.BeginGroup(group, null, -1);
                }

                // Once enough pages exist, the children are not walked and the group is only
                // closed.
                if (!pic.HasGeneratedEnoughPages())
                {
                    int chldCount = 0;
                    // The child count is the number of Record or Caption elements the loop must
                    // pass: subgroups when the group has any, otherwise its filtered records.
                    bool groupChildIsGroup = group.Groups.Count > 0;
                    if (groupChildIsGroup)
                    {
                        chldCount = group.Groups.Count;
                    }
                    else
                    {
                        chldCount = group.FilteredRecords.Count;
                    }

                    int headersOffset;
                    if (displayElement != null)
                    {
                        headersOffset = 0;
                        // The cursor skips the caption rows of the caption's parent element; with
                        // one caption row it moves from the caption onto the first child element.
                        if (displayElement is GridCaptionRow)
                        {
                            headersOffset += ((GridCaptionRow)displayElement).ParentElement.CaptionRows.Count;
                        }

                        if (chldCount == 0)
                        {
                            // For an empty group the cursor is left on its last header element so
                            // the caller's increment moves past the group; with one caption row it
                            // stays where it is.
                            curDisplayElementIndex += (headersOffset - 1); //roll back
                            //group is empty  ->   prolong current page
                            return;
                        }
                        else
                        {
                            {
                                curDisplayElementIndex += headersOffset;
                            }
                        }
                    }

                    // Only records and captions advance i; headers, footers, previews and other
                    // kinds are added to the page, or, once it is full, attached as trailing
                    // elements.
                    for (int i = 0; i < chldCount; )
                    {
                        Element CurrentChild = (Element)cTable.DisplayElements[curDisplayElementIndex];
                        if (CurrentChild.Kind == DisplayElementKind.Record)
                        {
                            pic.AddRecord(CurrentChild, curDisplayElementIndex);
                            i++;
                        }
                        else if (CurrentChild.Kind == DisplayElementKind.Caption)
                        {
                            // A caption starts a subgroup; the recursive call leaves the cursor on
                            // that subgroup's last element, and the increment below moves past it.
                            ParseGroupsAndCreatePages(cTable, CurrentChild.ParentGroup, ref curDisplayElementIndex, pic);
                            i++;
                        }
                        else
                        {
                            if (pic.IsCurrentPageFilled())
                            {
                                // When the page is full, the run of non-record elements attaches
                                // to it as trailing elements instead of starting the next page;
                                // the step back keeps the increment below from skipping the
                                // element that ended the run.
                                AddTrailingElements(cTable, ref curDisplayElementIndex, pic);
                                curDisplayElementIndex--;
                            }
                            else
                            {
                                pic.AddElement(CurrentChild, curDisplayElementIndex, false);
                            }
                        }
                        curDisplayElementIndex++;
                        if (pic.HasGeneratedEnoughPages()) break;
                    } //for

                    // Footers and other non-record elements after the last child attach to the
                    // page; the step back leaves the cursor on the last consumed element for the
                    // caller.
                    AddTrailingElements(cTable, ref curDisplayElementIndex, pic);
                    if (chldCount > 0) curDisplayElementIndex--;
                }

                pic.EndGroup(group);
            } //group expanded
            else
            {                                      //group collapsed
                // A collapsed group contributes only its caption plus the non-record elements that
                // follow it, and the cursor ends on the last of them.
                pic.AddElement(displayElement, curDisplayElementIndex, false);
                curDisplayElementIndex += 1;
                AddTrailingElements(cTable, ref curDisplayElementIndex, pic);
                curDisplayElementIndex--;
            }
        }

        /// <summary>
        /// Consumes consecutive elements that are neither records nor captions and stops at the
        /// list's end; the cursor is left on the first element not consumed, or on Count.
        /// </summary>
        private void AddTrailingElements(ChildTable cTable, ref int curDisplayElementIndex, PageInfoCollection pic)
        {
            while ((cTable.DisplayElements.Count > curDisplayElementIndex)
                    && IsTrailingElement((Element)cTable.DisplayElements[curDisplayElementIndex]))
            {
                pic.AddTrailingElement((Element)cTable.DisplayElements[curDisplayElementIndex], curDisplayElementIndex);
                curDisplayElementIndex++;
            }
        }

        private bool IsTrailingElement(Element e)
        {
            if ((e.Kind != DisplayElementKind.Record) && (e.Kind != DisplayElementKind.Caption))
                return true;
            return false;
        }

        public void MovePreviousPage()
        {
            // The page is only lowered from 2 or more, so it never drops below 1 and never
            // switches paging off.
            if (IsPagingOn(CurrentPage, PageSize) && (CurrentPage >= 2))
            {
                CurrentPage -= 1;
            }
        }

        public void MoveNextPage()
        {
            // No upper bound is checked here; the paging pass later sets CurrentPage to the page
            // the collection suggests.
            if (IsPagingOn(CurrentPage, PageSize))
            {
                CurrentPage += 1;
            }
        }

        /// <summary>
        /// Creates one row for an element, styled from the row style (column -1). Selected rows are
        /// tracked except error messages, and CurrentRow follows the current element; a later match
        /// in the switch replaces an earlier one. Height depends on the kind, and None, FilterBar
        /// and unlisted kinds return without cells.
        /// </summary>
        private TableRow CreateRowFromDisplayElement(Element e, int rowIndex, GridTable gTable)
        {
            GridRow tr = new GridRow(e, gTable, this, rowIndex);

            GridTableCellStyleInfo rowStyle = gTable.GetTableCellStyle(rowIndex, -1);
            InitRowFromRowStyle(tr, rowStyle);

            if (e.ParentRecord != null && e.ParentRecord.IsSelected() && IsSelectionOn() && e.Kind != DisplayElementKind.ErrorMessage)
            {
                visibleSelectedRows.Add(tr);
            }
            if (e == Table.CurrentElement)
            {
                CurrentRow = tr;
            }

            switch (e.Kind)
            {
                case DisplayElementKind.Record:
                case DisplayElementKind.AddNewRecord:
                    e.ParentRecord.ToString();
                    Table.CurrentElement.ToString();
                    if (e.ParentRecord == Table.CurrentElement)
                    {
                        CurrentRow = tr;
                    }
                    tr.Height = new Unit(gTable.DefaultRecordRowHeight);
                    break;
                case DisplayElementKind.Caption:
                    // A caption row becomes current when its section or group is the current
                    // element.
                    if (e.ParentSection == Table.CurrentElement || e.ParentGroup == Table.CurrentElement)
                    {
                        CurrentRow = tr;    
                    }
                    tr.Height = new Unit(gTable.DefaultCaptionRowHeight);
                    break;
                case DisplayElementKind.ColumnHeader:
                    tr.Height = new Unit(gTable.DefaultColumnHeaderRowHeight);
                    tr.VerticalAlign = VerticalAlign.Top;
                    break;
                case DisplayElementKind.GroupHeader:
                    tr.Height = new Unit(gTable.DefaultGroupHeaderSectionHeight);
                    break;
                // Error message rows take the group footer height.
                case DisplayElementKind.ErrorMessage:
                case DisplayElementKind.GroupFooter:
                    tr.Height = new Unit(gTable.DefaultGroupFooterSectionHeight);
                    break;
                case DisplayElementKind.GroupPreview:
                    tr.Height = new Unit(gTable.DefaultGroupPreviewSectionHeight);
                    break;
                case DisplayElementKind.RecordPreview:
                    tr.Height = new Unit(gTable.DefaultRecordPreviewRowHeight);
                    break;
                case DisplayElementKind.Summary:
                    tr.Height = new Unit(gTable.DefaultSummaryRowHeight);
                    break;
                // Nested table rows get no fixed height but are still filled, which renders the
                // child table inside.
                case DisplayElementKind.NestedTable:
                    break;
                case DisplayElementKind.None:
                case DisplayElementKind.FilterBar:
                default:
                    return tr;
            }

            FillTableRowFromRowElement(tr, e, gTable, rowIndex);
            return tr;
        }

        /// <summary>
        /// The row's back color comes from the row style; the client click handler is added only
        /// when the style is enabled and the row is not a record preview, group preview or summary.
        /// </summary>
        private void InitRowFromRowStyle(GridRow row, GridTableCellStyleInfo rowStyle)
        {
            row.BackColor = rowStyle.BackColor;
            if (rowStyle.Enabled && row.DisplayElement.Kind != DisplayElementKind.RecordPreview && row.DisplayElement.Kind != DisplayElementKind.GroupPreview && row.DisplayElement.Kind != DisplayElementKind.Summary)
            {
                row.Attributes.Add("onclick", "EG_OnGRClick(event)");
            }
        }

        /// <summary>
        /// Adds a row to the top-level table holding the group drop area for this table and each
        /// master-details table below it. It spans every visible column, and onselectstart
        /// returning false stops text selection in the area.
        /// </summary>
        private void InitializeGroupDropArea(Table topLevelTable, GridTable gtable)
        {
            TableRow GroupHeaderRow = new TableRow();
            GroupHeaderRow.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
            GroupHeaderRow.HorizontalAlign = HorizontalAlign.Justify;
            GroupHeaderRow.Attributes.Add("onselectstart", "return false;");

            // Spaces are put around the prompt text, and the result is passed through
            // Utils.ReplaceSpaces before rendering.
            string groupDropAreaText = Utils.ReplaceSpaces(" " + GroupDropAreaText + " ");

            TableCell GroupColumnHeaderCell = new TableCell();
            GroupColumnHeaderCell.HorizontalAlign = HorizontalAlign.Justify;

            Table GroupColumnHeaderTable = RenderUtils.CreateTable();
            GroupColumnHeaderTable.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
            GroupColumnHeaderCell.Controls.Add(GroupColumnHeaderTable);

            if (gtable.TableOptions.ShowRowHeader && gtable.DefaultRowHeaderWidth > 0)
            {
                GroupColumnHeaderCell.Width = gtable.DefaultRowHeaderWidth;
            }

            GroupColumnHeaderTable.CellPadding = 3;
            AddGroupHeaderRows(GroupColumnHeaderTable, gtable, groupDropAreaText);

            // When the grid has a height, the area row is sized to the sum of the inner rows'
            // heights, for example two rows of 20 give 40.
            if (Height != Unit.Empty)
            {
                double v = 0;
                foreach (TableRow r in GroupColumnHeaderTable.Rows)
                {
                    v += r.Height.Value;
                }
                GroupHeaderRow.Height = (int)v;
            }
            GroupHeaderRow.Cells.AddAt(0, GroupColumnHeaderCell);
            GroupColumnHeaderCell.ColumnSpan = this.GetVisibleColsCount(gtable);
            topLevelTable.Rows.Add(GroupHeaderRow);
        }
        
        /// <summary>
        /// Adds one drop-area row per table to the shared inner table, recursing through
        /// master-details relations so each related table's row stacks below its parent's. The row
        /// ID combines RenderID, the table key and "groupdroparea". Its cells are the table name,
        /// then the prompt when nothing is grouped or a header cell per grouped column in grouping
        /// order, then an empty cell.
        /// </summary>
        private void AddGroupHeaderRows(Table table, GridTable gtable, string groupDropAreaText)
        {
            TableRow TheFirstRowOfGroupHeader = new TableRow();
            table.Rows.Add(TheFirstRowOfGroupHeader);
            TheFirstRowOfGroupHeader.Attributes.Add("id", RenderID + Utils.GetTableKey(gtable) + "groupdroparea");
            TheFirstRowOfGroupHeader.Height = gtable.DefaultColumnHeaderRowHeight;

            TableCell InitialKeyCell = new TableCell();
            InitialKeyCell.Text = gtable.TableDescriptor.Name;
            InitialKeyCell.BorderWidth = 0;
            TheFirstRowOfGroupHeader.Cells.AddAt(0, InitialKeyCell);

            if (gtable.TableDescriptor.GroupedColumns.Count == 0)
            {
                TableCell GroupDropAreaCell = new TableCell();
                GroupDropAreaCell.Style.Add("cursor", "default");
                WebControl c = new WebControl(HtmlTextWriterTag.Div);
                c.Attributes.Add("nowrap", "");
                c.Style.Add("overflow", "hidden");
                LiteralControl l = new LiteralControl(groupDropAreaText);
                c.ToolTip = this.GroupDropAreaTextTooltip;
                c.Controls.Add(l);
                GroupDropAreaCell.Controls.Add(c);
                TheFirstRowOfGroupHeader.Controls.Add(GroupDropAreaCell);
            }
            else
            {
                TableCell groupColumnsTableCell = new TableCell();
                TheFirstRowOfGroupHeader.Cells.Add(groupColumnsTableCell);
                groupColumnsTableCell.BorderWidth = 0;
                Table groupColumnsTable = RenderUtils.CreateTable();
                groupColumnsTable.ForeColor = Appearance.ColumnHeaderCell.TextColor;
                groupColumnsTableCell.Controls.Add(groupColumnsTable);
                TableRow columnsTableRow = new TableRow();
                columnsTableRow.Attributes.Add("height", gtable.DefaultColumnHeaderRowHeight.ToString());
                groupColumnsTable.Rows.Add(columnsTableRow);
                columnsTableRow.BackColor = SystemColors.Control;
                SortColumnDescriptorCollection groupedColumns = gtable.TableDescriptor.GroupedColumns;
                for (int i = 0; i < groupedColumns.Count; i++)
                {
                    SortColumnDescriptor cd = groupedColumns[i];
                    TableCell groupColHeaderCell = new TableCell();
                    InitGroupHeader(groupColHeaderCell, gtable.TableDescriptor.Columns.FindByMappingName(cd.Name), gtable);
                    columnsTableRow.Cells.Add(groupColHeaderCell);
                }
            }

            //Add Group Nested Header Rows
            TableCell nestedGroupColumnsTableCell = new TableCell();
            TheFirstRowOfGroupHeader.Cells.Add(nestedGroupColumnsTableCell);

            foreach (RelationDescriptor r in gtable.TableDescriptor.Relations)
            {
                if (r.RelationKind == RelationKind.RelatedMasterDetails)
                {
                    AddGroupHeaderRows(table, gtable.RelatedTables[r.Name] as GridTable, groupDropAreaText);
                }
            }
        }

        /// <summary>
        /// Builds the cells of one row across every descriptor column, skipping row header cells
        /// when the header is hidden. A cell covered by a span that starts on an earlier row is not
        /// rendered, because the row above already emitted it with a row span.
        /// </summary>
        private void FillTableRowFromRowElement(GridRow row, Element rowElem, GridTable table, int rowIndex)
        {
                GridTableDescriptor tableDescriptor = table.TableDescriptor;
                int maxCols = tableDescriptor.GetColCount();
                for (int cIndex = 0; cIndex < maxCols; cIndex++)
                {
                    GridTableCellStyleInfo cellStyle = table.GetTableCellStyle(rowIndex, cIndex);
                    if (cellStyle.CellType == "RowHeaderCell" &&
                        (!table.TableOptions.ShowRowHeader || table.DefaultRowHeaderWidth <= 0))
                        continue;

                    GridRangeInfo range = GridRangeInfo.FromTlhw(rowIndex,cIndex,1,1);
                    GridRangeInfo coveredRange = table.GetCoveredRange(rowIndex, cIndex);
                    GridColumnDescriptor columnDescriptor = table.GetColumnDescriptorAt(rowElem, cIndex);
                    TableCell cell = CreateCell(cellStyle ,rowElem, columnDescriptor, coveredRange.Left.ToString(), coveredRange, row, table);

                    bool render = true;
                    if (range != coveredRange)
                    {
                        if (coveredRange.Top < range.Top)
                            render = false;
                        if (render) 
                        {
                            // The span is rendered once, and the index jumps past the covered
                            // columns: at column 2 with width 3 it becomes 4, and the loop's
                            // increment moves to 5.
                            cell.ColumnSpan = coveredRange.Width;
                            cell.RowSpan = coveredRange.Height;
                            {
                                cIndex += coveredRange.Width;
                                cIndex--;
                            }

                            // A nested table cell renders the child table fully, without paging.
                            // The parent's FilteredChildTable is switched to this child only while
                            // rendering and then restored, and deeper levels recurse through
                            // RenderAll and this method.
                            if (cellStyle.TableCellIdentity.TableCellType == GridTableCellType.NestedTableCell)
                            {
                                GridNestedTable nt = (GridNestedTable)rowElem;
                                Table webTable = CreateWebTable(nt.ChildTable);
                                ChildTable old = nt.ChildTable.ParentTable.FilteredChildTable;
                                nt.ChildTable.ParentTable.FilteredChildTable = nt.ChildTable;
                                RenderAll(webTable, nt.ChildTable.ParentTable, nt.ChildTable);
                                nt.ChildTable.ParentTable.FilteredChildTable = old;
                                cell.Controls.Add(webTable);
                            }
                            else if ((rowElem.Kind == DisplayElementKind.GroupHeader ||
                                     rowElem.Kind == DisplayElementKind.GroupFooter) &&
                                     cellStyle.Text == string.Empty)
                            {
                                // Empty spanning cells in group headers and footers get a height
                                // of 10.
                                cell.Height = 10;
                            }
                        }
                    }
                    if (render)
                    {
                        // When the row has no height, each cell fills the whole row.
                        if (row.Height.IsEmpty)
                        {
                            cell.Height = new Unit(100, UnitType.Percentage); //"100%";
                        }
                        InitCell(cell, cellStyle, rowElem, columnDescriptor, coveredRange, row, table);
                        row.Cells.Add(cell);
                        // The cell is initialized before it joins the row and data-bound after.
                        cell.DataBind();
                    }
                } //for
        }

        /// <summary>
        /// Any direction other than Ascending returns the descending image.
        /// </summary>
        private string GetSortImage(ListSortDirection sortDir)
        {
            if (sortDir == ListSortDirection.Ascending)
                return Images.SortAsc;
            else
                return Images.SortDesc;
        }
    }
}
