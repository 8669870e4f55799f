namespace S12Uj8Nucu0yI13ZmZp5
{
    /// <summary>
    /// Writes an exported sheet.
    /// </summary>
    internal class SheetWriter
    {
        internal SheetWriter(SheetExport.SheetLayoutBuilder builder)
        {
        }
    }
}
