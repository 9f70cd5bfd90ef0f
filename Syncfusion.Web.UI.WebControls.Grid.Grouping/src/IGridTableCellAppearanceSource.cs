namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Interface that represents types that are capable of accepting appearancee information
    /// </summary>
    public interface IGridTableCellAppearanceSource
    {
        /// <summary>
        /// Gets the appearance.
        /// </summary>
        /// <returns></returns>
        GridTableCellAppearance GetAppearance();
        /// <summary>
        /// Shoulds the serialize appearance.
        /// </summary>
        /// <returns></returns>
        bool ShouldSerializeAppearance();
        /// <summary>
        /// Gets the type of the base appearance describing the instance.
        /// </summary>
        /// <returns></returns>
        GridTableCellAppearance GetBaseAppearance();
        /// <summary>
        /// Gets the engine.
        /// </summary>
        GridEngine Engine
        {
            get;
        }
        /// <summary>
        /// Raises when the table appearance changes.
        /// </summary>
        /// <param name="e">The event data.</param>
        void RaiseAppearanceChanged(GridTableCellStyleInfoChangedEventArgs e);
        /// <summary>
        /// Raises when the Cell Appearance changes.
        /// </summary>
        /// <param name="e">The event data.</param>
        void RaiseAppearanceChanging(GridTableCellStyleInfoChangedEventArgs e);
    }
}
