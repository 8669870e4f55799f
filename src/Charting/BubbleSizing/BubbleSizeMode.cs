namespace Charting.BubbleSizing
{
    /// <summary>
    /// What the size value of a bubble sets.
    /// </summary>
    internal enum BubbleSizeMode
    {
        Area,
    }
}
