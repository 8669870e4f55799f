namespace Styling4
{
    /// <summary>
    /// The formatting of one drawn shape or chart point: its bounds, fill, line, text and
    /// adjustments, as read by the shapes that draw it.
    /// </summary>
    internal class ShapeStyle
    {
    }
}
