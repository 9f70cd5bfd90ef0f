using System.Text;
using Xunit;

namespace Tests
{
	// WebForm2.aspx reaches the grid control, whose constructor runs the licence check; the check refuses.
	public class WebForm2Tests
	{
		[Fact]
		public void GridPageAnswersWithTheLicenceRefusal()
		{
			var (status, body) = Site.Get("WebForm2.aspx");
			string page = Encoding.UTF8.GetString(body);
			Assert.Equal(500, status);
			Assert.Contains("LicenseException", page);
			Assert.Contains("Syncfusion.Web.UI.WebControls.Grid.Grouping.GridGroupingControl", page);
		}
	}
}
