using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using Syncfusion.Design;

namespace Syncfusion.Web.Design.UI
{
	/// <summary>
	/// The ShouldSerializeCheckingControlDesigner that checks for the static member 
	/// 'IsPersisting' to get an information regarding the decision for generating serialize 
	/// content.
	/// </summary>
	[Syncfusion.Documentation.DocumentationExclude]
	public abstract class ShouldSerializeCheckingControlDesigner : TemplatedControlDesigner
	{
		/// <summary>
		/// Returns the InnerHtml for serialization after setting the Flag that indicates
		/// the serialization.
		/// </summary>
		public override string GetPersistInnerHtml()
		{
			// The flag is static, so the previous value is restored in finally instead of being
			// reset to false; a nested call or an exception from the base leaves it as it was.
			bool oldPersisting = DesignerPersistance.IsPersisting;
			try
			{
				DesignerPersistance.IsPersisting = true;

				return base.GetPersistInnerHtml();
			}
			finally
			{
				DesignerPersistance.IsPersisting = oldPersisting;
			}
		}
	}
}
