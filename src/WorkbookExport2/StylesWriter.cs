namespace WorkbookExport2
{
    /// <summary>
    /// Writes the styles of a workbook.
    /// </summary>
    internal class StylesWriter
    {
        internal StylesWriter()
        {
        }
    }
}
