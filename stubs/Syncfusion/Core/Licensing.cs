// Stand-in for the outside licence check: it always refuses, for every type it checks.
using System;
using System.ComponentModel;

namespace Syncfusion.Core.Licensing
{
	public class LicensedWebComponent
	{
		public LicensedWebComponent(Type type) { throw new LicenseException(type); }
	}
}
