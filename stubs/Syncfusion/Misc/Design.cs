// Stand-in for the outside designer helper that tells whether the designer is persisting a control.
namespace Syncfusion.Design
{
	public static class DesignerPersistance
	{
		public static bool IsPersisting { get; set; }
	}
}
