namespace ExporterSheetEntries
{
    /// <summary>
    /// A sheet of the workbook exporter.
    /// </summary>
    internal class SheetEntry
    {
        // A number format of the workbook: its index and its text.
        internal int ncvNJrB6V;

        internal string kJAZvga2x;
    }
}
