using System;
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Converter for the GridTableCellStyleInfo class. Converts the value to its text
	/// and removes trailing carriage return and line feed characters.
	/// </summary>
	public class GridTableCellStyleInfoConverter:Syncfusion.Styles.StyleInfoBaseConverter
	{
		/// <summary>
		/// Every destination type gets the value's text with trailing CR and LF removed, so
		/// "Bold\r\n" becomes "Bold". value must not be null.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return value.ToString().TrimEnd(new char[]{'\r','\n'});
		}
	}
}
