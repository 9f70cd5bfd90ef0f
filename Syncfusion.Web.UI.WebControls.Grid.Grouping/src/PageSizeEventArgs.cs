/*
 * Cancelable event data carrying a page size fixed at construction; handlers can set Cancel, which
 * comes from CancelEventArgs.
 */
using System.ComponentModel;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class PageSizeEventArgs : CancelEventArgs
    {
        private	int pageSize;
	
        public int PageSize
	    {
   		    get { return pageSize; }	
	    }

		public PageSizeEventArgs(int pageSize)
		{
			this.pageSize = pageSize;
		}		
	
    }
}
