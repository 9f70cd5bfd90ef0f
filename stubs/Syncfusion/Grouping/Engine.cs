// Stand-in for the grouping engine (outside code): keeps the bound data, builds the table over it and creates its parts through overridable factories.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace Syncfusion.Grouping
{
	public class Engine
	{
		object dataSource;
		string dataMember;
		Table table;
		TableDescriptor tableDescriptor;
		[XmlIgnore] public object DataSource { get { return dataSource; } set { if (dataSource == value) return; dataSource = value; Rebind(); } }
		public string DataMember { get { return dataMember; } set { if (dataMember == value) return; dataMember = value; Rebind(); } }
		[XmlIgnore] public TableDescriptor TableDescriptor { get { if (tableDescriptor == null) tableDescriptor = CreateTableDescriptor(); return tableDescriptor; } }
		[XmlIgnore] public Table Table { get { if (table == null) table = CreateTable(TableDescriptor, null); return table; } }
		[XmlIgnore] public ITableEventsTarget ForwardTableEvents { get; set; }
		[XmlIgnore] public int Version { get; protected set; }
		public virtual TableDescriptor CreateTableDescriptor() { return new TableDescriptor(this); }
		public virtual Table CreateTable(TableDescriptor tableDescriptor, Table relationParentTable) { return new Table(tableDescriptor, relationParentTable); }
		public virtual ChildTable CreateChildTable(Element parent) { return new ChildTable(parent); }
		public virtual Record CreateRecord(Table parentTable) { return new Record(parentTable); }
		public virtual NestedTable CreateNestedTable(Element parent) { return new NestedTable(parent); }
		public IList GetSourceList()
		{
			object source = dataSource;
			DataSet ds = source as DataSet;
			if (ds != null) source = string.IsNullOrEmpty(dataMember) ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : ds.Tables[dataMember];
			IListSource ls = source as IListSource;
			if (ls != null) source = ls.GetList();
			if (source is IList || source == null) return (IList)source;
			IEnumerable en = source as IEnumerable;
			return en != null ? ToList(en) : new ArrayList(new object[] { source });
		}
		static ArrayList ToList(IEnumerable en) { ArrayList list = new ArrayList(); foreach (object o in en) list.Add(o); return list; }
		public void ResetTable() { table = null; Version++; }
		public virtual void InitializeFrom(Engine other) { dataMember = other.dataMember; DataSource = other.dataSource; }
		void Rebind()
		{
			ResetTable();
			TableDescriptor.Rebind(GetSourceList());
			if (ForwardTableEvents != null) ForwardTableEvents.OnTableSourceListChanged(new TableEventArgs(Table));
		}
	}
}
