namespace SheetImageExport
{
    /// <summary>
    /// Writes pages as an XPS document.
    /// </summary>
    internal class XpsExporter
    {
        internal XpsExporter(System.IO.Stream stream)
        {
        }
    }
}
