// Stand-in for the web tool controls (outside code): text boxes, calendar box and lists that keep what is set and post back as text.
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace Syncfusion.Web.UI.WebControls.Tools
{
	public enum SelectionMode { None, SingleSelect, MultiSimple, Extended }

	public class NumericTextBox : TextBox
	{
		public double Value { get; set; }
		public double MinValue { get; set; }
		public double MaxValue { get; set; }
		public float IncrementStep { get; set; }
		public override string Text { get => Value.ToString(CultureInfo.CurrentCulture); set { double v; if (double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out v)) Value = v; } }
	}

	public class CurrencyTextBox : TextBox
	{
		public double Value { get; set; }
		public override string Text { get => Value.ToString("C", CultureInfo.CurrentCulture); set { double v; if (double.TryParse(value, NumberStyles.Currency, CultureInfo.CurrentCulture, out v)) Value = v; } }
	}

	public class MaskedEditTextBox : TextBox
	{
		public string Mask { get; set; }
		public string Value { get => Text; set => Text = value; }
	}

	public class DropDownCalendarControl : TextBox
	{
		public DateTime Value { get; set; }
		public string CustomFormat { get; set; }
		public override string Text { get => Value.ToString(CustomFormat, CultureInfo.CurrentCulture); set { DateTime v; if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out v)) Value = v; } }
	}

	public class DerivedDropDownList : DropDownList
	{
		string mySelectedValue;
		public string MySelectedValue { get => mySelectedValue; set { mySelectedValue = value; DerivedListSelection.Select(this, value); } }
		protected override void OnDataBound(EventArgs e) { base.OnDataBound(e); DerivedListSelection.Select(this, mySelectedValue); }
	}

	public class DerivedRadioButtonList : RadioButtonList
	{
		string mySelectedValue;
		public string MySelectedValue { get => mySelectedValue; set { mySelectedValue = value; DerivedListSelection.Select(this, value); } }
		protected override void OnDataBound(EventArgs e) { base.OnDataBound(e); DerivedListSelection.Select(this, mySelectedValue); }
	}

	static class DerivedListSelection
	{
		public static void Select(ListControl list, string value)
		{
			list.ClearSelection();
			ListItem li = value == null ? null : list.Items.FindByValue(value) ?? list.Items.FindByText(value);
			if (li != null) li.Selected = true;
		}
	}
}
