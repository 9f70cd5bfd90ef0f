using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	/// <summary>
	/// Names a set of columns; GridColumnSetDescriptorNameComparer orders sets by this name.
	/// </summary>
	public class GridColumnSetDescriptor : DescriptorBase
	{
		private string name;

		public GridColumnSetDescriptor(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public override string GetName()
		{
			return name;
		}
	}
}
