namespace SheetImageExport
{
    /// <summary>
    /// Writes pages as SVG.
    /// </summary>
    internal class SvgExporter
    {
    }
}
