namespace b3TOtZvdW53cXhQs1Vi
{
    /// <summary>
    /// How pie slices are drawn.
    /// </summary>
    internal class SliceStyle
    {
    }
}
