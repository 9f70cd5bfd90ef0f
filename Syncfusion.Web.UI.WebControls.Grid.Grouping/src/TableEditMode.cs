/*
 * Declares three edit modes, Normal, UseDefaultForm and UseTemplateForm, numbered from 0.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public enum TableEditMode
    {
        Normal,
        UseDefaultForm,
        UseTemplateForm
    }
}
