namespace bR5or2dwDiti0UX7bMN
{
    /// <summary>
    /// Computes the rows and columns of offset ranges.
    /// </summary>
    internal static class RangeOffsetHelper
    {
    }
}
