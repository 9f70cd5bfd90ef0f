using System;
using System.Reflection;
using System.Web;

namespace Syncfusion
{
	/// <summary>
	/// Provides general informatoin about the Syncfusion.Grid.Grouping.Web library.
	/// </summary>
	public class GridGroupingWebAssembly
	{
		public static readonly string Name;
		public static readonly Assembly Assembly;
		public static readonly string RootNamespace;

		static GridGroupingWebAssembly()
		{
			// The root namespace is set directly, while Name comes from the assembly's full name.
			RootNamespace = "Syncfusion.Grid.Grouping.Web";
			Assembly = typeof(GridGroupingWebAssembly).Assembly;
			string s = Assembly.FullName;
			// Name is the simple name, the part of the full name before the first comma.
			int sep = s.IndexOf(",");
			Name = s.Substring(0, sep);
		}

		/// <summary>
		/// Resolves the necessary assemblies to support assembly version updates.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">The <see cref="System.ResolveEventArgs"/> instance containing the event data.</param>
		/// <returns>The loaded assembly.</returns>
		public static Assembly AssemblyResolver (object sender, ResolveEventArgs e)
		{
			// Requests are matched by name prefix so a request for any version resolves to the
			// loaded assembly. Checks run in order, so an earlier name that prefixes a later one
			// wins.
			if (e.Name.StartsWith(CoreAssembly.Name))
			{	return CoreAssembly.Assembly;
			}
			if (e.Name.StartsWith(SharedBaseAssembly.Name))
			{	return SharedBaseAssembly.Assembly;
			}
			if (e.Name.StartsWith(SharedWebAssembly.Name))
			{	return SharedWebAssembly.Assembly;
			}
			if (e.Name.StartsWith(GridWindowsAssembly.Name))
			{	return GridWindowsAssembly.Assembly;
			}
			if (e.Name.StartsWith(GroupingBaseAssembly.Name))
			{	return GroupingBaseAssembly.Assembly;
			}
			if (e.Name.StartsWith(GroupingWebAssembly.Name))
			{	return GroupingWebAssembly.Assembly;
			}
			if (e.Name.StartsWith(Name))
			{	return Assembly;
			}

			// As a last resort, an exact simple-name match among loaded assemblies; a full display
			// name with version never matches here, and null lets normal resolution fail.
			Assembly [] arrAssemblies = System.AppDomain.CurrentDomain.GetAssemblies();
			for (int i=0; i<arrAssemblies.Length; i++)
			{	if (arrAssemblies[i].GetName().Name == e.Name)
					return arrAssemblies[i];
			}
			return null;
		}
	}
}
