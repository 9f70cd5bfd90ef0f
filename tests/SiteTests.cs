using Xunit;

namespace Tests
{
	// The site started by ./start-site answers through ASP.NET.
	public class SiteTests
	{
		[Fact]
		public void SiteAnswersThroughAspNet()
		{
			// ASP.NET refuses to serve the application file itself, once Global.asax's application has started.
			Assert.Equal(403, Site.Get("Global.asax").Status);
		}
	}
}
