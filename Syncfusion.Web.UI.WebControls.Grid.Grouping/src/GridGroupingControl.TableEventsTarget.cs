/*
 * Passes four table events on to the grid. Each handler first hands the event to the grid's
 * tableEventsTarget when one is set, then calls the grid's own method of the same name with the
 * same arguments, so both receive each event in that order.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web;
using System.Resources;

using System.Diagnostics.CodeAnalysis;
using Syncfusion.Grouping;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{ 
	public partial class GridGroupingControl : WebControl, 
		IImagePropertiesOwner, IPropertiesCollectionOwner, IOptionsOwner, IPostBackEventHandler, ICustomTypeDescriptor
	{
	    internal partial class TableEventsTarget : ITableEventsTarget
        {
            void ITableEventsTarget.OnRecordDeleting(RecordEventArgs e)
            {
                // The extra target is optional: when it is null, only the grid's method runs.
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnRecordDeleting(e);

                // Runs after the extra target, so the grid handles e only once that target has
                // seen it.
                this.grid.OnRecordDeleting(e);
            }
            void ITableEventsTarget.OnSortedItemsInGroup(GroupEventArgs e)
            {
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnSortedItemsInGroup(e);

                this.grid.OnSortedItemsInGroup(e);
            }
            void ITableEventsTarget.OnGroupExpanding(GroupEventArgs e)
            {
                // Same order as for deletion: the extra target first, then the grid.
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnGroupExpanding(e);

                this.grid.OnGroupExpanding(e);
            }
            void ITableEventsTarget.OnGroupSummaryInvalidated(GroupEventArgs e)
            {
                if (this.grid.tableEventsTarget != null)
                    this.grid.tableEventsTarget.OnGroupSummaryInvalidated(e);

                this.grid.OnGroupSummaryInvalidated(e);
            }
        }		
	}
}
