namespace SheetImageExport
{
    /// <summary>
    /// Draws the charts, pictures and shapes of a page onto a graphics surface.
    /// </summary>
    internal class ChartPainter : Fonts2.DiagramVisitor
    {
    }
}
