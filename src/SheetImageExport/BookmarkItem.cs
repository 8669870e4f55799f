namespace SheetImageExport
{
    /// <summary>
    /// A link of a PDF document.
    /// </summary>
    internal class BookmarkItem
    {
    }
}
