// Stand-in for the outside libraries' assembly-info classes: each names the stand-in assembly that holds them.
using System.Reflection;

namespace Syncfusion
{
	public class CoreAssembly { public static readonly Assembly Assembly = typeof(CoreAssembly).Assembly; public static readonly string Name = Assembly.GetName().Name; }
	public class SharedBaseAssembly { public static readonly Assembly Assembly = typeof(SharedBaseAssembly).Assembly; public static readonly string Name = Assembly.GetName().Name; }
	public class SharedWebAssembly { public static readonly Assembly Assembly = typeof(SharedWebAssembly).Assembly; public static readonly string Name = Assembly.GetName().Name; }
	public class GridWindowsAssembly { public static readonly Assembly Assembly = typeof(GridWindowsAssembly).Assembly; public static readonly string Name = Assembly.GetName().Name; }
	public class GroupingBaseAssembly { public static readonly Assembly Assembly = typeof(GroupingBaseAssembly).Assembly; public static readonly string Name = Assembly.GetName().Name; }
	public class GroupingWebAssembly { public static readonly Assembly Assembly = typeof(GroupingWebAssembly).Assembly; public static readonly string Name = Assembly.GetName().Name; }
}
