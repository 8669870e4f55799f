namespace Styling4
{
    /// <summary>
    /// The formatting of one drawn shape or chart point: its bounds, fill, line, text and
    /// adjustments, as read by the shapes that draw it. Each one belongs to the collection that
    /// created it.
    /// </summary>
    internal class ShapeStyle
    {
        internal ShapeStyle(object owner, jTyxMTCd2y4VMY9MOwM.PointSource kind)
        {
        }
    }
}
