// Stand-in for the grouping engine's descriptors (outside code): each keeps what is set and holds what is added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Grouping
{
	/// <summary>
	/// This stub's RelationKind has only two members, while the Syncfusion enum has further
	/// relation kinds, such as foreign-key reference and uniform child list.
	/// </summary>
	public enum RelationKind { RelatedMasterDetails, ForeignKeyKeyWords }

	public interface IStandardValuesProvider { ICollection GetStandardValues(PropertyDescriptor pd); }

	public class StandardValuesCollectionConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return context != null && context.Instance is IStandardValuesProvider; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return new StandardValuesCollection(((IStandardValuesProvider)context.Instance).GetStandardValues(context.PropertyDescriptor)); }
	}

	public class DescriptorBaseConverter : ExpandableObjectConverter { }

	public abstract class DescriptorBase : IDisposable
	{
		public bool Disposing { get; private set; }
		public virtual bool ShouldSerialize() { return true; }
		public abstract string GetName();
		public void Dispose() { Disposing = true; Dispose(true); GC.SuppressFinalize(this); }
		protected virtual void Dispose(bool disposing) { }
	}

	public class DescriptorCollection<T> : List<T> where T : DescriptorBase
	{
		public T this[string name] { get { int i = IndexOf(name); return i < 0 ? null : this[i]; } }
		public int IndexOf(string name) { return FindIndex(d => d.GetName() == name); }
		public bool Contains(string name) { return IndexOf(name) >= 0; }
	}

	public class FieldDescriptor : DescriptorBase
	{
		readonly PropertyDescriptor propertyDescriptor;
		readonly RelationDescriptor relation;
		readonly FieldDescriptor relatedDescriptor;
		public FieldDescriptor(string name, PropertyDescriptor propertyDescriptor, RelationDescriptor relation = null, FieldDescriptor relatedDescriptor = null) { Name = name; this.propertyDescriptor = propertyDescriptor; this.relation = relation; this.relatedDescriptor = relatedDescriptor; }
		public string Name { get; set; }
		public override string GetName() { return Name; }
		public PropertyDescriptor GetPropertyDescriptor() { return propertyDescriptor; }
		public Type GetPropertyType() { return propertyDescriptor == null ? typeof(object) : propertyDescriptor.PropertyType; }
		public RelationDescriptor GetRelation() { return relation; }
		public FieldDescriptor GetRelatedDescriptor() { return relatedDescriptor; }
		public bool IsRelatedField() { return relation != null; }
		public bool IsComplexPropertyField() { return IsRelatedField() && Type.GetTypeCode(GetPropertyType()) == TypeCode.Object; }
	}

	public class FieldDescriptorCollection : DescriptorCollection<FieldDescriptor> { }

	public class SortColumnDescriptor : DescriptorBase
	{
		public SortColumnDescriptor(string name, ListSortDirection sortDirection) { Name = name; SortDirection = sortDirection; }
		public string Name { get; set; }
		public ListSortDirection SortDirection { get; set; }
		public override string GetName() { return Name; }
	}

	public class SortColumnDescriptorCollection : DescriptorCollection<SortColumnDescriptor>
	{
		public void Add(string name, ListSortDirection sortDirection) { Add(new SortColumnDescriptor(name, sortDirection)); }
		public void Remove(string name) { int i = IndexOf(name); if (i >= 0) RemoveAt(i); }
	}

	public class RelationDescriptor : DescriptorBase
	{
		public string Name { get; set; }
		public RelationKind RelationKind { get; set; }
		public TableDescriptor ChildTableDescriptor { get; set; }
		public List<RelationKey> RelationKeys { get { return relationKeys; } }
		readonly List<RelationKey> relationKeys = new List<RelationKey>();
		public override string GetName() { return Name; }
	}

	public class RelationKey
	{
		public RelationKey(string parentKeyField) { ParentKeyField = parentKeyField; }
		public string ParentKeyField { get; set; }
	}

	/// <summary>
	/// This stub's FilterCompareOperator offers only Equals, while the Syncfusion enum also has
	/// operators such as NotEquals, LessThan, GreaterThan and Like.
	/// </summary>
	public enum FilterCompareOperator { Equals }

	public class FilterCondition
	{
		public FilterCondition(FilterCompareOperator compareOperator, object compareValue) { CompareOperator = compareOperator; CompareValue = compareValue; }
		public FilterCompareOperator CompareOperator { get; set; }
		public object CompareValue { get; set; }
		internal bool Matches(object value)
		{
			bool empty = value == null || value is DBNull, emptyWanted = CompareValue == null || CompareValue is DBNull;
			return empty || emptyWanted ? empty == emptyWanted : Convert.ToString(value) == Convert.ToString(CompareValue);
		}
	}

	public class RecordFilterDescriptor : DescriptorBase
	{
		readonly List<FilterCondition> conditions = new List<FilterCondition>();
		public RecordFilterDescriptor(string name) { Name = name; }
		public string Name { get; set; }
		public List<FilterCondition> Conditions { get { return conditions; } }
		public override string GetName() { return Name; }
		public void InitializeFrom(RecordFilterDescriptor other) { Name = other.Name; conditions.Clear(); conditions.AddRange(other.conditions); }
	}

	public class RecordFilterDescriptorCollection : DescriptorCollection<RecordFilterDescriptor>
	{
		public void Remove(string name) { int i = IndexOf(name); if (i >= 0) RemoveAt(i); }
		internal bool Matches(Record r) { foreach (RecordFilterDescriptor f in this) foreach (FilterCondition c in f.Conditions) if (!c.Matches(r.GetValue(f.Name))) return false; return true; }
	}

	public class RelationDescriptorCollection : DescriptorCollection<RelationDescriptor> { }

	public class SummaryColumnDescriptor : DescriptorBase
	{
		public string Name { get; set; }
		public string DataMember { get; set; }
		public override string GetName() { return Name; }
	}

	public class SummaryRowDescriptor : DescriptorBase
	{
		readonly DescriptorCollection<SummaryColumnDescriptor> summaryColumns = new DescriptorCollection<SummaryColumnDescriptor>();
		public string Name { get; set; }
		public DescriptorCollection<SummaryColumnDescriptor> SummaryColumns { get { return summaryColumns; } }
		public override string GetName() { return Name; }
	}

	public class SourceListDescriptor
	{
		public event EventHandler ItemPropertiesChanged;
		protected virtual void OnItemPropertiesChanged(EventArgs e) { if (ItemPropertiesChanged != null) ItemPropertiesChanged(this, e); }
	}

	public class TableDescriptor : SourceListDescriptor
	{
		readonly FieldDescriptorCollection fields = new FieldDescriptorCollection();
		readonly RelationDescriptorCollection relations = new RelationDescriptorCollection();
		readonly SortColumnDescriptorCollection sortedColumns = new SortColumnDescriptorCollection(), groupedColumns = new SortColumnDescriptorCollection();
		readonly DescriptorCollection<SummaryRowDescriptor> summaryRows = new DescriptorCollection<SummaryRowDescriptor>();
		readonly RecordFilterDescriptorCollection recordFilters = new RecordFilterDescriptorCollection();
		public TableDescriptor(Engine engine) { Engine = engine; AllowEdit = AllowNew = AllowRemove = true; }
		public Engine Engine { get; private set; }
		public string Name { get; set; }
		public bool AllowEdit { get; set; }
		public bool AllowNew { get; set; }
		public bool AllowRemove { get; set; }
		public FieldDescriptorCollection Fields { get { return fields; } }
		public RelationDescriptorCollection Relations { get { return relations; } }
		public SortColumnDescriptorCollection SortedColumns { get { return sortedColumns; } }
		public SortColumnDescriptorCollection GroupedColumns { get { return groupedColumns; } }
		public DescriptorCollection<SummaryRowDescriptor> SummaryRows { get { return summaryRows; } }
		public RecordFilterDescriptorCollection RecordFilters { get { return recordFilters; } }
		public event DescriptorPropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(DescriptorPropertyChangedEventArgs e) { if (PropertyChanged != null) PropertyChanged(this, e); }
		internal void Rebind(IList list)
		{
			fields.Clear();
			if (list != null)
				foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(list))
					fields.Add(new FieldDescriptor(pd.Name, pd));
			OnItemPropertiesChanged(EventArgs.Empty);
		}
	}
}
