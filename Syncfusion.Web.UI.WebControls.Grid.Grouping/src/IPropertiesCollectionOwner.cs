namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Notified when its property collection changes.
    /// </summary>
    internal interface IPropertiesCollectionOwner
    {
        /// <summary>
        /// Provides the notification when a changes occurs in Property Collection
        /// </summary>
        void OnPropertiesCollectionChanged();
    }
}
