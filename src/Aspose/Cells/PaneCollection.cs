namespace Aspose.Cells
{
    /// <summary>
    /// The panes of a worksheet window: its split, first visible row and column, and active pane.
    /// </summary>
    public class PaneCollection
    {
    }
}
