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
    }
}
