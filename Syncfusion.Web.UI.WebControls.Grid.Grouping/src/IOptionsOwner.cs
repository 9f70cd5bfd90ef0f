namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Notified when options change, and when the row list must be rebuilt.
    /// </summary>
    internal interface IOptionsOwner
    {
        /// <summary>
        /// Notification that Option has changed
        /// </summary>
        void OnOptionsChanged();
        void ResetRowListCreated();
    }
}
