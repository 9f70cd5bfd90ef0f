/*
 * Contract for types that expose a read-write RowHeight, whether one is set, and whether row
 * height is supported.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public interface IGridRowHeight
    {
        bool SupportsRowHeight();
        int RowHeight
        {
           get;
           set;     
        }

        bool HasRowHeight
        {
            get;
        }

    }
}
