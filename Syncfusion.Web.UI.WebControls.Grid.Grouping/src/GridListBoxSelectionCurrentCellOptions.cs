/*
 * Combinable bit flags, where None is 0 and the two options are 2 and 4.
 */
using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    [Flags]
    public enum GridListBoxSelectionCurrentCellOptions
    {
        None = 0,
        WhiteCurrentCell = 2,
        MoveCurrentCellWithMouse = 4
    }
}
