/*
 * Declares the handler signature taking a sender and TemplateCommandEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public delegate void TemplateCommandEventHandler(object sender, TemplateCommandEventArgs args);
}
