/*
 * Declares the handler signature taking a source and PageSizeEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void PageSizeEventHandler(object source, PageSizeEventArgs e);
}
