namespace SpreadsheetExport4
{
    /// <summary>
    /// Collects the pictures and shapes of a workbook to be packaged.
    /// </summary>
    internal class DrawingCollector
    {
    }
}
