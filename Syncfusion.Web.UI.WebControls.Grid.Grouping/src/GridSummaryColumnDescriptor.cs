using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a summary column of the grid, with the template shown in its summary cells.
	/// </summary>
	public class GridSummaryColumnDescriptor : SummaryColumnDescriptor
	{
		private ITemplate displayTemplate;

		/// <summary>
		/// Shown in the summary cells of the column in place of their text.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate DisplayTemplate
		{
			get { return displayTemplate; }
			set { displayTemplate = value; }
		}
	}
}
