using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Web.Util;

using Syncfusion.Documentation;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Web.UI.WebControls.Grid.Grouping.Design;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// 	<para>
	/// 	The GridGroupingControl control provides an implementation of the GridGroupingControl
	/// 	component for ASP.Net. 
	/// 	</para>
	/// 	<para>
	/// 	The GridGroupingControl control provides an implementation of the GridGroupingControl
	/// 	component for the GridGroupingControl built in .Net Framework. 
	/// 	</para>
	/// </summary>
	public partial class GridGroupingControl : WebControl,
		IImagePropertiesOwner,
		IPropertiesCollectionOwner,
		IOptionsOwner,
		IPostBackEventHandler,
		ICustomTypeDescriptor
	{
		#region Hanlding events posted back
		/// <summary>
		/// Do not document. For internal use only.
		/// </summary>
		[DocumentationExclude]
		public void RaisePostBackEvent(string eventArgument)
		{
			// parsed post back event parameters
			string actionID, sourceType, activeElement, assistElement;

			// An argument with other than four colon-separated fields gives null parts, and the
			// check below ends processing early.
			this.ParseEventArgument(eventArgument, out actionID, out sourceType, out activeElement, out assistElement);

			// exit if nothing to do here:
			if (actionID == null || activeElement == null || assistElement == null)
				return;

			// focus is to be enforced:
			this.forceFocusOnGrid = true;

			switch (actionID)
			{
					// Sorting:
					// eventArgument is in the form
					// action:sort
					// source:[grid|button|query], 
					// active element key
					// when source is "column" or "group"
					// or column index for all other sources
					// active element key was a column or a group key
				case "SORT":
					{
						// Any open edit is committed before the sort changes, so the pending
						// values are not lost when the rows are reordered.
						this.CheckBrowseMode();

						GridTable table = null;
						bool fromColumnHeader;
						GridColumnDescriptor column = Utils.GetColumnFromKey(activeElement, this.Table, out table, out fromColumnHeader);
						// The column is dereferenced without a null check, so a key that matches
						// no column throws here. The RESIZECOLUMN case is the only one that guards
						// against a null column.
						if(column.TableDescriptor.TableOptions.AllowSortColumns)
							this.ChangeSorting(column, table, fromColumnHeader);

						return;
					}

					// eventArgument is:
					// GROUP
					// source:[column]
					// active element key is the column key
					// assistElement is the index of the new grouping column

				case "GROUP":

					{
						this.CheckBrowseMode();

						GridTable table;
						bool fromColumnHeader;

						GridColumnDescriptor sourceColumn = 
							Utils.GetColumnFromKey( activeElement, Table, out table, out fromColumnHeader);

						// A value of -1 appends the column after the existing group columns. Any
						// other value is the insert position among them.
						int groupColumnIndex = System.Convert.ToInt32(assistElement);
						if (groupColumnIndex == -1)
							groupColumnIndex = table.TableDescriptor.GroupedColumns.Count;
						
						// Add the new grouping column:
						Syncfusion.Grouping.SortColumnDescriptor scd = new Syncfusion.Grouping.SortColumnDescriptor(
							sourceColumn.MappingName,
							ListSortDirection.Ascending);

						// A column that is already grouped is removed from the grouping, so this
						// event toggles grouping. The copied sort direction in scd is then unused,
						// because only its name is used for the removal.
						if (table.TableDescriptor.GroupedColumns.IndexOf(sourceColumn.MappingName) != -1)
						{
							scd.SortDirection = table.TableDescriptor.GroupedColumns[ sourceColumn.MappingName ].SortDirection;
							table.TableDescriptor.GroupedColumns.Remove(scd.Name);
						}
						else
							table.TableDescriptor.GroupedColumns.Insert(groupColumnIndex, scd);

						// New current element may be scrolled offscreen so we need to ensure currency after the event is processed
						this.ensureCurrentRecordVisible = true;

						return;
					}

					// eventArgument is:
					// UNGROUP
					// source:[column]
					// active element key is the column key

				case "UNGROUP":
					{
						this.CheckBrowseMode();

						GridTable table;
						bool fromColumnHeader;

						GridColumnDescriptor sourceColumn = 
							Utils.GetColumnFromKey( activeElement, Table, out table, out fromColumnHeader);

						// The assist element gives the column index the ungrouped column should
						// move to. A value of -1 keeps it where it is.
						int columnIndex = System.Convert.ToInt32(assistElement);	// this is, actually, column index where will go column
						if (columnIndex == -1)
							columnIndex = sourceColumn.index;

						// lets move the column that will be unbounded
						if (columnIndex != sourceColumn.index && table.TableOptions.AllowDragColumns)
						{
							// Move takes the target index after the source has been taken out.
							// Moving right therefore shifts the target down by one. For example,
							// moving index 1 in front of the column at index 4 becomes Move(1, 3).
							if (sourceColumn.index < columnIndex)
								columnIndex--;

							table.TableDescriptor.Columns.Move(sourceColumn.index, columnIndex);
						}

						table.TableDescriptor.GroupedColumns.Remove(sourceColumn.MappingName);
						return;
					}

					// eventArgument is:
					// MOVECOLUMN
					// source:[whatever]
					// active element key is the column key

				case "MOVECOLUMN":
					{
						GridTable table;
						bool fromColumnHeader;

						GridColumnDescriptor srcCol = 
							Utils.GetColumnFromKey( activeElement, Table, out table, out fromColumnHeader);

						int destColumnIndex = System.Convert.ToInt32(assistElement);
						// The same adjustment as in UNGROUP: the dropped-at index counts the
						// source column, and Move does not. Unlike UNGROUP, this path does not
						// check AllowDragColumns.
						if (srcCol.index < destColumnIndex)
							destColumnIndex--;

						table.TableDescriptor.Columns.Move(srcCol.index, destColumnIndex);
						return;
					}

					// eventArgument is:
					// RESIZECOLUMN
					// source:[whatever]
					// active element key is the column key
					// assistElement new width of the column

				case "RESIZECOLUMN":
					{
						GridTable table;
						bool fromColumnHeader;

						GridColumnDescriptor srcCol = 
							Utils.GetColumnFromKey( activeElement, Table, out table, out fromColumnHeader);

						// The only case that tolerates an unknown column key. The width is taken
						// as an integer number of units.
						if (srcCol == null) return;

						int width = System.Convert.ToInt32(assistElement);
						srcCol.Width = width;
						return;
					}

					// eventArgument is:
					// Group_Expand
					// source:[whatever]
					// active element key is the record or group key

				case "GROUP_EXPAND":
					// The same element toggles between expanded and collapsed. Elements that are
					// neither a group nor a record are ignored.
					object tableElement = Utils.GetTableElement(activeElement, Table);
					if (tableElement is Group)
						((Group)tableElement).IsExpanded = !((Group)tableElement).IsExpanded;
					else if (tableElement is Record)
						((Record)tableElement).IsExpanded = !((Record)tableElement).IsExpanded;

					// The looked-up result is discarded here.
					tableElement = Utils.GetTableElement(activeElement, Table);
					return;


					// eventArgument is:
					// START_EDIT
					// source:[query]
					// active element key is the column key
					// assistElement - is the index of the focused column

				case "START_EDIT":
					this.CheckBrowseMode();

					// Only a source of "RR" with a non-empty assist element sets which column
					// receives focus in the editor.
					if(sourceType == "RR" && assistElement != "")
					{
						this.focusedColumnIndex = System.Convert.ToInt32(assistElement);
					}

					this.Table.BeginEdit();

					return;

					// eventArgument is:
					// MOVETO
					// source:[query|grid|...]
					// active element key is the record key

				case "MOVETO":
					{
						this.CheckBrowseMode();

						object newCurrent = Utils.GetTableElement(activeElement, this.Table);
						if(newCurrent == null)
							return;

						// The selection is cleared before currency moves, so the old selection
						// does not outlive the move. A null element leaves both the selection and
						// currency untouched.
						this.ClearAllSelectedRecords();
						this.Table.CurrentElement = newCurrent as Element;
						return;
					}

					// eventArgument is:
					// FILTER
					// source:[query|..]
					// active element key is column name
					// assistElement is filtering value

				case "FILTER":
					{
						this.CheckBrowseMode();

						// lets get a column:
						object columnOrGroup = Utils.GetTableElement(activeElement, this.Table);
						// Keys that resolve to anything but a column descriptor, including null,
						// are ignored.
						if (!(columnOrGroup is GridColumnDescriptor))
							return;

						GridColumnDescriptor column = columnOrGroup as GridColumnDescriptor;

						// parse value:
						if (assistElement != "(All)")
						{
							// remove filter:
							RecordFilterDescriptor existentFilter = column.TableDescriptor.RecordFilters[column.Name];

							RecordFilterDescriptor newFilter = new RecordFilterDescriptor(column.Name);
							if (assistElement == "(Empty)")
								newFilter.Conditions.Add( new FilterCondition(FilterCompareOperator.Equals, System.DBNull.Value));
							else
								// add filter:
								newFilter.Conditions.Add( new FilterCondition(FilterCompareOperator.Equals, assistElement));

							// An existing filter is overwritten in place rather than replaced, so
							// exactly one filter object per column name stays in RecordFilters.
							if (existentFilter == null)
								column.TableDescriptor.RecordFilters.Add(newFilter);
							else
								existentFilter.InitializeFrom(newFilter);
						}
						else
							column.TableDescriptor.RecordFilters.Remove(column.Name);

						return;
					}

					// eventArgument is:
					// FIRST, LAST, PREVPAGE, NEXTPAGE - that don't need any parameters
					// source [button]
					// parent key [bar control]
					// assistElement is bar button id

				case "FIRST":
					{
						// Each bar button case raises BarButtonItemClicked first. A handler that
						// sets Handled suppresses the built-in navigation.
						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						this.Table.MoveFirst();
						// Moving can scroll the current record off the rendered page, so it is
						// brought into view after the event is processed.
						this.ensureCurrentRecordVisible = true;
						return;
					}

				case "LAST":
					{
						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						this.Table.MoveLast();
						this.ensureCurrentRecordVisible = true;
						return;
					}

				case "PREVPAGE":
					{
						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						// Paging changes the page itself, so the current record is not forced into
						// view here, unlike in FIRST, LAST, PREV and NEXT.
						this.MovePreviousPage();
						return;
					}

				case "NEXTPAGE":
					{
						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						this.MoveNextPage();
						return;
					}
					// eventArgument is:
					// PREV or NEXT
					// source:[button]
					// assistElement is bar button id

				case "PREV":
					{
						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						this.Table.CurrentRecordManager.Navigate(-1);
						this.ensureCurrentRecordVisible = true;
						return;
					}

				case "NEXT":
					{
						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						this.Table.CurrentRecordManager.Navigate(+1);
						this.ensureCurrentRecordVisible = true;
						return;
					}

					// eventArgument is:
					// GOTOPAGE
					// source:[button]
					// active element is page number

				case "GOTOPAGE":
					switch(activeElement)
					{
							// parameter must be not null and it must be greater than zero
						case null:
						case "":
							return;
						default:
							int pageNr = System.Convert.ToInt32(activeElement);
							// Page numbers are 1-based. A value of zero or less is ignored before
							// any event is raised. Non-numeric text throws in Convert.ToInt32.
							if (pageNr< 1)
								return;
							else
							{
								ButtonBarItem bi = this.ParseBarButtonID(assistElement);
								ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
								OnBarButtonItemClicked(butArgs);

								if (butArgs.Handled)
									return;

								this.CurrentPage = pageNr;
								return;
							}
					}

					// eventArgument is:
					// CHANGEPAGESIZE
					// source:[button]
					// paremeter is new page size

				case "CHANGEPAGESIZE":
					{
						this.CheckBrowseMode();

						int pageSize = System.Convert.ToInt32(activeElement);
						// Zero passes this check and is assigned. Only negative sizes are
						// rejected.
						if (pageSize < 0)
							return;

						ButtonBarItem bi = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
						OnBarButtonItemClicked(butArgs);

						if (butArgs.Handled)
							return;

						this.PageSize = pageSize;
						return;
					}

					// eventArgument is:
					// POSTEDIT
					// source:[query]
					// paremeter is column_index

				case "POSTEDIT":
					{
						// standard processing for query
						bool process = true;
						// Only the "BB" source lets a bar button handler veto the commit. Other
						// sources always end the edit.
						if (sourceType == "BB")
						{
							ButtonBarItem bi = new ButtonBarItem(ButtonBarItemType.Save);
							ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
							OnBarButtonItemClicked(butArgs);
							process = (butArgs.Handled == false);						
						}

						if (!process)
							return;

						this.Table.EndEdit();
						this.ensureCurrentRecordVisible = true;

						return;
					}

					// eventArgument is:
					// CANCELEDIT
					// source:[query]
				case "CANCELEDIT":
					{
						bool process = true;
						if (sourceType == "BB")
						{
							ButtonBarItem bi = new ButtonBarItem(ButtonBarItemType.Cancel);
							ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
							OnBarButtonItemClicked(butArgs);
							process = (butArgs.Handled == false);						
						}

						if (!process)
							return;

						this.Table.CancelEdit();
						return;
					}

					// eventArgument is:
					// DELETE
					// source:[query|grid|..]

				case "DELETE":
					{
						// default processing is enabled here:
						bool process = true;
						if (sourceType == "BB")
						{
							ButtonBarItem bi = new ButtonBarItem(ButtonBarItemType.DeleteRow);
							ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( bi );
							OnBarButtonItemClicked(butArgs);
							process = (butArgs.Handled == false);						
						}

						// Deleting needs a current record. When nothing is current, the event is
						// dropped silently.
						if (!process || this.Table.CurrentRecord == null)
							return;

						this.Table.CurrentRecord.Delete();
						return;
					}

					// eventArgument is:
					// CUSTOM
					// source:[whatever]
					// activeElement is business or command "key" 
					// assistElement is parameter

				case "CUSTOM":
					{
						// pass event to host
						ButtonBarItem barItem = this.ParseBarButtonID(assistElement);
						ButtonBarItemClickEventArgs butArgs = new ButtonBarItemClickEventArgs( barItem );
						// CUSTOM has no built-in action. Its only effect is the bar button event.
						OnBarButtonItemClicked(butArgs);
						return;
					}


			}
		}

		#endregion

		#region Internal utilities
		/// <summary>
		/// Goes to the next sorting order depending on
		/// the current one.
		/// </summary>
		private SortingOrder GetNewSortingOrder(SortingOrder currentOrder)
		{
			SortingOrder newOrder;

			// Cycles the order: Ascending goes to Descending, and both Descending and None go to
			// Ascending. The order never returns to None here.
			switch(currentOrder)
			{
				case (SortingOrder.Ascending):
					newOrder = SortingOrder.Descending;
					break;

				default:
					newOrder = SortingOrder.Ascending;
					break;
			}

			return newOrder;
		}


		/// <summary>
		/// Retrieve the sorting order for a specific column.
		/// </summary>
		private SortingOrder GetCurrentSortingOrder(GridColumnDescriptor column)
		{
			SortingOrder order = SortingOrder.None;
			// Checks only SortedColumns. A column that is grouped but not sorted reports None.
			int sortColIndex = column.TableDescriptor.SortedColumns.IndexOf(column.MappingName);
			if (sortColIndex != -1)
			{
				if (column.TableDescriptor.SortedColumns[sortColIndex].SortDirection == ListSortDirection.Ascending)
					order = SortingOrder.Ascending;
				else
					order = SortingOrder.Descending;
			}

			return order;
		}

		/// <summary>
		/// Sets a new sorting oder for a specific column
		/// The sorting order is removed, ascending sorting
		/// order or descending sorting order.
		/// </summary>
		private void SetNewSortingOrder(GridColumnDescriptor column, SortingOrder order)
		{
			switch(order)
			{
					// Remove column from collection of sorted columns:
				case( SortingOrder.None ):
					column.TableDescriptor.SortedColumns.Remove(column.MappingName);
					break;

				case( SortingOrder.Ascending ):
					// Adding a column that is already listed would create a duplicate entry, so an
					// existing entry only has its direction changed.
					if( !column.TableDescriptor.SortedColumns.Contains(column.MappingName))
						column.TableDescriptor.SortedColumns.Add( column.MappingName, ListSortDirection.Ascending );
					else
						column.TableDescriptor.SortedColumns[column.MappingName].SortDirection = ListSortDirection.Ascending;
					break;

				case( SortingOrder.Descending ):
					if( !column.TableDescriptor.SortedColumns.Contains(column.MappingName) )
						column.TableDescriptor.SortedColumns.Add( column.MappingName, ListSortDirection.Descending );
					else
						column.TableDescriptor.SortedColumns[column.MappingName].SortDirection = ListSortDirection.Descending;
					break;
			}
		}

		private void ChangeSorting(GridColumnDescriptor column, GridTable table, bool colHeader)
		{
			// A click on a column header sorts the column. A click on a group caption flips the
			// group's direction.
			if (colHeader)
				this.ChangeColumnSorting(column, table);
			else
				this.ChangeGroupSorting(column, table);
		}

		private static SortingOrder ToSortingOrder(ListSortDirection lsd)
		{
			if (lsd == System.ComponentModel.ListSortDirection.Ascending)
				return SortingOrder.Ascending;

			return SortingOrder.Descending;
		}

		private static ListSortDirection ToListSortDirection(SortingOrder sortingOrder)
		{
			if (sortingOrder == SortingOrder.Descending)
				return System.ComponentModel.ListSortDirection.Descending;

			return System.ComponentModel.ListSortDirection.Ascending;
		}

		private void ChangeGroupSorting(GridColumnDescriptor column, GridTable table)
		{
			int groupedColumnIndex = table.TableDescriptor.GroupedColumns.IndexOf(column.MappingName);
			// Columns that are not grouped are left unchanged.
			if (groupedColumnIndex != -1)
			{
                SortingOrder currentOrder = ToSortingOrder(table.TableDescriptor.GroupedColumns[groupedColumnIndex].SortDirection);
				SortingOrder newOrder = this.GetNewSortingOrder(currentOrder);
                table.TableDescriptor.GroupedColumns[groupedColumnIndex].SortDirection = ToListSortDirection(newOrder);
			}
		}

		private void ChangeColumnSorting(GridColumnDescriptor column, GridTable table)
		{
			int sortedColumnIndex = column.TableDescriptor.SortedColumns.IndexOf(column.MappingName);
			bool multisort = this.AllowMultiSorting;

			SortingOrder currentOrder = this.GetCurrentSortingOrder( column );
			SortingOrder newOrder = this.GetNewSortingOrder(currentOrder);

			// The client posts the modifier key state as hidden fields named after RenderID. Any
			// value other than "true" or "false" behaves like no key pressed.
			object ctrlPressed = this.Page.Request.Params[this.RenderID+"CtrlPressed"];
			if (multisort == true && 
				ctrlPressed != null &&
				ctrlPressed as string  == "true")
			{
				// Ctrl+click with multi-sorting enabled removes the column from the sort instead
				// of cycling it.
				newOrder = SortingOrder.None;
			}

			if (newOrder != currentOrder)
			{
				object shiftPressed = this.Page.Request.Params[this.RenderID+"ShiftPressed"];
				// A plain click (no multi-sort, or neither Shift nor Ctrl) on a non-grouped column
				// makes it the only sort column. Grouped columns keep their sort because grouping
				// depends on it.
				if ((multisort == false ||
					 ((shiftPressed == null || shiftPressed as string == "false" ) &&
					  (ctrlPressed  == null || ctrlPressed  as string == "false" ))) &&
					column.TableDescriptor.GroupedColumns.IndexOf(column.MappingName) == -1)
				{
					// Since shift is not pressed, we have to remove all previous sort columns
					for (int colIndex = 0; colIndex < table.TableDescriptor.Columns.Count; colIndex++)
					{
						GridColumnDescriptor col = table.TableDescriptor.Columns[colIndex];
						if (col != column &&
							table.TableDescriptor.GroupedColumns.IndexOf(col.MappingName) == -1)
						{
							SortingOrder order = this.GetCurrentSortingOrder(col);
							if (order != SortingOrder.None)
								this.SetNewSortingOrder(col, SortingOrder.None);
						}
					}
				}

				this.SetNewSortingOrder(column, newOrder);
			}
		}

		private void ParseEventArgument(string eventArgument, out string actionID, out string sourceType, out string activeElement, out string assistElement)
		{
			// parse eventArgument to arrays:
			eventArgument = eventArgument.Replace("::","@#");
			char[] sepColon = {':'};
			string[] args = eventArgument.Split(sepColon);

			// Exactly four fields are expected: action, source, active element key, assist
			// element. Any other count yields all nulls, which makes RaisePostBackEvent return
			// without doing anything.
			if (args.Length == 4)
			{
				actionID = args[0];

				sourceType = args[1];

				// The active element key and the assist element get their masked colons restored.
				// For example "SORT:grid:a::b:0" becomes "SORT:grid:a@#b:0", splits into four
				// fields, and the key reads back as "a:b".
				activeElement = args[2].Replace("@#",":");
				assistElement = args[3].Replace("@#",":");
			}
			else
			{
				actionID = null;
				sourceType = null;
				activeElement = null;
				assistElement = null;
			}

		}
			
		#endregion
		#region Firing native events of GridTable
		internal void RaiseQueryCoveredRange(GridTableQueryCoveredRangeEventArgs e)
		{
			OnQueryCoveredRange(e);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnQueryCoveredRange(GridTableQueryCoveredRangeEventArgs e)
		{
			if (QueryCoveredRange != null)
				QueryCoveredRange(this, e);
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		public event GridTableQueryCoveredRangeEventHandler QueryCoveredRange;

		#endregion
		#region Firing Events of RecordManger, GridTable & Descriptor

		internal void RaiseRecordValueChanging(RecordValueChangingEventArgs e)
		{
		}

		internal void RaiseRecordValueChanged(RecordValueChangedEventArgs e)
		{
		}

		internal void RaiseQueryCustomSummary(GridQueryCustomSummaryEventArgs e)
		{
		}

		internal void RaiseQueryRecordMeetsFilterCriteria(Syncfusion.Grouping.QueryRecordMeetsFilterCriteriaEventArgs e)
		{
		}
		#endregion
		#region Firing Events of GridWebControl

		/// <summary>
		/// Occurs before the page size changes.
		/// </summary>
		[Category("Action")]
		[Description("Occurs before the page size changes.")]
		public event PageSizeEventHandler PageSizeChanging
		{
			add{ this.Events.AddHandler(EventPageSizeChanging, value); }
			remove{ this.Events.RemoveHandler(EventPageSizeChanging, value); }
		}

		/// <summary>
		/// Raises the <see cref="PageSizeChanging"/> event.
		/// </summary>
		/// <param name="e"><see cref="PageSizeEventArgs"/> object that contains event data.</param>
		protected virtual void OnPageSizeChanging(ref PageSizeEventArgs e)
		{
			PageSizeEventHandler h = (PageSizeEventHandler)this.Events[EventPageSizeChanging];
			if (h != null)
				h(this, e);
		}

		/// <summary>
		/// Occurs when an ButtonBarRow is created within the grid control.
		/// </summary>
		[Category("Items")]
		[Description("Occurs when an ButtonBarRow is created within the grid control.")]
		public event BarEventHandler BarCreated
		{
			add{ this.Events.AddHandler(EventBarCreated, value); }
			remove{ this.Events.RemoveHandler(EventBarCreated, value); }
		}

		/// <summary>
		/// Raises the <see cref="BarCreated"/> event.
		/// </summary>
		/// <param name="e"><see cref="BarEventArgs"/> object that contains event data.</param>
		protected virtual void OnBarCreated(BarEventArgs e)
		{
			BarEventHandler h = (BarEventHandler)this.Events[EventBarCreated];
			if (h != null)
				h(this, e);
		}

		/// <summary>
		/// Occurs when the user clicked on a bar button.
		/// </summary>
		[Category("Items")]
		[Description("Occurs when the user clicked on a bar button.")]
		public event BarButtonItemClickEventHandler BarButtonItemClicked
		{
			add{ this.Events.AddHandler(EventBarButtonItemClicked, value); }
			remove{ this.Events.RemoveHandler(EventBarButtonItemClicked, value); }
		}

		/// <summary>
		/// Raises the <see cref="BarButtonItemClicked"/> event.
		/// </summary>
		/// <param name="e"><see cref="ButtonBarItemClickEventArgs"/> object that contains event data.</param>
		protected virtual void OnBarButtonItemClicked(ButtonBarItemClickEventArgs e)
		{
			BarButtonItemClickEventHandler h = (BarButtonItemClickEventHandler)this.Events[EventBarButtonItemClicked];
			if (h != null)
				h(this, e);
		}

		/// <summary>
		/// Occurs after a ButtonBarRow is data bound.
		/// </summary>
		[Category("Items")]
		[Description("Occurs after a ButtonBarRow is data bound.")]
		public event BarEventHandler BarDataBound
		{
			add{ this.Events.AddHandler(EventBarDataBound, value); }
			remove{ this.Events.RemoveHandler(EventBarDataBound, value); }
		}

		/// <summary>
		/// Raises the <see cref="BarDataBound"/> event.
		/// </summary>
		/// <param name="e"><see cref="BarEventArgs"/> object that contains event data.</param>
		protected virtual void OnBarDataBound(BarEventArgs e)
		{
			BarEventHandler h = (BarEventHandler)this.Events[EventBarDataBound];
			if (h != null)
				h(this, e);
		}

		internal void OnSerialPropertiesChanged()
		{
			// raise designer change notifications after the object is serialized (after IDesignerSerializationService.Serialize was called)
			this.NotifyDesignerOfChanges();
		}

		/// <summary>
		/// Occurs when a button is clicked in a template within the grid control.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when a button is clicked in a template within the grid control.")]
		public event TemplateCommandEventHandler TemplateCommand
		{
			add{ this.Events.AddHandler(EventTemplateCommand, value); }
			remove{ this.Events.RemoveHandler(EventTemplateCommand, value); }
		}

		/// <summary>
		/// Raises the <see cref="TemplateCommand"/> event.
		/// </summary>
		/// <param name="e"><see cref="TemplateCommandEventArgs"/> object that contains event data.</param>
		protected virtual void OnTemplateCommand(TemplateCommandEventArgs e)
		{
			TemplateCommandEventHandler h = (TemplateCommandEventHandler)this.Events[EventTemplateCommand];
			if (h != null)
				h(this, e);
		}
		#endregion
		#region Firing Event of Engine


		/// <summary>
		/// Occurs for each cell before it gets rendered.
		/// </summary>
		[Category("Engine")]
		[Description("Occurs for each cell before it gets rendered.")]
		public event GridTableCellStyleInfoEventHandler QueryCellStyleInfo;

		/// <summary>
		/// Raises the <see cref="QueryCellStyleInfo"/> event.
		/// </summary>
		/// <param name="e"><see cref="GridTableCellStyleInfoEventArgs"/> object that contains event data.</param>
		protected virtual void OnQueryCellStyleInfo(GridTableCellStyleInfoEventArgs e)
		{
			if (this.QueryCellStyleInfo != null)
				this.QueryCellStyleInfo(this, e);
		}

		private void engine_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
		{
			OnQueryCellStyleInfo(e);
		}
		#endregion
		#region Firing Events of Model

		/// <summary>
		/// Occurs each time the GridStyleInfo.Text is called to get the
		/// string that represents the underlying cell's value
		/// </summary>
		[Category("Data")]
		[Description("Occurs each time the GridStyleInfo.Text is called to get the string that represents the underlying cell's value")]
		public event GridCellTextEventHandler QueryCellText;

		/// <summary>
		/// Raises the <see cref="QueryCellText"/> event.
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		protected virtual void OnQueryCellText(GridCellTextEventArgs e)
		{
			if(this.QueryCellText != null)
				this.QueryCellText(this, e);
		}

		/// <summary>
		/// Raises the <see cref="QueryCellText"/> event.
		/// This event is not stand-alone and reused from <see cref="Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl"/>
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		[DocumentationExclude]
		public void RaiseQueryCellText(GridCellTextEventArgs e)
		{
			OnQueryCellText(e);
		}

		/// <summary>
		/// Occurs each time the GridStyleInfo.Text is called to set the raw
		/// string that represents the underlying cell's value.
		/// </summary>
		[Category("Data")]
		[Description("Occurs each time the GridStyleInfo.Text is called to set the raw string that represents the underlying cell's value.")]
		public event GridCellTextEventHandler SaveCellText;

		/// <summary>
		/// Raises the <see cref="SaveCellText"/> event.
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		protected virtual void OnSaveCellText(GridCellTextEventArgs e)
		{
			if(this.SaveCellText != null)
				this.SaveCellText(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SaveCellText"/> event.
		/// This event is not stand-alone and reused from <see cref="Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl"/>
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		[DocumentationExclude]
		public void RaiseSaveCellText(GridCellTextEventArgs e)
		{
			OnSaveCellText(e);
		}


		/// <summary>
		/// Occurs each time the GridStyleInfo.Text is called to get the
		/// string that represents the underlying cell's value
		/// </summary>
		[Category("Data")]
		[Description("Occurs each time the GridStyleInfo.Text is called to get the string that represents the underlying cell's value")]
		public event GridCellTextEventHandler QueryCellFormattedText;

		/// <summary>
		/// Raises the <see cref="QueryCellFormattedText"/> event.
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		protected virtual void OnQueryCellFormattedText(GridCellTextEventArgs e)
		{
			if(this.QueryCellFormattedText != null)
				this.QueryCellFormattedText(this, e);
		}

		/// <summary>
		/// Raises the <see cref="QueryCellFormattedText"/> event.
		/// This event is not stand-alone and reused from <see cref="Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl"/>
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		[DocumentationExclude]
		public void RaiseQueryCellFormattedText(GridCellTextEventArgs e)
		{
			OnQueryCellFormattedText(e);
		}

		/// <summary>
		/// Occurs each time the GridStyleInfo.Text is called to set the raw
		/// string that represents the underlying cell's value.
		/// </summary>
		[Category("Data")]
		[Description("Occurs each time the GridStyleInfo.Text is called to set the raw string that represents the underlying cell's value.")]
		public event GridCellTextEventHandler SaveCellFormattedText;

		/// <summary>
		/// Raises the <see cref="SaveCellFormattedText"/> event.
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		protected virtual void OnSaveCellFormattedText(GridCellTextEventArgs e)
		{
			if(this.SaveCellFormattedText != null)
				this.SaveCellFormattedText(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SaveCellFormattedText"/> event.
		/// This event is not stand-alone and reused from <see cref="Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl"/>
		/// </summary>
		/// <param name="e"><see cref="GridCellTextEventArgs"/> object that contains event data.</param>
		[DocumentationExclude]
		public void RaiseSaveCellFormattedText(GridCellTextEventArgs e)
		{
			OnSaveCellFormattedText(e);
		}
		#endregion

		#region Utils

		private void CheckBrowseMode()
		{
			if (this.IsEditing)
				this.Table.EndEdit();
		}

		#endregion

		#region Web Form
		private Page GetPage()
		{
			Page page = this.Page;
			System.Web.UI.Control container = this.NamingContainer;

			// Walks up the naming containers until one of them is attached to a page. Returns null
			// if none is.
			while (page == null && container != null)
			{
				page = container.Page;
				container = container.NamingContainer;
			}

			return page;

		}
		#endregion

		#region Properties of GridWebControl

		/// <summary>
		///		Specifies the root path of all images used by the grid control.
		/// </summary>
		[Description("Specifies the root path of all images used by the grid control.")]
		[DefaultValue("/Syncfusion/Resources/GroupingGridWeb/Images/")]
		public string ImageFilesPath
		{
			get
			{
				// The default path is never stored. The setter writes null for it, so view state
				// stays small and a changed default still applies.
				object rs = this.ViewState["ImagesPath"];
				if (rs == null) 
					return "/Syncfusion/Resources/GroupingGridWeb/Images/";
				else
					return (string)rs;
			}
			set
			{
				this.ViewState["ImagesPath"] = value == "/Syncfusion/Resources/GroupingGridWeb/Images/" ? null : value;
			}
		}
		#endregion
		#region HelperMethods
		/// <summary>
		/// Creates the <see cref="System.Web.UI.WebControls.TableStyle" /> object that is used
		/// to track the styles of the <see cref="T:Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl" /> control
		/// and to initialize these styles.
		/// </summary>
		/// <returns>
		/// Returns the <see cref="System.Web.UI.WebControls.TableStyle" /> object that is used
		/// to track the styles of the <see cref="T:Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl" /> control.
		/// </returns>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			// create our own style to have control over defaults
			TableStyle tableStyle = new TableStyle(this.ViewState);
			tableStyle.GridLines = GridLines.Both;
			tableStyle.CellPadding = 0;
			tableStyle.CellSpacing = 0;

			return tableStyle;
		}

		private void AddStylesToControl(WebControl c, Hashtable attributes)
		{
			foreach(string key in attributes.Keys)
			{
				c.Style.Add(key, (string)attributes[key]);
			}
		}

		private string GetStyleHtml(Hashtable attributes)
		{
			string s = "";
			// Builds inline CSS such as "color:red;width:10px;". The order follows Hashtable
			// enumeration, which is not defined.
			foreach(string key in attributes.Keys)
				s += key + ":" + (string)attributes[key] + ";";
			return s;
		}

		internal void AddStyleAttributes(CssStyleCollection collection, Hashtable attributes)
		{
			foreach(string key in attributes.Keys)
			{
				collection.Add(key, (string)attributes[key]);
			}
		}



		// SCENARIOS

		private bool IsGrouped
		{
			get
			{
				if (this.Table.TopLevelGroup.Groups.Count > 0) return true;
				return false; 
			}
		}

		private bool IsIndentCellShown(GridTable table)
		{
			// Results are cached per table in htIndentInfo. Nothing here clears the cache, so
			// later grouping or relation changes are not reflected for a table that is already
			// cached.
			if (this.htIndentInfo [table] == null)
				this.htIndentInfo [table] = this._IsIndentCellShown(table);
			return (bool) htIndentInfo [table];

		}

		private bool _IsIndentCellShown(GridTable table)
		{
			// The indent cell is needed when the table has groups or any master-details relation.
			// Other relation kinds do not count.
			if (table.TopLevelGroup.Groups.Count > 0)
				return true;

			foreach(RelationDescriptor rel in table.TableDescriptor.Relations)
				if (rel.RelationKind == RelationKind.RelatedMasterDetails)
					return true;

			return false;
		}

		#endregion
		#region Engines

		/// <summary>
		/// Do not document. For internal use only.
		/// Creates the engine object.
		/// </summary>
		public virtual GridEngine CreateEngine()
		{
			// do not set the model here, do it in InitEngine!
			return GridEngineFactory.CreateEngine();
		}

		/// <summary>
		/// Initialize the current engine.
		/// </summary>
		protected virtual void InitEngine(GridEngine engine)
		{
			// Engine, descriptor and options change events are wired here, once per engine.
			// Calling this again adds the handlers a second time.
			this.TableDescriptor.PropertyChanged += new DescriptorPropertyChangedEventHandler( this.TableDescriptor_PropertyChanged);
			((SourceListDescriptor)this.TableDescriptor).ItemPropertiesChanged += new EventHandler(TableDescriptor_ItemPropertiesChanged);

			this.TableOptions.Changed += new Syncfusion.Styles.StyleChangedEventHandler(TableOptions_Changed);
			this.Appearance.Changed +=new GridTableCellStyleInfoChangedEventHandler(Appearance_Changed);
			this.ChildGroupOptions.Changed+=new Syncfusion.Styles.StyleChangedEventHandler(ChildGroupOptions_Changed);
			this.NestedTableGroupOptions.Changed+=new Syncfusion.Styles.StyleChangedEventHandler(NestedTableGroupOptions_Changed);
			this.TopLevelGroupOptions.Changed+=new Syncfusion.Styles.StyleChangedEventHandler(TopLevelGroupOptions_Changed);

			engine.QueryCellStyleInfo +=new GridTableCellStyleInfoEventHandler(engine_QueryCellStyleInfo);
		}

		private void EnsureEngineInit()
		{
			// Getting the source list is called for its side effect of forcing the engine to
			// initialize. The return value is discarded.
			Engine.GetSourceList();
		}

		private void EnsureCurrentElement()
		{
			// Without records there is nothing to make current.
			if (this.Table.Records.Count == 0) return;

			if( this.Table.CurrentElement == null )
			{
				// When all records sit in subgroups, the first group becomes current, because the
				// top level holds no record to pick. Groups[0] assumes that at least one group
				// exists.
				if (this.Table.TopLevelGroup.Records.Count == 0)
					this.Table.CurrentElement = this.Table.TopLevelGroup.Groups[0];

				else
					this.Table.TopLevelGroup.GetFirstRecord().SetCurrent();
			}
		}


		private void EnsureCurrentElementVisible()
		{
			// Runs only when a postback case asked for it. A current record is preferred over a
			// general current element.
			if (this.ensureCurrentRecordVisible)
			{
				if (this.Table.CurrentRecord != null)
					Table.ShowRecord(this.Table.CurrentRecord, false);

				else if (this.Table.CurrentElement != null)
					Table.ShowRecord(this.Table.CurrentElement, false);
			}
		}


		#endregion
		#region ControlDesigner

		private GridGroupingWebControlDesigner designer ;

		internal GridGroupingWebControlDesigner ControlDesigner
		{
			get
			{
				return designer;
			}
			set
			{
				designer = value;
			}
		}

		#endregion
	}
}
