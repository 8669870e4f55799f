namespace PieSliceStyles
{
    /// <summary>
    /// How pie slices are drawn.
    /// </summary>
    internal class SliceStyle
    {
    }
}
