namespace SheetImageExport
{
    /// <summary>
    /// A font as it is embedded in a PDF document.
    /// </summary>
    internal class FontMapping
    {
    }
}
