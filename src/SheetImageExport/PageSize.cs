namespace SheetImageExport
{
    /// <summary>
    /// The size of a page, in points.
    /// </summary>
    internal class PageSize
    {
        internal PageSize(float width, float height)
        {
        }
    }
}
