/*
 * Declares the handler signature taking a sender and GridQueryAddVisibleColumnEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void GridQueryAddVisibleColumnEventHandler(object sender, GridQueryAddVisibleColumnEventArgs e);
}
