/*
 * Declares two border modes, Collapse and Separate, numbered 0 and 1.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum BorderCollapse
    {
        Collapse,
        Separate
    }
}
