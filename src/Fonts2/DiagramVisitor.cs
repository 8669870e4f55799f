namespace Fonts2
{
    /// <summary>
    /// Draws the elements of laid-out pages: labels, connectors, pictures and charts.
    /// </summary>
    internal abstract class DiagramVisitor
    {
    }
}
