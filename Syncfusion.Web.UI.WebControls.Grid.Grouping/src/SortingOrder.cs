/*
 * Declares internal sort states None, Ascending and Descending, numbered 0 through 2.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    internal enum SortingOrder
    {
        None,
        Ascending,
        Descending
    }
}
