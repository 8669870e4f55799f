namespace PrintLayout
{
    /// <summary>
    /// The rows, columns and scale of one printed page.
    /// </summary>
    internal class PageEntry
    {
    }
}
