/*
 * Supplies the property list a designer shows when it expands an appearance object. If the value
 * is a GridTableCellAppearance with a PropertyFilter, only the properties named in the filter are
 * returned. Otherwise all properties of the value's runtime type are returned.
 */
using System;
using System.ComponentModel;

using System.Collections;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public class GridTableCellAppearanceTypeConverter : ExpandableObjectConverter
	{

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pdc =  TypeDescriptor.GetProperties(value.GetType(), attributes);
			GridTableCellAppearance tcai = value as GridTableCellAppearance;
			if((tcai != null) && (tcai.PropertyFilter != null))
			{
				ArrayList al = new ArrayList ();
				// Each listed name is looked up by name; a name with no matching property is
				// left out.
				foreach (string pName in tcai.PropertyFilter)
					if (pdc[pName] != null)
						al.Add(pdc[pName]);
				// The result keeps the filter's order, and a name listed twice appears twice.
				return new PropertyDescriptorCollection((PropertyDescriptor[])al.ToArray(typeof(PropertyDescriptor)));
				
			}
			return pdc;
		}
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
            return true;
		}	
	}
}
