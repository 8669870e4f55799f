namespace Drawing2
{
    /// <summary>
    /// The drawing target that shapes and chart parts are built with and draw into.
    /// </summary>
    internal class RenderContext
    {
    }
}
