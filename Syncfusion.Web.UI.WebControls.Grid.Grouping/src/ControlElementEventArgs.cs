/*
 * Base event data that adds only a read-write Handled flag, false until set.
 */
using System;


namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public class ControlElementEventArgs : EventArgs
    {
        private bool handled;

        public bool Handled
        {
            get { return handled; }
            set { handled = value; }
        }
    }
}
