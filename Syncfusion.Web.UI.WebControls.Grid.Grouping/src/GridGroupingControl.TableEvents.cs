/*
 * Adds the table-level events, a property descriptor implementation and some HTML table helpers to
 * the grouping grid control. Each event stores its handlers in a delegate field and has a
 * protected virtual On* method that invokes them. The nested TableEventsTarget receives
 * ITableEventsTarget callbacks from the grouping engine and passes each one first to the grid's
 * optional tableEventsTarget and then to the grid's own On* method. The ICustomTypeDescriptor
 * members add one property descriptor per related child table descriptor to the reflected
 * properties, and cache the merged result until either set changes. TableWithColGroups,
 * TableColGroup and TableColGroupCol write a COLGROUP ahead of the table rows when layout is
 * fixed.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Syncfusion.Grouping;
using System.ComponentModel.Design.Serialization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	#region GridGroupingControl

	public partial class GridGroupingControl : 
		System.Web.UI.WebControls.WebControl, IImagePropertiesOwner, IPropertiesCollectionOwner, 
		IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor
	{
		/// <summary>
		/// This field is static and not readonly, so assigning it changes the value for every grid
		/// instance in the process and not just one control.
		/// </summary>
		internal static string CustomImageHandlerPage = "grid_image_renderer.aspx";

		#region Event Handler Event Keys

		/// <summary>
		/// These keys carry no data and are compared only by reference. Each new object() is a
		/// distinct instance, so no two keys can collide even though they share a type.
		/// </summary>
		private static readonly object EventBarCreated = new object();
		private static readonly object EventBarDataBound = new object();
		private static readonly object EventPageSizeChanging = new object();
		private static readonly object EventBarButtonItemClicked = new object();
		private static readonly object EventTemplateCommand = new object();

		#endregion

		#region UI actions consistent with GridControl.MessageFilter
		/// <summary>
		/// These values are matched as strings, so the string value matters and the field name does
		/// not. The two key-press entries sit among the button-click ones, one for the page-size
		/// edit box and one for the go-to-page edit box.
		/// </summary>
		internal static readonly string ProcNameBBFirst				= "OnBBFirstCl";
		internal static readonly string ProcNameBBPrevPage			= "OnBBPrevPageCl";
		internal static readonly string ProcNameBBPrev				= "OnBBPrevCl";
		internal static readonly string ProcNameBBChangePageSize	= "OnBBChPSCl";
		internal static readonly string ProcNameBBChangePageSizeEditKeyPress	= "OnEChPgSzKPrs";
		internal static readonly string ProcNameBBNext				= "OnBBNextCl";
		internal static readonly string ProcNameBBNextPage			= "OnBBNextPageCl";
		internal static readonly string ProcNameBBLast				= "OnBBLastCl";
		internal static readonly string ProcNameBBEdit				= "OnBBEditCl";
		internal static readonly string ProcNameBBDel				= "OnBBDelCl";
		internal static readonly string ProcNameBBRefresh			= "OnBBRefreshCl";
		internal static readonly string ProcNameBBOk				= "OnBBOkCl";
		internal static readonly string ProcNameBBCancel			= "OnBBCancelCl";
		internal static readonly string ProcNameBBGoToPage			= "OnBBGoToPageCl";
		internal static readonly string ProcNameBBGoToPageEditKeyPress			= "OnEGoToPgKPrs";
		internal static readonly string ProcNameBBPageIndex			= "OnBBGoToPageIndCl";
		internal static readonly string ProcNameBBSelectPage		= "OnBBSelPgCh";
		internal static readonly string ProcNameBBCustom			= "OnBBCustom";
		#endregion

		#region Events

		// RecordEventHandler event
		/// <summary>
		/// Occurs after a record is deleted.
		/// </summary>
		[Description( "Occurs after a record is deleted.")]
        [Category("Table")]
		public event Syncfusion.Grouping.RecordEventHandler RecordDeleted
		{             
			// Synchronized on an instance accessor locks the whole control, so every add and
			// remove on this file's events is serialized against the others. The On* raisers do
			// not take that lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				// Combining makes a new multicast delegate. Adding the same handler twice makes it
				// run twice for each raise.
				recordDeletedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				// Removal drops the last matching occurrence, and a handler that was never added
				// leaves the field as it was. When the final handler is removed, the field becomes
				// null, which the raiser reads as "no subscribers".
				recordDeletedHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="RecordDeleted"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnRecordDeleted(Syncfusion.Grouping.RecordEventArgs e)
		{
			// Null means nobody subscribed, so nothing runs. Otherwise the handlers run
			// synchronously in subscription order with this control as sender. TableEventsTarget
			// calls this after any secondary target has already seen the same args.
			if (recordDeletedHandler != null)
				recordDeletedHandler(this, e);
		}

        // TableEventHandler event
        /// <summary>
        /// Occurs when the <see cref="Table"/>.InvalidateSummariesTopDown of a <see cref="Table"/> is called.
        /// </summary>
        [Description("Occurs when the Table.InvalidateSummariesTopDown of a Table is called.")]
		[Category("Table")]
		public event Syncfusion.Grouping.TableEventHandler InvalidatingSummaries
		{             
			// This follows the same locking pattern as RecordDeleted: the accessor holds the
			// control's monitor while the delegate field is replaced.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				// Subscribers are notified when summaries are marked for recalculation, not when
				// the new values are ready.
				invalidatingSummariesHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				invalidatingSummariesHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="InvalidatingSummaries"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnInvalidatingSummaries(Syncfusion.Grouping.TableEventArgs e)
		{
			// This is reached from TableEventsTarget.OnInvalidatingSummaries. Because a subclass
			// override can skip this call, overriders should call the base method to keep
			// subscribers notified.
			if (invalidatingSummariesHandler != null)
				invalidatingSummariesHandler(this, e);
		}

		// RecordValueChangingEventHandler event
		/// <summary>
		/// Occurs when a <see cref="Syncfusion.Grouping.RecordFieldCell"/> cell's value is changed and before <see cref="Record.SetValue"/> is called.
		/// </summary>
        [Description("Occurs when a RecordFieldCell cell's value is changed and before Record.SetValue is called.")]
        [Category("Table")]
		public event Syncfusion.Grouping.RecordValueChangingEventHandler RecordValueChanging
		{             
			// The accessor lock covers only the field update; raising the event happens outside
			// it.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				recordValueChangingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				recordValueChangingHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="RecordValueChanging"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnRecordValueChanging(Syncfusion.Grouping.RecordValueChangingEventArgs e)
		{
			// The args object is shared with the secondary target, which runs first, so any value
			// it sets on e is already visible to these handlers.
			if (recordValueChangingHandler != null)
				recordValueChangingHandler(this, e);
		}

		// TableEventHandler event
		/// <summary>
		/// Occurs before records are categorized after a <see cref="Table"/> is marked dirty.
		/// </summary>
        [Description("Occurs before records are categorized after a table is marked dirty.")]
        [Category("Table")]
		public event Syncfusion.Grouping.TableEventHandler CategorizingRecords
		{             
			// This is the same synchronized add and remove pair as the other events in this
			// region.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				categorizingRecordsHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				categorizingRecordsHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="CategorizingRecords"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnCategorizingRecords(Syncfusion.Grouping.TableEventArgs e)
		{
			// This runs before categorization. OnCategorizedRecords on the grid is the matching
			// call after it, and both are routed through TableEventsTarget.
			if (categorizingRecordsHandler != null)
				categorizingRecordsHandler(this, e);
		}

		// GroupEventHandler event
		/// <summary>
		/// Occurs before the records for a group are sorted.
		/// </summary>
        [Description("Occurs before the records for a group are sorted.")]
        [Category("Table")]
		public event Syncfusion.Grouping.GroupEventHandler SortingItemsInGroup
		{             
			// Handler storage here works like the other events: a single multicast delegate field,
			// null when empty.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				sortingItemsInGroupHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				sortingItemsInGroupHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="SortingItemsInGroup"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnSortingItemsInGroup(Syncfusion.Grouping.GroupEventArgs e)
		{
			// This is paired with OnSortedItemsInGroup below. The engine raises this one first,
			// then the other once the group's records are sorted.
			if (sortingItemsInGroupHandler != null)
				sortingItemsInGroupHandler(this, e);
		}

		// RecordEventHandler event
		/// <summary>
		/// Occurs before a record with nested tables is collapsed.
		/// </summary>
        [Description("Occurs before a record with nested tables is collapsed.")]
        [Category("Table")]
		public event Syncfusion.Grouping.RecordEventHandler RecordCollapsing
		{             
			// Subscribing and unsubscribing lock the control instance, as for the other events.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				recordCollapsingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				recordCollapsingHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="RecordCollapsing"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnRecordCollapsing(Syncfusion.Grouping.RecordEventArgs e)
		{
			// This runs before the collapse, while OnRecordCollapsed on the grid runs after it.
			// Both arrive through TableEventsTarget with the same pattern.
			if (recordCollapsingHandler != null)
				recordCollapsingHandler(this, e);
		}

		// ExceptionRaisedEventHandler event
		/// <summary>
		/// Occurs when an unknown exception has been cached while modifying underlying data in the datasource.
		/// </summary>
        [Category("Table")]
		[Description("Occurs when an unknown exception has been cached while modifying underlying data in the datasource.")]
		public event Syncfusion.Grouping.ExceptionRaisedEventHandler ExceptionRaised
		{             
			// This follows the same synchronized accessor pattern as the events above.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				exceptionRaisedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				exceptionRaisedHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="ExceptionRaised"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnExceptionRaised(Syncfusion.Grouping.ExceptionRaisedEventArgs e)
		{
			// Only handlers are invoked here. Adding the exception text to WarningMessage happens
			// in TableEventsTarget.OnExceptionRaised, after this returns.
			if (exceptionRaisedHandler != null)
				exceptionRaisedHandler(this, e);
		}

		// RecordEventHandler event
		/// <summary>
		/// Occurs after a record with nested tables is expanded.
		/// </summary>
        [Description("Occurs after a record with nested tables is expanded.")]
        [Category("Table")]
		public event Syncfusion.Grouping.RecordEventHandler RecordExpanded
		{             
			// Accessors lock the control instance while replacing the delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				recordExpandedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				recordExpandedHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="GridGroupingControl.RecordExpanded"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnRecordExpanded(Syncfusion.Grouping.RecordEventArgs e)
		{
			// This is the after-expand counterpart of the grid's OnRecordExpanding. Both are
			// reached through TableEventsTarget.
			if (recordExpandedHandler != null)
				recordExpandedHandler(this, e);
		}

		// GroupEventHandler event
		/// <summary>
		/// Occurs before a group is collapsed.
		/// </summary>
        [Description("Occurs before a group is collapsed.")]
        [Category("Table")]
		public event Syncfusion.Grouping.GroupEventHandler GroupCollapsed
		{             
			// This is the same synchronized add and remove pair as elsewhere in the region.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				groupCollapsedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				groupCollapsedHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="GridGroupingControl.GroupCollapsed"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnGroupCollapsed(Syncfusion.Grouping.GroupEventArgs e)
		{
			// This is raised from TableEventsTarget.OnGroupCollapsed after the secondary target.
			// OnGroupCollapsing on the grid is the earlier call in the same sequence.
			if (groupCollapsedHandler != null)
				groupCollapsedHandler(this, e);
		}

		// SelectedRecordsChangedEventHandler event
		/// <summary>
		/// Occurs before a tables selection has changed.
		/// </summary>
		public event Syncfusion.Grouping.SelectedRecordsChangedEventHandler SelectedRecordsChanging
		{             
			// This event carries no Description or Category attributes, so design tools show it
			// without a summary text and outside the Table category.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				selectedRecordsChangingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				selectedRecordsChangingHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="SelectedRecordsChanging"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnSelectedRecordsChanging(Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
		{
			// This is paired with the grid's OnSelectedRecordsChanged, which TableEventsTarget
			// routes the same way.
			if (selectedRecordsChangingHandler != null)
				selectedRecordsChangingHandler(this, e);
		}

		// TableListChangedEventHandler event
		/// <summary>
		/// Occurs before the <see cref="Table"/> processes the <see cref="IBindingList.ListChanged"/> event.
		/// </summary>
        [Description("Occurs before the table processes the IBindingList.ListChanged event.")]
        [Category("Table")]
		public event Syncfusion.Grouping.TableListChangedEventHandler SourceListListChanged
		{             
			// Handler storage is a single delegate field guarded by the control's monitor on add
			// and remove.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				sourceListListChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				sourceListListChangedHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="SourceListListChanged"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnSourceListListChanged(Syncfusion.Grouping.TableListChangedEventArgs e)
		{
			// This runs before the table processes the list change.
			// OnSourceListListChangedCompleted on the grid follows once processing is done.
			if (sourceListListChangedHandler != null)
				sourceListListChangedHandler(this, e);
		}

		// TableEventHandler event
		/// <summary>
		/// Occurs when the <see cref="Table"/>.InvalidateCounterTopDown method of a table was called.
		/// </summary>
        [Description("Occurs when the Table.InvalidateCounterTopDown method of a table was called.")]
        [Category("Table")]
		public event Syncfusion.Grouping.TableEventHandler InvalidatingCounters
		{             
			// This follows the same locking pattern as the other events.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				invalidatingCountersHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				invalidatingCountersHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="InvalidatingCounters"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnInvalidatingCounters(Syncfusion.Grouping.TableEventArgs e)
		{
			// This is reached from TableEventsTarget.OnInvalidatingCounters with the engine's args
			// passed through unchanged.
			if (invalidatingCountersHandler != null)
				invalidatingCountersHandler(this, e);
		}

		// RecordEventHandler event
		/// <summary>
		/// Occurs before a record is deleted.
		/// </summary>
        [Description("Occurs before a record is deleted.")]
        [Category("Table")]
		public event Syncfusion.Grouping.RecordEventHandler RecordDeleting
		{             
			// Accessors lock the control instance, as for RecordDeleted.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				recordDeletingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				recordDeletingHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="RecordDeleting"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnRecordDeleting(Syncfusion.Grouping.RecordEventArgs e)
		{
			// This is the before-delete counterpart of OnRecordDeleted. Both come from
			// TableEventsTarget, with the secondary target notified first in each case.
			if (recordDeletingHandler != null)
				recordDeletingHandler(this, e);
		}

		// GroupEventHandler event
		/// <summary>
		/// Occurs after the records for a group are sorted.
		/// </summary>
        [Description("Occurs after the records for a group are sorted.")]
        [Category("Table")]
		public event Syncfusion.Grouping.GroupEventHandler SortedItemsInGroup
		{             
			// This uses the same synchronized add and remove pair.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				sortedItemsInGroupHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				sortedItemsInGroupHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="SortedItemsInGroup"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnSortedItemsInGroup(Syncfusion.Grouping.GroupEventArgs e)
		{
			// This runs after OnSortingItemsInGroup for the same group, once its records are
			// sorted.
			if (sortedItemsInGroupHandler != null)
				sortedItemsInGroupHandler(this, e);
		}

		// GroupEventHandler event
		/// <summary>
		/// Occurs before a group is expanded.
		/// </summary>
        [Description("Occurs before a group is expanded.")]
        [Category("Table")]
		public event Syncfusion.Grouping.GroupEventHandler GroupExpanding
		{             
			// Accessors lock the control instance while the delegate field changes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				groupExpandingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				groupExpandingHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="GridGroupingControl.GroupExpanding"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnGroupExpanding(Syncfusion.Grouping.GroupEventArgs e)
		{
			// This is raised before the expand. OnGroupExpanded on the grid is the after-event,
			// routed the same way.
			if (groupExpandingHandler != null)
				groupExpandingHandler(this, e);
		}

		// GroupEventHandler event
		/// <summary>
		/// Occurs when a summary has been marked dirty.
		/// </summary>
        [Description("Occurs when a summary has been marked dirty.")]
        [Category("Table")]
		public event Syncfusion.Grouping.GroupEventHandler GroupSummaryInvalidated
		{             
			// This is the same synchronized accessor pattern as the rest of the region.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				groupSummaryInvalidatedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
            remove
			{
				groupSummaryInvalidatedHandler -= value;
			}
		}

        /// <summary>
        /// Raises the <see cref="GridGroupingControl.GroupSummaryInvalidated"/> event
        /// </summary>
        /// <param name="e">The event data.</param>
		protected virtual void OnGroupSummaryInvalidated(Syncfusion.Grouping.GroupEventArgs e)
		{
			// Handlers run synchronously with this control as sender. Nothing else is done here
			// after they return.
			if (groupSummaryInvalidatedHandler != null)
				groupSummaryInvalidatedHandler(this, e);
		}

		#endregion

		#region ICustomTypeDescriptor implementation
		/// <summary>
		/// Passing true as noCustomTypeDesc makes TypeDescriptor use reflected metadata instead of
		/// calling back into this implementation, which would otherwise recurse forever.
		/// </summary>
		System.ComponentModel.AttributeCollection System.ComponentModel.ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true); 
		}

		/// <summary>
		/// The class name, component name and converter all come from plain reflected metadata;
		/// only the property list is customized.
		/// </summary>
		string System.ComponentModel.ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);  
		}
		
		string System.ComponentModel.ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);  
		}

		System.ComponentModel.TypeConverter System.ComponentModel.ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);  
		}

		/// <summary>
		/// The default event and default property are also reflected, so the synthesized relation
		/// properties never become the default.
		/// </summary>
		System.ComponentModel.EventDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);  
		}

		System.ComponentModel.PropertyDescriptor System.ComponentModel.ICustomTypeDescriptor.GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);  
		}

		/// <summary>
		/// Editors are looked up for the control type itself, not for any relation property.
		/// </summary>
		object System.ComponentModel.ICustomTypeDescriptor.GetEditor(System.Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);  
		}

		/// <summary>
		/// The event lists are reflected only; no synthesized events are added.
		/// </summary>
		System.ComponentModel.EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);  
		}

		System.ComponentModel.EventDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);  
		}

		/// <summary>
		/// This delegates with a null filter, so both overloads share the same cache and return the
		/// same collection instance.
		/// </summary>
		System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(null);
		}

		System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			// Reflected properties are read with an empty attribute filter, so this list is the
			// same whatever filter the caller passed in.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(this, new Attribute[0], true); 

			//check if reset has been called or add property has been called
			if (typeProperties == null || pdc.Count != pdcPropertiesCount)
			{
				pdcPropertiesCount = pdc.Count;
				typeProperties = pdc;
			}
			
			// toBeAdded is built fresh on every call and later compared against the previous
			// call's list.
			ArrayList toBeAdded = new ArrayList();
			// Browsable shows these properties in a property grid. Hidden and XmlIgnore keep
			// designer and XML serialization from writing them. RefreshProperties.All makes the
			// grid re-query every property after one changes, so the relation list is rebuilt. The
			// category groups them under TableDescriptors.
			Attribute[] defaultAttributes = new Attribute[]{new BrowsableAttribute(true),
															   new DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
															   new System.Xml.Serialization.XmlIgnoreAttribute(),
															   new RefreshPropertiesAttribute(RefreshProperties.All),	//i need this for refreshing the tableDescriptor relations
															   new CategoryAttribute("TableDescriptors")};
			//create descriptors for all tablereferences.
			String tdName = this.TableDescriptor.Name;
			// Names are built from the parent table name plus each relation name. A table "Orders"
			// with relation "Items" gives "OrdersItems", and a nested relation "Parts" under it
			// gives "OrdersItemsParts", which keeps names unique across levels.
			foreach (Syncfusion.Grouping.RelationDescriptor relation in this.TableDescriptor.Relations)
				AddRelations(toBeAdded, relation.ChildTableDescriptor, tdName + relation.Name, defaultAttributes);   

			// The cache counts as unchanged only if the relation list has the same length and the
			// same names in the same order, and the reflected count matches the previous call's.
			bool equals = true;
			if (tdPropertiesCache.Count != toBeAdded.Count || typePropertiesCount != typeProperties.Count) 
				equals = false;
			else
				for (int i = 0; i < tdPropertiesCache.Count; i++)
					if (((PropertyDescriptor)tdPropertiesCache[i]).Name != ((PropertyDescriptor)toBeAdded[i]).Name)
					{
						equals = false;
						break;
					}
			// These values are stored before the rebuild decision so that the next call compares
			// against this call's state. For example, after the 40-to-41 change above, this call
			// sees 40 versus 41 and rebuilds, and the next call sees 41 versus 41.
			typePropertiesCount = typeProperties.Count;
			tdPropertiesCache = toBeAdded;
            //refresh pdcCache when tableDescriptor properties changed or 
            //if a new property has been added or deleted
			if (pdcCache == null || !equals)
			{
                // The merged array puts reflected properties first and relation descriptors after
                // them. With 50 reflected and 3 relations it holds 53 entries, with relations at
                // indexes 50 to 52.
                PropertyDescriptor[] props = new PropertyDescriptor[typeProperties.Count + toBeAdded.Count];
                typeProperties.CopyTo(props, 0); 
                toBeAdded.CopyTo(props, typeProperties.Count);
                pdcCache = new PropertyDescriptorCollection(props);
			}
            return pdcCache;
		}

		/// <summary>
		/// This walks the relation tree depth-first and adds each parent before its children. The
		/// list order therefore follows the tree, which the name comparison above relies on.
		/// </summary>
		private void AddRelations(ArrayList pds, Syncfusion.Grouping.TableDescriptor tableDescriptor, string name, Attribute[] att)
		{	//child are differently named than the tableDescriptors as the names must be unique
			// The same attribute array instance is shared by every synthesized descriptor.
			pds.Add(new Design.GridTableDescriptorPropertyDescriptor(name, tableDescriptor, att));

			foreach (Syncfusion.Grouping.RelationDescriptor relation in tableDescriptor.Relations)
			{	//name child relations i.e. their tableDescriptor(n)
				// Each recursion level appends its relation name to the name passed in, so a
				// descriptor's name records its whole path from the root table.
				AddRelations(pds, relation.ChildTableDescriptor, name+relation.Name, att);
			}
		}

		/// <summary>
		/// The control is returned as owner for every descriptor, including the synthesized
		/// relation ones.
		/// </summary>
		object System.ComponentModel.ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
		#endregion

		#region class TableWithColGroups
		/// <summary>
		/// This is a Table that can write a COLGROUP before its rows so that fixed layout gets
		/// explicit column widths.
		/// </summary>
		private class TableWithColGroups: System.Web.UI.WebControls.Table
		{
			/// <summary>
			/// This may stay null, and then no COLGROUP is written.
			/// </summary>
			private GridGroupingControl.TableColGroup colGroup;
			private GridGroupingControl gridControl;

			/// <summary>
			/// The layout mode is read once here for the inline style, while RenderContents checks
			/// it again on every render. A later change to the mode therefore affects the COLGROUP
			/// but not this style.
			/// </summary>
			public TableWithColGroups(GridGroupingControl gridControl)
			{
				this.gridControl = gridControl;

				// initial settings need to be in constructor, otherwise having problems inharited from outer table element(i.e. overflow:scroll;)
				if (this.gridControl.TableLayoutMode == TableLayoutMode.Fixed)
				{
					// With table-layout fixed, the browser sizes columns from the first row or the
					// COL widths instead of the cell contents, and overflow hidden clips anything
					// wider.
					this.Style.Add("overflow", "hidden");
					this.Style.Add("table-layout", "fixed");
				}
			}

			/// <summary>
			/// Callers assign a fully built TableColGroup; this class never creates or changes one
			/// itself.
			/// </summary>
			public GridGroupingControl.TableColGroup ColGroup
			{
				get
				{
					return this.colGroup;
				}

				set
				{
					this.colGroup = value;
				}
			}

			/// <summary>
			/// The COLGROUP must be written before the rows, because HTML expects column groups
			/// ahead of the table's rows; the base call writes the rows. Both a fixed layout and a
			/// non-null ColGroup are required for it to appear.
			/// </summary>
			protected override void RenderContents(HtmlTextWriter writer)
			{
				//Added to make the cell width fit.Bug #9387
				if (gridControl.TableLayoutMode == TableLayoutMode.Fixed && colGroup != null)
					colGroup.Render(writer);

				// render normal table
				base.RenderContents(writer);
			}
		}

		#endregion

		#region class TableColGroup
		/// <summary>
		/// This holds the COL entries for one COLGROUP and writes them in list order.
		/// </summary>
		private class TableColGroup
		{
			/// <summary>
			/// This returns the live list, so callers fill it by adding TableColGroupCol items
			/// directly.
			/// </summary>
			public System.Collections.ArrayList Cols
			{
				get
				{
					return this.cols;
				}
			}

			/// <summary>
			/// An empty list still writes an empty COLGROUP pair.
			/// </summary>
			public void Render(HtmlTextWriter writer)
			{
				writer.Write("<COLGROUP>");

				// The foreach casts each item to TableColGroupCol, so any other object type in the
				// list throws InvalidCastException while rendering.
				foreach (TableColGroupCol col in this.Cols)
					col.Render(writer);

				writer.Write("</COLGROUP>");
			}

			private System.Collections.ArrayList cols = new System.Collections.ArrayList();
		}
		#endregion

		#region class TableColGroupCol
		/// <summary>
		/// This is one COL element with an optional pixel width.
		/// </summary>
		private class TableColGroupCol
		{
			public TableColGroupCol(int width)
			{
				this.width = width;
			}

			public void Render(HtmlTextWriter writer)
			{
				// A width of 120 writes <COL style="width:120px">. Passing -1 to the constructor
				// writes a bare <COL> and leaves the width to the browser.
				if (this.width != -1)
					writer.Write("<COL style=\"width:{0}px\">", this.width.ToString());
				else
					writer.Write("<COL>");
			}

			/// <summary>
			/// The constructor always assigns this field, so -1 appears only when a caller passes
			/// it.
			/// </summary>
			private int width = -1;
		}
		#endregion

		#region class TableEventsTarget
		internal partial class TableEventsTarget: Syncfusion.Grouping.ITableEventsTarget
		{
			/// <summary>
			/// This is the grid whose On* methods receive every callback. The grid's own
			/// tableEventsTarget field, when set, is called before them.
			/// </summary>
			private GridGroupingControl grid;

			/// <summary>
			/// One instance is tied to one grid for its whole lifetime; the reference is never
			/// reassigned.
			/// </summary>
			internal TableEventsTarget(GridGroupingControl grid) : base() 
			{	
				this.grid = grid;
			}

			/// <summary>
			/// Each member follows the same order: the grid's optional secondary target first, then
			/// the grid's raiser, both with the same args object. A value the secondary target sets
			/// on e is therefore visible to the grid's subscribers.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnGroupAdded(Syncfusion.Grouping.GroupEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnGroupAdded (e);

				this.grid.OnGroupAdded(e);
			}

			/// <summary>
			/// The secondary target and then the grid are notified before the group is removed.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnGroupRemoving(Syncfusion.Grouping.GroupEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnGroupRemoving (e);
		
				this.grid.OnGroupRemoving(e);
			}

			/// <summary>
			/// The current record manager reset is forwarded unchanged to both receivers.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnCurrentRecordManagerReset(Syncfusion.Grouping.TableEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnCurrentRecordManagerReset (e);
		
				this.grid.OnCurrentRecordManagerReset(e);
			}

			/// <summary>
			/// This is the before-collapse notification; OnGroupCollapsed below is the
			/// after-collapse one.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnGroupCollapsing(Syncfusion.Grouping.GroupEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnGroupCollapsing (e);
		
				this.grid.OnGroupCollapsing(e);
			}

			/// <summary>
			/// Display element changes are forwarded in the same secondary-then-grid order.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnDisplayElementChanged(Syncfusion.Grouping.DisplayElementChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnDisplayElementChanged (e);
		
				this.grid.OnDisplayElementChanged (e);
			}

			/// <summary>
			/// This arrives after OnSourceListListChanged has been handled for the same list
			/// change.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSourceListListChangedCompleted(Syncfusion.Grouping.TableListChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSourceListListChangedCompleted (e);
		
				this.grid.OnSourceListListChangedCompleted (e);
			}

			/// <summary>
			/// This is the after-selection-change counterpart of OnSelectedRecordsChanging.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSelectedRecordsChanged(Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSelectedRecordsChanged (e);
		
				this.grid.OnSelectedRecordsChanged (e);
			}

			/// <summary>
			/// This is the before-change notification for a source list record;
			/// OnSourceListRecordChanged follows.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSourceListRecordChanging(Syncfusion.Grouping.RecordChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSourceListRecordChanging (e);
		
				this.grid.OnSourceListRecordChanging (e);
			}

			/// <summary>
			/// This is the before-expand notification that pairs with OnRecordExpanded.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordExpanding(Syncfusion.Grouping.RecordEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordExpanding (e);
		
				this.grid.OnRecordExpanding (e);
			}

			/// <summary>
			/// The record has changed in the source list by the time this arrives.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSourceListRecordChanged(Syncfusion.Grouping.RecordChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSourceListRecordChanged (e);
		
				this.grid.OnSourceListRecordChanged (e);
			}

			/// <summary>
			/// This is the after-expand counterpart of OnGroupExpanding.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnGroupExpanded(Syncfusion.Grouping.GroupEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnGroupExpanded (e);
		
				this.grid.OnGroupExpanded (e);
			}

			/// <summary>
			/// Both receivers are told the table's source list was replaced.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnTableSourceListChanged(Syncfusion.Grouping.TableEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnTableSourceListChanged (e);
		
				this.grid.OnTableSourceListChanged (e);
			}

			/// <summary>
			/// Both receivers see the same args before the display element changes.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnDisplayElementChanging(Syncfusion.Grouping.DisplayElementChangingEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnDisplayElementChanging (e);
		
				this.grid.OnDisplayElementChanging(e);
			}

			/// <summary>
			/// Categorization has finished when this arrives; OnCategorizingRecords marks its
			/// start.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnCategorizedRecords(Syncfusion.Grouping.TableEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnCategorizedRecords (e);
		
				this.grid.OnCategorizedRecords(e);
			}
			void Syncfusion.Grouping.ITableEventsTarget.OnCurrentRecordContextChange(Syncfusion.Grouping.CurrentRecordContextChangeEventArgs e)
			{
				// When an Update action arrives while the grid's recordUpdateUnsuccessful flag is
				// set, the action is cancelled and returned early, so neither the secondary target
				// nor the grid sees it. Other actions, or an Update with the flag clear, pass
				// through normally.
				if (e.Action == CurrentRecordAction.Update && this.grid.recordUpdateUnsuccessful)
				{
					e.Cancel = true;
					return;
				}
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnCurrentRecordContextChange (e);
		
				this.grid.OnCurrentRecordContextChange(e);
			}

			/// <summary>
			/// The record has finished collapsing when both receivers are called.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordCollapsed(Syncfusion.Grouping.RecordEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordCollapsed (e);
		
				this.grid.OnRecordCollapsed(e);
			}

			/// <summary>
			/// A value has been written to the record; OnRecordValueChanging was the before-write
			/// call.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordValueChanged(Syncfusion.Grouping.RecordValueChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordValueChanged (e);
		
				this.grid.OnRecordValueChanged(e);
			}

			/// <summary>
			/// After-delete notification, reaching the grid's RecordDeleted subscribers last.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordDeleted(Syncfusion.Grouping.RecordEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordDeleted (e);
		
				this.grid.OnRecordDeleted(e);
			}

			/// <summary>
			/// This forwards summary invalidation to the secondary target and then to
			/// InvalidatingSummaries subscribers.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnInvalidatingSummaries(Syncfusion.Grouping.TableEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnInvalidatingSummaries (e);
		
				this.grid.OnInvalidatingSummaries (e);
			}

			/// <summary>
			/// The secondary target runs first, so it can inspect the change before the grid's
			/// subscribers do.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordValueChanging(Syncfusion.Grouping.RecordValueChangingEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordValueChanging (e);
		
				this.grid.OnRecordValueChanging (e);
			}

			/// <summary>
			/// This reaches CategorizingRecords subscribers after the secondary target.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnCategorizingRecords(Syncfusion.Grouping.TableEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnCategorizingRecords (e);
		
				this.grid.OnCategorizingRecords(e);
			}

			/// <summary>
			/// This is the start of a group's sort; OnSortedItemsInGroup reports its end.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSortingItemsInGroup(Syncfusion.Grouping.GroupEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSortingItemsInGroup (e);
		
				this.grid.OnSortingItemsInGroup(e);
			}

			/// <summary>
			/// This reaches RecordCollapsing subscribers after the secondary target.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordCollapsing(Syncfusion.Grouping.RecordEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordCollapsing (e);
		
				this.grid.OnRecordCollapsing(e);
			}

			/// <summary>
			/// The secondary target and the grid's subscribers both run before the message handling
			/// below, so either can set e.Cancel to keep the text out of WarningMessage.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnExceptionRaised(Syncfusion.Grouping.ExceptionRaisedEventArgs e)
			{
				if (grid.tableEventsTarget != null)
					grid.tableEventsTarget.OnExceptionRaised(e);

				grid.OnExceptionRaised(e);

                // Unless a handler cancelled it, the exception text is appended to WarningMessage,
                // each message after the first on a line of its own.
                if (!e.Cancel)
                {
					// Only the top-level exception's Message is kept; inner exceptions and the
					// stack trace are not added.
					string message = e.Exception.Message;
					if (grid.WarningMessage == string.Empty)
						grid.WarningMessage = message;
					else
						grid.WarningMessage = grid.WarningMessage + "\n" + message;
				}
			}

			/// <summary>
			/// The record has expanded when GridGroupingControl.RecordExpanded subscribers are
			/// called.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnRecordExpanded(Syncfusion.Grouping.RecordEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnRecordExpanded (e);
		
				this.grid.OnRecordExpanded(e);
			}

			/// <summary>
			/// This reaches GroupCollapsed subscribers after the secondary target.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnGroupCollapsed(Syncfusion.Grouping.GroupEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnGroupCollapsed (e);
		
				this.grid.OnGroupCollapsed(e);
			}

			/// <summary>
			/// This is the before-change selection notification, delivered to
			/// SelectedRecordsChanging subscribers.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSelectedRecordsChanging(Syncfusion.Grouping.SelectedRecordsChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSelectedRecordsChanging (e);
		
				this.grid.OnSelectedRecordsChanging (e);
			}

			/// <summary>
			/// This runs before the table processes the list change; the completed notification
			/// comes later through OnSourceListListChangedCompleted.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnSourceListListChanged(Syncfusion.Grouping.TableListChangedEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnSourceListListChanged (e);
		
				this.grid.OnSourceListListChanged (e);
			}

			/// <summary>
			/// This is the last forwarder in the class. It passes counter invalidation to the
			/// secondary target and then to InvalidatingCounters subscribers.
			/// </summary>
			void Syncfusion.Grouping.ITableEventsTarget.OnInvalidatingCounters(Syncfusion.Grouping.TableEventArgs e)
			{
				if (this.grid.tableEventsTarget != null)
					this.grid.tableEventsTarget.OnInvalidatingCounters (e);
		
				this.grid.OnInvalidatingCounters (e);
			}
		}
		#endregion
	}

	#endregion
}
