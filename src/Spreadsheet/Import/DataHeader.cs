namespace Spreadsheet.Import
{
    /// <summary>
    /// The header of an external part of a binary sheet.
    /// </summary>
    internal class DataHeader
    {
        // The highest shape id given out, and the numbers of shapes and drawings saved.
        internal int MaxShapeId;

        internal int SavedShapeCount;

        internal int SavedDrawingCount;

        // The same values under the names the drawing group writer reads them by.
        internal int lnTZfAJch => MaxShapeId;

        internal int U3fuH1T01 => SavedShapeCount;

        internal int FdBVBjarm => SavedDrawingCount;
    }
}
