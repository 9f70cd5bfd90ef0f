/*
 * Declares three summary styles, Hidden, Column and FillRow, numbered from 0.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum GridSummaryStyle
    {
        Hidden,
        Column,
        FillRow
    }
}
