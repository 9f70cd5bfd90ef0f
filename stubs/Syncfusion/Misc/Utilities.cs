// Stand-in for the outside web helper that writes a library's embedded resources out to the site and maps paths.
using System;
using System.IO;
using System.Reflection;
using System.Web;

namespace Syncfusion.Web.UI.WebControls
{
	public static class Utilities
	{
		static string AppRoot { get { return HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory; } }
		static string Folder(Assembly assembly) { AssemblyName n = assembly.GetName(); return n.Name + "_" + n.Version; }
		public static string GetVirtualResourceWriteOutPath(Assembly assembly) { return VirtualPathUtility.ToAbsolute("~/" + Folder(assembly) + "/"); }
		public static string GetPhysicalResourceWriteOutPath(Assembly assembly) { return Path.Combine(AppRoot, Folder(assembly)) + Path.DirectorySeparatorChar; }
		public static string GetMappedPath(string path) { return HttpContext.Current != null ? HttpContext.Current.Server.MapPath(path) : Path.Combine(AppRoot, path.TrimStart('~', '/', '\\')); }
		public static void CreateAllFilesInNamespace(string ns, Assembly assembly, string folder)
		{
			string dir = Path.Combine(GetPhysicalResourceWriteOutPath(assembly), folder);
			foreach (string name in assembly.GetManifestResourceNames())
			{
				if (!name.StartsWith(ns + ".")) continue;
				string file = Path.Combine(dir, name.Substring(ns.Length + 1));
				if (File.Exists(file)) continue;
				Directory.CreateDirectory(dir);
				using (Stream s = assembly.GetManifestResourceStream(name))
				using (FileStream f = File.Create(file))
					s.CopyTo(f);
			}
		}
	}
}
