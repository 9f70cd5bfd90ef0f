namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Interface members that represent classes that are capable of accepting grouping information
    /// </summary>
    public interface IGridGroupOptionsSource
    {
        /// <summary>
        /// Holds the group initailized options
        /// </summary>
        GridGroupOptionsStyleInfo GroupOptions
        {
            get;
        }

        /// <summary>
        /// Gets the engine representing the current grid instance.
        /// </summary>
        /// <value>The engine.</value>
        GridEngine Engine
        {
            get;
        }

        /// <summary>
        /// Returns true if any group option information exists in the control.
        /// </summary>
        /// <value></value>
        bool HasGroupOptions { get;}

        /// <summary>
        /// Raises when the GroupOptions of this is changed.
        /// </summary>
        /// <param name="e">The event data.</param>
        void RaiseGroupOptionsChanged(GridGroupOptionsChangedEventArgs e);

        /// <summary>
        /// Raises when the GroupOptions of this is changing.
        /// </summary>
        /// <param name="e">The event data.</param>
        void RaiseGroupOptionsChanging(GridGroupOptionsChangedEventArgs e);

        /// <summary>
        /// Returns the IGridGroupOptionsSource of the parent instance.
        /// </summary>
        /// <value>The parent group options source.</value>
        IGridGroupOptionsSource GetParentGroupOptionsSource();
    }
}
