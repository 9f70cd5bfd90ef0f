#region Namespaces

using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Security.Permissions;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;
using Syncfusion.Grouping;
#endregion

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public partial class GridGroupingControl : System.Web.UI.WebControls.WebControl, 
		System.Web.UI.IPostBackEventHandler,
		IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner,
		ICustomTypeDescriptor
	{

		#region Event Handlers

		/// <summary>
		/// <br />Event handler for PropertyChanged event on TableDescriptor</br>
		/// </summary>
		private void TableDescriptor_PropertyChanged(object sender, DescriptorPropertyChangedEventArgs e)
		{
			NotifyDesignerOfChanges();
		}
		
		/// <summary>
		/// <br />Event handler for ItemPropertiesChanged event on TableDescriptor</br>
		/// </summary>
		private void TableDescriptor_ItemPropertiesChanged(object sender, EventArgs e)
		{
			NotifyDesignerOfChanges();
		}

		/// <summary>
		/// <br />Event handler for TableOptions.Changed event</br>
		/// </summary>
		private void TableOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
		{
			NotifyDesignerOfChanges();
		}

		/// <summary>
		/// <br />Event handler for Appearance.Changed event on TopLevelGroupOptions, ChildGroupOptions, NestedGroupOptions</br>
		/// </summary>
		private void Appearance_Changed(object sender, GridTableCellStyleInfoChangedEventArgs e)
		{
			NotifyDesignerOfChanges();
		}

		/// <summary>
		/// <br />Event handler for Changed event on ChildGroupOptions</br>
		/// </summary>
		private void ChildGroupOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
		{
			NotifyDesignerOfChanges();
		}

		/// <summary>
		/// <br />Event handler for Changed event on NestedTableOptions</br>
		/// </summary>
		private void NestedTableGroupOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
		{
			NotifyDesignerOfChanges();
		}

		/// <summary>
		/// <br />Event handler for Changed event on TopLevelGroupOptions</br>
		/// </summary>
		private void TopLevelGroupOptions_Changed(object sender, Syncfusion.Styles.StyleChangedEventArgs e)
		{
			NotifyDesignerOfChanges();
		}
		#endregion

		/// <summary>
		/// <br />Causes the designer to regenerate the control, if necessary.</br>
		/// </summary>
		private void NotifyDesignerOfChanges()
		{
		    if (ControlDesigner != null)
			{
				ControlDesigner.NotifyChanges();
			}
		}

		private void LoadSortColumnsInfo(ArrayList sortedInfoList)
		{
			string tableKey;
			GridTable table;
			object[] columnNames;
			object[] columnDirections;

			foreach(object[] currentSortedColumnsInfo in sortedInfoList)
			{
				tableKey = currentSortedColumnsInfo[0] as string;
				table = Utils.GetTableFromKey(tableKey, this.Table);
				columnNames = currentSortedColumnsInfo[1] as object[];
				columnDirections = currentSortedColumnsInfo[2] as object[];

				// Clearing first makes the restored list replace the current sort instead of
				// adding to it. Tables with no saved entry keep whatever sort they already had.
				table.TableDescriptor.SortedColumns.Clear();
				for(int i = 0; i < columnNames.Length; i++)
				{
					// Saved directions are ints, 1 for ascending and 0 for descending, as written
					// by SaveSortColumnsInfo. Any other value sorts ascending.
					if ((int)columnDirections[i] == 0)
						table.TableDescriptor.SortedColumns.Add(columnNames[i] as string, ListSortDirection.Descending);
					else
						table.TableDescriptor.SortedColumns.Add(columnNames[i] as string, ListSortDirection.Ascending);
				}
			}
		}

		private void LoadGroupedColumnsInfo(ArrayList groupedInfoList)
		{
			string tableKey;
			GridTable table;
			object[] columnNames;
			object[] columnDirections;

			foreach(object[] currentGroupedColumnsInfo in groupedInfoList)
			{
				tableKey = currentGroupedColumnsInfo[0] as string;
				table = Utils.GetTableFromKey(tableKey, this.Table);
				columnNames = currentGroupedColumnsInfo[1] as object[];
				columnDirections = currentGroupedColumnsInfo[2] as object[];

				table.TableDescriptor.GroupedColumns.Clear();
				for(int i = 0; i < columnNames.Length; i++)
				{
					// Grouped directions are stored as bools, true for descending, so true casts
					// to 1 (Descending) and false to 0 (Ascending). This is a different encoding
					// from the sorted columns, and the two must not be mixed.
					table.TableDescriptor.GroupedColumns.Add(columnNames[i] as string,
						(ListSortDirection)((bool)columnDirections[i]?1:0));
				}
			}
		}

		private void LoadSelectedRecords(ArrayList selRecsList)
		{
			Record rec;
			foreach(string recordKey in selRecsList)
			{
				rec = Utils.GetTableElementFromKey(recordKey, this.Table) as Record;
				if (rec != null) 
					rec.SetSelected(true);
			}
		}

		private void LoadColumnsInfo(ArrayList colPosList)
		{
			string tableKey;
			GridTable table;
			object[] columnNames;
			object[] columnWidths;
			int index;

			foreach(object[] colPositions in colPosList)
			{
				tableKey = colPositions[0] as string;
				table = Utils.GetTableFromKey(tableKey, this.Table);
				columnNames = colPositions[1] as object[];
				columnWidths = colPositions[2] as object[];

				for(int i = 0; i < columnNames.Length; i++)
				{
					// Columns are matched by position. When the name at slot i differs, the named
					// column is moved into slot i. The width is then applied to whatever column
					// sits there, even when the name was not found.
					if (table.TableDescriptor.Columns[i].Name != (string)columnNames[i])
					{
						index = table.TableDescriptor.Columns.Find(columnNames[i] as string);
						if (index != -1)
							table.TableDescriptor.Columns.Move(index, i);
					}
					table.TableDescriptor.Columns[i].Width = (int)columnWidths[i];
				}
			}
		}

		private void SaveSortColumnsInfo(ArrayList resultList, GridTable table)
		{
			if (table.TableDescriptor.SortedColumns.Count > 0)
			{
				object[] sortedInfo = new object[3];
				object[] columnNames = new object[table.TableDescriptor.SortedColumns.Count];
				object[] columnDirections = new object[table.TableDescriptor.SortedColumns.Count];

				int counter = -1;
				foreach(SortColumnDescriptor sortColumnDescriptor in table.TableDescriptor.SortedColumns)
				{
					counter++;
					columnNames[counter] = sortColumnDescriptor.Name;
					// Written as 1 for ascending and 0 otherwise, which LoadSortColumnsInfo reads
					// back.
					columnDirections[counter] = sortColumnDescriptor.SortDirection == ListSortDirection.Ascending?1:0;
				}
				sortedInfo[0] = Utils.GetTableKey(table);
				sortedInfo[1] = columnNames;
				sortedInfo[2] = columnDirections;
				resultList.Add(sortedInfo);
			}
			{
				// Every related table is visited, even when this table has no sorted columns, so
				// nested sorts are saved regardless of the parent.
				foreach(Syncfusion.Grouping.Table relatedTable in table.RelatedTables)
				{
					GridTable gridTable = (GridTable)relatedTable;
					SaveSortColumnsInfo(resultList, gridTable);
				}
			}
		}

		private void SaveGroupedColumnsInfo(ArrayList resultList, GridTable table)
		{
			if (table.TableDescriptor.GroupedColumns.Count > 0)
			{
				object[] groupedInfo = new object[3];
				object[] columnNames = new object[table.TableDescriptor.GroupedColumns.Count];
				object[] columnDirections = new object[table.TableDescriptor.GroupedColumns.Count];

				int counter = -1;
				foreach(SortColumnDescriptor columnDescriptor in table.TableDescriptor.GroupedColumns)
				{
					counter++;
					columnNames[counter] = columnDescriptor.Name;
					// Written as false for ascending and true for descending, which
					// LoadGroupedColumnsInfo casts back to a ListSortDirection.
					columnDirections[counter] = columnDescriptor.SortDirection != ListSortDirection.Ascending;
				}
				groupedInfo[0] = Utils.GetTableKey(table);
				groupedInfo[1] = columnNames;
				groupedInfo[2] = columnDirections;
				resultList.Add(groupedInfo);
			}
			// Only master-details relations are followed here, unlike the sort and column savers,
			// which walk every related table.
			foreach(RelationDescriptor relationDescriptor in table.TableDescriptor.Relations)
			{
				if (relationDescriptor.RelationKind == RelationKind.RelatedMasterDetails)
					SaveGroupedColumnsInfo(resultList, table.RelatedTables[relationDescriptor.Name] as GridTable);
			}
		}

		private void SaveSelectedRecordsInfo(ArrayList resultList, GridTable table)
		{
			foreach(SelectedRecord srec in table.SelectedRecords)
			{
				resultList.Add(Utils.GetTableElementKey(srec.Record));
			}

			foreach(RelationDescriptor relationDescriptor in table.TableDescriptor.Relations)
			{
				if (relationDescriptor.RelationKind == RelationKind.RelatedMasterDetails)
					SaveSelectedRecordsInfo(resultList, table.RelatedTables[relationDescriptor.Name] as GridTable);
			}
		}

		private void SaveColumnsInfo(ArrayList resultList, GridTable table)
		{
			if (table.TableDescriptor.Columns.Count > 0)
			{
				object[] colPositions = new object[3];
				object[] columnNames = new object[table.TableDescriptor.Columns.Count];
				object[] columnWidths = new object[table.TableDescriptor.Columns.Count];

				int counter = -1;
				foreach(GridColumnDescriptor column in table.TableDescriptor.Columns)
				{
					counter++;
					columnNames[counter] = column.Name;
					columnWidths[counter] = column.Width;
				}
				colPositions[0] = Utils.GetTableKey(table);
				colPositions[1] = columnNames;
				colPositions[2] = columnWidths;
				resultList.Add(colPositions);
			}
			{
				foreach(Syncfusion.Grouping.Table relatedTable in table.RelatedTables)
				{
					GridTable gridTable = (GridTable)relatedTable;
					SaveColumnsInfo(resultList, gridTable);
				}
			}
		}

		private object SaveRowStates()
		{
			// The layout is { expanded state, editing flag, selected record keys or null }.
			// LoadRowStates reads it by these indices.
			object[] rowStates = new object[3];
			rowStates[0] = GetExpandedState();
			rowStates[1] = Table.CurrentRecordManager.IsEditing;

			// Selections are saved only when not editing. In edit mode the third slot stays null,
			// so no selections are restored.
			if (!IsEditing)
			{
				ArrayList resultList = new ArrayList();
				SaveSelectedRecordsInfo(resultList, Table);
				if (resultList.Count > 0)
				{
					object[] resultArray = new object[resultList.Count];
					resultList.CopyTo(resultArray);
					rowStates[2] = resultArray;
				}
			}

			return rowStates;
		}

		private void LoadRowStates(object incomingRowStates)
		{
			object[] rowStates = incomingRowStates as object[];

			if (rowStates != null && rowStates.Length > 0)
			{
				SetExpandedState(rowStates[0]);
			}


			// The CurrentRow hidden field is written by CreateHiddenControls and may have been
			// changed by the browser script. An empty value leaves the current element unchanged.
			if (Page.Request.Params[RenderID + "CurrentRow"] != null &&
				Page.Request.Params[RenderID + "CurrentRow"] != "")
			{
				object element = Utils.GetTableElement(Page.Request.Params[RenderID + "CurrentRow"], Table);
				if (element != null)
					Table.CurrentElement = element as Element;
			}
				
			// This slot is read without the null and length check used for slot 0, so the state
			// must have come from SaveRowStates.
			if ((bool)rowStates[1])
				Table.BeginEdit();
			if (rowStates[2] != null)
			{
				object[] selRecsObjectArr = rowStates[2] as object[];
				ArrayList selRecsList = new ArrayList(selRecsObjectArr);
				LoadSelectedRecords(selRecsList);
			}
			// Client-side changes are applied after the saved selections. Deselections run first
			// and then selections, so a key in both lists ends up selected.
			if (!IsEditing)
			{
				// The SelectedRows and UnSelectedRows hidden fields are rendered only when not in
				// the designer; a request without them (the grid was not rendered) reads as empty.
				string selRecs = Page.Request.Params[RenderID + "SelectedRows"] ?? "";
				string[] selRecsArray = null;
				if (selRecs != "")
					selRecsArray = selRecs.Split(';');
				string notSelRecs = Page.Request.Params[RenderID + "UnSelectedRows"] ?? "";
				string[] notSelRecsArray = null;
				// "*" in UnSelectedRows means clear every selection, rather than being a list of
				// keys.
				if (notSelRecs != "" && notSelRecs != "*")
					notSelRecsArray = notSelRecs.Split(';');
				Record rec;
				if (notSelRecsArray != null)
				{
					foreach(string notSelRec in notSelRecsArray)
					{
						rec = Utils.GetTableElement(notSelRec, this.Table) as Record;
						if (rec != null)
							rec.SetSelected(false);
					}
				}
				else
					if (notSelRecs == "*")
					ClearAllSelectedRecords();
				if (selRecsArray != null)
				{
					foreach(string selRec in selRecsArray)
					{
						rec = Utils.GetTableElement(selRec, this.Table) as Record;
						if (rec != null)
							rec.SetSelected(true);
					}
				}
			}
		}

		private void ClearAllSelectedRecords()
		{
			this.Table.SelectedRecords.Clear();
			// Only the direct related tables are cleared, not tables nested deeper below them.
			foreach(Syncfusion.Grouping.Table table in this.Table.RelatedTables)
			{
				GridTable gridTable = (GridTable)table;
				gridTable.SelectedRecords.Clear();
			}
		}

		/// <summary>
		/// Obtains a list of all the expanded and collapsed elements from the
		/// top table in the engine all the way down to each leaf-level table in the 
		/// engine. This method recurses and returns the list of all expanded and collapsed. 
		/// Whichever list is shortest is the one that is returned (along with a flag
		/// indicating whether expanded or collapsed is what is returned). This
		/// list is passed back in the LoadRowStates method on postback and
		/// expands/collapses all the rows as necessary.
		/// </summary>
		/// <returns>An array of objects which contains the list of expanded elements
		/// and the list of collapsed elements.</returns>
		private object GetExpandedState()
		{
			// 1st element in the array, indicates whether the stuff in the arraylist is expanded 
			// or collapsed stuff, which implies that the default is the opposite
			object[] expState = new object[2];
			ArrayList expandedList = new ArrayList();
			ArrayList collapsedList = new ArrayList();
			GetExpandedStateOfElement(Table.TopLevelGroup, expandedList, collapsedList, 1);
			// The shorter list is kept. With expState[0] true, the listed ids are exceptions to an
			// all-collapsed default. For example, 3 expanded and 50 collapsed saves only the 3
			// expanded ids.
			if (expandedList.Count <= collapsedList.Count)
			{
				expState[0] = true;
				expState[1] = GetElementIdsList(expandedList);

				return expState;
			}
			else
			{
				expState[0] = false;
				expState[1] = GetElementIdsList(collapsedList);

				return expState;
			}
		}


		/// <summary>
		/// This method recursively adds all the expanded and collapsed elements in the table
		/// to lists and returns them to the GetExpandedState method. It operates on the grouping
		/// element level.
		/// </summary>
		/// <param name="element">The current element being processed as far as expansion/collapse 
		/// is concerned</param>
		/// <param name="expandedList">The list of expanded elements in the grid.</param>
		/// <param name="collapsedList">The list of collapsed elements in the grid.</param>
		/// <param name="recursionLevel">The level to which <c>GetExpandedStateOfElement(..)</c> is
		/// being recursed.</param>
		private void GetExpandedStateOfElement(object element, ArrayList expandedList, ArrayList collapsedList, int recursionLevel)
		{
			if (element is Group)
			{
				Group group = element as Group;
				if (group.IsExpanded)
				{
					// An expanded group is recorded only if it can collapse. Non-collapsible
					// groups count as expanded by default.
					if (group.IsCollapsible)
					{
						expandedList.Add(group);
					}
				}
				else
				{
					// this check is for the grids like the ones in the form editing mode, which certainly have
					// a group, but that does not show the grip, etc.
					// so even if it is collapsed, it always shows it as an expanded
					collapsedList.Add(group);
				}
				// This is where we check to make sure we don't expand/collapse more than four levels
				// if it is at a level of 5 or deeper, then it will not expand it only 4 levels deep
				if (group.IsExpanded || recursionLevel < 4)
				{
					if (group.Groups.Count > 0)
					{
						foreach(Group childElement in group.Groups)
						{
							GetExpandedStateOfElement(childElement, expandedList, collapsedList, recursionLevel+1);
						}
					}
					else
					{
						foreach(Record rec in group.Records)
						{
							GetExpandedStateOfElement(rec, expandedList, collapsedList, recursionLevel+1);
						}

					}
				}
			}
			else if (element is Record)
			{
				Record rec = element as Record;
				// Only records that have nested tables can expand, so other records are skipped.
				if (rec.NestedTables.Count > 0)
				{
					if (rec.IsExpanded)
					{
						expandedList.Add(rec);
					}
					else
					{
						collapsedList.Add(rec);
					}
					if (rec.IsExpanded || recursionLevel < 4)
					{
						Syncfusion.Grouping.ChildTable filteredChild;
						foreach(NestedTable childTable in rec.NestedTables)
						{
							if (childTable.ChildTable != null)
							{
								// The parent's FilteredChildTable is pointed at this record's
								// child table while recursing, then restored. This keeps it
								// unchanged once the walk finishes.
								filteredChild = childTable.ChildTable.ParentTable.FilteredChildTable;
								childTable.ChildTable.ParentTable.FilteredChildTable = childTable.ChildTable;
								GetExpandedStateOfElement(childTable.ChildTable, expandedList, collapsedList, recursionLevel+1);
								childTable.ChildTable.ParentTable.FilteredChildTable = filteredChild;

							}

						}

					}

				}

			}

		}


		private void SetExpandedState(object incomingExpandedState)
		{
			object[] expState = incomingExpandedState as object[];
			if (expState != null && expState.Length == 2)
			{
				bool isExpanded = (bool)expState[0];
				// first set all the rows to the default state
				if (isExpanded)
				{
					((Group)Table.TopLevelGroup).CollapseAllGroups(false);
					((Group)Table.TopLevelGroup).CollapseAllRecords(false);
				}
				else
				{
					((Group)Table.TopLevelGroup).ExpandAllGroups(false);
					((Group)Table.TopLevelGroup).ExpandAllRecords(false);
				}

				// now set all the rows that do not have the default state to not default
				// if the default state is collapsed, then expand those that are not currently
				// expanded
				object[] rowIds = expState[1] as object[];

				object element;
				// expState[1] must hold string keys. A null list would throw here.
				foreach(string rowId in rowIds)
				{
					element = Utils.GetTableElementFromKey(rowId, Table);
					if (element != null)
					{
						if (element is Group)
						{
							((Group)element).IsExpanded = isExpanded;
						}
						else if (element is Record)
						{
							((Record)element).IsExpanded = isExpanded;
						}
					}
				}
			}
		}

		private object GetElementIdsList(ArrayList elementList)
		{
			object[] retVal = new object[elementList.Count];
			int i = -1;
			foreach(object element in elementList)
			{
				i++;
				retVal[i] = Utils.GetTableElementKey(element);
			}
			return retVal;
		}



		private long SaveOptionsState(object options)
		{
			// state, a number that we shift around to see where the bits are turned on or off
			long state = 0;
			
			// Each property gets bit i, taken from its index in GetProperties order. Every public
			// property must be a bool, and loading relies on the same property order. With more
			// than 63 properties the bits overflow the long.
			System.Reflection.PropertyInfo[] pia = options.GetType().GetProperties();
			for(int i = 0; i < pia.Length; i++)
			{
				bool isOn = (bool)pia[i].GetValue(options, null);
				if (isOn)
					state += (long)Math.Pow(2, i);
			}

			return state;
		}

		private void LoadOptionsState(object options, long state)
		{
			System.Reflection.PropertyInfo[] pia = options.GetType().GetProperties();
			for(int i = 0; i < pia.Length; i++)
			{
				// Bit i set means property i is true. For example, state 5 sets properties 0 and 2
				// true and all others false.
				pia[i].SetValue(options, !((state & (long)Math.Pow(2, i)) == 0), null);
			}
		}

		/// <summary>
		/// Loads previously stored state information
		/// </summary>
		/// <param name="savedState">object containing the state information stored by <see cref="SaveState"/></param>
		public void LoadState(object savedState)
		{
			LoadViewState(savedState);
		}

		/// <summary>
		/// Overridden method that allows programmers to load saved state to the Grid.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			// The engine must exist before the look-and-feel and schema are applied to it.
			EnsureEngineInit();

			// The layout is { base state, look-and-feel XML, engine schema XML, options, row
			// states }, matching SaveViewState. Slot 1 is not null-checked.
			if (savedState != null && savedState is object[])
			{
				object[] myState = (object[])savedState;
				base.LoadViewState(myState[0]);
				StringReader sr = new StringReader(myState[1] as string);
				GridGroupingLookAndFeel glf = GridGroupingLookAndFeel.CreateFromXml(sr);
				glf.ApplyTo(this);

				if (myState[2] != null)
				{
					sr = new StringReader(myState[2] as string);
					ReadXmlSchema(sr);
				}

				if (myState[3] != null)
				{
					LoadAllOptionsState(myState[3]);
				}

				if (myState[4] != null)
				{
					LoadRowStates(myState[4]);
				}
			}

			// On postback, child controls are built here only when edit mode or templates need
			// them, so their posted events can be routed.
			if (Page.IsPostBack && ShouldCreateChildrenOnLoad())
			{
				CreateControlHierarchy();
			}
		}

		/// <summary>
		/// validates the changed text.
		/// </summary>
		/// <returns>true if the text is valid for the cell; otherwise false.</returns>
		internal bool ValidateChangedText(GridStyleInfo style, string sText, ref string errorMessage, GridColumnDescriptor gcd)
		{
			bool isValid = true;
			GridCellValidateValueInfo info = style.ReadOnlyValidateValue;
			if (info != null)
			{
				double number = double.NaN;
				bool ok = false;
			
				// Empty text is never parsed, so number stays NaN. The range checks then skip it,
				// and only NumberRequired rejects it.
				if (sText.Length > 0)
				{
					ok = double.TryParse(sText, System.Globalization.NumberStyles.Any, style.GetCulture(true).NumberFormat, out number);
				}

				if (info.NumberRequired && !ok)
				{
					errorMessage = sText + " is not a valid number.";
					return false;
				}

				if (!GridUtil.IsNotValidNumber(info.Minimum) && !GridUtil.IsNotValidNumber(number) && number < info.Minimum)
				{
					isValid = false;
				}

				if (isValid && !GridUtil.IsNotValidNumber(info.Maximum) && !GridUtil.IsNotValidNumber(number) && number > info.Maximum)
				{
					isValid = false;
				}

				if (!isValid)
				{
					errorMessage = info.ErrorMessage;
					return false;
				}
			}

			// Exception catching is suspended so that ApplyFormattedText can throw to this
			// handler. It is resumed on both paths.
			ExceptionManager.SuspendCatchExceptions();
			try
			{
				style.ApplyFormattedText(sText);
				ExceptionManager.ResumeCatchExceptions();
			}
			catch (Exception ex)
			{
				ExceptionManager.ResumeCatchExceptions();
				// If the manager does not handle the exception, it is rethrown. Otherwise the text
				// is reported as invalid. errorMessage is left unchanged when the cell value type
				// is null.
				if (!ExceptionManager.RaiseExceptionCatched(this, ex))
				{
					throw ex;
				}
				else
				{
					Type t = style.CellValueType;
					if (t != null)
					{
						errorMessage = string.Format("{0} is not a valid value for {1}, it has to be of type {2}.",
							sText, gcd.HeaderText, t.Name);
					}
					return false;
				}
			}

			return true;
		}


		/// <summary>
		/// Writes out just the LookAndFeel information of a Grouping Grid Control.
		/// </summary>
		/// <param name="xw">XmlTextWriter to which the LookAndFeel will be written.</param>
		public void WriteXmlLookAndFeel(XmlTextWriter xw)
		{
			GridGroupingLookAndFeel glf = new GridGroupingLookAndFeel();
			glf.InitializeFrom(this);
			glf.WriteXml(xw);
		}

		/// <summary>
		/// <br />Writes out the engine schema of the grid as xml.</br>
		/// </summary>
		/// <param name="xtw">An XmlTextWriter to which the xml will be written.</param>
		public void WriteXmlSchema(XmlTextWriter xtw)
		{
			// The serializer is created once for the engine's runtime type and reused for both
			// reading and writing.
			if (xmlSerializer == null)
			{
				xmlSerializer = new XmlSerializer(engine.GetType());
			}
			xmlSerializer.Serialize(xtw, Engine);
		}

		public void ReadXmlSchema(StringReader sr)
		{
			if (xmlSerializer == null)
			{
				xmlSerializer = new XmlSerializer(engine.GetType());
			}
			GridEngine loadedEngine = xmlSerializer.Deserialize(sr) as GridEngine;
			// The engine is updated from the deserialized copy rather than replaced, so existing
			// references to it stay valid.
			engine.InitializeFrom(loadedEngine);
		}

		public object SaveState()
		{
			return SaveViewState();
		}

		protected override Object SaveViewState()
		{
			object[] myState = new object[5];
			myState[0] = base.SaveViewState();
			StringWriter sw = new StringWriter();
			XmlTextWriter xw = new XmlTextWriter(sw);
			WriteXmlLookAndFeel(xw);
			myState[1] = sw.ToString();
			sw = new StringWriter();
			xw = new XmlTextWriter(sw);
			WriteXmlSchema(xw);
			myState[2] = sw.ToString();
			myState[3] = SaveAllOptionsState();
			myState[4] = SaveRowStates();
			return myState;
		}

		private object SaveAllOptionsState()
		{
			// There are three slots to match the length check in LoadAllOptionsState. Only slot 0
			// is used.
			object[] retVal = new object[3];
			if (this.options != null)
			{
				retVal[0] = SaveOptionsState(options);
			}
			return retVal;
		}

		private void LoadAllOptionsState(object allOptions)
		{
			if (allOptions is object[])
			{
				object[] objArr = allOptions as object[];
				// Any length other than 3 means the state was not produced by SaveAllOptionsState.
				if (objArr.Length != 3)
				{
					throw new ArgumentException("Problem loading options state on postback.");
				}

				if (objArr[0] != null && objArr[0] is long)
				{
					LoadOptionsState(this.Options, (long)objArr[0]);
				}
			}
		}

		private void LoadBaseStyles(object state)
		{
			if (state != null)
			{
				StateBag sb = new StateBag();
				((IStateManager)sb).LoadViewState(state);
				GridStyleInfoStore store;
				GridTableBaseStyle bs;
				foreach(string sKey in sb.Keys)
				{
					store = sb[sKey] as GridStyleInfoStore;
					bs = new GridTableBaseStyle(sKey);
					bs.StyleInfo = new GridTableCellStyleInfo(store);
					BaseStyles.Add(bs);
				}
			}
		}

		private object SaveBaseStyles()
		{
			if (BaseStyles.Count > 0)
			{
				StateBag sb = new StateBag();
				((IStateManager)sb).TrackViewState();
				foreach(GridTableBaseStyle bs in BaseStyles)
				{
					sb[bs.Name] = bs.StyleInfo.Store;
				}
				return ((IStateManager)sb).SaveViewState();
			}
			else
				return null;
		}

		// Properties
		private System.Web.UI.WebControls.Table OuterTable
		{
			get { return outerTable; }
		}

		private System.Web.UI.WebControls.Table TopLevelTable
		{
			get { return topLevelTable; }
		}


		protected override bool OnBubbleEvent(object source, EventArgs e)
		{
			if (e is TemplateCommandEventArgs)
			{
				TemplateCommandEventArgs args = e as TemplateCommandEventArgs;
				OnTemplateCommand(args);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Makes sure the engine is initialized when the control is loaded.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			EnsureEngineInit();
		}

		/// <summary>
		/// <br />Renders the grouping grid control.</br>
		/// </summary>
		/// <param name="writer">An HtmlTextWriter to which the control will be rendered.</param>
		protected override void Render(HtmlTextWriter writer)
		{
			RenderStyles(writer);

			// Hidden inputs are rendered before the hierarchy. LoadRowStates expects them on the
			// next postback.
			if (!InDesigner)
			{
				CreateHiddenControls(writer);
			}
			CreateControlHierarchy();
			RenderContents(writer);
		}

		private void CreateHiddenControls(HtmlTextWriter writer)
		{
			CreateHiddenInput(writer, 
				RenderID + "CurrentRow", RenderID + "CurrentRow", this.CurrentRow != null?this.CurrentRow.ID:string.Empty);
			CreateHiddenInput(writer, 
				RenderID + "State", "", IsEditing?"Edit":"");
			CreateHiddenInput(writer, 
				RenderID + "ShiftPressed", RenderID + "ShiftPressed", "");
			CreateHiddenInput(writer, 
				RenderID + "CtrlPressed", RenderID + "CtrlPressed", "");
			// The dragging headers reuse cells gathered by AddSampleColHeaderCell. A table with no
			// gathered cells renders nothing.
			RenderDraggingHeaders(writer, Table);
			CreateHiddenImage(writer, RenderID + "arrowup", this.Images.ArrowUp); 
			CreateHiddenImage(writer, RenderID + "arrowdown", this.Images.ArrowDown); 
			CreateColumnSizerImage(writer);
			CreateHiddenInput(writer, 
				RenderID + "SelectedRows", RenderID + "SelectedRows", "");
			CreateHiddenInput(writer, 
				RenderID + "UnSelectedRows", RenderID + "UnSelectedRows", "");
		}

		private void CreateHiddenInput(HtmlTextWriter writer, string id, string name, string val)
		{
			writer.AddAttribute("type", "hidden");
			if (id != "")
				writer.AddAttribute("id", id);
			if (name != "")
				writer.AddAttribute("name", name);
			if (val != null && val != "")
				writer.AddAttribute("value", val);
			writer.RenderBeginTag("input");
			writer.RenderEndTag();
			writer.WriteLine();
		}

		private void CreateHiddenImage(HtmlTextWriter writer, string name, string imgSrc)
		{
			writer.AddAttribute("id", name);
			writer.AddAttribute("src", imgSrc);
			RenderUtils.AddHiddenElementAttributes(writer);
			writer.RenderBeginTag("img");
			writer.RenderEndTag();
			writer.WriteLine();
		}

		private void CreateColumnSizerImage(HtmlTextWriter writer)
		{
			writer.AddAttribute("id", RenderID + "sizerline");
			writer.AddAttribute("src", this.Images.Dummy);
			writer.AddAttribute("onselectstart", "return false;");
			RenderUtils.AddHiddenElementAttributes(writer);
			writer.AddStyleAttribute("background-color", "black");
			writer.RenderBeginTag("img");
			writer.RenderEndTag();
			writer.WriteLine();
		}

		private void RenderDraggingHeaders(HtmlTextWriter writer, GridTable table)
		{
			bool showColumnHeaders = table.TableDescriptor.TopLevelGroupOptions.ShowColumnHeaders;

			if (table.TableOptions.AllowDragColumns)
			{
				for(int j = 0; j < table.TableDescriptor.VisibleColumns.Count; j++)
				{
					GridColumnDescriptor gcd = table.TableDescriptor.Columns[table.TableDescriptor.VisibleColumns[j].Name];
					// Headers render when column headers show, or when the column is grouped and
					// the group drop area is visible.
					if (showColumnHeaders || 
						(table.TableDescriptor.GroupedColumns.IndexOf(gcd.Name) != -1 && ShowGroupDropArea))
					{
						TableItemStyle headerStyle = new TableItemStyle();
						headerStyle.CopyFrom(this.ControlStyle);
						headerStyle.BackColor = DraggingHeaderBackColor;
						headerStyle.BorderColor = Color.Empty;
						headerStyle.BorderStyle = BorderStyle.NotSet;
						headerStyle.BorderWidth = Unit.Empty;
						RenderDraggingHeader(writer, table, gcd, headerStyle);
					}
				}
				foreach(RelationDescriptor rdesc in table.TableDescriptor.Relations)
				{
					if (rdesc.RelationKind == RelationKind.RelatedMasterDetails)
						RenderDraggingHeaders(writer, table.RelatedTables[rdesc.Name] as GridTable);
				}
			}
		}

		private void RenderDraggingHeader(HtmlTextWriter writer, 
			GridTable table, GridColumnDescriptor gcd, TableItemStyle draggingHeaderStyle)
		{
			System.Collections.Hashtable hashTable = 
				headerSamples[table] as System.Collections.Hashtable;
			if (hashTable == null)
				return;

			writer.AddAttribute("id", RenderID + "+" + 
				Utils.GetDragHeaderKey(table, gcd));
			if (Enabled)
			{
				writer.AddAttribute("onselectstart", "return false;");
				writer.AddAttribute("onmouseout", 
					"OnDragHeaderMouseOut(event)");
				writer.AddAttribute("onmouseup", 
					"OnDragHeaderMouseUp(event)");
				writer.AddAttribute("language", 
					"javascript");
				if (HotTrack && FlatStyle && Enabled)
				{
					writer.AddAttribute("onmousemove", 
						"OnHeaderMouseMove(event, false, false, \"\", \"\")");
					writer.AddAttribute("onmousedown", 
						"OnDHMDown(event)");
				}
			}
			RenderUtils.AddHiddenElementAttributes(writer);
			TableCell cell = (TableCell)hashTable[gcd.Name];
			if (cell != null)
			{
				draggingHeaderStyle.AddAttributesToRender(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				for(int i = 0; i < cell.Controls.Count; i++)
				{
					string prevBackground = null;
					string prevBorderColor = null;
					WebControl ctl = cell.Controls[i] as WebControl;
					if (ctl != null)
					{
						// The cell's colors are changed only for this render and restored
						// afterwards, so the normal header keeps its look.
						prevBackground = ctl.Style["background-color"];
						ctl.Style.Add("background-color", 
							ColorTranslator.ToHtml(DraggingHeaderBackColor));
						Color bc = DraggingHeaderBorderColor;
						if (!bc.IsEmpty && FlatStyle)
						{
							prevBorderColor = ctl.Style["border-color"];
							ctl.Style.Add("border-color", 
								ColorTranslator.ToHtml(DraggingHeaderBorderColor));
						}
					}
					HeaderControl hc = (!FlatStyle && HotTrack)?(cell.Controls[i] as HeaderControl):null;
					string prevCssClass = "";
					if (hc != null)
					{
						prevCssClass = hc.CssClass;
						// The class is swapped temporarily for the drag CSS class and then put
						// back.
						hc.CssClass = RenderID + "DH";
					}
					cell.Controls[i].RenderControl(writer);
					if (hc != null)
						hc.CssClass = prevCssClass;

					if (ctl != null)
					{
						ctl.Style.Add("background-color", 
							prevBackground);
						if (!DraggingHeaderBorderColor.IsEmpty && FlatStyle)
							ctl.Style.Add("border-color", 
								prevBorderColor);
					}
				}
				writer.RenderEndTag();
				writer.WriteLine();
			}
		}

		private void AddSampleColHeaderCell(GridTable table, 
			GridColumnDescriptor gcd, TableCell cell)
		{
			if (headerSamples[table] == null)
				headerSamples[table] = new System.Collections.Hashtable();
			System.Collections.Hashtable hashTable = 
				headerSamples[table] as System.Collections.Hashtable;
			// The first cell seen for each column is kept, and later ones are ignored.
			if (hashTable[gcd.Name] == null)
				hashTable[gcd.Name] = cell;
		}

		private bool IsInFormEditMode()
		{
			if (Table.CurrentRecord != null && 
				Table.CurrentRecord.IsEditing)
			{
				// Form edit mode means the current record is editing and its table uses a
				// FormEditMode other than Normal (a default or template form).
				if (CurrentFormEditMode() != TableEditMode.Normal)
					return true;
				else
					return false;
			}
			else
				return false;
		}

		private TableEditMode CurrentFormEditMode()
		{
			return ((GridTableDescriptor)Table.CurrentRecord.ParentTableDescriptor).FormEditMode;
		}

		private ITemplate CurrentFormEditTemplate()
		{
			return ((GridTableDescriptor)Table.CurrentRecord.ParentTableDescriptor).FormModeTemplate;
		}


		protected override void EnsureChildControls()
		{
			base.EnsureChildControls();
		}

		// Returns true if we should create the child controls on load for post back events
		// returns false otherwise to avoid poor performance.
		private bool ShouldCreateChildrenOnLoad()
		{
			// the child controls must be created in edit mode
			return IsEditing || AreTemplatesAvailable();
		}

		private bool AreTemplatesAvailable()
		{
			if (ButtonTemplate != null)
				return true;

			GridTableDescriptor tableDescriptor;
			GridRelationDescriptor relDesc;
			if (Table != null)
			{
				tableDescriptor = Table.TableDescriptor;
				if (tableDescriptor.AreTemplatesAvailable())
					return true;

				foreach(RelationDescriptor rel in tableDescriptor.Relations)
				{
					relDesc = (GridRelationDescriptor)rel;
					if (relDesc.RelationKind == RelationKind.RelatedMasterDetails && 
						relDesc.ChildTableDescriptor.AreTemplatesAvailable())
						return true;
				}
			}

			foreach(ButtonBar bb in ButtonBars)
			{
				if (bb.AreTemplatesAvailable())
					return true;
			}

			return false;
		}

	}

}
