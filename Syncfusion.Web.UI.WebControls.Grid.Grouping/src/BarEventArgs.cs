/*
 * Event data that carries the ButtonBarRow given at construction, exposed read-only as BarRow.
 */
using System;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
	public sealed class BarEventArgs : EventArgs
	{
		private ButtonBarRow bar;
		
		public BarEventArgs(ButtonBarRow bar)
		{
			this.bar = bar;
		}
		
		public ButtonBarRow BarRow
		{
			get 
			{
				return bar;
			}
		}
	}

}
