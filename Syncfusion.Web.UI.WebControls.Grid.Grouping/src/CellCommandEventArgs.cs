/*
 * Internal event data that pairs a grid cell with the ASP.NET CommandEventArgs raised for it. Both
 * are stored as given and exposed read-only, with the command data available through
 * OriginalEventArgs.
 */
using System;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    class CellCommandEventArgs : EventArgs
    {
        GridCellBase gridCell;
        System.Web.UI.WebControls.CommandEventArgs cmdArgs;

        public CellCommandEventArgs(GridCellBase gridCell, System.Web.UI.WebControls.CommandEventArgs cmdArgs)
        {
            this.gridCell = gridCell;
            this.cmdArgs = cmdArgs;
        }

        public GridCellBase GridCell
        {
            get
            {
                return gridCell;
            }
        }
        public System.Web.UI.WebControls.CommandEventArgs OriginalEventArgs
        {
            get
            {
                return cmdArgs;
            }            
        }

    }
}
