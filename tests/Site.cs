using System;
using System.IO;
using System.Net;

namespace Tests
{
	// Reaches the started site (./start-site) as a browser does: SITE_URL or http://127.0.0.1:8080/.
	public static class Site
	{
		public static readonly string BaseUrl = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";

		// GET of a path under the site: the status code and the body, also for error answers.
		public static (int Status, byte[] Body) Get(string path)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(BaseUrl), path));
			HttpWebResponse response;
			try { response = (HttpWebResponse)request.GetResponse(); }
			catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
			using (response)
			using (MemoryStream body = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(body);
				return ((int)response.StatusCode, body.ToArray());
			}
		}
	}
}
