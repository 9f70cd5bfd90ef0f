/*
 * Orders GridColumnSetDescriptor objects by Name using string CompareTo; an argument of any other
 * type fails the cast.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
		public class GridColumnSetDescriptorNameComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				GridColumnSetDescriptor a = (GridColumnSetDescriptor)x;
				GridColumnSetDescriptor b = (GridColumnSetDescriptor)y;
				return a.Name.CompareTo(b.Name);
			}
		}
}
