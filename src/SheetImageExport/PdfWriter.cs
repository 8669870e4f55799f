namespace SheetImageExport
{
    /// <summary>
    /// Writes a PDF document to a stream.
    /// </summary>
    internal class PdfWriter
    {
    }
}
