namespace IOEbi4bdGrmGxNjmIsu
{
    /// <summary>
    /// Lays out and draws the area of a chart element.
    /// </summary>
    internal static class AreaRenderer
    {
    }
}
