/*
 * Event data for a button bar item click, holding the clicked item and an optional new value. The
 * new value is null when the one-argument constructor is used. It also inherits the settable
 * Handled flag from ControlElementEventArgs.
 */
namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    public   class ButtonBarItemClickEventArgs : ControlElementEventArgs
    {
        private ButtonBarItem buttonBarItem;
        private object newValue;

        public ButtonBarItem ButtonBarItem
        {
            get { return buttonBarItem; }
        }
        public object NewValue
        {
            get { return newValue; }
        }
        
        public ButtonBarItemClickEventArgs(ButtonBarItem buttonBarItem)
            : this(buttonBarItem, null)
        {

        }

        public ButtonBarItemClickEventArgs(ButtonBarItem buttonBarItem, object newValue)
        {
            this.buttonBarItem = buttonBarItem;
            this.newValue = newValue;
        }
    }
}
