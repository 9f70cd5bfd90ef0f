using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Syncfusion.Grouping;
using Syncfusion.Web.UI.WebControls.Tools;
using Syncfusion.Windows.Forms.Grid;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Base of the cells the grid renders. A command raised by a control inside the cell (for
	/// example a button of a template) is passed up together with the cell.
	/// </summary>
	public class GridCellBase : TableCell, INamingContainer
	{
		protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			CommandEventArgs ce = args as CommandEventArgs;
			if (ce == null)
				return false;
			RaiseBubbleEvent(this, new CellCommandEventArgs(this, ce));
			return true;
		}
	}

	/// <summary>
	/// A cell of a grid table row, and the container of the column's templates.
	/// </summary>
	public class GridCell : GridCellBase
	{
		private GridGroupingControl grid;
		private GridTableCellStyleInfo style;
		private Element displayElement;
		private GridColumnDescriptor column;
		private ITemplate template;

		/// <summary>
		/// A non-empty editId becomes the cell's ID, so the editors of the edited row post back
		/// under the same names each time.
		/// </summary>
		public GridCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId)
		{
			this.grid = grid;
			this.style = style;
			this.displayElement = displayElement;
			this.column = column;
			this.template = template;
			if (editId != null && editId.Length > 0)
				this.ID = editId;
		}

		/// <summary>
		/// The template instantiated in the cell; null when the cell renders its value.
		/// </summary>
		public ITemplate Template
		{
			get { return template; }
		}

		/// <summary>
		/// The record of the row; null for rows without a record.
		/// </summary>
		public Record Record
		{
			get { return displayElement == null ? null : displayElement.ParentRecord; }
		}

		/// <summary>
		/// The bound object of the row's record, for data binding in templates.
		/// </summary>
		public object DataItem
		{
			get { return Record == null ? null : Record.GetData(); }
		}

		/// <summary>
		/// The value the cell shows.
		/// </summary>
		public object Value
		{
			get { return style == null ? null : style.CellValue; }
		}

		/// <summary>
		/// Applies the text posted by the editor to the record field; when the text is not valid
		/// the record is left as it was and the message is added to the grid's warning.
		/// </summary>
		protected void SaveText(string text)
		{
			string error = string.Empty;
			if (grid.ValidateChangedText(style, text, ref error, column))
				return;
			grid.recordUpdateUnsuccessful = true;
			grid.WarningMessage = grid.WarningMessage.Length == 0 ? error : grid.WarningMessage + "\n" + error;
		}

		/// <summary>
		/// Saves the editor's value when the posted value differs from the rendered one.
		/// </summary>
		protected void SaveOnChange(WebControl editor)
		{
			TextBox tb = editor as TextBox;
			ListControl lc = editor as ListControl;
			CheckBox cb = editor as CheckBox;
			if (tb != null)
				tb.TextChanged += delegate { SaveText(tb.Text); };
			else if (lc != null)
				lc.SelectedIndexChanged += delegate { SaveText(lc.SelectedValue); };
			else if (cb != null)
				cb.CheckedChanged += delegate { SaveText(Convert.ToString(GridRenderUtils.GetTransformedFieldValue(cb.Checked ? "on" : null, column.FieldDescriptor))); };
		}
	}

	/// <summary>Record cell edited in a text box.</summary>
	public class GridTextBoxCell : GridCell
	{
		private TextBox textBox;

		public GridTextBoxCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, TextBox textBox)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.textBox = textBox;
			Controls.Add(textBox);
			SaveOnChange(textBox);
		}

		public TextBox TextBox
		{
			get { return textBox; }
		}
	}

	/// <summary>Record cell edited in a drop-down calendar.</summary>
	public class GridDDCalControlCell : GridCell
	{
		private DropDownCalendarControl calendar;

		public GridDDCalControlCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, DropDownCalendarControl calendar)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.calendar = calendar;
			SaveOnChange(calendar);
		}

		public DropDownCalendarControl DropDownCalendarControl
		{
			get { return calendar; }
		}
	}

	/// <summary>Record cell edited in a check box.</summary>
	public class GridCheckBoxCell : GridCell
	{
		private CheckBox checkBox;

		public GridCheckBoxCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, CheckBox checkBox)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.checkBox = checkBox;
			SaveOnChange(checkBox);
		}

		public CheckBox CheckBox
		{
			get { return checkBox; }
		}
	}

	/// <summary>Record cell edited in a numeric text box.</summary>
	public class GridNumericTextBoxCell : GridCell
	{
		private NumericTextBox numericTextBox;

		public GridNumericTextBoxCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, NumericTextBox numericTextBox)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.numericTextBox = numericTextBox;
			SaveOnChange(numericTextBox);
		}

		public NumericTextBox NumericTextBox
		{
			get { return numericTextBox; }
		}
	}

	/// <summary>Record cell edited in a masked text box.</summary>
	public class GridMaskedEditTextBoxCell : GridCell
	{
		private MaskedEditTextBox maskedEditTextBox;

		public GridMaskedEditTextBoxCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, MaskedEditTextBox maskedEditTextBox)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.maskedEditTextBox = maskedEditTextBox;
			SaveOnChange(maskedEditTextBox);
		}

		public MaskedEditTextBox MaskedEditTextBox
		{
			get { return maskedEditTextBox; }
		}
	}

	/// <summary>Record cell edited in a currency text box.</summary>
	public class GridCurrencyTextBoxCell : GridCell
	{
		private CurrencyTextBox currencyTextBox;

		public GridCurrencyTextBoxCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, CurrencyTextBox currencyTextBox)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.currencyTextBox = currencyTextBox;
			SaveOnChange(currencyTextBox);
		}

		public CurrencyTextBox CurrencyTextBox
		{
			get { return currencyTextBox; }
		}
	}

	/// <summary>Record cell edited in a drop-down list of choices.</summary>
	public class GridDropDownListCell : GridCell
	{
		private DropDownList dropDownList;

		public GridDropDownListCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, DropDownList dropDownList)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.dropDownList = dropDownList;
			SaveOnChange(dropDownList);
		}

		public DropDownList DropDownList
		{
			get { return dropDownList; }
		}
	}

	/// <summary>Record cell edited in a list of radio buttons.</summary>
	public class GridRadioButtonListCell : GridCell
	{
		private RadioButtonList radioButtonList;

		public GridRadioButtonListCell(GridGroupingControl grid, GridTableCellStyleInfo style, Element displayElement, GridColumnDescriptor column,
			GridRangeInfo cellRange, GridRow gridRow, GridTable table, ITemplate template, string editId, RadioButtonList radioButtonList)
			: base(grid, style, displayElement, column, cellRange, gridRow, table, template, editId)
		{
			this.radioButtonList = radioButtonList;
			SaveOnChange(radioButtonList);
		}

		public RadioButtonList RadioButtonList
		{
			get { return radioButtonList; }
		}
	}

	/// <summary>
	/// Cell of a button bar that shows a button through a template; the container the button
	/// template binds to.
	/// </summary>
	public class GridButtonBarItemCell : GridCellBase
	{
		public GridButtonBarItemCell(GridGroupingControl grid, ButtonBarRow barRow, ButtonBarItemType buttonBarItemType, string imageUrl, string text,
			Unit width, Unit height, ITemplate template, string editId)
		{
			this.Width = width;
			this.Height = height;
			if (editId != null && editId.Length > 0)
				this.ID = editId;
		}
	}

	/// <summary>
	/// The cell that holds the edit form of the current record; the container the form
	/// template binds to.
	/// </summary>
	public class GridFormEditCell : GridCellBase
	{
		private Record record;

		public GridFormEditCell(Record record)
		{
			this.record = record;
		}

		/// <summary>The record being edited.</summary>
		public Record Record
		{
			get { return record; }
		}

		/// <summary>The bound object of the record, for data binding in the template.</summary>
		public object DataItem
		{
			get { return record == null ? null : record.GetData(); }
		}
	}
}
