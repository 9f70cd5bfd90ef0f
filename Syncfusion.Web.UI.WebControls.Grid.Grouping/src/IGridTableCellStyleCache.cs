using System;

namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Caches cell styles by column index.
    /// </summary>
    public interface IGridTableCellStyleCache
    {
        /// <summary>
        /// Gets the style at column.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        GridTableCellStyleInfo GetStyleAtColumn(int colIndex);
        /// <summary>
        /// Sets the style at column.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <param name="style">The style.</param>
        void SetStyleAtColumn(int colIndex, GridTableCellStyleInfo style);
        /// <summary>
        /// Resets the styles.
        /// </summary>
        void ResetStyles();



    }
}
