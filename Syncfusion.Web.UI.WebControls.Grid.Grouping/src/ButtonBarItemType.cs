/*
 * Enumerates the sixteen button bar item kinds, from paging and navigation items through row
 * editing commands to Custom.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum ButtonBarItemType
    {
        MoveFirst,
        MovePrevPage,
        MovePrev,
        ChangePageSize,
        MoveNext,
        MoveNextPage,
        MoveLast,
        PageIndexes,
        GoToPage,
        SelectPage,
        EditRow,
        DeleteRow,
        Refresh,
        Save,
        Cancel,
        Custom
    }
}
