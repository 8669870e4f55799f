namespace ju4CrnXWHPvXlQoq0Ot
{
    /// <summary>
    /// Writes relationship parts.
    /// </summary>
    internal static class nVB82rXeCiK08TNt0Mh
    {
    }
}
