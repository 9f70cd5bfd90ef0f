// Stand-in for the grouping engine's Table (outside code): hands back the records of the bound data that meet the record filters, in the sorted columns' order, and keeps the current and selected records.
using System.Collections;

namespace Syncfusion.Grouping
{
	public class Table
	{
		ArrayList records;
		ChildTable topLevelGroup;
		RelatedTableCollection relatedTables;
		readonly Table relationParentTable;
		Element currentElement;
		string appliedState;
		readonly Hashtable childTables = new Hashtable();
		readonly SelectedRecordsCollection selectedRecords = new SelectedRecordsCollection();
		readonly CurrentRecordManager currentRecordManager;
		public Table(TableDescriptor tableDescriptor, Table relationParentTable) { TableDescriptor = tableDescriptor; this.relationParentTable = relationParentTable; currentRecordManager = new CurrentRecordManager(this); }
		public TableDescriptor TableDescriptor { get; private set; }
		public Engine Engine { get { return TableDescriptor.Engine; } }
		public IList Records { get { Build(); return records; } }
		public IList FilteredRecords { get { return TopLevelGroup.Records; } }
		public ChildTable TopLevelGroup { get { Build(); ApplyFilters(); return topLevelGroup; } }
		public ChildTable FilteredChildTable { get; set; }
		public SelectedRecordsCollection SelectedRecords { get { return selectedRecords; } }
		public CurrentRecordManager CurrentRecordManager { get { return currentRecordManager; } }
		public RelatedTableCollection RelatedTables
		{
			get
			{
				if (relatedTables == null)
				{
					relatedTables = new RelatedTableCollection();
					foreach (RelationDescriptor rel in TableDescriptor.Relations)
						relatedTables.Add(rel.Name, Engine.CreateTable(rel.ChildTableDescriptor, this));
				}
				return relatedTables;
			}
		}
		public Element CurrentElement
		{
			get { return currentElement; }
			set
			{
				if (currentElement == value) return;
				Record next = value == null ? null : value.ParentRecord;
				if (next != CurrentRecord && Engine.ForwardTableEvents != null)
				{
					CurrentRecordContextChangeEventArgs e = new CurrentRecordContextChangeEventArgs(CurrentRecordAction.Navigate, next);
					Engine.ForwardTableEvents.OnCurrentRecordContextChange(e);
					if (e.Cancel) return;
				}
				currentElement = value;
			}
		}
		public Record CurrentRecord { get { return currentElement == null ? null : currentElement.ParentRecord; } }
		public void BeginEdit() { currentRecordManager.BeginEdit(); }
		public void EndEdit() { currentRecordManager.EndEdit(); }
		public void CancelEdit() { currentRecordManager.CancelEdit(); }
		public ChildTable AddChildTableIfNotExists(object[] groupPath)
		{
			string key = string.Join("\u0001", groupPath);
			ChildTable ct = (ChildTable)childTables[key];
			if (ct == null) { ct = Engine.CreateChildTable(TopLevelGroup); ct.ParentTable = this; childTables[key] = ct; TopLevelGroup.Groups.Add(ct); }
			return ct;
		}
		void Build()
		{
			if (records != null) return;
			records = new ArrayList();
			topLevelGroup = Engine.CreateChildTable(null);
			topLevelGroup.ParentTable = this;
			if (relationParentTable == null) Fill(topLevelGroup, Engine.GetSourceList());
		}
		/// <summary>
		/// Only the record filters and sorted columns are applied. GroupedColumns are never read,
		/// so no groups are built, whereas Syncfusion sorts records into groups by those columns.
		/// </summary>
		void ApplyFilters()
		{
			if (relationParentTable != null) return;
			string state = "";
			foreach (RecordFilterDescriptor f in TableDescriptor.RecordFilters) foreach (FilterCondition c in f.Conditions) state += f.Name + c.CompareOperator + c.CompareValue + ";";
			foreach (SortColumnDescriptor sc in TableDescriptor.SortedColumns) state += "|" + sc.Name + sc.SortDirection;
			if (state == appliedState) return;
			appliedState = state;
			ArrayList shown = new ArrayList();
			foreach (Record r in records) if (TableDescriptor.RecordFilters.Matches(r)) shown.Add(r);
			if (TableDescriptor.SortedColumns.Count > 0) shown.Sort(new RecordComparer(TableDescriptor.SortedColumns));
			topLevelGroup.Records.Clear();
			topLevelGroup.DisplayElements.Clear();
			foreach (Record r in shown) Show(topLevelGroup, r);
		}
		class RecordComparer : IComparer
		{
			readonly SortColumnDescriptorCollection sorts;
			public RecordComparer(SortColumnDescriptorCollection sorts) { this.sorts = sorts; }
			public int Compare(object x, object y)
			{
				foreach (SortColumnDescriptor sc in sorts)
				{
					object a = ((Record)x).GetValue(sc.Name), b = ((Record)y).GetValue(sc.Name);
					int c = Comparer.Default.Compare(a is System.DBNull ? null : a, b is System.DBNull ? null : b);
					if (c != 0) return sc.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? c : -c;
				}
				return 0;
			}
		}
		static void Show(ChildTable group, Record r) { group.Records.Add(r); group.DisplayElements.Add(r); }
		internal void Fill(ChildTable group, IEnumerable list)
		{
			Build();
			if (list == null) return;
			foreach (object item in list)
			{
				Record r = Engine.CreateRecord(this);
				r.data = item;
				r.list = list as IList;
				r.ParentElement = group;
				records.Add(r);
				Show(group, r);
			}
		}
		internal void Remove(Record r)
		{
			records.Remove(r);
			Group g = r.ParentGroup;
			if (g != null) g.Records.Remove(r);
			ChildTable ct = r.ParentChildTable;
			if (ct != null) ct.DisplayElements.Remove(r);
			selectedRecords.Remove(r);
			if (CurrentRecord == r) currentElement = null;
		}
	}

