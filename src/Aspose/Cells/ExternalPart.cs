namespace Aspose.Cells
{
    /// <summary>
    /// An external part of a binary workbook.
    /// </summary>
    internal class ExternalPart
    {
    }
}
