namespace Elements
{
    /// <summary>
    /// An element of a page that a diagram visitor draws.
    /// </summary>
    internal abstract class DiagramElement
    {
        public abstract void Accept(PageElementDrawing.DiagramVisitor visitor);
    }
}
