namespace BFn63EaWmnnCcnf8G0G
{
    /// <summary>
    /// A text effect layer drawn with a gradient or brush.
    /// </summary>
    internal class BrushLayer : kB7cXTa7EwqqoN973rC.TextLayer
    {
    }
}
