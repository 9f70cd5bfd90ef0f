/*
 * Declares the handler signature for button bar item clicks, taking the source and
 * ButtonBarItemClickEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void BarButtonItemClickEventHandler(object source, ButtonBarItemClickEventArgs e);
}
