// Stand-in for the outside documentation attribute that marks members left out of the docs.
using System;

namespace Syncfusion.Documentation
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public sealed class DocumentationExcludeAttribute : Attribute { }
}
