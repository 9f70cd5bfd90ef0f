/*
 * Declares two placements, AboveGrid and BelowGrid, numbered 0 and 1.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum RelativePosition
    {
        AboveGrid,
        BelowGrid
    }
}
