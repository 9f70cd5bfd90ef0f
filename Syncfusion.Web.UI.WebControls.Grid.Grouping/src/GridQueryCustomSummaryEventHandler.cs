/*
 * Declares the handler signature taking a sender and GridQueryCustomSummaryEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void GridQueryCustomSummaryEventHandler(object sender, GridQueryCustomSummaryEventArgs e);
}
