using System;
using System.Collections;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The columns of a GridTableDescriptor. Until columns are added by code or markup, the
	/// collection holds one column per field of the bound list, kept in step when the list is
	/// bound again; columns added by hand are never replaced.
	/// </summary>
	public class GridColumnDescriptorCollection : CollectionBase
	{
		private GridTableDescriptor tableDescriptor;
		private bool populating;
		private bool userDefined;

		public GridColumnDescriptorCollection(GridTableDescriptor tableDescriptor)
		{
			this.tableDescriptor = tableDescriptor;
		}

		/// <summary>
		/// The table descriptor the columns belong to.
		/// </summary>
		public GridTableDescriptor TableDescriptor
		{
			get { return tableDescriptor; }
		}

		/// <summary>
		/// True once columns were added or removed by code or markup rather than from the fields.
		/// </summary>
		internal bool IsUserDefined
		{
			get { return userDefined; }
		}

		public GridColumnDescriptor this[int index]
		{
			get { return (GridColumnDescriptor)List[index]; }
		}

		/// <summary>
		/// The column of the given name; null when there is none.
		/// </summary>
		public GridColumnDescriptor this[string name]
		{
			get
			{
				int index = IndexOf(name);
				return index == -1 ? null : this[index];
			}
		}

		public int Add(GridColumnDescriptor column)
		{
			return List.Add(column);
		}

		public int IndexOf(GridColumnDescriptor column)
		{
			return List.IndexOf(column);
		}

		/// <summary>
		/// The index of the column of the given name; -1 when there is none.
		/// </summary>
		public int IndexOf(string name)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].Name == name)
					return i;
			return -1;
		}

		/// <summary>
		/// Same as IndexOf(name).
		/// </summary>
		public int Find(string name)
		{
			return IndexOf(name);
		}

		/// <summary>
		/// The column that shows the field of the given name; null when no column maps it.
		/// </summary>
		public GridColumnDescriptor FindByMappingName(string mappingName)
		{
			foreach (GridColumnDescriptor column in this)
				if (column.MappingName == mappingName)
					return column;
			return null;
		}

		/// <summary>
		/// Moves the column at from to the index to, counted after it was taken out.
		/// </summary>
		public void Move(int from, int to)
		{
			if (from == to)
				return;
			GridColumnDescriptor column = this[from];
			InnerList.RemoveAt(from);
			InnerList.Insert(to, column);
			tableDescriptor.OnColumnsChanged(true);
		}

		/// <summary>
		/// Brings the columns in step with the fields of the bound list, unless the columns are
		/// user defined: columns of fields that are gone are removed and a column is added for
		/// each new field, keeping the settings and order of the others.
		/// </summary>
		internal void Populate(FieldDescriptorCollection fields)
		{
			if (userDefined)
				return;
			populating = true;
			try
			{
				for (int i = Count - 1; i >= 0; i--)
					if (!fields.Contains(this[i].MappingName))
						RemoveAt(i);
				foreach (FieldDescriptor field in fields)
				{
					if (FindByMappingName(field.Name) != null)
						continue;
					GridColumnDescriptor column = new GridColumnDescriptor(field.Name);
					GridQueryAddColumnEventArgs e = new GridQueryAddColumnEventArgs(tableDescriptor, column);
					tableDescriptor.RaiseQueryAddColumn(e);
					if (!e.Cancel)
						Add(column);
				}
			}
			finally
			{
				populating = false;
			}
		}

		/// <summary>
		/// Forgets columns added by hand, so the next Populate rebuilds them from the fields.
		/// </summary>
		internal void Reset()
		{
			userDefined = false;
			populating = true;
			try
			{
				Clear();
			}
			finally
			{
				populating = false;
			}
		}

		internal void RaisePropertyItemChanged(GridColumnDescriptor column, DescriptorPropertyChangedEventArgs e)
		{
			tableDescriptor.OnColumnsChanged(true);
		}

		protected override void OnValidate(object value)
		{
			if (!(value is GridColumnDescriptor))
				throw new ArgumentException("Only GridColumnDescriptor objects can be added.", "value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GridColumnDescriptor)value).SetCollection(this);
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((GridColumnDescriptor)value).SetCollection(null);
			Changed();
		}

		protected override void OnClear()
		{
			foreach (GridColumnDescriptor column in InnerList)
				column.SetCollection(null);
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		private void Changed()
		{
			if (!populating)
				userDefined = true;
			tableDescriptor.OnColumnsChanged(!populating);
		}
	}
}
