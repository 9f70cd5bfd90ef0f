using System.ComponentModel;
using System.Web.UI;
using System.Xml.Serialization;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Describes a summary row of the grid, with the template shown in its title cell.
	/// </summary>
	public class GridSummaryRowDescriptor : SummaryRowDescriptor
	{
		private ITemplate titleTemplate;

		/// <summary>
		/// Shown in the title cell of the summary row in place of its text.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), XmlIgnore, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ITemplate TitleTemplate
		{
			get { return titleTemplate; }
			set { titleTemplate = value; }
		}

		/// <summary>
		/// True when the title or one of the summary columns has a template.
		/// </summary>
		internal bool AreTemplatesAvailable()
		{
			if (titleTemplate != null)
				return true;
			foreach (SummaryColumnDescriptor column in SummaryColumns)
			{
				GridSummaryColumnDescriptor gridColumn = column as GridSummaryColumnDescriptor;
				if (gridColumn != null && gridColumn.DisplayTemplate != null)
					return true;
			}
			return false;
		}
	}
}
