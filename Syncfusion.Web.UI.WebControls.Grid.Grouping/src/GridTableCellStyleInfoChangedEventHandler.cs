/*
 * Declares the handler signature taking a sender and GridTableCellStyleInfoChangedEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void GridTableCellStyleInfoChangedEventHandler(object sender, GridTableCellStyleInfoChangedEventArgs e);
}
