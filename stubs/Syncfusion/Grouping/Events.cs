// Stand-in for the grouping engine's event args, handlers and the events target interface (outside code): each args keeps what it is given.
using System;
using System.ComponentModel;

namespace Syncfusion.Grouping
{
	public enum CurrentRecordAction { BeginEdit, EndEdit, CancelEdit, Update, Navigate }

	public class TableEventArgs : EventArgs { public TableEventArgs(Table table) { Table = table; } public Table Table { get; private set; } }
	public class GroupEventArgs : EventArgs { public GroupEventArgs(Group group) { Group = group; } public Group Group { get; private set; } }
	public class RecordEventArgs : EventArgs { public RecordEventArgs(Record record) { Record = record; } public Record Record { get; private set; } }
	/// <summary>
	/// This class and the other argument classes below with empty bodies carry no data in this
	/// stub, while the library's versions report details of the change, such as the record or
	/// element involved and the kind of change.
	/// </summary>
	public class TableListChangedEventArgs : EventArgs { }
	public class SelectedRecordsChangedEventArgs : EventArgs { public SelectedRecordsChangedEventArgs(Table table, Record record, ListChangedType action) { Table = table; Record = record; Action = action; } public Table Table { get; private set; } public Record Record { get; private set; } public ListChangedType Action { get; private set; } }
	public class RecordChangedEventArgs : EventArgs { }
	public class RecordValueChangingEventArgs : CancelEventArgs { public RecordValueChangingEventArgs(Record record, string fieldName, object newValue) { Record = record; FieldName = fieldName; NewValue = newValue; } public Record Record { get; private set; } public string FieldName { get; private set; } public object NewValue { get; set; } }
	public class RecordValueChangedEventArgs : EventArgs { public RecordValueChangedEventArgs(Record record, string fieldName) { Record = record; FieldName = fieldName; } public Record Record { get; private set; } public string FieldName { get; private set; } }
	public class DisplayElementChangingEventArgs : EventArgs { }
	public class DisplayElementChangedEventArgs : EventArgs { }
	public class CurrentRecordContextChangeEventArgs : CancelEventArgs { public CurrentRecordContextChangeEventArgs(CurrentRecordAction action, Record record) { Action = action; Record = record; } public CurrentRecordAction Action { get; private set; } public Record Record { get; private set; } }
	public class ExceptionRaisedEventArgs : CancelEventArgs { public ExceptionRaisedEventArgs(Exception exception) { Exception = exception; } public Exception Exception { get; private set; } }
	public class DescriptorPropertyChangedEventArgs : EventArgs { public DescriptorPropertyChangedEventArgs(string propertyName) { PropertyName = propertyName; } public string PropertyName { get; private set; } }
	public class FieldValueEventArgs : EventArgs { }
	public class QueryRecordMeetsFilterCriteriaEventArgs : EventArgs { }

	public delegate void TableEventHandler(object sender, TableEventArgs e);
	public delegate void GroupEventHandler(object sender, GroupEventArgs e);
	public delegate void RecordEventHandler(object sender, RecordEventArgs e);
	public delegate void TableListChangedEventHandler(object sender, TableListChangedEventArgs e);
	public delegate void SelectedRecordsChangedEventHandler(object sender, SelectedRecordsChangedEventArgs e);
	public delegate void RecordChangedEventHandler(object sender, RecordChangedEventArgs e);
	public delegate void RecordValueChangingEventHandler(object sender, RecordValueChangingEventArgs e);
	public delegate void RecordValueChangedEventHandler(object sender, RecordValueChangedEventArgs e);
	public delegate void DisplayElementChangingEventHandler(object sender, DisplayElementChangingEventArgs e);
	public delegate void DisplayElementChangedEventHandler(object sender, DisplayElementChangedEventArgs e);
	public delegate void CurrentRecordContextChangeEventHandler(object sender, CurrentRecordContextChangeEventArgs e);
	public delegate void ExceptionRaisedEventHandler(object sender, ExceptionRaisedEventArgs e);
	public delegate void DescriptorPropertyChangedEventHandler(object sender, DescriptorPropertyChangedEventArgs e);
	public delegate void FieldValueEventHandler(object sender, FieldValueEventArgs e);

	public interface ITableEventsTarget
	{
		void OnGroupAdded(GroupEventArgs e);
		void OnGroupRemoving(GroupEventArgs e);
		void OnGroupCollapsing(GroupEventArgs e);
		void OnGroupCollapsed(GroupEventArgs e);
		void OnGroupExpanding(GroupEventArgs e);
		void OnGroupExpanded(GroupEventArgs e);
		void OnGroupSummaryInvalidated(GroupEventArgs e);
		void OnSortingItemsInGroup(GroupEventArgs e);
		void OnSortedItemsInGroup(GroupEventArgs e);
		void OnCurrentRecordManagerReset(TableEventArgs e);
		void OnTableSourceListChanged(TableEventArgs e);
		void OnCategorizingRecords(TableEventArgs e);
		void OnCategorizedRecords(TableEventArgs e);
		void OnInvalidatingSummaries(TableEventArgs e);
		void OnInvalidatingCounters(TableEventArgs e);
		void OnDisplayElementChanging(DisplayElementChangingEventArgs e);
		void OnDisplayElementChanged(DisplayElementChangedEventArgs e);
		void OnSourceListListChanged(TableListChangedEventArgs e);
		void OnSourceListListChangedCompleted(TableListChangedEventArgs e);
		void OnSelectedRecordsChanging(SelectedRecordsChangedEventArgs e);
		void OnSelectedRecordsChanged(SelectedRecordsChangedEventArgs e);
		void OnSourceListRecordChanging(RecordChangedEventArgs e);
		void OnSourceListRecordChanged(RecordChangedEventArgs e);
		void OnRecordExpanding(RecordEventArgs e);
		void OnRecordExpanded(RecordEventArgs e);
		void OnRecordCollapsing(RecordEventArgs e);
		void OnRecordCollapsed(RecordEventArgs e);
		void OnRecordDeleting(RecordEventArgs e);
		void OnRecordDeleted(RecordEventArgs e);
		void OnRecordValueChanging(RecordValueChangingEventArgs e);
		void OnRecordValueChanged(RecordValueChangedEventArgs e);
		void OnCurrentRecordContextChange(CurrentRecordContextChangeEventArgs e);
		void OnExceptionRaised(ExceptionRaisedEventArgs e);
	}
}
