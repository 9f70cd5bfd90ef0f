using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

[assembly: CLSCompliant(true)]

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	internal class AssemblyInfo : Syncfusion.GridGroupingWebAssembly
	{
		public AssemblyInfo()
		{
		}
	}
}
