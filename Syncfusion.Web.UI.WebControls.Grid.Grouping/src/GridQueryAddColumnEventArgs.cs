namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    #region QueryAddColumn event

    /// <summary>
    /// Provides data for the event that is raised before a column is added to a table.
    /// </summary>
    /// <remarks>
    /// The provided property <see cref="Cancel"/> is used to prevent adding a column
    /// to the table <see cref="GridTableDescriptor"/>.
    /// </remarks>
    public sealed class GridQueryAddColumnEventArgs : Syncfusion.ComponentModel.SyncfusionCancelEventArgs
    {
        /// <summary>
        /// Only the constructor assigns these fields and no setter exists, so a handler cannot swap
        /// the table or column; it can only cancel through the inherited Cancel.
        /// </summary>
        private GridTableDescriptor tableDescriptor;
        private GridColumnDescriptor column;

        /// <summary>
        /// Initializes a new instance of <strong>GridQueryAddColumnEventArgs</strong> class
        /// to the specified properties GridTableDescriptor <paramref name="tableDescriptor"/>, 
        /// GridColumnDescriptor <paramref name="column"/>.
        /// </summary>
        /// <param name="tableDescriptor">provided in the associated event</param>
        /// <param name="column">provided in the associated event</param>
        public GridQueryAddColumnEventArgs(GridTableDescriptor tableDescriptor, GridColumnDescriptor column)
        {
            // Arguments are stored as given with no null check, so either property may return null
            // if the raiser passed null.
            this.tableDescriptor = tableDescriptor;
            this.column = column;
        }

        /// <summary>
        /// Gets the table descriptor <see cref="GridTableDescriptor" />
        /// </summary>
        [Syncfusion.ComponentModel.TracePropertyAttribute(true)]
        public GridTableDescriptor GridTableDescriptor
        {
            get
            {
                return tableDescriptor;
            }
        }

        /// <summary>
        /// Gets the column descriptor <see cref="GridColumnDescriptor" />
        /// </summary>
        [Syncfusion.ComponentModel.TracePropertyAttribute(true)]
        public GridColumnDescriptor GridColumn
        {
            get
            {
                // Returns the same descriptor instance the constructor received, so changes a
                // handler makes to it act on that column object.
                return column;
            }
        }
    }
    #endregion
}
