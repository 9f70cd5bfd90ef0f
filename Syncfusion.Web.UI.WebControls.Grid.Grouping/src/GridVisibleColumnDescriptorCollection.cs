using System;
using System.Collections;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The columns a GridTableDescriptor shows, in display order, by name. Until visible columns
	/// are added by code or markup, the collection follows the table descriptor's Columns.
	/// </summary>
	public class GridVisibleColumnDescriptorCollection : CollectionBase
	{
		private GridTableDescriptor tableDescriptor;
		private bool populating;
		private bool userDefined;

		public GridVisibleColumnDescriptorCollection(GridTableDescriptor tableDescriptor)
		{
			this.tableDescriptor = tableDescriptor;
		}

		/// <summary>
		/// The table descriptor the visible columns belong to.
		/// </summary>
		public GridTableDescriptor TableDescriptor
		{
			get { return tableDescriptor; }
		}

		internal bool IsUserDefined
		{
			get { return userDefined; }
		}

		public GridVisibleColumnDescriptor this[int index]
		{
			get { return (GridVisibleColumnDescriptor)List[index]; }
		}

		public int Add(GridVisibleColumnDescriptor visibleColumn)
		{
			return List.Add(visibleColumn);
		}

		/// <summary>
		/// Makes the collection show the table descriptor's columns in their order, unless it is
		/// user defined; nothing changes when it already does.
		/// </summary>
		internal void Populate(GridColumnDescriptorCollection columns)
		{
			if (userDefined)
				return;
			bool same = Count == columns.Count;
			for (int i = 0; same && i < Count; i++)
				same = this[i].Name == columns[i].Name;
			if (same)
				return;
			populating = true;
			try
			{
				Clear();
				foreach (GridColumnDescriptor column in columns)
				{
					GridVisibleColumnDescriptor visibleColumn = new GridVisibleColumnDescriptor(column.Name);
					GridQueryAddVisibleColumnEventArgs e = new GridQueryAddVisibleColumnEventArgs(tableDescriptor, visibleColumn);
					tableDescriptor.RaiseQueryAddVisibleColumn(e);
					if (!e.Cancel)
						Add(visibleColumn);
				}
			}
			finally
			{
				populating = false;
			}
		}

		/// <summary>
		/// Forgets visible columns added by hand, so the collection follows Columns again.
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

		/// <summary>
		/// The names offered for a visible column: those of the table descriptor's columns.
		/// </summary>
		internal ICollection GetStandardValues()
		{
			ArrayList names = new ArrayList();
			foreach (GridColumnDescriptor column in tableDescriptor.Columns)
				names.Add(column.Name);
			return names;
		}

		internal void RaisePropertyItemChanging(GridVisibleColumnDescriptor visibleColumn, DescriptorPropertyChangedEventArgs e)
		{
			if (!populating)
				userDefined = true;
		}

		internal void RaisePropertyItemChanged(GridVisibleColumnDescriptor visibleColumn, DescriptorPropertyChangedEventArgs e)
		{
			tableDescriptor.OnVisibleColumnsChanged();
		}

		protected override void OnValidate(object value)
		{
			if (!(value is GridVisibleColumnDescriptor))
				throw new ArgumentException("Only GridVisibleColumnDescriptor objects can be added.", "value");
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((GridVisibleColumnDescriptor)value).SetCollection(this);
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			((GridVisibleColumnDescriptor)value).SetCollection(null);
			Changed();
		}

		protected override void OnClear()
		{
			foreach (GridVisibleColumnDescriptor visibleColumn in InnerList)
				visibleColumn.SetCollection(null);
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		private void Changed()
		{
			if (!populating)
				userDefined = true;
			tableDescriptor.OnVisibleColumnsChanged();
		}
	}
}
