/*
 * Event data for a template command, holding the grid row, the cell and the original ASP.NET
 * CommandEventArgs exactly as given. The row and cell are returned as stored, while the command
 * name and argument come from the original arguments.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class TemplateCommandEventArgs : EventArgs
    {
        GridRow gridRow;
        GridCellBase gridCell;
        CommandEventArgs orgEventArgs;

        public GridRow GridRow
        {
            get
            {
                return gridRow;
            }
        }
        public GridCellBase GridCell
        {
            get
            {
                return gridCell;
            }

        }
        /// <summary>
        /// CommandName and CommandArgument are read through orgEventArgs on each access, so both
        /// require it to be non-null.
        /// </summary>
        public string CommandName
        {
            get
            {
                return orgEventArgs.CommandName;
            }
        }
        public object CommandArgument
        {
            get
            {
                return orgEventArgs.CommandArgument;
            }
        }
        public TemplateCommandEventArgs(GridRow gridRow, GridCellBase gridCell, CommandEventArgs orgEventArgs)
        {
            this.gridRow = gridRow;
            this.gridCell = gridCell;
            this.orgEventArgs = orgEventArgs;
        }
    }
}
