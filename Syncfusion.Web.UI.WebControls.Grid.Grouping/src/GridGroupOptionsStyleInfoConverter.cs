/*
 * Converts a style value to text through its own ToString, removing any trailing carriage returns
 * and line feeds; the culture and destination type are not consulted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{  
	public class GridGroupOptionsStyleInfoConverter: Syncfusion.Styles.StyleInfoBaseConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			string text = value.ToString();
			return text.TrimEnd(new char[]{'\r', '\n'});
		}
	}
}
