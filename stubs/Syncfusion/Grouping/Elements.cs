// Stand-in for the grouping engine's display elements (outside code): each keeps its parent and what is added to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Syncfusion.Grouping
{
	public enum DisplayElementKind { None, Record, RecordPreview, AddNewRecord, Caption, ColumnHeader, FilterBar, GroupHeader, GroupFooter, GroupPreview, Summary, NestedTable, ErrorMessage }

	public class Element : IDisposable
	{
		Table parentTable;
		public Element() { }
		public Element(Element parent) { ParentElement = parent; }
		public Element ParentElement { get; set; }
		public virtual DisplayElementKind Kind { get { return DisplayElementKind.None; } }
		public Table ParentTable { get { return parentTable != null || ParentElement == null ? parentTable : ParentElement.ParentTable; } set { parentTable = value; } }
		public Table EngineTable { get { return ParentTable; } }
		public Engine Engine { get { return ParentTable == null ? null : ParentTable.Engine; } }
		public TableDescriptor ParentTableDescriptor { get { return ParentTable == null ? null : ParentTable.TableDescriptor; } }
		public Record ParentRecord { get { return this as Record ?? (Record)Find(e => e is Record); } }
		public Group ParentGroup { get { return (Group)Find(e => e is Group); } }
		public ChildTable ParentChildTable { get { return (ChildTable)Find(e => e is ChildTable); } }
		public Element ParentSection { get { return Find(e => e is RowElementsSection || e is RecordsDetails); } }
		Element Find(Predicate<Element> match) { for (Element e = ParentElement; e != null; e = e.ParentElement) if (match(e)) return e; return null; }
		internal ITableEventsTarget Target { get { return Engine == null ? null : Engine.ForwardTableEvents; } }
		public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing) { }
	}

	public class Record : Element
	{
		ArrayList nestedTables;
		bool expanded;
		internal object data;
		internal IList list;
		public Record(Table parentTable) { ParentTable = parentTable; }
		public override DisplayElementKind Kind { get { return DisplayElementKind.Record; } }
		public object GetData() { return data; }
		public object GetValue(string fieldName) { PropertyDescriptor pd = Property(fieldName); return pd == null ? null : pd.GetValue(data); }
		public void SetValue(string fieldName, object value)
		{
			PropertyDescriptor pd = Property(fieldName);
			if (pd == null) return;
			RecordValueChangingEventArgs e = new RecordValueChangingEventArgs(this, fieldName, value);
			if (Target != null) Target.OnRecordValueChanging(e);
			if (e.Cancel) return;
			pd.SetValue(data, e.NewValue);
			if (Target != null) Target.OnRecordValueChanged(new RecordValueChangedEventArgs(this, fieldName));
		}
		PropertyDescriptor Property(string name) { return data == null ? null : TypeDescriptor.GetProperties(data)[name]; }
		public bool SetCurrent() { ParentTable.CurrentElement = this; return ParentTable.CurrentElement == this; }
		public void Delete()
		{
			Table table = ParentTable;
			ITableEventsTarget target = Target;
			RecordEventArgs e = new RecordEventArgs(this);
			if (target != null) target.OnRecordDeleting(e);
			DataRowView row = data as DataRowView;
			if (row != null) row.Delete();
			else if (list != null && !list.IsFixedSize) list.Remove(data);
			table.Remove(this);
			if (target != null) target.OnRecordDeleted(e);
		}
		public ChildTable GetRelatedChildTable(RelationDescriptor relation)
		{
			int i = ParentTableDescriptor.Relations.IndexOf(relation);
			return i < 0 || i >= NestedTables.Count ? null : ((NestedTable)NestedTables[i]).ChildTable;
		}
		public bool IsEditing { get { return ParentTable != null && ParentTable.CurrentRecordManager.IsEditing && ParentTable.CurrentRecord == this; } }
		public bool IsSelected() { return ParentTable != null && ParentTable.SelectedRecords.Contains(this); }
		public void SetSelected(bool selected)
		{
			if (ParentTable == null || selected == IsSelected()) return;
			SelectedRecordsChangedEventArgs e = new SelectedRecordsChangedEventArgs(ParentTable, this, selected ? ListChangedType.ItemAdded : ListChangedType.ItemDeleted);
			if (Target != null) Target.OnSelectedRecordsChanging(e);
			if (selected) ParentTable.SelectedRecords.Add(this); else ParentTable.SelectedRecords.Remove(this);
			if (Target != null) Target.OnSelectedRecordsChanged(e);
		}
		public bool IsExpanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value) return;
				RecordEventArgs e = new RecordEventArgs(this);
				if (Target != null) { if (value) Target.OnRecordExpanding(e); else Target.OnRecordCollapsing(e); }
				expanded = value;
				if (Target != null) { if (value) Target.OnRecordExpanded(e); else Target.OnRecordCollapsed(e); }
			}
		}
		public IList NestedTables
		{
			get
			{
				if (nestedTables == null)
				{
					nestedTables = new ArrayList();
					if (ParentTable != null)
						foreach (RelationDescriptor rel in ParentTable.TableDescriptor.Relations)
						{
							NestedTable n = Engine.CreateNestedTable(this);
							Table related = ParentTable.RelatedTables[rel.Name];
							n.ChildTable = Engine.CreateChildTable(n);
							n.ChildTable.ParentTable = related;
							DataRowView row = data as DataRowView;
							if (row != null && related != null && row.DataView.Table.ChildRelations.Contains(rel.Name))
								related.Fill(n.ChildTable, row.CreateChildView(rel.Name));
							nestedTables.Add(n);
						}
				}
				return nestedTables;
			}
		}
	}

	public class Group : Element
	{
		readonly List<Group> groups = new List<Group>();
		readonly ArrayList records = new ArrayList();
		bool expanded = true;
		public Group(Element parent) : base(parent) { IsCollapsible = true; }
		public List<Group> Groups { get { return groups; } }
		public IList Records { get { return records; } }
		/// <summary>
		/// In this stub FilteredRecords returns the same list as Records, so it also holds records
		/// that the table's record filters would exclude; in Syncfusion, FilteredRecords holds only
		/// the records that pass those filters.
		/// </summary>
		public IList FilteredRecords { get { return records; } }
		public IList GroupTypedListRecords { get { ArrayList list = new ArrayList(); foreach (Record r in records) list.Add(r.GetData()); return list; } }
		public Record GetFirstRecord() { if (records.Count > 0) return (Record)records[0]; foreach (Group g in groups) { Record r = g.GetFirstRecord(); if (r != null) return r; } return null; }
		public bool IsCollapsible { get; set; }
		public bool IsExpanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value) return;
				GroupEventArgs e = new GroupEventArgs(this);
				if (Target != null) { if (value) Target.OnGroupExpanding(e); else Target.OnGroupCollapsing(e); }
				expanded = value;
				if (Target != null) { if (value) Target.OnGroupExpanded(e); else Target.OnGroupCollapsed(e); }
			}
		}
		public void ExpandAllGroups(bool includeNested) { SetGroups(true, includeNested); }
		public void CollapseAllGroups(bool includeNested) { SetGroups(false, includeNested); }
		public void ExpandAllRecords(bool includeNested) { SetRecords(true, includeNested); }
		public void CollapseAllRecords(bool includeNested) { SetRecords(false, includeNested); }
		void SetGroups(bool expand, bool nested)
		{
			foreach (Group g in groups) { g.IsExpanded = expand; g.SetGroups(expand, nested); }
			if (nested) foreach (Record r in records) foreach (NestedTable n in r.NestedTables) if (n.ChildTable != null) { n.ChildTable.IsExpanded = expand; n.ChildTable.SetGroups(expand, true); }
		}
		void SetRecords(bool expand, bool nested)
		{
			foreach (Group g in groups) g.SetRecords(expand, nested);
			foreach (Record r in records) { r.IsExpanded = expand; if (nested) foreach (NestedTable n in r.NestedTables) if (n.ChildTable != null) n.ChildTable.SetRecords(expand, true); }
		}
	}

	public class ChildTable : Group
	{
		readonly RuntimeElementsInTableCollection displayElements = new RuntimeElementsInTableCollection();
		public ChildTable(Element parent) : base(parent) { }
		public RuntimeElementsInTableCollection DisplayElements { get { return displayElements; } }
		public NestedTable ParentNestedTable { get { return ParentElement as NestedTable; } }
	}

	public class RuntimeElementsInTableCollection : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public int Count { get { return items.Count; } }
		public Element this[int index] { get { return (Element)items[index]; } }
		public int IndexOf(Element element) { return items.IndexOf(element); }
		public void Add(Element element) { items.Add(element); }
		public void Remove(Element element) { items.Remove(element); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public class GroupVisibleElementsInfo { public int TotalChildCount { get; set; } }

	public class NestedTable : Element
	{
		public NestedTable(Element parent) : base(parent) { }
		public override DisplayElementKind Kind { get { return DisplayElementKind.NestedTable; } }
		public ChildTable ChildTable { get; set; }
	}

	public class RecordsDetails : Element { public RecordsDetails(Group parent) : base(parent) { } }
	public class RowElementsSection : Element { public RowElementsSection(Group parent) : base(parent) { } }

	public class CaptionSection : RowElementsSection
	{
		readonly ArrayList captionRows = new ArrayList();
		public CaptionSection(Group parent) : base(parent) { }
		public IList CaptionRows { get { return captionRows; } }
	}

	public class CaptionRow : Element
	{
		public CaptionRow(CaptionSection parent) : base(parent) { }
		public override DisplayElementKind Kind { get { return DisplayElementKind.Caption; } }
		public new CaptionSection ParentElement { get { return (CaptionSection)base.ParentElement; } }
	}

	public class SummaryRow : Element
	{
		public SummaryRow(Element parent, SummaryRowDescriptor summaryRowDescriptor) : base(parent) { SummaryRowDescriptor = summaryRowDescriptor; }
		public override DisplayElementKind Kind { get { return DisplayElementKind.Summary; } }
		public SummaryRowDescriptor SummaryRowDescriptor { get; private set; }
	}
}
