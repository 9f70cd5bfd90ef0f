namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Column width layout used by the rendered table.
    /// </summary>
    public enum TableLayoutMode
    {
        Auto,

        Fixed,

        /// <summary>
        /// Laid out as a block; column widths come from the content, as with Auto.
        /// </summary>
        Block

    }
}
