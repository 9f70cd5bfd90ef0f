/*
 * Contract for raising a table cell style change with GridTableCellStyleInfoEventArgs; it is
 * excluded from documentation.
 */
using Syncfusion.Documentation;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    [DocumentationExclude]
    public interface IGridTableCellStyleChanged
    {
        void RaiseTableCellStyleChanged(GridTableCellStyleInfoEventArgs e);
    }
}
