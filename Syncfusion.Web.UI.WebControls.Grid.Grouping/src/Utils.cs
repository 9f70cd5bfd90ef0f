using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Table = System.Web.UI.WebControls.Table;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Builds and reads the keys that name tables, columns, records and groups in rendered ids
	/// and posted-back arguments. A table key is the path of relation names from the root table
	/// ("T", "T/Orders", ...); other keys are "tableKey|kind|name", where kind is CH (column
	/// header), GH (group header), GB (group button), DH (dragged header), R (record, index in
	/// the table's records) or G (group, path of group indexes such as "0.2").
	/// </summary>
	internal sealed class Utils
	{
		private const string RootTableKey = "T";

		private Utils()
		{
		}

		internal static string StripColon(string s)
		{
			return s.Replace(":", "");
		}

		internal static string StripUnderline(string s)
		{
			return s.Replace("_", "");
		}

		/// <summary>
		/// Spaces become non-breaking spaces, so the browser does not wrap or collapse them.
		/// </summary>
		internal static string ReplaceSpaces(string s)
		{
			return s.Replace(" ", "&nbsp;");
		}

		internal static string GetTableKey(GridTable table)
		{
			GridTable root = table.Engine.Table;
			string key = FindTableKey(root, table, RootTableKey);
			return key == null ? RootTableKey : key;
		}

		private static string FindTableKey(GridTable current, GridTable wanted, string key)
		{
			if (current == wanted)
				return key;
			foreach (RelationDescriptor rel in current.TableDescriptor.Relations)
			{
				GridTable child = current.RelatedTables[rel.Name] as GridTable;
				string found = child == null ? null : FindTableKey(child, wanted, key + "/" + rel.Name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Follows the relation names of the key down from the root table; null when a name is unknown.
		/// </summary>
		internal static GridTable GetTableFromKey(string tableKey, GridTable rootTable)
		{
			string[] names = tableKey.Split('/');
			GridTable table = rootTable;
			for (int i = 1; i < names.Length && table != null; i++)
				table = table.RelatedTables[names[i]] as GridTable;
			return table;
		}

		internal static string GetColumnHeaderKey(GridTable table, GridColumnDescriptor gcd)
		{
			return GetTableKey(table) + "|CH|" + gcd.Name;
		}

		internal static string GetGroupHeaderKey(GridTable table, GridColumnDescriptor gcd)
		{
			return GetTableKey(table) + "|GH|" + gcd.Name;
		}

		internal static string GetGroupButtonKey(GridTable table, GridColumnDescriptor gcd)
		{
			return GetTableKey(table) + "|GB|" + gcd.Name;
		}

		internal static string GetDragHeaderKey(GridTable table, GridColumnDescriptor gcd)
		{
			return GetTableKey(table) + "|DH|" + gcd.Name;
		}

		/// <summary>
		/// Finds the column a header, group button or dragged header key names. fromColumnHeader
		/// is false only for a group header of the group drop area. Returns null for other keys.
		/// </summary>
		internal static GridColumnDescriptor GetColumnFromKey(string key, GridTable rootTable, out GridTable table, out bool fromColumnHeader)
		{
			table = null;
			fromColumnHeader = false;
			string[] parts = key.Split('|');
			if (parts.Length != 3 || (parts[1] != "CH" && parts[1] != "GH" && parts[1] != "GB" && parts[1] != "DH"))
				return null;
			table = GetTableFromKey(parts[0], rootTable);
			if (table == null)
				return null;
			fromColumnHeader = parts[1] != "GH";
			return table.TableDescriptor.Columns[parts[2]];
		}

		/// <summary>
		/// The key of a record or group; any other element gives the key of the record or group
		/// it belongs to.
		/// </summary>
		internal static string GetTableElementKey(object element)
		{
			Element e = element as Element;
			if (e == null)
				return string.Empty;
			if (!(e is Record) && !(e is Group))
				e = e.ParentRecord != null ? (Element)e.ParentRecord : e.ParentGroup;
			if (e == null)
				return string.Empty;
			string tableKey = GetTableKey((GridTable)e.ParentTable);
			Record r = e as Record;
			if (r != null)
				return tableKey + "|R|" + r.ParentTable.Records.IndexOf(r);
			string path = string.Empty;
			for (Group g = (Group)e; g.ParentGroup != null; g = g.ParentGroup)
				path = g.ParentGroup.Groups.IndexOf(g) + (path.Length == 0 ? "" : "." + path);
			return tableKey + "|G|" + path;
		}

		/// <summary>
		/// The record, group or column a key names; null when it names nothing.
		/// </summary>
		internal static object GetTableElementFromKey(string key, GridTable rootTable)
		{
			string[] parts = key.Split('|');
			if (parts.Length != 3)
				return null;
			GridTable table = GetTableFromKey(parts[0], rootTable);
			if (table == null)
				return null;
			switch (parts[1])
			{
				case "R":
					int index;
					if (!int.TryParse(parts[2], out index) || index < 0 || index >= table.Records.Count)
						return null;
					return table.Records[index];
				case "G":
					Group g = table.TopLevelGroup;
					if (parts[2].Length > 0)
						foreach (string s in parts[2].Split('.'))
						{
							int i;
							if (!int.TryParse(s, out i) || i < 0 || i >= g.Groups.Count)
								return null;
							g = (Group)g.Groups[i];
						}
					return g;
				default:
					GridTable t;
					bool fromColumnHeader;
					return GetColumnFromKey(key, rootTable, out t, out fromColumnHeader);
			}
		}

		/// <summary>
		/// Like <see cref="GetTableElementFromKey"/> for a rendered element id, whose key follows
		/// its last '~'.
		/// </summary>
		internal static object GetTableElement(string id, GridTable rootTable)
		{
			int i = id.LastIndexOf('~');
			return GetTableElementFromKey(i < 0 ? id : id.Substring(i + 1), rootTable);
		}
	}

	/// <summary>
	/// Helpers that build the tables, cells and tags the grid renders.
	/// </summary>
	internal sealed class RenderUtils
	{
		private RenderUtils()
		{
		}

		/// <summary>
		/// A table with no padding, spacing or border.
		/// </summary>
		internal static Table CreateTable()
		{
			Table t = new Table();
			t.CellPadding = 0;
			t.CellSpacing = 0;
			t.BorderWidth = 0;
			return t;
		}

		/// <summary>
		/// Adds a cell to the row and a table in that cell, and returns the table.
		/// </summary>
		internal static Table CreateTableInsideRow(TableRow row)
		{
			TableCell cell = AddCellToRow(row);
			Table t = CreateTable();
			cell.Controls.Add(t);
			return t;
		}

		/// <summary>
		/// Adds an empty row of the given height, a gap between rows.
		/// </summary>
		internal static void CreateIndentBetweenRows(Table table, Unit height)
		{
			TableRow row = new TableRow();
			row.Height = height;
			AddCellToRow(row);
			table.Rows.Add(row);
		}

		/// <summary>
		/// Adds an empty cell of the given width, a gap between cells; an empty width adds nothing.
		/// </summary>
		internal static void AddIndentCellToRow(TableRow row, Unit width)
		{
			if (width.IsEmpty)
				return;
			TableCell cell = AddCellToRow(row);
			cell.Width = width;
		}

		internal static TableCell AddCellToRow(TableRow row)
		{
			TableCell cell = new TableCell();
			row.Cells.Add(cell);
			return cell;
		}

		/// <summary>
		/// Adds a text input to the cell and returns it.
		/// </summary>
		internal static WebControl AddEditControlToCell(TableCell cell)
		{
			WebControl input = new WebControl(HtmlTextWriterTag.Input);
			input.Attributes.Add("type", "text");
			cell.Controls.Add(input);
			return input;
		}

		/// <summary>
		/// Adds a drop-down list of the given values and texts to the cell, with the item at
		/// selectedIndex selected and onChange run by the browser when the selection changes.
		/// </summary>
		internal static void AddComboBoxToCell(TableCell cell, bool enabled, ArrayList values, ArrayList texts, int selectedIndex,
			string onChange, TableItemStyle style, short tabIndex)
		{
			DropDownList list = new DropDownList();
			list.EnableViewState = false;
			for (int i = 0; i < values.Count; i++)
				list.Items.Add(new ListItem(texts[i].ToString(), values[i].ToString()));
			if (selectedIndex >= 0 && selectedIndex < list.Items.Count)
				list.SelectedIndex = selectedIndex;
			list.Enabled = enabled;
			list.TabIndex = tabIndex;
			if (enabled)
				list.Attributes.Add("onchange", onChange);
			if (style != null)
				list.Font.CopyFrom(style.Font);
			cell.Controls.Add(list);
		}

		/// <summary>
		/// Makes the next tag hidden and taken out of the layout; client script shows it.
		/// </summary>
		internal static void AddHiddenElementAttributes(HtmlTextWriter writer)
		{
			writer.AddStyleAttribute("display", "none");
			writer.AddStyleAttribute("position", "absolute");
		}

		/// <summary>
		/// Writes one tag around what is rendered inside its using block. Attributes added before
		/// <see cref="AddingChildTags"/> (or before a child inserter is made) go on this tag; the
		/// end tag is written on Dispose.
		/// </summary>
		internal sealed class TagInserter : IDisposable
		{
			private HtmlTextWriterTag tag;
			private HtmlTextWriter writer;
			private bool begun;

			public TagInserter(HtmlTextWriterTag tag, HtmlTextWriter writer, TagInserter parent)
			{
				this.tag = tag;
				this.writer = writer;
				if (parent != null)
					parent.AddingChildTags();
			}

			/// <summary>
			/// Writes the begin tag with the attributes added so far; later calls do nothing.
			/// </summary>
			public void AddingChildTags()
			{
				if (begun)
					return;
				writer.RenderBeginTag(tag);
				begun = true;
			}

			public void Dispose()
			{
				AddingChildTags();
				writer.RenderEndTag();
			}
		}
	}
}
