namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Implemented by types that own table options, which can inherit from the parent table options
    /// source.
    /// </summary>
    public interface IGridTableOptionsSource
    {
        /// <summary>
        /// Gets the Table Options.
        /// </summary>
        /// <value>A <see cref="GridTableOptionsStyleInfo"/> that Gets the Table Options.</value>
        GridTableOptionsStyleInfo TableOptions
        {
            get;
        }
        /// <summary>
        /// Gets the engine.
        /// </summary>
        /// <value>The engine.</value>
        GridEngine Engine
        {
            get;
        }
        /// <summary>
        /// Gets a value indicating whether this instance has table options.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has table options; otherwise, <c>false</c>.
        /// </value>
        bool HasTableOptions { get;}
        /// <summary>
        /// Raises the table options changed.
        /// </summary>
        /// <param name="e">The <see cref="GridTableOptionsChangedEventArgs"/> instance containing the event data.</param>
        void RaiseTableOptionsChanged(GridTableOptionsChangedEventArgs e);
        /// <summary>
        /// Raises the table options changing.
        /// </summary>
        /// <param name="e">The <see cref="GridTableOptionsChangedEventArgs"/> instance containing the event data.</param>
        void RaiseTableOptionsChanging(GridTableOptionsChangedEventArgs e);
        /// <summary>
        /// Gets the parent table options source.
        /// </summary>
        /// <returns></returns>
        IGridTableOptionsSource GetParentTableOptionsSource();

    }
}
