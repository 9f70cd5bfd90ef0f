using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// The cell model of a filter bar cell: a drop-down list of the values of its column, from
	/// which the user picks the value the records are filtered by.
	/// </summary>
	[Serializable]
	public class GridTableFilterBarCellModel : GridCellModelBase
	{
		/// <summary>
		/// The cell type of filter bar cells.
		/// </summary>
		public const string CellTypeName = "FilterBarCell";

		public GridTableFilterBarCellModel(GridModel grid) : base(grid)
		{
		}

		protected GridTableFilterBarCellModel(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Fills the list with "(All)", which removes the filter, the distinct values of the
		/// cell's column in sorted order, as text the filter compares with, and "(Empty)" when
		/// some record has no value. The values come from all rows of the bound list, not only
		/// those the filters let through. hasCurrentChoice tells whether the value the column is
		/// filtered by is among them.
		/// </summary>
		public void FillWithChoices(ListControl list, GridTableCellStyleInfo style, out bool hasCurrentChoice)
		{
			GridTableCellStyleInfoIdentity identity = style.TableCellIdentity;
			GridColumnDescriptor column = identity.Column;
			ArrayList values = new ArrayList();
			bool hasEmpty = false;
			foreach (object value in GetColumnValues(identity.Table, column))
			{
				if (value == null || value is DBNull)
					hasEmpty = true;
				else if (!values.Contains(value))
					values.Add(value);
			}
			try
			{
				values.Sort();
			}
			catch (InvalidOperationException)
			{
				// values of a type that cannot be compared keep the order of the rows
			}

			list.Items.Clear();
			list.Items.Add(new ListItem("(All)"));
			foreach (object value in values)
				list.Items.Add(new ListItem(Convert.ToString(value)));
			if (hasEmpty)
				list.Items.Add(new ListItem("(Empty)"));

			hasCurrentChoice = false;
			RecordFilterDescriptor filter = identity.Table.TableDescriptor.RecordFilters[column.Name];
			if (filter != null && filter.Conditions.Count == 1)
			{
				object current = filter.Conditions[0].CompareValue;
				hasCurrentChoice = list.Items.FindByValue(current == null || current is DBNull ? "(Empty)" : Convert.ToString(current)) != null;
			}
		}

		/// <summary>
		/// The column's value of each row of the root table's bound list, or of each record of a
		/// related table.
		/// </summary>
		private static IEnumerable GetColumnValues(GridTable table, GridColumnDescriptor column)
		{
			ArrayList values = new ArrayList();
			PropertyDescriptor pd = column.FieldDescriptor == null ? null : column.FieldDescriptor.GetPropertyDescriptor();
			IList rows = table.Engine.GetSourceList();
			if (table == table.Engine.Table && pd != null && rows != null)
			{
				foreach (object row in rows)
					values.Add(pd.GetValue(row));
			}
			else
			{
				foreach (Record record in table.Records)
					values.Add(record.GetValue(column.MappingName));
			}
			return values;
		}
	}
}
