/*
 * Declares four group option scopes, AnyGroup through Groups, numbered from 0.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum GridGroupOptionsType
    {
        AnyGroup,
        TopLevelGroup,
        ChildTable,
        Groups
    }
}
