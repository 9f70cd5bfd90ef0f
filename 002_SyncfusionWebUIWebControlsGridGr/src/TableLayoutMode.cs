namespace Syncfusion.Web.UI.WebControls.Grid.Grouping
{
    /// <summary>
    /// Column width layout used by the rendered table.
    /// </summary>
    public enum TableLayoutMode
    {
        Auto,

        Fixed

    }
}
