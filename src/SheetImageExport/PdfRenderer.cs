namespace SheetImageExport
{
    /// <summary>
    /// Draws the elements of pages into a PDF document.
    /// </summary>
    internal class PdfRenderer : Fonts2.DiagramVisitor
    {
        internal PdfRenderer(PdfWriter writer, VR7Ye48LeBM2VJcuVmZ.PdfSettings settings)
        {
        }
    }
}
