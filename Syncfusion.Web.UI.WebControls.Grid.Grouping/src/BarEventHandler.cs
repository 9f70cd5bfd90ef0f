/*
 * Declares the handler signature for bar events, taking a sender and BarEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void BarEventHandler(object sender, BarEventArgs e);

}
