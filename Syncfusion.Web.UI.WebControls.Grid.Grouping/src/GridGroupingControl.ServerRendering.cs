using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping {
	public partial class GridGroupingControl : WebControl, IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor {

		#region Server rendering methods

		/// <summary>
		/// Builds the client startup script that creates the EssentialGridObject and copies
		/// server-side settings onto it. Returns an empty string when DataSource is null, so no
		/// script block is written at all.
		/// </summary>
		string CreateStartupScript() {
			StringBuilder stb = new StringBuilder();
			if(DataSource != null) {
				bool editMode = IsInFormEditMode();
				stb.Append("\n<script language=\"javascript\">\n<!--\n");
				stb.Append("var __essentialGrid = new EssentialGridObject(\"" + RenderID + "\");\n");
				if(!ShowGroupDropArea) {
					stb.Append("__essentialGrid.showGroupDropArea=false;\n");
				}
				if(PostBackOnFocusedChanged) {
					stb.Append("__essentialGrid.postBackOnFocusedChanged=true;\n");
				}
				if(!PostBackOnRowDblClick) {
					stb.Append("__essentialGrid.postBackOnRowDblClick=false;\n");
				}
				if(ReadOnly) {
					stb.Append("__essentialGrid.readOnly=true;\n");
				}
				if(!ConfirmDelete) {
					stb.Append("__essentialGrid.confirmDelete=false;\n");
				}
				stb.Append("__essentialGrid.pageSize=" + PageSize + ";\n");
				// The focused index is the row's position among the rows of its own parent Table,
				// not across the whole grid. It is left out in form edit mode, where the client
				// does not track a focused row.
				if(CurrentRow != null && !editMode) {
					// The cast assumes CurrentRow sits directly inside a
					// System.Web.UI.WebControls.Table; any other parent throws here.
					int focusedIndex = ((System.Web.UI.WebControls.Table)CurrentRow.Parent).Rows.GetRowIndex(CurrentRow);
					stb.Append("__essentialGrid.focusedIndex=" + focusedIndex + ";\n");
				}
				if(ShowFocusedBorder) {
					stb.Append("__essentialGrid.showFocusedBorder=true;\n");
					stb.Append("__essentialGrid.focusedBorderStyle=\"" + FocusedBorderStyle.ToString() + "\";\n");
					stb.Append("__essentialGrid.focusedBorderColor=\"" + ColorTranslator.ToHtml(FocusedBorderColor) + "\";\n");
				}
				if(BorderCollapse == BorderCollapse.Separate) {
					stb.Append("__essentialGrid.borderCollapse = false;\n");
				}
				stb.Append("__essentialGrid.imgNBOk=\"" + Images.GetBtnSave() + "\";\n");
				stb.Append("__essentialGrid.imgNBChPS=\"" + Images.BtnChPS + "\";\n");
				stb.Append("__essentialGrid.arrowImgWidth=" + arrowImgWidth + ";\n");
				if(ShowIndicator) {
					stb.Append("__essentialGrid.imgDummy=\"" + Images.Dummy + "\";\n");
					stb.Append("__essentialGrid.imgIndicator=\"" + Images.GetIndicator() + "\";\n");
				}
				string selMode = TableOptions.ListBoxSelectionMode.ToString().ToLower();
				stb.Append("__essentialGrid.selectionMode=\"" + selMode + "\";\n");
				// The client gets the IDs of the visible selected rows as a JavaScript string
				// array. The comma goes before every entry except the first, so the list has no
				// trailing comma, and an empty selection yields "[]".
				if(IsMultiSelectOn()) {
					stb.Append("__essentialGrid.rowsSelected=new Array();\n");
					stb.Append("__essentialGrid.savedSelectedColors=new Array();\n");
					stb.Append("__essentialGrid.selectedRows=[");
					for(int i=0;i<visibleSelectedRows.Count;i++) {
						GridRow row = visibleSelectedRows[i] as GridRow;
						if(i > 0) stb.Append(",");
						stb.Append("\"" + row.ID + "\"");
					}
					stb.Append("];\n");
				}
				if(IsEditing ){
					stb.Append("__essentialGrid.gridState = \"Edit\";\n");
				}
				// Registers one client GridTable per table cell ID, using the descriptor of the
				// parent table that the ChildTable belongs to.
				foreach(string tdid in htTablesByTdid.Keys) {
					ChildTable t = htTablesByTdid[tdid] as ChildTable;
					AddGridTablesScript(stb, t.ParentTableDescriptor as GridTableDescriptor, tdid);
				}
				// The grid must be added to the collection and every gridTables entry set before
				// Init runs, because Init works on the state built above.
				stb.Append("__EssentialGridCollection.Add(__essentialGrid);\n");
				string getElementById = "getElementById";
				stb.Append("__essentialGrid.Init();\n");
				// Selection is initialized only after Init, since it relies on the rows already
				// being set up on the client.
				if(IsMultiSelectOn()) {
					stb.Append("__essentialGrid.InitializeSelection();\n");
				}
				// On the client, the ID of the current row is read from the input element whose ID
				// is RenderID followed by "CurrentRow". MoveTo is called only when that input is
				// non-empty and its row element exists.
				if(CurrentRow != null) {
					stb.Append("var input = document." + getElementById + "(\"" + RenderID + "\" + \"CurrentRow\");\n");
					stb.Append("var tr = null;\n");
					stb.Append("if(input != null && input.value != \"\") tr = document." + getElementById + "(input.value);\n");
					stb.Append("if(tr != null) __essentialGrid.MoveTo(tr, false, false, false);\n");
				}
				// Form edit mode takes priority over forceFocusOnGrid, so the grid table never
				// takes keyboard focus while a form editor is open.
				if(editMode) {
					stb.Append("__essentialGrid.formEditMode = true;\n");
				}
				else if(forceFocusOnGrid) {
					stb.Append("__essentialGrid.GetTopTableElem().focus();\n");
				}

				// The warning text is encoded for a JavaScript string literal.
				if(WarningMessage != string.Empty) {
					stb.Append("window.confirm(\"" + HttpUtility.JavaScriptStringEncode(WarningMessage) + "\");\n");
				}

				stb.Append("\n// -->\n</script>\n");
			}
			return stb.ToString();
		}
				
		/// <summary>
		/// Counts the rows that come before the first data row of a table. The group drop area
		/// counts only for the top-level table. For example, a top-level table with the drop area,
		/// a caption and column headers gives 3, while a nested table with only headers gives 1.
		/// </summary>
		int GetFirstRowIndex(GridTableDescriptor td, GridGroupOptionsStyleInfo groupOptions) {
			int i = 0;
			if(ShowGroupDropArea && Table.TableDescriptor == td) {
				i++;
			}
			if(groupOptions.ShowCaption) {
				i++;
			}
			if(groupOptions.ShowColumnHeaders) {
				i++;
			}
			return i;
		}

		/// <summary>
		/// Writes the script for one client GridTable, stored under tdId in
		/// __essentialGrid.gridTables. Column numbers must follow the order in which cells are
		/// rendered.
		/// </summary>
		void AddGridTablesScript(StringBuilder stb, GridTableDescriptor td, string tdId) {
			stb.Append("var __gridTable = new GridTable(__essentialGrid.name, \"" + tdId + "\");\n");

			stb.Append("__gridTable.selectedForeColor=\"" + ColorTranslator.ToHtml(td.TableOptions.SelectionTextColor) + "\";\n");
			stb.Append("__gridTable.selectedBackColor=\"" + ColorTranslator.ToHtml(td.TableOptions.SelectionBackColor) + "\";\n"); 
			stb.Append("__gridTable.selectedufBackColor=\"" + ColorTranslator.ToHtml(td.TableOptions.SelectionUnfocusedBackColor) + "\";\n");
			stb.Append("__gridTable.selectedufForeColor=\"" + ColorTranslator.ToHtml(td.TableOptions.SelectionUnfocusedTextColor) + "\";\n");

			foreach(SortColumnDescriptor scd in td.GroupedColumns) {
				int visIndex = td.Columns.IndexOf(scd.Name);
				stb.Append("__gridTable.groupedColumns.push(\"" + visIndex + "\");\n");
			}

			// The row header column takes client column 0 only when it is shown and has a width
			// above zero. The counter below still starts at 0, so indent columns begin at 1 either
			// way.
			if(td.TableOptions.ShowRowHeader && td.TableOptions.RowHeaderWidth > 0) {
				stb.Append("__gridTable.visibleColumns.push(new GridColumn(0,\"RowHdrCol\"));\n");
			}

			// Client columns are numbered in this order: one indent column per grouped column,
			// then one more indent column if any relation is RelatedMasterDetails, then the data
			// columns. For example, 2 grouped columns plus a master-details relation give indent
			// columns 1 to 3, and data columns start at 4.
			int visCol = 0;
			for(int i=0;i<td.GroupedColumns.Count;i++) {
				visCol++;
				stb.Append("__gridTable.visibleColumns.push(new GridColumn("+visCol+",\"IndentCol\"));\n");
			}

			// A single RelatedMasterDetails relation is enough to add the extra indent column;
			// further relations add nothing.
			if(td.Relations.Count > 0) {
				bool inner = false;
				foreach(RelationDescriptor rel in td.Relations) {
					GridRelationDescriptor grel = (GridRelationDescriptor)rel;
					if(grel.RelationKind == RelationKind.RelatedMasterDetails) {
						inner = true;
						break;
					}
				}
				if(inner) {
					visCol++;
					stb.Append("__gridTable.visibleColumns.push(new GridColumn("+visCol+",\"IndentCol\"));\n");
				}
			}

			if(!td.AllowRemove) {
				stb.Append("__gridTable.allowRemove = false;\n");
			}

			if(!td.AllowEdit) {
				stb.Append("__gridTable.allowEdit = false;\n");
			}

			// For each data column, this pushes a visible column entry and its GridColumnInfo. The
			// argument order must match the client constructor, so the AllowDragColumns flag that
			// appears twice must stay in both places.
			foreach(GridColumnDescriptor cd in td.Columns) {
				visCol++;
				stb.Append("__gridTable.visibleColumns.push(new GridColumn("+visCol+",\"DataCol\"));\n");
				stb.Append("__gridTable.columnsInfo.push(new GridColumnInfo(" + cd.index + "," + 25 + ",");
				stb.Append((td.TableOptions.AllowSortColumns ? "true" : "false") + ",");
				stb.Append((td.TableOptions.AllowDragColumns ? "true" : "false") + ",");
				stb.Append((cd.AllowGroupByColumn ? "true" : "false") + ",");
				stb.Append((td.TableOptions.AllowDragColumns ? "true" : "false") + ",");
				stb.Append((td.AllowColumnResize ? "true" : "false"));
				stb.Append("));\n");
			}

			// Only the top-level table uses TopLevelGroupOptions; every nested table shares
			// NestedTableGroupOptions.
			GridGroupOptionsStyleInfo groupOptions = null;
			if(td == Table.TableDescriptor) {
				groupOptions = TopLevelGroupOptions;
			}
			else {
				groupOptions = NestedTableGroupOptions;
			}

			stb.Append("__gridTable.firstRowIndex=" + GetFirstRowIndex(td, groupOptions) + ";\n");
			stb.Append("__essentialGrid.gridTables[\""+tdId+"\"] = __gridTable;\n");
		}
		/// <summary>
		/// Writes one style block with CSS classes for headers and buttons. Nothing is written at
		/// design time. The dragging-header, grouping-button and bar-button classes are written
		/// only when the options that use them are on.
		/// </summary>
		void RenderStyles(HtmlTextWriter writer) {
			if(!DesignTime) {
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
				writer.RenderBeginTag(HtmlTextWriterTag.Style);
				writer.WriteLineNoTabs("");
				writer.Write("." + GetColumnHeaderStyleName() + "{" + GetStyleHtml(GetColumnHeaderStyleAttributes()) + "}");
				if(!FlatStyle && HotTrack) {
					writer.WriteLineNoTabs("");
					writer.Write("." + GetDraggingHeaderStyleName() + "{" + GetStyleHtml(GetDraggingHeaderStyleAttributes()) + "}");
				}
				writer.WriteLineNoTabs("");
				writer.Write("." + GetExpandButtonStyleName() + "{" + GetStyleHtml(GetExpandButtonStyleAttributes()) + "}");
				if(ShowHeaderGroupingIndicators) {
					writer.WriteLineNoTabs("");
					writer.Write("." + GetGroupingButtonStyleName() + "{" + GetStyleHtml(GetGroupingButtonStyleAttributes()) + "}");
				}
				if(ButtonBars.Count > 0) {
					writer.WriteLineNoTabs("");
					writer.Write("." + GetBarButtonStyleName() + "{" + GetStyleHtml(GetBarButtonStyleAttributes()) + "}");
				}
				writer.RenderEndTag();
				writer.WriteLineNoTabs("");
			}
		}
		internal Hashtable GetBarButtonStyleAttributes() {
			Hashtable attributes = new Hashtable();
			attributes.Add("cursor", "default");
			attributes.Add("overflow", "hidden");
			attributes.Add("text-align", "center");
			attributes.Add("vertical-align", "middle");
			AddBtnBordersAttributes(attributes, BarButtonBorderColor);
			return attributes;
		}
		internal Hashtable GetColumnHeaderStyleAttributes() {
			Hashtable attributes = new Hashtable();
			// In flat or hot-track mode, the column header border comes only from the Left border
			// of the header cell appearance and is applied to all four sides. Without borders, it
			// defaults to a 1px solid ControlDark border.
			if(FlatStyle || HotTrack) {
				if(Appearance.ColumnHeaderCell.HasBorders) {
					Syncfusion.Windows.Forms.Grid.GridBordersInfo borders = Appearance.ColumnHeaderCell.Borders;
					attributes.Add("border-style", borders.Left.Style.ToString());
					attributes.Add("border-width", borders.Left.Width.ToString());
					attributes.Add("border-color", ColorTranslator.ToHtml(borders.Left.Color));
				}
				else {
					attributes.Add("border-style", "Solid");
					attributes.Add("border-width", "1");
					attributes.Add("border-color", ColorTranslator.ToHtml(SystemColors.ControlDark));
				}
			}
			else {
				// Color.Empty means that in flat mode no border is added, and otherwise the 3D
				// bevel is used.
				AddBtnBordersAttributes(attributes, Color.Empty);
			}
			attributes.Add("cursor", "default");
			return attributes;
		}
		internal Hashtable GetExpandButtonStyleAttributes() {
			Hashtable attributes = new Hashtable();
			AddBtnBordersAttributes(attributes, ExpandButtonBorderColor);
			attributes.Add("text-align", "center");
			attributes.Add("vertical-align", "middle");
			attributes.Add("background-color", ColorTranslator.ToHtml(ExpandButtonBackColor));
			return attributes;
		}
		internal Hashtable GetGroupingButtonStyleAttributes() {
			Hashtable attributes = new Hashtable();
			// In flat style, grouping buttons get no border attributes at all.
			if(!FlatStyle) {
				AddBtnBordersAttributes(attributes, Color.Empty);
			}
			attributes.Add("text-align", "center");
			attributes.Add("vertical-align", "middle");
			return attributes;
		}
		/// <summary>
		/// Always draws a bevel border: bright on the left and top, dark on the right and bottom.
		/// This ignores FlatStyle and HotTrack.
		/// </summary>
		internal Hashtable GetDraggingHeaderStyleAttributes() {
			Hashtable attributes = new Hashtable();
			attributes.Add("border-style", "solid");
			attributes.Add("border-width", "1");
			attributes.Add("border-left-color", ColorTranslator.ToHtml(brightBtnBorder));
			attributes.Add("border-top-color", ColorTranslator.ToHtml(brightBtnBorder));
			attributes.Add("border-right-color", ColorTranslator.ToHtml(darkBtnBorder));
			attributes.Add("border-bottom-color", ColorTranslator.ToHtml(darkBtnBorder));
			attributes.Add("cursor", "default");
			return attributes;
		}
		internal string GetColumnHeaderStyleName() {
			// Class names are the UniqueID with colons and underscores stripped, plus a two-letter
			// suffix. Each suffix must stay distinct so that the classes of one control do not
			// collide, and the UniqueID part keeps them apart from other grids on the page.
			return Utils.StripUnderline(Utils.StripColon(this.UniqueID))+"CH";
		}
		internal string GetDraggingHeaderStyleName() {
			return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "DH";
		}
		internal string GetExpandButtonStyleName() {
			return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "EB";
		}
		internal string GetGroupingButtonStyleName() {
			return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "GB";
		}
		internal string GetBarButtonStyleName() {
			return Utils.StripUnderline(Utils.StripColon(this.UniqueID)) + "BB";
		}
		/// <summary>
		/// Borders are added only when the style is not flat or a color is given. When neither
		/// FlatStyle nor HotTrack is set, the bevel colors are used and borderColor is ignored.
		/// Otherwise the given color, if any, is used for all sides.
		/// </summary>
		void AddBtnBordersAttributes(Hashtable attributes, Color borderColor) {
			if(!FlatStyle || !borderColor.IsEmpty) {
				attributes.Add("border-style", "solid");
				attributes.Add("border-width", "1");
				if(!FlatStyle && !HotTrack) {
					attributes.Add("border-left-color", ColorTranslator.ToHtml(brightBtnBorder));
					attributes.Add("border-top-color", ColorTranslator.ToHtml(brightBtnBorder));
					attributes.Add("border-right-color", ColorTranslator.ToHtml(darkBtnBorder));
					attributes.Add("border-bottom-color", ColorTranslator.ToHtml(darkBtnBorder));
				}
				else {
					if(!borderColor.IsEmpty) {
						attributes.Add("border-color", ColorTranslator.ToHtml(borderColor));
					}
				}
			}
		}
		/// <summary>
		/// Uses the same rules as AddBtnBordersAttributes, but writes inline styles on a control
		/// instead of a CSS class. Both methods need to change together so that buttons look the
		/// same either way.
		/// </summary>
		void AddBtnBorderStyles(WebControl btn, Color borderColor) {
			if(!FlatStyle || !borderColor.IsEmpty) {
				btn.Style.Add("border-style", "solid");
				btn.Style.Add("border-width", "1");
				if(!FlatStyle && !HotTrack) {
					btn.Style.Add("border-left-color", ColorTranslator.ToHtml(brightBtnBorder));
					btn.Style.Add("border-top-color", ColorTranslator.ToHtml(brightBtnBorder));
					btn.Style.Add("border-right-color", ColorTranslator.ToHtml(darkBtnBorder));
					btn.Style.Add("border-bottom-color", ColorTranslator.ToHtml(darkBtnBorder));
				}
				else {
					if(!borderColor.IsEmpty) {
						btn.Style.Add("border-color", ColorTranslator.ToHtml(borderColor));
					}
				}
			}
		}

		#endregion

		#region Separated TableControl Properties

		/// <summary>
		/// For internal use
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		XmlIgnore,
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public Syncfusion.Grouping.ITableEventsTarget ForwardTableEvents {
			// Target that table events are forwarded to. It is hidden from designers and
			// serialization and can be null.
			get {
				return this.tableEventsTarget;
			}
			set {
				this.tableEventsTarget = value;
			}
		}

		#endregion

		#region Implemented Events

		/// <summary>Occurs when a new group is added in a table after the table was categorized and when a record is changed.</summary>
		[Category("Table")]
		[Description("Occurs when a new group is added in a table after the table was categorized and when a record is changed.")]
		public event Syncfusion.Grouping.GroupEventHandler GroupAdded;

		/// <summary>
		/// Raises the <see cref="GroupAdded"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnGroupAdded(GroupEventArgs e)
		{
			// Each On method raises its event only when a handler is attached, with this control
			// as the sender. Overrides should call the base method, or the handlers on the page
			// will not run.
			if (GroupAdded != null) // Is there an event connected ??
			GroupAdded(this, e); // fire it 
		}

		/// <summary>Occurs when a group is removed from a table after the table was categorized and when a record is changed.</summary>
		[Category("Table")]
		[Description("Occurs when a group is removed from a table after the table was categorized and when a record is changed.")]
		public event Syncfusion.Grouping.GroupEventHandler GroupRemoving;

		/// <summary>
		/// Raises the <see cref="GroupRemoving"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnGroupRemoving(GroupEventArgs e)
		{
			if (GroupRemoving != null) // Is there an event connected ??
				GroupRemoving(this, e); // fire it
		}

		/// <summary>Occurs when the CurrentRecordManager.Reset method of the CurrentRecordManager is called.</summary>
		[Category("Table")]
		[Description("Occurs when the CurrentRecordManager.Reset method of the CurrentRecordManager is called.")]
		public event Syncfusion.Grouping.TableEventHandler CurrentRecordManagerReset;

		/// <summary>
		/// Raises the <see cref="CurrentRecordManagerReset"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnCurrentRecordManagerReset(TableEventArgs e)
		{
			if (CurrentRecordManagerReset != null) // Is there an event connected ??
				CurrentRecordManagerReset(this, e); // fire it
		}

		/// <summary>Occurs before a group is collapsed.</summary>
		[Category("Table")]
		[Description("Occurs before a group is collapsed.")]
		public event Syncfusion.Grouping.GroupEventHandler GroupCollapsing;

		/// <summary>
		/// Raises the <see cref="GroupCollapsing"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnGroupCollapsing(GroupEventArgs e)
		{
			if (GroupCollapsing != null) // Is there an event connected ??
				GroupCollapsing(this, e); // fire it
		}

		/// <summary>Occurs when an element is replaced by another element in the display.</summary>
		public event Syncfusion.Grouping.DisplayElementChangedEventHandler DisplayElementChanged;

		/// <summary>
		/// Raises the <see cref="DisplayElementChanged"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnDisplayElementChanged(DisplayElementChangedEventArgs e)
		{
			if (DisplayElementChanged != null) // Is there an event connected ??
				DisplayElementChanged(this, e); // fire it
		}

		/// <summary>Occurs after the Table processes the IBindingList.ListChanged event.</summary>
		[Category("Table")]
		[Description("Occurs after the Table processes the IBindingList.ListChanged event.")]
		public event Syncfusion.Grouping.TableListChangedEventHandler SourceListListChangedCompleted;

		/// <summary>
		/// Raises the <see cref="SourceListListChangedCompleted"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnSourceListListChangedCompleted(TableListChangedEventArgs e)
		{
			if (SourceListListChangedCompleted != null) // Is there an event connected ??
				SourceListListChangedCompleted(this, e); // fire it
		}

		/// <summary>Occurs when selected records change.</summary>
		public event Syncfusion.Grouping.SelectedRecordsChangedEventHandler SelectedRecordsChanged;

		/// <summary>
		/// Raises the <see cref="SelectedRecordsChanged"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnSelectedRecordsChanged(SelectedRecordsChangedEventArgs e)
		{
			if (SelectedRecordsChanged != null) // Is there an event connected ??
				SelectedRecordsChanged(this, e); // fire it
		}

		/// <summary>Occurs when a record in the underlying datasource is added, removed, or changed before the table was updated.</summary>
		[Category("Table")]
		public event Syncfusion.Grouping.RecordChangedEventHandler SourceListRecordChanging;

		/// <summary>
		/// Raises the <see cref="SourceListRecordChanging"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnSourceListRecordChanging(RecordChangedEventArgs e)
		{
			if (SourceListRecordChanging != null) // Is there an event connected ??
				SourceListRecordChanging(this, e); // fire it
		}

		/// <summary>Occurs before a record with nested tables is expanded.</summary>
		[Category("Table")]
		[Description("Occurs before a record with nested tables is expanded.")]
		public event Syncfusion.Grouping.RecordEventHandler RecordExpanding;

		/// <summary>
		/// Raises the <see cref="RecordExpanding"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnRecordExpanding(RecordEventArgs e)
		{
			if (RecordExpanding != null) // Is there an event connected ??
				RecordExpanding(this, e); // fire it
		}

		/// <summary>Occurs when a record in the underlying datasource is added, removed, or changed and the table was updated.</summary>
		[Category("Table")]
		[Description("Occurs when a record in the underlying datasource is added, removed, or changed and the table was updated.")]
		public event Syncfusion.Grouping.RecordChangedEventHandler SourceListRecordChanged;

		/// <summary>
		/// Raises the <see cref="SourceListRecordChanged"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnSourceListRecordChanged(RecordChangedEventArgs e)
		{
			if (SourceListRecordChanged != null) // Is there an event connected ??
				SourceListRecordChanged(this, e); // fire it
		}

		/// <summary>Occurs after a group was expanded.</summary>
		[Category("Table")]
		[Description("Occurs after a group was expanded.")]
		public event Syncfusion.Grouping.GroupEventHandler GroupExpanded;

		/// <summary>
		/// Raises the <see cref="GroupExpanded"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnGroupExpanded(GroupEventArgs e)
		{
			if (GroupExpanded != null) // Is there an event connected ??
				GroupExpanded(this, e); // fire it
		}

		/// <summary>Occurs after the datasource was replaced.</summary>
		[Category("Table")]
		[Description("Occurs after the datasource was replaced.")]
		public event Syncfusion.Grouping.TableEventHandler TableSourceListChanged;

		/// <summary>
		/// Raises the <see cref="TableSourceListChanged"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnTableSourceListChanged(TableEventArgs e)
		{
			if (TableSourceListChanged != null) // Is there an event connected ??
				TableSourceListChanged(this, e); // fire it
		}

		/// <summary>Occurs when an element gets replaced in the display.</summary>
		public event Syncfusion.Grouping.DisplayElementChangingEventHandler DisplayElementChanging;

		/// <summary>
		/// Raises the <see cref="DisplayElementChanging"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnDisplayElementChanging(DisplayElementChangingEventArgs e)
		{
			if (DisplayElementChanging != null) // Is there an event connected ??
				DisplayElementChanging(this, e); // fire it
		}

		/// <summary>Occurs after records are categorized after a table was marked dirty.</summary>
		[Category("Table")]
		[Description("Occurs after records are categorized after a table was marked dirty.")]
		public event Syncfusion.Grouping.TableEventHandler CategorizedRecords;

		/// <summary>
		/// Raises the <see cref="CategorizedRecords"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnCategorizedRecords(TableEventArgs e)
		{
			if (CategorizedRecords != null) // Is there an event connected ??
				CategorizedRecords(this, e); // fire it
		}

		/// <summary>Occurs before and after the status of the current record is changed.</summary>
		[Category("Table")]
		[Description("Occurs before and after the status of the current record is changed.")]
		public event Syncfusion.Grouping.CurrentRecordContextChangeEventHandler CurrentRecordContextChange;

		/// <summary>
		/// Raises the <see cref="CurrentRecordContextChange"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnCurrentRecordContextChange(CurrentRecordContextChangeEventArgs e)
		{
			if (CurrentRecordContextChange != null) // Is there an event connected ??
				CurrentRecordContextChange(this, e); // fire it
		}

		/// <summary>Occurs after a record with nested tables is collapsed.</summary>
		[Category("Table")]
		[Description("Occurs after a record with nested tables is collapsed.")]
		public event Syncfusion.Grouping.RecordEventHandler RecordCollapsed;

		/// <summary>
		/// Raises the <see cref="RecordCollapsed"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnRecordCollapsed(RecordEventArgs e)
		{
			if (RecordCollapsed != null) // Is there an event connected ??
				RecordCollapsed(this, e); // fire it
		}

		/// <summary>Occurs after a value in a record has changed.</summary>
		public event Syncfusion.Grouping.RecordValueChangedEventHandler RecordValueChanged;

		/// <summary>
		/// Raises the <see cref="RecordValueChanged"/> event.
		/// </summary>
		/// <param name="e">Event args.</param>
		protected virtual void OnRecordValueChanged(RecordValueChangedEventArgs e)
		{
			if (RecordValueChanged != null) // Is there an event connected ??
				RecordValueChanged(this, e); // fire it
		}
		#endregion
	}
}
