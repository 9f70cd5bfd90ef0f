/*
 * Declares the handler signature taking a sender and GridQueryAddColumnEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void GridQueryAddColumnEventHandler(object sender, GridQueryAddColumnEventArgs e);
}
