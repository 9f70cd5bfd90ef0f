/*
 * Declares four selection color choices, starting at None and numbered 0 through 3.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum GridListBoxSelectionColorOptions
    {
        None,
        ApplySelectionColor,
        DrawAlphablend,
        InvertCells
    }
}
