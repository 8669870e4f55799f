namespace WorkbookSaving
{
    /// <summary>
    /// The shapes state of one sheet being written.
    /// </summary>
    internal class SheetShapeState
    {
        // A copy of the sheet's drawing record taken before drop-downs are added, and the count
        // of drop-downs added, so that both can be undone after the save.
        internal Worksheets.Records.ColumnRecord SavedDrawingRecord;

        internal int AddedDropDownCount;

        internal SheetShapeState()
        {
        }
    }
}
