/*
 * Declares two table option scopes, TopLevelGroup and ChildTable, numbered 0 and 1.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum GridTableOptionsType
    {
        TopLevelGroup,
        ChildTable
    }
}