	public class RelatedTableCollection : IEnumerable
	{
		readonly Hashtable byName = new Hashtable();
		readonly ArrayList tables = new ArrayList();
		public void Add(string name, Table table) { byName[name] = table; tables.Add(table); }
		public Table this[string name] { get { return (Table)byName[name]; } }
		public IEnumerator GetEnumerator() { return tables.GetEnumerator(); }
	}

	public class SelectedRecord { public SelectedRecord(Record record) { Record = record; } public Record Record { get; private set; } }

	public class SelectedRecordsCollection : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public int Count { get { return items.Count; } }
		public SelectedRecord this[int index] { get { return (SelectedRecord)items[index]; } }
		public bool Contains(Record record) { return IndexOf(record) >= 0; }
		public int IndexOf(Record record) { for (int i = 0; i < items.Count; i++) if (this[i].Record == record) return i; return -1; }
		public void Add(Record record) { if (!Contains(record)) items.Add(new SelectedRecord(record)); }
		public void Remove(Record record) { int i = IndexOf(record); if (i >= 0) items.RemoveAt(i); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public class CurrentRecordManager
	{
		readonly Table table;
		public CurrentRecordManager(Table table) { this.table = table; }
		public bool IsEditing { get; private set; }
		public bool BeginEdit() { return Change(CurrentRecordAction.BeginEdit, true); }
		public bool EndEdit() { return Change(CurrentRecordAction.EndEdit, false); }
		public bool CancelEdit() { return Change(CurrentRecordAction.CancelEdit, false); }
		public bool Navigate(int offset)
		{
			IList records = table.FilteredRecords;
			if (records.Count == 0) return false;
			int i = records.IndexOf(table.CurrentRecord) + offset;
			i = i < 0 ? 0 : i >= records.Count ? records.Count - 1 : i;
			return ((Record)records[i]).SetCurrent();
		}
		bool Change(CurrentRecordAction action, bool editing)
		{
			if (table.CurrentRecord == null || IsEditing == editing) return false;
			CurrentRecordContextChangeEventArgs e = new CurrentRecordContextChangeEventArgs(action, table.CurrentRecord);
			ITableEventsTarget target = table.Engine.ForwardTableEvents;
			if (target != null) target.OnCurrentRecordContextChange(e);
			if (e.Cancel) return false;
			IsEditing = editing;
			return true;
		}
	}
}
